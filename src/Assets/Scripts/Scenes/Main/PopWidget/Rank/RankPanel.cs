/*
 * Drives a leaderboard popup that pages through rank entries and shows a 3D model of a chosen
 * player. On enable it subscribes to UI and network events and asks for the first batch of
 * entries. Server replies go into a PageDataManager that fills a paged scroll view. A reply that
 * starts at position 1 stores its first entry, and that assignment sends a user-info request. The
 * user-info reply builds the role model, fills the top-left info widget and decides whether the
 * buy-all button shows. Buy-all sends the worn item ids for an ownership check, and the reply to
 * that check opens a shopping cart or a tip box. The static type, shared by every instance, picks
 * which list is requested; values of 101 and above are last-week lists.
 */
using ImageData = common.UserInfo.ImageData;
using WearItem = common.UserInfo.ImageData.WearItem;
using DG.Tweening;
using Framework;
using Framework.OSAbstract;
using Framework.Unity;
using Framework.UI;
using Assets.Scripts.Manager;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Animation;
using Assets.Scripts.Scenes.Game.PopWidget;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Scenes.Main.PopWidget.Rank
{
    public class RankPanel : MonoBehaviour
    {
        public GameObject PopPanel;
        public GameObject RoleParent;
        public GameObject BuyAllButton;
        public GameObject RoleTexture;
        public UILabel DianshuLabel;
        public RoleSex FirstRoleSex;
        public GameObject LastWeekRankButton;
        public GameObject ExitButton;

        /// <summary>
        /// Filled in Start by searching the parents for a MainScene. The button handlers call into
        /// it, so it is null until Start has run.
        /// </summary>
        private MainScene mMainScene;
        public MainScene mMainScenes
        {
            get { return mMainScene; }
            set { mMainScene = value; }
        }

        /// <summary>
        /// Awake and RefreshRankLabel read this to set both type labels to text 301.
        /// OnRankButtonClick and OnExitButtonClick pass its negation to SwitchRankPanel.
        /// </summary>
        public bool IsCurrentWeek { get; set; } 

        /// <summary>
        /// Reset to false on every enable. While it is true, a user-info reply hides the buy-all
        /// button.
        /// </summary>
        public bool ClickItemIsMySelf = false;

        public UIAtlas PublicAtlas;
        private UISprite rank123_sprite;
        private UILabel rank123_label;
        private UILabel dianshu;
        private UILabel playername;
        private UISprite vip_sprite;

        public bool isInitLastRankOver = false;

        /// <summary>
        /// Static, so it is shared by all instances and survives disabling. The tabs set it to 1–4.
        /// Values of 101 and above select last-week lists, their titles and a fixed count of ten
        /// entries.
        /// </summary>
        public static int type { get; set; }

        /// <summary>
        /// Holds the wear items of the role that is currently shown. OnBuyAllButtonClick reads it
        /// to build the ownership check.
        /// </summary>
        private List<WearItem> mWearItems;
        public List<WearItem> WearItems
        {
            get{ return mWearItems; }
            // Clears and refills the list made in InitComponets instead of swapping the reference,
            // so anyone holding the list sees the new items. A null value throws at the foreach.
            set
            {
                mWearItems.Clear();
                foreach(WearItem item in value)
                {
                    mWearItems.Add(item);
                }
            }
        }

        public UISprite RankTitleLabel;
        public UILabel MyRankLabel;
        public UILabel MyRankPointLabel;
        public UILabel MyRankTypeLabel;
        public UILabel RankTypeLabel;

        public GameObject[] RankTabGameObject;
        /// <summary>
        /// Holds the entry at rank position 1 from the latest reply that began at position 1.
        /// </summary>
        private lobby.GetRankListAck.RankItem firstData;
        public lobby.GetRankListAck.RankItem FirstRankItemData
        {
            get{ return firstData; }
            // Every assignment at once sends a USER_IMAGE user-info request for that entry, using
            // the current static type. The reply is handled in EvtGetRankListUserInfoAck.
            set
            { 
                firstData = value;
                SendGetUserInfoWithFirstRandDataMsg(firstData, type, lobby.GetRankListUserInfoReq.Type.USER_IMAGE);
            }
        }


        public PageScrollView RankPageScrollViewType;
        private PageDataManager<lobby.GetRankListAck.RankItem> mPageDataManager;
        /// <summary>
        /// The current-week tab index, 1 to 4. It is used by RequestServerData, RankItem display
        /// and the wealth-tab check in EvtBuyItemAck, while SendGetRankListMsg uses the static type
        /// instead. A tab click makes the two equal.
        /// </summary>
        public int RankType = 1;
        /// <summary>
        /// Page size. Each request asks for two pages (10 entries). Page index n starts at position
        /// n*5+1, so page 2 starts at position 11.
        /// </summary>
        private int pageItemCount = 5;

        /// <summary>
        /// Unity calls Awake before OnEnable, so posDic and the page manager exist before OnEnable
        /// reads DataCollection and before any reply is refreshed.
        /// </summary>
        void Awake()
        {
            posDic = new Dictionary<lobby.GetRankListAck.RankItem, int>();
            InitComponets();
            if (IsCurrentWeek)
            {
                string tmpLabel = Framework.Singleton<ConfigTxtManager>.Instance.getTxtById(301);
                MyRankTypeLabel.text = tmpLabel;
                RankTypeLabel.text = tmpLabel;
            }
        }

        /// <summary>
        /// Handlers are subscribed before the request goes out, so the rank-list reply is caught.
        /// If entries are still loaded from an earlier enable, the first entry's user info is asked
        /// for again so the role model is rebuilt.
        /// </summary>
        void OnEnable()
        {
            ClickItemIsMySelf = false;
            AddEvents();
            // Last-week lists need their own title sprite and labels, chosen from the static type.
            if (type >= 101)
                InitLastWeekComponet();

            if(mPageDataManager.DataCollection.Count>0)
                SendGetUserInfoWithFirstRandDataMsg(firstData, type, lobby.GetRankListUserInfoReq.Type.USER_IMAGE);
            
            // Sends only when the page manager holds no entries.
            SendGetRankListMsg(1);
        }

        /// <summary>
        /// Runs after the first Awake and OnEnable, so the scene reference is not set until now.
        /// </summary>
        void Start()
        {
            mMainScene = NGUITools.FindInParents<MainScene>(gameObject);
            isInitLastRankOver = true;
        }

        void Update()
        {

        }

        /// <summary>
        /// Unsubscribes everything that AddEvents added, rewinds paging and drops the highlighted
        /// row, so the next enable starts clean.
        /// </summary>
        void OnDisable()
        {
            RemoveEvents();
            if(mPageDataManager!=null)
            {
                mPageDataManager.ResetToBeginning();
            }
            mLastClickItem = null;
        }

        /// <summary>
        /// Repeats the label setup from Awake, for callers that set IsCurrentWeek after the object
        /// has woken.
        /// </summary>
        public void RefreshRankLabel()
        {
            if (IsCurrentWeek)
            {
                string tmpLabel = Framework.Singleton<ConfigTxtManager>.Instance.getTxtById(301);
                MyRankTypeLabel.text = tmpLabel;
                RankTypeLabel.text = tmpLabel;
            }
        }

        #region 初始化
        /// <summary>
        /// Caches the child widgets under left_topwidget by path and hides that widget until
        /// SetPlayerInfoPanel or ShowLeftTopPanel(true) shows it. A missing path makes GetComponent
        /// fail on a null transform.
        /// </summary>
        private void InitComponets()
        {
            mWearItems = new List<WearItem>();
            rank123_sprite = transform.Find("left_topwidget/rank123_sprite").GetComponent<UISprite>();
            rank123_label = transform.Find("left_topwidget/rank123_sprite/rank_label").GetComponent<UILabel>();
            dianshu = transform.Find("left_topwidget/dianshu_label").GetComponent<UILabel>();
            playername = transform.Find("left_topwidget/playername_label").GetComponent<UILabel>();
            vip_sprite = transform.Find("left_topwidget/vip_sprite").GetComponent<UISprite>();
            transform.Find("left_topwidget").gameObject.SetActive(false);
            InitRankListDataManager();
        }

        private void InitRankListDataManager()
        {
            // The callbacks, in order: fetch a page from the server, page index changed, fill one
            // row, row clicked.
            mPageDataManager = new PageDataManager<lobby.GetRankListAck.RankItem>(RankPageScrollViewType, RequestServerData, OnPageIndexUpdateFromPagaDataManager, OnRefreshItemFromPageDataManager, OnProductItemClick);
        }

        /// <summary>
        /// Maps each last-week type to a title sprite and a label text id. Types 103 and 104 also
        /// replace DianshuLabel. Any other value leaves the labels as they are, but
        /// MakePixelPerfect still runs so the title keeps its native size.
        /// </summary>
        private void InitLastWeekComponet()
        {
            switch (type)
            {
                case 101:
                    RankTitleLabel.spriteName = "经验榜上周排名";
                    string tmpLabel = Framework.Singleton<ConfigTxtManager>.Instance.getTxtById(301);
                    MyRankTypeLabel.text = tmpLabel;
                    RankTypeLabel.text = tmpLabel;
                    break;
                case 102:
                    RankTitleLabel.spriteName = "财富榜上周排名";
                    tmpLabel = Framework.Singleton<ConfigTxtManager>.Instance.getTxtById(302);
                    MyRankTypeLabel.text = tmpLabel;
                    RankTypeLabel.text = tmpLabel;
                    break;
                case 103:
                    RankTitleLabel.spriteName = "chongzhuanshangzhoupaiming_backgrund_paihang";
                    tmpLabel = Framework.Singleton<ConfigTxtManager>.Instance.getTxtById(303);
                    MyRankTypeLabel.text = tmpLabel;
                    RankTypeLabel.text = tmpLabel;
                    DianshuLabel.text = Framework.Singleton<ConfigTxtManager>.Instance.getTxtById(204);
                    break;
                case 104:
                    RankTitleLabel.spriteName = "sngshangzhoupaiming_backgrund_paihang";
                    tmpLabel = Framework.Singleton<ConfigTxtManager>.Instance.getTxtById(304);
                    MyRankTypeLabel.text = tmpLabel;
                    RankTypeLabel.text = tmpLabel;
                    DianshuLabel.text = Framework.Singleton<ConfigTxtManager>.Instance.getTxtById(304);
                    break;
                default:
                    break;
            }
            RankTitleLabel.MakePixelPerfect();
        }


        /// <summary>
        /// Listeners are added with +=, and RemoveEvents takes each one off again. The tab handlers
        /// are assigned with =, which replaces any earlier handler, so repeated enables do not
        /// stack them; RemoveEvents leaves them in place.
        /// </summary>
        private void AddEvents()
        {
            UIEventListener.Get(RoleTexture).onDrag += OnRoleTextureDrag;

            UIEventListener.Get(BuyAllButton).onClick += OnBuyAllButtonClick;
            UIEventListener.Get(ExitButton).onClick += OnExitButtonClick;
            UIEventListener.Get(LastWeekRankButton).onClick += OnRankButtonClick;

            NetworkAccessFacade.Instance.EvtCheckUserBuyItemAck += EvtCheckUserBuyItemAck;
            NetworkAccessFacade.Instance.EvtGetRankListUserInfo += EvtGetRankListUserInfoAck;
            NetworkAccessFacade.Instance.EvtBuyItemAck += EvtBuyItemAck;
            NetworkAccessFacade.Instance.EvtGetRankList += Evt_GetRankListFromSever;

            if (0 == RankTabGameObject.Length) return;
            foreach (var item in RankTabGameObject)
            {
                UIEventListener.Get(item).onClick = OnRankTabGameObjectClick;
            }
        }

        private void RemoveEvents()
        {
            UIEventListener.Get(RoleTexture).onDrag -= OnRoleTextureDrag;

            UIEventListener.Get(BuyAllButton).onClick -= OnBuyAllButtonClick;
            UIEventListener.Get(ExitButton).onClick -= OnExitButtonClick;
            UIEventListener.Get(LastWeekRankButton).onClick -= OnRankButtonClick;

            NetworkAccessFacade.Instance.EvtCheckUserBuyItemAck -= EvtCheckUserBuyItemAck;
            NetworkAccessFacade.Instance.EvtGetRankListUserInfo -= EvtGetRankListUserInfoAck;
            NetworkAccessFacade.Instance.EvtBuyItemAck -= EvtBuyItemAck;
            NetworkAccessFacade.Instance.EvtGetRankList -= Evt_GetRankListFromSever;
        }

        #endregion

        #region 事件响应

        /// <summary>
        /// Hides the role model and asks the main scene to open the other week's panel, keeping the
        /// current type.
        /// </summary>
        private void OnRankButtonClick(GameObject sender)
        {
            isInit = false;
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

            RoleTexture.SetActive(false);

            mMainScene.SwitchRankPanel(!IsCurrentWeek,type);
        }

        /// <summary>
        /// From a last-week panel this returns to the current-week panel. From the current-week
        /// panel it goes back to the main panel.
        /// </summary>
        private void OnExitButtonClick(GameObject sender)
        {
            isInit = false;
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(506);

            if (!IsCurrentWeek)
            {
                mMainScene.SwitchRankPanel(!IsCurrentWeek, type);
            }
            else
            {
                mMainScene.FromRankSwitchToMainPanel();
            }
        }

        /// <summary>
        /// Collects the item ids that the shown role is wearing. The check is sent only when there
        /// is at least one id, and its reply arrives in EvtCheckUserBuyItemAck.
        /// </summary>
        private void OnBuyAllButtonClick(GameObject go)
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
            lobby.CheckUserBuyItemReq checkReq = new lobby.CheckUserBuyItemReq();
            foreach (WearItem item in WearItems)
            {
                checkReq.items.Add(item.itemid);
            }
            if (checkReq.items.Count > 0)
            {
                NetworkAccessFacade.Instance.SendCheckUserBuyItemReq(checkReq);
            }
        }

        /// <summary>
        /// Rewinds paging and clears the selection, so the SendGetRankListMsg at the end finds no
        /// entries and sends. RankType starts at 0, and if go matches no tab, both it and type end
        /// up 0. The comparisons index up to element 3, so a click that falls through needs at
        /// least four tabs. Only tabs 3 and 4 show the last-week button.
        /// </summary>
        private void OnRankTabGameObjectClick(GameObject go)
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(502);
            RankType = 0;
            mPageDataManager.ResetToBeginning();
            mLastClickItem = null;
            if (go.Equals(RankTabGameObject[0]))
            {
                RankType = 1;
                string tmp = Framework.Singleton<ConfigTxtManager>.Instance.getTxtById(301);
                MyRankTypeLabel.text = tmp;
                RankTypeLabel.text = tmp;
                LastWeekRankButton.SetActive(false);
            }
            else if (go.Equals(RankTabGameObject[1]))
            {
                RankType = 2;
                string tmp = Framework.Singleton<ConfigTxtManager>.Instance.getTxtById(302);
                MyRankTypeLabel.text = tmp;
                RankTypeLabel.text = tmp;
                LastWeekRankButton.SetActive(false);
            }
            else if (go.Equals(RankTabGameObject[2]))
            {
                RankType = 3;
                string tmp = Framework.Singleton<ConfigTxtManager>.Instance.getTxtById(303);
                MyRankTypeLabel.text = tmp;
                RankTypeLabel.text = tmp;
                LastWeekRankButton.SetActive(true);
            }
            else if (go.Equals(RankTabGameObject[3]))
            {
                RankType = 4;
                string tmp = Framework.Singleton<ConfigTxtManager>.Instance.getTxtById(304);
                MyRankTypeLabel.text = tmp;
                RankTypeLabel.text = tmp;
                LastWeekRankButton.SetActive(true);
            }
            type = RankType;

            SendGetRankListMsg(1);
        }

        /// <summary>
        /// Turns the model about the vertical axis by the horizontal drag in degrees, with the sign
        /// flipped. A drag of delta.x = 10 rotates by -10 degrees.
        /// </summary>
        private void OnRoleTextureDrag(GameObject go, Vector2 delta)
        {
            RoleParent.transform.Rotate(Vector3.up * -delta.x);
        }

        #endregion

        /// <summary>
        /// 根据用户数据创建玩家
        /// </summary>
        /// <param name="imageData"></param>
        private void CreateRole(ImageData imageData)
        {
            // Removes the previous model first, so only one role stands under RoleParent.
            UtilUnity.RemoveAllChild(RoleParent.transform);
            GameObject role = global::Framework.Singleton<CommonFuncManager>.Instance.CreateNewRole(RoleParent.transform, imageData, AnimationType.ANIMAITON_SHOW);
            GamePlayer gp = role.transform.GetComponent<GamePlayer>();
            // 由于role的animation在start方法中就实例化了，所以必须在这里使用DestroyImmediate方法销毁
            DestroyImmediate(gp);
        }

        /// <summary>
        /// 一键购买
        /// </summary>
        /// <param name="rsp"></param>
        private void EvtCheckUserBuyItemAck(lobby.CheckUserBuyItemAck rsp)
        {
            // While a game_playerinfo_panel is open under PopPanel, check replies are ignored
            // here.
            if (PopPanel.transform.Find("game_playerinfo_panel") != null) return;

            List<int> itemlist = new List<int>();
            if (null != rsp.items)
            {
                bool dialogFlag = false;
                foreach (lobby.CheckUserBuyItemAck.BuyItemStatus item in rsp.items)
                {
                    // Items in UNOWNER or OWNER state go into the cart list unless they are
                    // default clothing. Default clothing and any other state raise dialogFlag
                    // instead.
                    if (lobby.CheckUserBuyItemAck.State.UNOWNER == item.state
                        || lobby.CheckUserBuyItemAck.State.OWNER == item.state)
                    {
                        if (Framework.Singleton<ConfigEquipmentManager>.Instance.IsDefaultCloth(item.itemid))
                        {
                            dialogFlag = true;
                        }
                        else
                        {
                            itemlist.Add((int)item.itemid);
                        }
                    }
                    else
                    {
                        dialogFlag = true;
                    }
                }

                // Example: the reply has three items and one is default clothing. dialogFlag is
                // set, tip 35 shows, and confirming it opens the cart with the other two. A
                // one-item reply that raises the flag shows tip 52, which has no confirm action.
                if (dialogFlag)
                {
                    if (rsp.items.Count > 1)
                    {
                        Framework.Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(35,
                                                                                        1,
                                                                                        () => { TipBoxConfirmHandle(itemlist); },
                                                                                        null, null);
                    }
                    else if (rsp.items.Count == 1)
                    {
                        Framework.Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(52,
                                                                                        1,
                                                                                        null, null, null);
                    }
                }
                else
                {
                    DisplayShoppingCart(itemlist);
                }
            }
        }

        /// <summary>
        /// An empty list opens nothing, so confirming a tip when no items qualify does nothing.
        /// </summary>
        private void DisplayShoppingCart(List<int> itemlist)
        {
            if (itemlist.Count == 0) return;
            SwitchToShoppingCart(itemlist);
        }

        /// <summary>
        /// Adds the shopping cart prefab under PopPanel and hands it the item ids.
        /// </summary>
        public void SwitchToShoppingCart(List<int> items)
        {
            GameObject pwidget = PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}","Prefab/PopWidget/Lobby/","shopping_cart_widget"),
                                                                                           "shopping_cart_widget",
                                                                                           PopPanel);
            Shop.ShoppingCart.ShoppingCartWidget iw = pwidget.GetComponent<Shop.ShoppingCart.ShoppingCartWidget>();
            iw.AddShopItem(items);
        }

        private void TipBoxConfirmHandle(List<int> itemlist)
        {
            DisplayShoppingCart(itemlist);
        }

        /// <summary>
        /// On success it shows a tip, copies coin, diamond and ticket into the local user info, and
        /// on the wealth tab (RankType 2) shows the new coin total as the player's own points.
        /// </summary>
        private void EvtBuyItemAck(lobby.BuyItemAck rsp)
        {
            if (rsp.result == 0)
            {
                Framework.Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10019,
                                                                                0,
                                                                                null, null, null);

                Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.coin = rsp.successdata.currencydata.coin;
                Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.diamond = rsp.successdata.currencydata.diamond;
                Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.ticket = rsp.successdata.currencydata.ticket;

                if (RankType == 2 && MyRankPointLabel != null)
                {
                    MyRankPointLabel.text = Framework.Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(rsp.successdata.currencydata.coin);
                }
            }
            else
            {
                // Each flag lets only the first failure of its kind in this reply raise an alert,
                // filled with the amount still needed. Other reasons show one tip box per failed
                // item.
                bool zuanshiAlert = true;
                bool liquanAlert = true;
                foreach (lobby.BuyItemAck.FailedItem faileditem in rsp.faileditems)
                {
                    string errMsg = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(10019, faileditem.reason).Message;
                    if (faileditem.reason == 15)//钻石不足
                    {
                        if (zuanshiAlert)
                        {
                            zuanshiAlert = false;
                            errMsg = string.Format(errMsg, Singleton<GlobalTishikuangBangzu>.Instance.needZuanshiNum);

                            if (Singleton<GlobalTishikuangBangzu>.Instance.IsNeedToShowAlert())
                            {
                                Singleton<AlertManager>.Instance.ShowAlert(errMsg);
                            }
                        }
                    }
                    else if (faileditem.reason == 16)//礼券不足
                    {
                        if (liquanAlert)
                        {
                            liquanAlert = false;
                            errMsg = string.Format(errMsg, Singleton<GlobalTishikuangBangzu>.Instance.needLiquanNum);

                            if (Singleton<GlobalTishikuangBangzu>.Instance.IsNeedToShowAlert())
                            {
                                Singleton<AlertManager>.Instance.ShowAlert(errMsg);
                            }
                        }
                    }
                    else
                    {
                        Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10019, faileditem.reason, null, null, null);
                    }
                }

                // Clears the stored shortfall amounts once this reply's alerts have been built.
                Singleton<GlobalTishikuangBangzu>.Instance.AddZuanshiAndliQuanNeedCount(0, 0);
            }
        }

        /// <summary>
        /// Records the entry as the last clicked one, so rows for the same user are highlighted on
        /// refresh. Ranks 1 to 3 get medal sprites with no text. Any other rank gets the generic
        /// sprite plus the number, so rank 7 shows mingci4 and "7". The VIP badge shows only when
        /// vip &gt; 0.
        /// </summary>
        public void SetPlayerInfoPanel(lobby.GetRankListAck.RankItem data)
        {
            if (data == null) return;
            mLastClickItem = data;
            transform.Find("left_topwidget").gameObject.SetActive(true);
            rank123_sprite.atlas = PublicAtlas;
            if (data.rank == 1)
            {
                rank123_sprite.spriteName = "public_backgrund_mingci1";
                rank123_label.text = System.String.Empty;
            }
            else if (data.rank == 2)
            {
                rank123_sprite.spriteName = "public_backgrund_mingci2";
                rank123_label.text = System.String.Empty;
            }
            else if (data.rank == 3)
            {
                rank123_sprite.spriteName = "public_backgrund_mingci3";
                rank123_label.text = System.String.Empty;
            }
            else
            {
                rank123_sprite.spriteName = "public_backgrund_mingci4";
                rank123_label.text = data.rank.ToString();
            }
            rank123_sprite.gameObject.SetActive(true);
            vip_sprite.atlas = PublicAtlas;
            vip_sprite.gameObject.SetActive(data.vip > 0);
            vip_sprite.spriteName = Framework.Singleton<PlayerInfoManager>.Instance.GetVIPSpriteName((int)data.vip);
            // Joins the current type label, a space and the formatted score.
            dianshu.text = MyRankTypeLabel.text + " " + Framework.Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(data.value);
            playername.text = data.displayname;
        }

        public void PopRankAwardPanel()
        {
            GameObject go = Framework.UI.PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/Lobby/", "rank_award_panel"), "rank_award_panel", PopPanel);
        }

        /// <summary>
        /// Keeps the buy-all visibility chosen by the last user-info reply. ShowLeftTopPanel(true)
        /// restores it instead of always showing the button.
        /// </summary>
        bool mOneBuyAllLastActive = false;
        public void ShowLeftTopPanel(bool isShow)
        {
            if (!isShow)
            {
                BuyAllButton.SetActive(isShow);
            }
            else
            {
                BuyAllButton.SetActive(mOneBuyAllLastActive);
            }
            
            transform.Find("left_topwidget").gameObject.SetActive(isShow);
            RoleTexture.SetActive(isShow);
        }

        #region 实时查看，存储信息
        /// <summary>
        /// Set by SetPlayerInfoPanel and cleared on disable and on tab change. Rows are matched to
        /// it by userid, not by reference.
        /// </summary>
        lobby.GetRankListAck.RankItem mLastClickItem = null;
        /// <summary>
        /// A result of 0 with no image data opens the player info popup, filled from playerinfo,
        /// and hides the left widget and model. With image data it stores the wear items, builds
        /// the model and sets up buy-all. Any other result is only logged.
        /// </summary>
        private void EvtGetRankListUserInfoAck(lobby.GetRankListUserInfoAck rsp)
        {
            if (rsp.result == 0)
            {
                if (rsp.imagedata == null)//对方拒绝查看
                {
                    GameObject playerInfoPanel = Framework.UI.PopPanelManager.AddPopWidgetToPopPanel(
                                                                string.Format("{0}{1}", "Prefab/PopWidget/Game/", "game_playerinfo_panel"),
                                                                "game_playerinfo_panel",
                                                                PopPanel);
                    GamePlayerInfoWidget gpi = playerInfoPanel.transform.GetComponent<GamePlayerInfoWidget>();
                    gpi.SetQuerySelfOrOther(rsp.playerinfo.displayname);
                    gpi.WearItems = rsp.playerinfo.imagedata.wearitems;

                    gpi.CreateRole(rsp.playerinfo.imagedata);

                    
                    gpi.SetUIInfo(rsp.playerinfo.displayname, rsp.playerinfo.ismale, (int)rsp.playerinfo.vip,
                                  rsp.playerinfo.currencydata, rsp.playerinfo.gamedata,rsp.playerinfo.snggamedata);
                    ShowLeftTopPanel(false);
                    RoleTexture.SetActive(false);
                }
                else
                {
                    WearItems = rsp.imagedata.wearitems;

                    // Buy-all shows only when the shown model type matches the player's own and
                    // the entry is not the player's own.
                    if (rsp.imagedata.modeltype != Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.imagedata.modeltype || ClickItemIsMySelf)
                    {//一键购买
                        BuyAllButton.gameObject.SetActive(false);
                        mOneBuyAllLastActive = false;
                    }
                    else
                    {
                        BuyAllButton.gameObject.SetActive(true);
                        mOneBuyAllLastActive = true;
                    }

                    CreateRole(rsp.imagedata);
                    // SendGetUserInfoWithFirstRandDataMsg always asks for position 1, so replies
                    // for that position refill the info widget with the stored first entry. Model
                    // type 0 maps to the woman sex, and any other value to the man sex.
                    if (FirstRankItemData != null && rsp.pos == 1)
                    {
                        if (rsp.imagedata.modeltype == 0 /*girl*/ )
                        {
                            FirstRoleSex = RoleSex.SEX_WOMAN;
                        }
                        else
                        {
                            FirstRoleSex = RoleSex.SEX_MAN;
                        }
                        SetPlayerInfoPanel(FirstRankItemData);
                    }
                    RoleTexture.SetActive(true);
                }
            }
            else
            {
                Framework.Singleton<Framework.OSAbstract.CSysLog>.Instance.Write(
                Framework.OSAbstract.SysLogLevel.DEBUG,
                string.Format("{0} 获取玩家信息消息失败", rsp));
            }
        }

        /// <summary>
        /// Replies with a nonzero result are dropped. The reply's start position is kept so that
        /// rows can be numbered.
        /// </summary>
        private void Evt_GetRankListFromSever(lobby.GetRankListAck req)
        {
            if (req.result != 0)//失败
                return;

            beginpos = req.beginpos;

            // Last-week lists are capped at a total of 10 entries. Current lists use the server's
            // totalitem, so with 23 entries and 5 per page there are five pages.
            if (req.type >= 101)
                mPageDataManager.SetSeverDataCountInfo(10, pageItemCount);
            else
                mPageDataManager.SetSeverDataCountInfo((int)req.totalitem, pageItemCount);

            AddRecommendProduct(req.items);

            // A reply that starts at position 1 sets FirstRankItemData, which sends the user-info
            // request. An empty reply hides the model and the left widget.
            if (req.items.Count > 0)
            {
                if (req.beginpos == 1)
                    FirstRankItemData = req.items[0];
                RoleTexture.SetActive(true);
                ShowLeftTopPanel(true);
            }
            else
            {
                RoleTexture.SetActive(false);
                ShowLeftTopPanel(false);
            }

            MyRankPointLabel.text = Framework.Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(req.myrank.value);
            // A rank of -1 shows text 305 instead of a number.
            if (req.myrank.rank == -1)
            {
                MyRankLabel.text = Framework.Singleton<ConfigTxtManager>.Instance.getTxtById(305);//未上榜
            }
            else
            {
                MyRankLabel.text = req.myrank.rank.ToString();
            }
        }
        #endregion

        #region 实时网络请求
        /// <summary>
        /// Page fetch for the page manager. It uses RankType, not the static type. pageIndex 2
        /// gives beginpos 11 and count 10.
        /// </summary>
        private void RequestServerData(int pageIndex)
        {
            lobby.GetRankListReq req = new lobby.GetRankListReq();
            req.type = RankType;
            req.beginpos = pageIndex * pageItemCount + 1;
            req.count = pageItemCount * 2;
            NetworkAccessFacade.Instance.SendGetRankListReq(req);
        }
        #endregion

        #region 排行榜网络请求
        public static bool isInit = false;
        /// <summary>
        /// Sends only when no entries are loaded, using the static type. The reply arrives in
        /// Evt_GetRankListFromSever.
        /// </summary>
        public void SendGetRankListMsg(int beginpos)
        {
            if(mPageDataManager.DataCollection.Count == 0)
            {
                isInit = false;
                lobby.GetRankListReq req = new lobby.GetRankListReq();
                req.type = type;
                req.beginpos = beginpos;
                req.count = pageItemCount * 2;
                NetworkAccessFacade.Instance.SendGetRankListReq(req);
            }
        }

        /// <summary>
        /// pos is always 1 whatever entry is passed. data must not be null because its userid is
        /// read.
        /// </summary>
        public void SendGetUserInfoWithFirstRandDataMsg(lobby.GetRankListAck.RankItem data, int list_type, lobby.GetRankListUserInfoReq.Type req_type)
        {
            lobby.GetRankListUserInfoReq req = new lobby.GetRankListUserInfoReq();
            req.ranklisttype = list_type;
            req.type = req_type;
            req.pos = 1;
            req.userid = data.userid;
            NetworkAccessFacade.Instance.SendGetRankListUserInfoReq(req);
        }

        /// <summary>
        /// beginpos is overwritten by each list reply and moved forward by
        /// OnRefreshItemFromPageDataManager. posDic stores the number given to each item object the
        /// first time it is drawn.
        /// </summary>
        private int beginpos = 0;
        private Dictionary<lobby.GetRankListAck.RankItem,int> posDic;
        /// <summary>
        /// Appends the entries to the page manager, which fills the rows through
        /// OnRefreshItemFromPageDataManager.
        /// </summary>
        public void AddRecommendProduct(List<lobby.GetRankListAck.RankItem> items)
        {
            mPageDataManager.AddData(items);
        }

        private void OnPageIndexUpdateFromPagaDataManager(int NowPageIndex, int MaxPageIndex)
        {
            
        }

        /// <summary>
        /// The first time an item object is drawn it gets beginpos, and then beginpos increases.
        /// Later refreshes reuse the stored number. After a reply with beginpos 11, the first two
        /// new items drawn get 11 and 12.
        /// </summary>
        private void OnRefreshItemFromPageDataManager(GameObject item, lobby.GetRankListAck.RankItem data)
        {
            int pos = beginpos;
            if (posDic.ContainsKey(data))
                pos = posDic[data];
            else
                posDic.Add(data, beginpos++);

            RankItem ri = item.GetComponent<RankItem>();
            ri.SetRankItem(data, RankType, pos);
            item.SetActive(true);

            // The row whose userid matches the last clicked entry is marked as chosen again, so
            // the selection survives paging.
            if(mLastClickItem!=null)
            {
                int lastclickId = mLastClickItem.userid;
                if(lastclickId.Equals(data.userid))
                {
                    Framework.Singleton<GameInfoManager>.Instance.RankItemChoose(ri);
                }
            }
        }

        private void OnProductItemClick(GameObject sender)
        {
        }
        #endregion
    }
}
