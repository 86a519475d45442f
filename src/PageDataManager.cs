/*
 * Keeps a local list of server records and feeds it into the three reusable page views of a
 * PageScrollView. The first AddData builds the scroll view. From then on, its centering callback
 * calls OnRefreshPageCallBackFromPageScrollView with the view to reuse and the page index to show.
 * That method slices the local list for the page. When the slice is empty it parks the view, asks
 * the owner to query the server through OnSendQueryData, and finishes when the reply comes back
 * through AddData. SetSeverDataCountInfo must run before AddData or JumpingPage, since both divide
 * by the counts it stores. JumpingPage replaces the list with the first or last records and
 * switches between appending and prepending, which changes how page slices are indexed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 和服务器取数据，根据数据刷新UI
/// 服务器取数据的协议： 
/// 分支1. 查询当前已加载以后的的数据(当前加载为多少页就查询多少页)
/// 分支2. (指定页查询，返回客户端一页数据)
/// 注: 必须要有EventListeners.VoidDelegate OnItemClick
/// </summary>
public class PageDataManager<T> : IDisposable
{
    /// <summary>
    /// Callbacks the owner supplies: fill one item view with a record, query one server page, and
    /// report the 1-based current page with the page count.
    /// </summary>
    public delegate void RefreshItemFromPage(GameObject Item, T value);
    public delegate void SendQueryData(int pageIndex);
    public delegate void PageIndexUpdate(int NowPageIndex, int MaxPageIndex);
    /// <summary>
    /// (成员返回)刷新页面中的数据项
    /// </summary>
    public RefreshItemFromPage OnRefreshItemFromPage;
    /// <summary>
    /// (成员返回)分支1.走数据查询协议返回数据继续添加到页面数据集中。
    /// </summary>
    public SendQueryData OnSendQueryData;
    /// <summary>
    /// (成员返回)页码更新
    /// </summary>
    public PageIndexUpdate OnPageIndexUpdate;

    /// <summary>
    /// (成员返回)点击列表的项目
    /// </summary>
    public UIEventListener.VoidDelegate OnItemClick;

    /// <summary>
    /// True once the first AddData has built the scroll view; later AddData calls only resume a
    /// waiting page.
    /// </summary>
    private bool isInit;
    /// <summary>
    /// True while records are appended in server order from page 0; false after jumping to the last
    /// page, when batches are inserted at the front and page slices are counted back from the end.
    /// </summary>
    private bool IsAddDataToEnd = true;
    /// <summary>
    /// Server page index handed to OnSendQueryData for the next query; it moves forward or back by
    /// the number of server pages each batch covers.
    /// </summary>
    private int NowQueryPageIndex;
    /// <summary>
    /// View and page index that found no records and wait for the server reply; AddData clears
    /// them, then replays them once.
    /// </summary>
    private PageControl mNextPageControl;
    private int mNextPageIndex;
    /// <summary>
    /// Server page index that forward querying starts from.
    /// </summary>
    public const int QueryStartPageIndexToServer = 0;

    /// <summary>
    /// Only stores the view and the callbacks; nothing is built until AddData receives its first
    /// records.
    /// </summary>
    public PageDataManager(PageScrollView ps, SendQueryData onSendQueryAction, PageIndexUpdate onPageIndexUpdate, RefreshItemFromPage onRefreshItem, UIEventListener.VoidDelegate onItemClick)
    {
        this.DataCollection = new List<T>();
        this.isInit = false;
        this.ps = ps;
        this.OnSendQueryData = onSendQueryAction;
        this.OnPageIndexUpdate = onPageIndexUpdate;
        this.OnRefreshItemFromPage = onRefreshItem;
        this.OnItemClick = onItemClick;
    }

    public PageScrollView ps
    {
        get;
        private set;
    }

    public int ServerDataCollectionTotalCount
    {
        get;
        private set;
    }
    public int ServerDataCountPerPage
    {
        get;
        private set;
    }
    /// <summary>
    /// 动态更新数据集
    /// </summary>
    public List<T> DataCollection
    {
        get;
        private set;
    }
    /// <summary>
    /// 动态更新最大页码和最大数量
    /// </summary>
    public int ClientMaxPageIndex
    {
        get;
        set;
    }
    /// <summary>
    /// 删除成员回调
    /// </summary>
    public void Dispose()
    {
        // ResetToBeginning runs first because it still calls into ps, which is cleared right
        // after.
        this.ResetToBeginning();
        this.ps = null;
        this.OnSendQueryData = null;
        this.OnRefreshItemFromPage = null;
        this.OnItemClick = null;
        this.OnPageIndexUpdate = null;
    }
    /// <summary>
    /// 回到第一次查询的状态
    /// </summary>
    public void ResetToBeginning()
    {
        //重置
        this.isInit = false;
        this.IsAddDataToEnd = true;
        this.DataCollection.Clear();
        // Destroys the page views, so the next AddData goes through the first-time branch and
        // builds them again.
        this.ps.ResetPageScrollView();

        //必须清空, 不然计算总页面数量就不对, 多查询的时候影响
        this.ServerDataCollectionTotalCount = 0;
        this.ServerDataCountPerPage = 0;
        this.ClientMaxPageIndex = 0;
        this.NowQueryPageIndex = PageDataManager<T>.QueryStartPageIndexToServer;
        this.mNextPageControl = null;
        this.mNextPageIndex = 0;
    }
    /// <summary>
    /// 设置服务器数据列表的总数和每页查询的数量
    /// </summary>
    public void SetSeverDataCountInfo(int ServerDataCollectionTotalCount, int ServerDataCountPerPage)
    {
        this.ServerDataCollectionTotalCount = ServerDataCollectionTotalCount;
        this.ServerDataCountPerPage = ServerDataCountPerPage;
        // Client pages are counted with the view's item count per page, not the server's: 23
        // records at 10 items per view give ceil(2.3) = 3 pages, indexes 0 to 2.
        this.ClientMaxPageIndex = (int)Mathf.Ceil((float)(this.ServerDataCollectionTotalCount * 1f / ps.ItemPrefabCountPerPage));
    }
    /// <summary>
    /// 以尾为单位不断添加数据到本地数据集
    /// </summary>
    public void AddData(List<T> tempDataCollection)
    {
        if (null == tempDataCollection || tempDataCollection.Count <= 0)
            return;

        // Number of server pages this batch covers, e.g. 25 records at 10 per server page give 3;
        // NowQueryPageIndex moves by that much.
        int QueryPageCount = (int)Math.Ceiling((double)tempDataCollection.Count / (double)ServerDataCountPerPage);
        //更新查询分页信息
        this.UpdateQueryPageIndex(QueryPageCount);
        //将数据添加到当前数据集
        this.UpdateDataCollection(tempDataCollection);

        if (isInit)     //有数据的时候才需要判断更新UI的数据是否足够, 不然要请求3次相同的页面
        {
            if (mNextPageControl != null)//手击翻页动作触发
            {
                // Retries the page that found no records now that more are loaded; if its slice is
                // still empty it parks again and queries again.
                PageControl parkedPageControl = mNextPageControl;
                int parkedPageIndex = mNextPageIndex;
                mNextPageControl = null;
                mNextPageIndex = 0;
                OnRefreshPageCallBackFromPageScrollView(parkedPageControl, parkedPageIndex);
            }
        }
        else
        {
            // Set before building, because building fills page 0 at once, and a query issued from
            // there re-enters AddData, which must then take the branch above.
            this.isInit = true;

            //第一次初始化, 进行分页请求
            this.CreatePageScrollView();
        }
    }

    private void UpdateQueryPageIndex(int QueryPageCount)
    {
        if (IsAddDataToEnd)
        {
            NowQueryPageIndex += QueryPageCount;
        }
        else
        {
            NowQueryPageIndex -= QueryPageCount;
        }
    }

    /// <summary>
    /// Returns the centered page as a 1-based number, or 0 before any page has been centered.
    /// </summary>
    public int GetClientCurrentPageIndex()
    {
        if (null == ps.NowPageControl)
            return 0;
        return ps.NowPageControl.PageIndex + 1;
    }

    private void CreatePageScrollView()
    {
        // The scroll view calls back to fill page 0 before this returns, so the click handlers are
        // attached after that first fill.
        ps.CreatePageScrollView(OnRefreshPageCallBackFromPageScrollView);
        ps.AddItemClickEvent(OnItemClick);
    }

    /// <summary>
    /// Gets the view to reuse and the page index it should show, one step beyond the centered page.
    /// Indexes below 0, or at or past ClientMaxPageIndex, only hide views. A page whose slice is
    /// empty is parked and fetched from the server. Otherwise the view is filled and moved to the
    /// position of its index. When the page is only partly filled, the uninitialised views after it
    /// are hidden.
    /// </summary>
    private void OnRefreshPageCallBackFromPageScrollView(PageControl nextPageControl, int nextPageIndex)
    {
        // Reported before the early returns, so the page number also updates at both ends of the
        // list.
        NotifyPageIndexUpdate();
        //转换到上一页, 需要判断当前的页码否是最小的
        if (nextPageIndex < 0)
        {
            // On the first page, hides the view whose PageIndex is 2.
            if (ps.NowPageIsMinPage())
            {
                ps.SetPageDisable(2);
            }
            return;
        }
        //转换到下一页，需要判断是否超过最大页码
        else if (nextPageIndex >= this.ClientMaxPageIndex)
        {
            // Past the last page there is nothing to fill, so the reused view is hidden instead of
            // showing old items.
            ps.SetLastPageDisable();
            nextPageControl.gameObject.SetActive(false);
            return;
        }

        //是否需要向服务器请求数据
        List<T> tempDataCollections = this.GetTargetDataCollections(nextPageIndex);
        UnityEngine.Debug.Log("count = " + tempDataCollections.Count + "  index = " + nextPageIndex);

        //刷新数据
        bool IsNormal = true;
        //向服务器请求数据
        if (tempDataCollections == null || tempDataCollections.Count == 0)
        {
            //暂停翻页效果 目标page设置为死亡并且emptyData列表被使用
            ps.SetPageDisable(nextPageControl, true);
            // Remembered so AddData can finish this page when the reply arrives.
            mNextPageControl = nextPageControl;
            mNextPageIndex = nextPageIndex;

            // No query once every server record is loaded; the page stays parked in that case.
            if (null != OnSendQueryData && this.DataCollection.Count < this.ServerDataCollectionTotalCount)
            {
                //防止溢出导致最后几次查询的时候有数据项重复, 出现屏都屏蔽
                OnSendQueryData.Invoke(NowQueryPageIndex);
            }
            ps.SetLastPageDisable();

            //暂时暂停翻页定位, 等待数据刷新
            return;
        }
        else
        {
            //刷新页面
            IsNormal = RefreshItemInPage(tempDataCollections, nextPageControl.gameObject);

        }
        //滚动页需要重新赋值页面索引
        nextPageControl.gameObject.SetActive(true);
        // Moves the view to the slot for this index and marks it initialised, which exempts it
        // from later SetPageDisable(PageControl) calls.
        ps.ResetPageIndex(nextPageControl, Mathf.CeilToInt(nextPageIndex));
        //是否刷新最小值 -- 会导致两头值刷新异常
        if (ps.NowPageIsMinPage() && nextPageIndex == 0)
        {
            ps.SetPageDisable(2);
        }
        // A partly filled page is the last one with records, so uninitialised views after it are
        // hidden.
        if (!IsNormal)
        {
            //暂停翻页效果 目标page设置为死亡并且emptyData列表被使用
            ps.SetPageDisable(nextPageControl);
        }

        //滚动页开始后最初了一次翻页 会让最后一页保存上一次的最后一页的值
        //没想到完美的解决方式，判断之前的页面判断当前页面是不是最后一页 
        ps.SetLastPageDisable();
    }

    /// <summary>
    /// 监听页码改变
    /// </summary>
    private void NotifyPageIndexUpdate()
    {
        if (OnPageIndexUpdate == null)
            return;

        // Reports 1 when no page is centered yet, the same as the first page.
        int NowPageIndex = 1;
        if (ps.NowPageControl != null)
            NowPageIndex = ps.NowPageControl.PageIndex + 1;

        this.OnPageIndexUpdate(NowPageIndex, ClientMaxPageIndex);
    }

    /// <summary>
    /// 从新调整页面顺序
    /// </summary>
    public void RefreshPageScrollView()
    {
        // Re-renders every view at its current index from DataCollection. It also remembers the
        // last view the panel shows, so centering can move to a neighbour if that view ends up
        // hidden.
        Transform viewTransf = null;
        UIPanel panel = ps.GetComponent<UIPanel>();
        foreach (var item in ps.PageList)
        {
            PageControl pageControl = item.GetComponent<PageControl>();
            // Cleared so SetPageDisable inside the refresh may hide this view if it no longer has
            // records; ResetPageIndex marks it again when it is filled.
            pageControl.HasInitial = false;
            this.OnRefreshPageCallBackFromPageScrollView(pageControl, pageControl.PageIndex);
            bool IsVisable = panel.IsVisible(pageControl.transform.position);

            if (IsVisable)
            {
                viewTransf = pageControl.transform;
            }
        }

        //当前显示UI被销毁, 找到组里UI最靠近被销毁的UI的那个
        if (null != viewTransf && !viewTransf.gameObject.activeSelf)
        {
            Transform nearestTransf = null;
            float targetDistance = float.MaxValue;
            for (int i = 0; i < ps.PageList.Count; i ++ )
            {
                if (!ps.PageList[i].activeSelf)
                    continue;
                // Distances are compared in the views' shared parent space, where pages sit
                // PageDelta apart, so the nearest active view is the closest remaining page.
                float distance = Vector3.Distance(ps.PageList[i].transform.localPosition, viewTransf.transform.localPosition);
                if (distance < targetDistance)
                {
                    targetDistance = distance;
                    nearestTransf = ps.PageList[i].transform;
                }
            }

            //居中到最靠近的UI
            if (null != nearestTransf)
            {
                ps.centerOnChild.CenterOn(nearestTransf);
            }
        }


    }

    /// <summary>
    /// 手击翻页事件
    /// bool isNextPage 是否是向下滑动翻页
    /// </summary>
    public void TurningPage(bool isNextPage)
    {
        // Only a view already placed at the adjacent index can be reached; null means no neighbour
        // is set up, and forward moves stop at ClientMaxPageIndex.
        GameObject page = isNextPage ? ps.GetNextPage() : ps.GetPreviousPage();

        if (page == null || (isNextPage && GetClientCurrentPageIndex() >= ClientMaxPageIndex))
            return;

        page.SetActive(true);
        // Centering goes through the scroll view's onCenter handler, which prepares the page
        // beyond this one.
        ps.centerOnChild.CenterOn(page.transform);
    }

    /// <summary>
    /// Replaces the loaded records with a batch from one end of the server list; dataList must not
    /// be null. For a last-page jump, 95 records at 20 per server page come as the 35-record batch
    /// [60, 95), which covers 2 server pages, so NowQueryPageIndex = ceil(4.75) - 2 = 3, the batch's
    /// first server page; stepping back by those 2 pages, the next query asks for server page 1.
    /// For a first-page jump it counts forward from 0 instead.
    /// </summary>
    public void JumpingPage(List<T> dataList, bool isFirstPage)
    {
        //重置
        this.DataCollection.Clear();
        // First-page jumps append, last-page jumps prepend, so later batches go in front.
        this.IsAddDataToEnd = isFirstPage;
        //数据更新
        this.UpdateDataCollection(dataList);
        //更新请求计数
        int QueryPageCount = (int)Math.Ceiling((double)dataList.Count / (double)ServerDataCountPerPage);
        //查询页面归位
        if (isFirstPage)
        {
            this.NowQueryPageIndex = PageDataManager<T>.QueryStartPageIndexToServer;
            this.JumpToBeginning(dataList);
        }
        else
        {
            this.NowQueryPageIndex = (int)Mathf.Ceil((float)(this.ServerDataCollectionTotalCount * 1f / ServerDataCountPerPage)) - QueryPageCount;
            this.JumpToEnding(dataList);
        }

        this.UpdateQueryPageIndex(QueryPageCount);
    }

    /// <summary>
    /// Lays out the three views at indexes 0 to 2 straight from DataCollection. With 10 items per
    /// view and 25 records, view 0 gets records 0-9, view 1 gets 10-19, and view 2 gets 20-24 with
    /// its last five items hidden; the loop stops there.
    /// </summary>
    private void JumpToBeginning(List<T> dataList)
    {
        int LastEraseIndex = -1;
        //初始化最少保持有3个页面用来滚动显示
        for (int i = 0; i < 3; i++)
        {
            //每个页刷新的数据项的其实下标
            int startIndex = i * ps.ItemPrefabCountPerPage;

            //位置页面项的跳转页码
            ps.ResetPageIndex(ps.PageList[i], i);

            List<GameObject> PerPageChildList = ps.PageList[i].GetComponent<PageControl>().ChildList;

            bool IsRefreshActive = false;

            //每个页子项目的数量是相同的
            for (int j = 0; j < PerPageChildList.Count; j++)
            {
                if (startIndex + j >= this.DataCollection.Count)
                {
                    PerPageChildList[j].SetActive(false);
                    IsRefreshActive = true;
                    LastEraseIndex = i;
                }
                else
                {
                    if (null != this.OnRefreshItemFromPage)
                    {
                        this.OnRefreshItemFromPage(PerPageChildList[j], this.DataCollection[startIndex + j]);
                    }
                }
            }

            // View 2 is always left inactive by this method; only views 0 and 1 are shown.
            ps.PageList[i].SetActive(i < 2);

            if (IsRefreshActive)
                break;

            //存在向上滚动一项 滚动到第一个页面
            ps.centerOnChild.CenterOn(ps.PageList[0].transform);
        }

        // Views after the one that ran out of records have nothing to show.
        if (LastEraseIndex != -1)
        {
            for (int i = LastEraseIndex + 1; i < 3; i++)
            {
                ps.PageList[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Fills the last three client pages, or all of them when there are fewer, and centers on the
    /// last. With ClientMaxPageIndex 5 the loop runs i = 4, 3, 2 and puts them in views 2, 1, 0. It
    /// expects ClientMaxPageIndex to be at least 1, since the else branch reads view
    /// ClientMaxPageIndex - 1.
    /// </summary>
    private void JumpToEnding(List<T> dataList)
    {
        GameObject ActiveObj = null;
        if (this.ClientMaxPageIndex >= 3)
        {
            for (int i = this.ClientMaxPageIndex - 1; i > this.ClientMaxPageIndex - 3 - 1; i--)
            {
                int Index = i - (this.ClientMaxPageIndex - 3);
                ps.ResetPageIndex(ps.PageList[Index], i);

                //刷新UI
                List<T> PerPageData = GetTargetDataCollections(i);
                RefreshItemInPage(PerPageData, ps.PageList[Index]);
            }
            ActiveObj = ps.PageList[3 - 1];
            // Set here because the GameObject overload of ResetPageIndex does not mark the view
            // initialised.
            ActiveObj.GetComponent<PageControl>().HasInitial = true;
        }
        else
        {
            for (int i = 0; i < this.ClientMaxPageIndex; i++)
            {
                ps.ResetPageIndex(ps.PageList[i], i);
                //刷新UI
                List<T> PerPageData = GetTargetDataCollections(i);
                RefreshItemInPage(PerPageData, ps.PageList[i]);
            }
            ActiveObj = ps.PageList[this.ClientMaxPageIndex - 1];
        }

        //显示最后设置的ACTIVE对象
        if (null != ActiveObj)
        {
            ps.centerOnChild.CenterOn(ActiveObj.transform);
        }
    }

    /// <summary>
    /// Shows one item per record and hides the remaining items; the page view itself stays active
    /// only if at least one item was filled. Returns false when the page is not full, or when the
    /// view lacks a PageControl or child list, in which case nothing is changed.
    /// </summary>
    private bool RefreshItemInPage(List<T> PerPageData, GameObject page)
    {
        bool IsFullItem = true;

        bool IsActive = false;
        PageControl pageControlScript = page.GetComponent<PageControl>();
        if (pageControlScript == null || pageControlScript.ChildList == null)
        {
            Framework.Singleton<Framework.OSAbstract.CSysLog>.Instance.Write(Framework.OSAbstract.SysLogLevel.ERR, "请检查分页列表是否为空");
            Framework.Singleton<Framework.OSAbstract.CSysLog>.Instance.Write(Framework.OSAbstract.SysLogLevel.INFO, "脚本获取 = " + (pageControlScript == null) + "   页签元素列表获取 = " + (pageControlScript == null || pageControlScript.ChildList == null));
            return false;
        }

        List<GameObject> PerPageChildList = pageControlScript.ChildList;
        for (int i = 0; i < PerPageChildList.Count; i++)
        {
            if (i >= PerPageData.Count)
            {
                PerPageChildList[i].SetActive(false);
                IsFullItem = false;
                continue;
            }

            IsActive = true;
            PerPageChildList[i].SetActive(true);

            if (null != this.OnRefreshItemFromPage)
            {
                this.OnRefreshItemFromPage(PerPageChildList[i], PerPageData[i]);
            }
        }
        page.SetActive(IsActive);
        return IsFullItem;
    }

    private void UpdateDataCollection(List<T> dataList)
    {
        if (IsAddDataToEnd)
        {
            this.DataCollection.AddRange(dataList);
        }
        else//往队头加入数据
        {
            // The batch goes in as one block at the front and keeps its own order.
            this.DataCollection.InsertRange(0, dataList);
        }
    }

    /// <summary>
    /// Returns a new list, possibly empty but never null, with the records of one client page. In
    /// append mode, client page n is DataCollection from n*size up to n*size+size, clipped to what
    /// is loaded.
    /// </summary>
    private List<T> GetTargetDataCollections(int TargetPageIndex)
    {
        int TargetStartIndex = 0;
        //刷新数据
        List<T> PerPageData = new List<T>();

        if (IsAddDataToEnd)
        {
            TargetStartIndex = TargetPageIndex * ps.ItemPrefabCountPerPage;
            for (int j = TargetStartIndex; j < TargetStartIndex + ps.ItemPrefabCountPerPage; j++)
            {
                if (j < DataCollection.Count)
                {
                    PerPageData.Add(DataCollection[j]);
                }
                else
                {
                    break;
                }
            }
        }
        else
        {
            // In prepend mode DataCollection holds the tail of the server list, so pages are
            // counted back from its end. tailCount is the size of the last page: 23 records at 10
            // per view give 3, and an exact multiple gives a full page.
            int tailCount = this.ServerDataCollectionTotalCount % ps.ItemPrefabCountPerPage;
            if (tailCount == 0)
                tailCount = ps.ItemPrefabCountPerPage;

            if (TargetPageIndex == ClientMaxPageIndex - 1)
            {
                for (int j = 0; j < tailCount; j++)
                {
                    int DataCollectionIndex = DataCollection.Count - 1 - j;
                    if (DataCollectionIndex >= 0)
                    {
                        PerPageData.Add(DataCollection[DataCollectionIndex]);
                    }
                }
            }
            else
            {
                // Steps back past the last page and the full pages in between. With 23 loaded
                // records, tail 3 and ClientMaxPageIndex 3, page 1 starts at 23-1-3-0 = 19 and
                // takes 19 down to 10, and page 0 starts at 9. Negative indexes are skipped, so
                // pages not yet loaded come back short or empty, and the caller then queries the
                // server.
                TargetStartIndex = DataCollection.Count - 1 - tailCount - (ClientMaxPageIndex - 2 - TargetPageIndex) * ps.ItemPrefabCountPerPage;
                if (TargetStartIndex > DataCollection.Count)
                    return PerPageData;

                for (int j = TargetStartIndex; j > TargetStartIndex - ps.ItemPrefabCountPerPage; j--)
                {
                    if (j >= 0)
                    {
                        PerPageData.Add(DataCollection[j]);
                    }
                }
            }
            // Both branches collect from high to low index, so reversing restores server order.
            PerPageData.Reverse();
        }
        return PerPageData;
    }
}
