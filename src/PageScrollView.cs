/*
 * Builds and drives a pager on an NGUI scroll view that recycles three views. CreatePageScrollView
 * creates a child holding a UICenterOnChild and three grid pages of item prefab clones. It places
 * each page PageDelta apart along the scroll axis by its PageIndex and asks the registered
 * RefreshNextPage callback to fill page 0. Whenever centering settles on another page, a view is
 * chosen for recycling and passed to the callback with the index one step further in the direction
 * of travel. The callback fills it and calls back into ResetPageIndex and the disable helpers
 * here. NowPageControl, the centered page, is the shared state those helpers read.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.OSAbstract;
using Framework;

public class PageScrollView : MonoBehaviour
{
    public delegate void RefreshNextPage(PageControl nextPageControl,int nextPageIndex);

    /// <summary>
    /// Number of views created and recycled; PageDataManager relies on exactly three.
    /// </summary>
    private int MaxPageCount = 3;

    public PageScrollView.RefreshNextPage OnRefreshNextPage;

    public GameObject ItemPrefab;
    /// <summary>
    /// Items cloned into each page; PageDataManager also uses it as the client page size when
    /// slicing records.
    /// </summary>
    public int ItemPrefabCountPerPage;
    public Vector2 ItemPrefabSize;
    public int ColumnLimit;
    public float SpringStrength = 8f;
    public float NextPageThreshold = 100f;
    /// <summary>
    /// Distance between neighbouring page positions; page n sits at n times this value.
    /// </summary>
    public float PageDelta = 500f;

    public List<GameObject> PageList
    {
        get;
        private set;
    }
    public UICenterOnChild centerOnChild
    {
        get;
        private set;
    }
    public PageControl NowPageControl
    {
        get;
        private set;
    }

    private UIScrollView scrollView;
    /// <summary>
    /// Local position saved in Awake and restored by ResetScrollView, which undoes any scrolling.
    /// </summary>
    private Vector3 scrollViewInitPos;

    private void Awake()
    {
        scrollViewInitPos = transform.localPosition;
    }

    void Start()
    {
    }

    void OnEnable()
    {
        ResetScrollView();
    }

    void Disable()
    {
        ResetPageScrollView();
    }

    /// <summary>
    /// The callback is stored before InitPage, which calls it for page 0; onCenter is hooked last,
    /// after the pages exist.
    /// </summary>
    public void CreatePageScrollView(RefreshNextPage refreshNextPage)
    {
        this.OnRefreshNextPage = refreshNextPage;
        InitComponent();
        InitPage();
        ResetScrollView();

        if (centerOnChild)
        {
            centerOnChild.onCenter = OnPageChangeFromCenterOnChild;
        }
    }

    private void InitComponent()
    {
        PageList = new List<GameObject>();
        scrollView = gameObject.GetComponent<UIScrollView>();
        if (null == scrollView)
        {
            scrollView = gameObject.AddComponent<UIScrollView>();
        }
        scrollView.ResetPosition();
        scrollView.restrictWithinPanel = true;
        // Drag effects are off, so the final position is left to UICenterOnChild.
        scrollView.dragEffect = UIScrollView.DragEffect.None;

        GameObject childPanel = NGUITools.AddChild(gameObject);
        childPanel.name = "page_panel";
        UICenterOnChild cenOnTemp = childPanel.AddComponent<UICenterOnChild>();
        this.centerOnChild = cenOnTemp;
        // Drag distance at which a release moves on to the neighbouring page instead of springing
        // back.
        cenOnTemp.nextPageThreshold = NextPageThreshold;
        cenOnTemp.springStrength = SpringStrength;

        for (int i = 0; i < MaxPageCount; i++)
        {
            GameObject temp = NGUITools.AddChild(childPanel);
            temp.name = "page_" + i;

            UIGrid tempGrid = temp.AddComponent<UIGrid>();
            tempGrid.cellWidth = ItemPrefabSize.x;
            tempGrid.cellHeight = ItemPrefabSize.y;
            tempGrid.maxPerLine = ColumnLimit;
            tempGrid.pivot = UIWidget.Pivot.Center;

            for (int j = 0; j < ItemPrefabCountPerPage; j++)
            {
                GameObject gridTemp = NGUITools.AddChild(temp, ItemPrefab);
                gridTemp.name = temp.name + "_item_" + j;
                gridTemp.SetActive(true);
            }
            // Lays the clones out in rows of ColumnLimit before the collider is sized to them.
            tempGrid.Reposition();

            // The collider is added to measure the grid's bounds, which size the page widget; it
            // is disabled after that.
            NGUITools.AddWidgetCollider(temp);
            BoxCollider bc = temp.GetComponent<BoxCollider>();

            UIWidget widget = temp.AddComponent<UIWidget>();
            widget.SetDimensions((int)bc.size.x, (int)bc.size.y);

            UIDragScrollView dragView = temp.AddComponent<UIDragScrollView>();
            PageControl pageControl = temp.AddComponent<PageControl>();
            pageControl.InitComponent();

            bc.enabled = false;

            PageList.Add(temp);
        }
    }

    /// <summary>
    /// Places views 0, 1, 2 at indexes 0, 1, 2, then asks for page 0 to be filled.
    /// </summary>
    private void InitPage()
    {
        for (int i = 0; i < PageList.Count; i++)
        {
            ResetPageIndex(PageList[i], i);
        }

        if (null != OnRefreshNextPage)
        {
            OnRefreshNextPage(PageList[0].GetComponent<PageControl>(), 0);
        }

    }

    /// <summary>
    /// 监听更改到下一页
    /// !!! 
    /// warning : add to UICenterOnChild 
    /// </summary>
    private void OnPageChangeFromCenterOnChild(GameObject page)
    {
        if (page == null)
        {
            Debug.LogError("Page is null");
            return;
        }

        PageControl pageControl = page.GetComponent<PageControl>();
        if (pageControl != null && NowPageControl != pageControl)
        {
            int CallBackIndex = pageControl.PageIndex;
            // With no centered page yet, the previous index counts as -1, so the first centering
            // is a forward move.
            int currentMinIndex = NowPageControl == null ? -1 : NowPageControl.PageIndex;
            bool isNextPage = CallBackIndex > currentMinIndex;

            // Example: views sit at 2, 3, 4 and centering moves from 3 to 4, so the view for 5 is
            // wanted. None exists, so view 2, the lowest, is recycled and handed to the callback
            // with index 5.
            PageControl TargetPageControl = GetTargetPageControl(CallBackIndex, isNextPage);

            int NextPageIndex = isNextPage ? ++CallBackIndex : --CallBackIndex;
            // Updated before the callback, which reads NowPageControl to check the first and last
            // pages and to report the page number.
            NowPageControl = pageControl;
            if (OnRefreshNextPage != null)
            {
                OnRefreshNextPage.Invoke(TargetPageControl, NextPageIndex);
            }
        }
    }

    /// <summary>
    /// Returns the view already at the wanted index, else the one farthest behind: the lowest index
    /// when moving forward, the highest when moving back.
    /// </summary>
    private PageControl GetTargetPageControl(int callbackIndex, bool isNextPage)
    {
        PageControl targetPage = PageList[0].GetComponent<PageControl>();
        if (isNextPage)
        {
            int targetIndex = ++callbackIndex;
            //循环查找
            for (int i = 0; i < PageList.Count; i++)
            {
                PageControl pc = PageList[i].GetComponent<PageControl>();

                if (pc.PageIndex < targetPage.PageIndex)
                {
                    targetPage = pc;
                }

                if (pc.PageIndex == targetIndex)
                {
                    return pc;
                }
            }
        }
        else
        {
            int targetIndex = --callbackIndex;
            //循环查找
            for (int i = 0; i < PageList.Count; i++)
            {
                PageControl pc = PageList[i].GetComponent<PageControl>();

                if (pc.PageIndex > targetPage.PageIndex)
                {
                    targetPage = pc;
                }

                if (pc.PageIndex == targetIndex)
                {
                    return pc;
                }
            }
        }

        return targetPage;
    }

    [ContextMenu("ClearPage")]
    public void ResetPageScrollView()
    {
        centerOnChild = null;
        NowPageControl = null;

        //先清理页面
        if (null != PageList)
        {
            foreach (GameObject item in PageList)
            {
                // DestroyImmediate removes children at once; the childCount loop below relies on
                // that to end.
                GameObject.DestroyImmediate(item);
            }
            PageList.Clear();
        }
        //清理PageScrollView下的子节点
        while (transform.childCount > 0)
        {
            GameObject.DestroyImmediate(transform.GetChild(0).gameObject);
        }

        // Cleared along with the pages; CreatePageScrollView sets it again.
        OnRefreshNextPage = null;

        ResetScrollView();
    }

    private void ResetScrollView()
    {
        // scrollView exists only after InitComponent, so OnEnable before the first build does
        // nothing.
        if (scrollView)
        {
            scrollView.ResetPosition();
            scrollView.RestrictWithinBounds(true);
            // The panel's clip offset is reset too, so the clipped area matches the restored
            // position.
            scrollView.panel.clipOffset = Vector2.zero;

            scrollView.transform.localPosition = scrollViewInitPos;
        }
    }

    /// <summary>
    /// Vertical lists grow downward and horizontal ones to the right: with PageDelta 500, index 2
    /// goes to y = -1000 or x = 1000. This overload adds a PageControl if missing and leaves
    /// HasInitial unchanged.
    /// </summary>
    public void ResetPageIndex(GameObject page, int index = 0)
    {
        page.transform.localPosition = scrollView.movement == UIScrollView.Movement.Vertical ?
            new Vector3(0f, -PageDelta * index, 0f) :
            new Vector3(PageDelta * index, 0f, 0f);

        PageControl pc = page.GetComponent<PageControl>();
        if (null == pc)
        {
            pc = page.AddComponent<PageControl>();
        }

        pc.PageIndex = index;
    }

    /// <summary>
    /// Same placement, but also marks the page initialised, so SetPageDisable(PageControl) leaves
    /// it alone.
    /// </summary>
    public void ResetPageIndex(PageControl pageControl, int refreshIndex)
    {
        pageControl.transform.localPosition = scrollView.movement == UIScrollView.Movement.Vertical ? 
            new Vector3(0f, -PageDelta * refreshIndex, 0f) : 
            new Vector3(PageDelta * refreshIndex, 0f, 0f);

        pageControl.PageIndex = refreshIndex;
        pageControl.HasInitial = true;
    }

    public void AddItemClickEvent(UIEventListener.VoidDelegate OnItemClick)
    {
        for (int i = 0; i < PageList.Count; i++)
        {
            PageControl pc = PageList[i].GetComponent<PageControl>();
            for (int j = 0; j < pc.ChildList.Count; j++)
            {
                // Assignment replaces any earlier click handler on each item.
                UIEventListener.Get(pc.ChildList[j]).onClick = OnItemClick;
            }
        }
    }

    /// <summary>
    /// Hides uninitialised views placed after page, and page itself when includeThis is set; views
    /// marked HasInitial are never touched here.
    /// </summary>
    public void SetPageDisable(PageControl page, bool includeThis = false)
    {
        //暂停翻页效果
        for (int i = 0; i < PageList.Count; i++)
        {
            PageControl pc = PageList[i].GetComponent<PageControl>();
            if (pc.HasInitial)
            {
                continue;
            }
            if (pc.PageIndex > page.PageIndex)
            {
                PageList[i].SetActive(false);
            }
            else if (pc.PageIndex == page.PageIndex)
            {
                if (includeThis)
                {
                    PageList[i].SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// hack 补一刀
    /// </summary>
    public void SetPageDisable(int pageIndex)
    {
        //暂停翻页效果
        for (int i = 0; i < PageList.Count; i++)
        {
            PageControl pc = PageList[i].GetComponent<PageControl>();
            // Hides the first view at that index, whether it is initialised or not.
            if (pc.PageIndex == pageIndex)
            {
                PageList[i].SetActive(false);
                break;
            }
        }

    }

    /// <summary>
    /// When all three views are active and the centered one has the highest index, hides the view
    /// with the lowest index.
    /// </summary>
    public void SetLastPageDisable()
    {
        //全屏时, 页面最大时, 不绑定的子节点移除
        if (IsAllPageVisible() && NowPageIsMaxPage())
        {
            PageControl lastPage = PageList[0].GetComponent<PageControl>();
            for (int i = 1; i < PageList.Count; i ++)
            {
                PageControl pc = PageList[i].GetComponent<PageControl>();
                if(pc.PageIndex < lastPage.PageIndex)
                {
                    lastPage = pc;
                }
            }

            lastPage.gameObject.SetActive(false);
        }

    }

    public bool IsAllPageVisible()
    {
        bool isAllVisble = true;
        for(int i = 0; i < PageList.Count;i ++)
        {
            // Checks activeSelf only, not whether the panel actually shows the views.
            isAllVisble = isAllVisble && PageList[i].activeSelf;
        }
        return isAllVisble;
    }

    public bool NowPageIsMaxPage()
    {
        // Returns false with no centered page, while NowPageIsMinPage returns true in that case,
        // so an unstarted list counts as being on its first page.
        if (NowPageControl == null)
            return false;

        bool isMax = true;
        for (int i = 0; i < PageList.Count; i++)
        {
            if (PageList[i].GetComponent<PageControl>().PageIndex > NowPageControl.PageIndex)
            {
                isMax = false;
                break;
            }
        }
        return isMax;
    }

    public bool NowPageIsMinPage()
    {
        if (NowPageControl == null)
            return true;

        bool isMin = true;
        for (int i = 0; i < PageList.Count; i++)
        {
            if (PageList[i].GetComponent<PageControl>().PageIndex < NowPageControl.PageIndex)
            {
                isMin = false;
                break;
            }
        }
        return isMin;
    }

    public GameObject GetPreviousPage()
    {
        // Returns the view at the index just before the centered one, or null when no page is
        // centered or no view holds that index.
        if (NowPageControl == null)
            return null;

        int ExpectPageIndex = NowPageControl.PageIndex - 1;

        for (int i = 0; i < PageList.Count; i++)
        {
            PageControl pc = PageList[i].GetComponent<PageControl>();
            if (pc.PageIndex == ExpectPageIndex)
            {
                return PageList[i];
            }
        }

        return null;
    }

    public GameObject GetNextPage()
    {
        if (NowPageControl == null)
            return null;

        int ExpectPageIndex = NowPageControl.PageIndex + 1;

        for (int i = 0; i < PageList.Count; i++)
        {
            PageControl pc = PageList[i].GetComponent<PageControl>();
            if (pc.PageIndex == ExpectPageIndex)
            {
                return PageList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// 预览页面
    /// </summary>
    [ContextMenu("PreviewPage")]
    void PreviewPage()
    {
        // Takes the current position as the home position, then rebuilds with no callback, so the
        // pages show bare prefab clones.
        this.scrollViewInitPos = transform.localPosition;
        ResetPageScrollView();
        CreatePageScrollView(null);
    }
}
