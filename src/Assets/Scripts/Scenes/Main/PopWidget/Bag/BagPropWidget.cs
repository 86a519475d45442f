/*
 * Drives the paged prop tab of the bag. It requests item pages from the server, feeds them into a
 * PageDataManager bound to the scroll view, and reacts to item use. Start builds the page manager
 * with four callbacks, binds the sibling "down_widget" paging bar to it, resets paging and asks
 * for the first two pages. Each successful package ack merges its items into propItemData by id;
 * when the type matches, it either appends data or jumps to the first or last page. A use-item ack
 * drops exhausted items from both stores, and a reward reloads from page 0, updates currency and
 * shows the reward popup.
 */
using UnityEngine;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Datas.ConfigDatas;
using static common.UserInfo;
using System.Collections.Generic;
using Framework.OSAbstract;
using Framework;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Datas.GameDatas;
using Framework.UI;
using lobby;

namespace Assets.Scripts.Scenes.Main.PopWidget.Bag
{
    public class BagPropWidget : MonoBehaviour
    {
        public PageScrollView bagPageScrollView;
        private PageDataManager<ItemData> mPageDataManager;
        /// <summary>
        /// False until the first matching package ack after a reset; only that ack supplies the
        /// server total to the page manager.
        /// </summary>
        private bool mIsInitPageScrollView;

        
        /// <summary>
        /// The sibling paging bar. Assigning its controller and tab filter here makes its buttons
        /// page through this list.
        /// </summary>
        private BagPageTabWidget mTabManagerWidget;

        ItemTabType itemType;
        ItemTabSubType itemSubType;

        /// <summary>
        /// Holds items by itemid from every successful package ack, including acks of other types.
        /// A later ack for the same id replaces the entry. The use-ack handler looks up the stored
        /// instance here to remove it from the page data.
        /// </summary>
        Dictionary<int, ItemData> propItemData = new Dictionary<int, ItemData>();

        /// <summary>
        /// Attached on enable and detached in OnDisable, so acks are handled only while the tab is
        /// active.
        /// </summary>
        void OnEnable()
        {
            AddNetEvents();
        }


        // Use this for initialization
        void Start()
        {
            InitComponet();
            AddBtnEvents();
        }


        void OnDisable()
        {
            RomoveNetEvents();
        }

        // Update is called once per frame
        void Update()
        {

        }

        private void InitComponet()
        {
         
            // Props always use the Item tab with the Min subtype; nothing in this class changes
            // either value.
            itemType = ItemTabType.ItemTabType_Item;
            itemSubType = ItemTabSubType.ItemTabSubType_Min;

			mTabManagerWidget = transform.parent.Find("down_widget").GetComponent<BagPageTabWidget>();
            


            // The manager is created once and keeps the scroll view bound to this widget's
            // callbacks.
            if (mPageDataManager == null)
            {
                mPageDataManager = new PageDataManager<ItemData>
                (
                    bagPageScrollView,
                    this.RequestServerData,
                    this.OnPageIndexUpdateFromPagaDataManager,
                    this.OnRefreshItemFromPageDataManager,
                    this.OnBagItemClick
                );


            }


            mTabManagerWidget.PageDataManagerControler = mPageDataManager;
            mTabManagerWidget.ItemTabType = itemType;
            mTabManagerWidget.ItemTabSubType = itemSubType;


            // The reset must come before the request, so the first matching ack sets the total and
            // the bar starts at 0/0.
            ResetRecordData();
            // Starts at position 0 and asks for two pages, 8 items with four per page.
            BagCommonManager.SendGetPackageRequestToServer(
             0,
             BagCommonManager.PropertyItemCountPerPage * 2,
             itemType,
             itemSubType,
             PageTurningType.PageTurningType_Normal);


            // Shows whatever index and maximum the manager reports right after the request is
            // sent.
            if (mPageDataManager != null)
            {
                mTabManagerWidget.SetPageIndexData(
                    mPageDataManager.GetClientCurrentPageIndex(),
                    mPageDataManager.ClientMaxPageIndex);
            }


        }

        private void AddBtnEvents()
        {
        }

        private void AddNetEvents()
        {
            Singleton<NetworkAccessFacade>.Instance.EvtGetPackageItemListAck += Instance_GetPackageItemListRsp;
            Singleton<NetworkAccessFacade>.Instance.EvtUseItemAck += Instace_EvtUseItemAck;
        }

