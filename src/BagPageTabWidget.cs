/*
 * Paging bar under the bag lists, showing the text "current/max" with first, previous, next and
 * last buttons. A bag widget must first assign PageDataManagerControler and the tab type and
 * subtype; until then every button does nothing. Previous and next turn pages inside the manager.
 * First and last send a new request with the First or Last turning type, which the owning widget's
 * ack handler turns into a JumpingPage call.
 */
using UnityEngine;
using Assets.Scripts.Network.Cmd.Facade;
using static common.UserInfo;
using Framework;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Common;
using lobby;

public class BagPageTabWidget : MonoBehaviour
{
    public UIButton FirstPageButton;
    public UIButton PreviousButton;
    public UIButton NextButton;
    public UIButton LastPageButton;
    public UILabel PageIndexData;

    #region PROPERTIES


    public PageDataManager<ItemData> PageDataManagerControler
    {
        get;
        set;
    }

    public ItemTabType ItemTabType
    {
        get;
        set;
    }

    public ItemTabSubType ItemTabSubType
    {
        get;
        set;
    }

    /// <summary>
    /// Items per page used for the first and last requests; set in Start.
    /// </summary>
    public int ItemCountPerPage
    {
        get;
        set;
    }


    #endregion

    #region USER METHODS
    // Use this for initialization
    void Start()
    {
        InitComponent();
        AddEvent();
    }


    void OnDestroy()
    {

    }




    private void InitComponent()
    {
        // Uses the prop value, which equals the cloth value of 4, so the same size serves both
        // tabs.
        ItemCountPerPage = BagCommonManager.PropertyItemCountPerPage;
        

    }

    private void AddEvent()
    {
        UIEventListener.Get(FirstPageButton.gameObject).onClick = this.OnFirstPageButtonClick;
        UIEventListener.Get(PreviousButton.gameObject).onClick = this.OnPreviousButtonClick;
        UIEventListener.Get(NextButton.gameObject).onClick = this.OnNextButtonClick;
        UIEventListener.Get(LastPageButton.gameObject).onClick = this.OnLastPageButtonClick;
    }



    #endregion


    /// <summary>
    /// Writes the two numbers as given; callers pass 0/0 after a reset.
    /// </summary>
    public void SetPageIndexData(int nowPageIndex, int maxPageIndex)
    {
        PageIndexData.text =
            string.Format(
            "{0}/{1}",
            nowPageIndex,
            maxPageIndex);
    }


    #region CALLBACK METHODS




    private void OnFirstPageButtonClick(GameObject sender)
    {
        if (PageDataManagerControler == null)
        {
            return;
        }
        // Requests the first two pages from position 0 and lets the owning widget jump to them.
        BagCommonManager.SendGetPackageRequestToServer(0, ItemCountPerPage * 2, ItemTabType, ItemTabSubType, PageTurningType.PageTurningType_First);
    }




    private void OnPreviousButtonClick(GameObject sender)
    {
        if (PageDataManagerControler == null)
        {
            return;
        }


        PageDataManagerControler.TurningPage(false);
    }

    private void OnNextButtonClick(GameObject sender)
    {
        if (PageDataManagerControler == null)
        {
            return;
        }

        PageDataManagerControler.TurningPage(true);
    }


    private void OnLastPageButtonClick(GameObject sender)
    {
        if (PageDataManagerControler == null)
        {
            return;
        }

        // Requests the final partial page plus one full page before it. With 4 per page, a total
        // of 10 leaves remainder 2, so it asks for 6 items from position 4. A total of 8 asks for
        // 8 items from position 0. A total of 3 asks for 7, and the start is clamped from -4 to 0.
        int count = 0;
        int nowContainCount = PageDataManagerControler.ServerDataCollectionTotalCount % ItemCountPerPage;
        if (nowContainCount == 0)
        {
            count = ItemCountPerPage * 2;
        }
        else
        {
            count = nowContainCount + ItemCountPerPage;
        }
        BagCommonManager.SendGetPackageRequestToServer(Mathf.Max(0, PageDataManagerControler.ServerDataCollectionTotalCount - count), count, ItemTabType, ItemTabSubType, PageTurningType.PageTurningType_Last);
    }

    #endregion
}