        private void RomoveNetEvents()
        {
            Singleton<NetworkAccessFacade>.Instance.EvtGetPackageItemListAck -= Instance_GetPackageItemListRsp;
            Singleton<NetworkAccessFacade>.Instance.EvtUseItemAck -= Instace_EvtUseItemAck;
        }

       

        /// <summary>
        /// Clears the total flag so the next matching ack re-reads the server count, rewinds the
        /// page manager and shows 0/0. Both mPageDataManager and mTabManagerWidget must already be
        /// assigned.
        /// </summary>
        private void ResetRecordData()
        {

            mIsInitPageScrollView = false;

            mPageDataManager.ResetToBeginning();

            mTabManagerWidget.SetPageIndexData(
                0, 0);
        }

        private void OnRefreshItemFromPageDataManager(GameObject item, ItemData data)
        {
            BagPropItem aclothItem = item.GetComponent<BagPropItem>();

            // A row whose id has no config entry is not passed to SetItemData.
            if (Singleton<ConfigItemListManager>.Instance.GetItem(data.itemid)!= null)
            {
                aclothItem.SetItemData(data);
            }           
        }

        private void OnPageIndexUpdateFromPagaDataManager(int NowPageIndex, int MaxPageIndex)
        {
            mTabManagerWidget.SetPageIndexData(
                NowPageIndex,
                MaxPageIndex);
        }

        


        private void OnBagItemClick(GameObject sender)
        {

        }



        /// <summary>
        /// Fetches eight items starting at the first item of the page. For example, pageIndex 3
        /// begins at position 12 and covers pages 3 and 4.
        /// </summary>
        private void RequestServerData(int pageIndex)
        {
            BagCommonManager.SendGetPackageRequestToServer(
            pageIndex * BagCommonManager.PropertyItemCountPerPage,
            BagCommonManager.PropertyItemCountPerPage * 2,
            itemType,
            itemSubType,
            PageTurningType.PageTurningType_Normal);
        }


        private void Instance_GetPackageItemListRsp(GetPackageItemListAck rsp)
        {
            if (rsp.result == 0)
            {

                for (int i = 0; i < rsp.items.Count; i++)
                {
                    // Insert on first sight; otherwise overwrite with the newer data.
                    if (!propItemData.ContainsKey(rsp.items[i].itemid))
                        propItemData.Add(rsp.items[i].itemid, rsp.items[i]);
                    else
                        propItemData[rsp.items[i].itemid] = rsp.items[i];
                }

                // Only acks of this tab's type reach the page manager; the subtype is not compared
                // here.
                if (rsp.type == (int)itemType)
                {
                    if (!mIsInitPageScrollView)
                    {
                        mPageDataManager.SetSeverDataCountInfo(rsp.total, BagCommonManager.PropertyItemCountPerPage);
                        mIsInitPageScrollView = true;
                    }

                    // Normal turning appends to the loaded data. First and Last come from the
                    // paging bar's end buttons and replace the view through JumpingPage.
                    if (rsp.turningtype == PageTurningType.PageTurningType_Normal)
                    {
                        mPageDataManager.AddData(rsp.items);
                    }
                    else
                    {
                        SpecialOperate(rsp.turningtype, rsp.items);
                    }

                   
                }

            }

        }

        /// <summary>
        /// First maps to JumpingPage(items, true) and Last to JumpingPage(items, false); any other
        /// turning type is ignored.
        /// </summary>
        private void SpecialOperate(PageTurningType pageTurningType, List<ItemData> items)
        {
            if (pageTurningType == PageTurningType.PageTurningType_First)
            {
                mPageDataManager.JumpingPage(items, true);
            }
            else if (pageTurningType == PageTurningType.PageTurningType_Last)
            {
                mPageDataManager.JumpingPage(items, false);
            }
        }

        void Instace_EvtUseItemAck(UseItemAck rsp)
        {
            if (rsp.result == 0)
            {
                // A zero count means the stack is used up. The stored ItemData instance is removed
                // from DataCollection and the view refreshed, and only then is the dictionary
                // entry dropped, because the removal needs that stored object.
                if(rsp.itemcount==0)
                {
                    mPageDataManager.DataCollection.Remove(propItemData[rsp.itemid]);
                    mPageDataManager.RefreshPageScrollView();
                    propItemData.Remove(rsp.itemid);
                }
                

                // Any non-null award resets paging and reloads from page 0, even when none of its
                // fields is specified.
                if (rsp.award != null)
                {
                    ResetRecordData();
                    RequestServerData(0);

                    // Each specified field becomes one AwardData. An item award carries the item
                    // id and uses validity as its count.
                    List<AwardData> awardList = new List<AwardData>();

                    if (rsp.award.coinSpecified == true)
                    {
                        AwardData coinAward = new AwardData();
                        coinAward.AwardType = TaskAward.TaskAwardObjType.COIN;
                        coinAward.AwardCount = rsp.award.coin;
                        awardList.Add(coinAward);

                        Singleton<Framework.OSAbstract.CSysLog>.Instance.Write(Framework.OSAbstract.SysLogLevel.DEBUG, "使用道具获得金币: Coin=" + coinAward.AwardCount);
                    }
                    if (rsp.award.ticketSpecified == true)
                    {
                        AwardData ticktAward = new AwardData();
                        ticktAward.AwardType = TaskAward.TaskAwardObjType.TICKET;
                        ticktAward.AwardCount = rsp.award.ticket;
                        awardList.Add(ticktAward);

                        Singleton<Framework.OSAbstract.CSysLog>.Instance.Write(Framework.OSAbstract.SysLogLevel.DEBUG, "使用道具获得奖卷: tickt=" + ticktAward.AwardCount);
                    }
                    if (rsp.award.diamondSpecified == true)
                    {
                        AwardData diamondAward = new AwardData();
                        diamondAward.AwardType = TaskAward.TaskAwardObjType.DIAMOND;
                        diamondAward.AwardCount = rsp.award.diamond;
                        awardList.Add(diamondAward);

                        Singleton<Framework.OSAbstract.CSysLog>.Instance.Write(Framework.OSAbstract.SysLogLevel.DEBUG, "使用道具获得钻石: diamond=" + diamondAward.AwardCount);
                    }
                    if (rsp.award.expSpecified == true)
                    {
                        AwardData expAward = new AwardData();
                        expAward.AwardType = TaskAward.TaskAwardObjType.EXP;
                        expAward.AwardCount = rsp.award.exp;
                        awardList.Add(expAward);

                        Singleton<Framework.OSAbstract.CSysLog>.Instance.Write(Framework.OSAbstract.SysLogLevel.DEBUG, "使用道具获得经验: exp=" + expAward.AwardCount);
                    }
                    if (rsp.award.itemidSpecified == true)
                    {
                        AwardData itemAward = new AwardData();
                        itemAward.AwardType = TaskAward.TaskAwardObjType.ITEM;
                        itemAward.ItemId = rsp.award.itemid;
                        itemAward.AwardCount = rsp.award.validity;
                        awardList.Add(itemAward);

                        Singleton<Framework.OSAbstract.CSysLog>.Instance.Write(Framework.OSAbstract.SysLogLevel.DEBUG, "使用道具获得物品: ItemId=" + itemAward.ItemId);
                    }

                    // The currency data is replaced with the ack's copy and the global user-info
                    // event is fired for every awarded use, whether or not a field was specified.
                    Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata = rsp.currencydata;
                    Singleton<EventBindingManager>.Instance.DoGlobalUserInfoChanged();

                    // The reward popup opens only when at least one field was specified, parented
                    // to the bag panel found by walking up from this widget.
                    if (awardList.Count > 0)
                    {
                        MainSceneBagPanel tmpMainScenePanel = NGUITools.FindInParents<MainSceneBagPanel>(this.gameObject);

                        string widget_path_name = string.Format("{0}{1}", "Prefab/PopWidget/Lobby/", "receive_award_panel");
                        GameObject widgetGameObject = PopPanelManager.AddPopWidgetToPopPanel(widget_path_name, "receive_award_panel", tmpMainScenePanel.PopPanel);
                        ReceiveAwardPanel receiveAwardPanel = widgetGameObject.GetComponent<ReceiveAwardPanel>();
                        receiveAwardPanel.InitAwardItemListData(awardList);
                    }
                }
            }
        }
    }
}
