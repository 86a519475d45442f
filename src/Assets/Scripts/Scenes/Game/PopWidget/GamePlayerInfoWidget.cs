/*
 * Shows a player profile pop-up with level, VIP badge, coins, experience, best hand, win
 * statistics, SNG results and club, plus a 3D role model that can be spun by dragging. Callers
 * fill it through SetQuerySelfOrOther, then SetUIInfo, RefreshClubWidget, CreateRole and the
 * WearItems setter. The self-or-other flag set first decides whether share controls, VIP refreshes
 * and the buy-all button appear. Awake caches child widgets by hierarchy path and builds the
 * saved-screenshot gallery, and OnEnable and OnDisable pair their event subscriptions. Buy-all
 * sends the worn item ids for a purchase check, and the check and purchase replies drive tip boxes
 * and a shopping cart opened on PopPanel.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using Framework;
using Framework.UI;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Scenes.Main.PopWidget.Shop.ShoppingCart;
using Assets.Scripts.Scenes.Main.PopWidget.Rank;
using DG.Tweening;
using Framework.Unity;

namespace Assets.Scripts.Scenes.Game.PopWidget
{
    public class GamePlayerInfoWidget : MonoBehaviour {
        public UIAtlas PublicAtlas;
        public UIButton CloseButton = null;
        public GameObject BuyAllButton = null;
        public GameObject RoleParent = null;
        public GameObject RoleTexture = null;
        public UILabel LeftLevelLabel = null;
        public UISprite VipSprite = null;
        public UILabel LeftNameLabel = null;
        public UILabel RightNameLabel = null;
        public UISprite RightRoleSprite = null;
        public UISprite RightVipSprite = null;
        public UISprite SexSprite = null;
        public UILabel RightMoneyLabel = null;
        public UILabel RightLevelLabel = null;
        public UISlider RightExperienceSlider = null;
        public UILabel RightExperienceLabel = null;
        public UILabel RightMaxPaiXingLabel = null;
        public UILabel GameCountLabel = null;
        public UILabel SuccessCountLabel = null;
        public UILabel SuccessRateLabel = null;
        public GameObject PopPanel = null;
        public List<UITexture> PokerTextures = null;
        /// <summary>
        /// Horizontal target of the page scroll used by the next and previous buttons. It starts at
        /// 6, the same value OnPreBtnClick snaps back to on the first page.
        /// </summary>
        private float springOffset = 6;
        /// <summary>
        /// True when the shown player is the local user. SetQuerySelfOrOther sets it, and the
        /// parameterless SetVipSprite and ControlBuyAllButton read it.
        /// </summary>
        private bool mDisplaySelfInfo = false;
        /// <summary>
        /// Set in Start from the parents and null when no RankPanel is above this widget. In that
        /// case the close button takes only the MainScene or game UI path.
        /// </summary>
        public RankPanel mRankPanel = null;

        private UILabel mSNGPointLabel;
        private UILabel mSNGRankLabel;
        private UILabel mSNGWinCountLabel;
        /// <summary>
        /// Re-activated through ActiveMemberPanel(true) in OnDisable whenever it has been assigned.
        /// </summary>
        public ClubMemberPanel mClubMemberPanel=null;
        private GameObject mClubWidget;
        private UILabel mClubNameLabel;
        private UILabel mHornorLabel;
        private UISprite mClubSprite;
        /// <summary>
        /// Local position of the club_role_position child, captured in Awake. RefreshClubWidget
        /// moves RoleTexture there when the player has a club.
        /// </summary>
        private Vector3 mClubRolePosition;

        private Transform mGameShareGrid;
        private Transform mSNGShareGrid;
        private GameObject mScrollView;

        private GameObject mShareBtn;
        private GameObject nextBtn;
        private GameObject preBtn;
        private GameObject mPageControl;

        private GameObject mRewardLabel;//分享奖励文字
        private GameObject mDiamondSprite;//分享奖励图标
        /// <summary>
        /// Backing list created in Awake. The property setter refills it rather than replacing it.
        /// </summary>
        public List<common.UserInfo.ImageData.WearItem> mWearItems;

        public List<common.UserInfo.ImageData.WearItem> WearItems
        {
            get
            {
                return mWearItems;
            }
            // Copies the given items into the existing list, so later changes to the caller's list
            // do not show here. It needs Awake to have created mWearItems, and a null value fails
            // on value.Count.
            set
            {
                mWearItems.Clear();
                for (int i = 0; i < value.Count; i++)
                {
                    mWearItems.Add(value[i]);
                }
            }
        }

        /// <summary>
        /// Each subscription here has a matching removal in OnDisable, so a disabled widget
        /// receives no acks. The share count is re-queried on every enable so the reward hint
        /// follows the server's count.
        /// </summary>
        private void OnEnable()
        {
            EventBindingManager.Instance.EvtGlobalUserInfoChanged += SetVipSprite;
            EventBindingManager.Instance.EvtScreenshotSuccess += OnScreenShotSuccess;
            NetworkAccessFacade.Instance.EvtQueryShareCountAck += OnShareCountAck;
            NetworkAccessFacade.Instance.EvtUserShareAck += OnUserShareAck;
            // Removing a freshly created delegate in OnDisable still works because delegates
            // compare equal by target and method.
            NetworkAccessFacade.Instance.EvtCheckUserBuyItemAck += new NetworkAccessFacade.CheckUserBuyItemAck(Instance_EvtCheckUserBuyItemAck);
            NetworkAccessFacade.Instance.EvtBuyItemAck += new NetworkAccessFacade.BuyItemAck(Instance_EvtBuyItemAck);

            //分享次数请求
            NetworkAccessFacade.Instance.SendQueryShareCountReq(new lobby.QueryShareCountReq());
        }

        /// <summary>
        /// Looks through the parents for a RankPanel and hides its left-top panel while this widget
        /// is open. OnCloseButtonClick shows it again.
        /// </summary>
        private void Start()
        {
            //小面板显示,大面板隐藏
            this.mRankPanel = NGUITools.FindInParents<RankPanel>(this.gameObject);
            if (this.mRankPanel != null)
            {
                this.mRankPanel.ShowLeftTopPanel(false);
            }
        }

        /// <summary>
        /// Also runs when OnCloseButtonClick destroys the object with DestroyImmediate, so closing
        /// always unsubscribes and restores the club member panel.
        /// </summary>
        private void OnDisable()
        {
            EventBindingManager.Instance.EvtGlobalUserInfoChanged -= SetVipSprite;
            EventBindingManager.Instance.EvtScreenshotSuccess -= OnScreenShotSuccess;
            NetworkAccessFacade.Instance.EvtQueryShareCountAck -= OnShareCountAck;
            NetworkAccessFacade.Instance.EvtUserShareAck -= OnUserShareAck;
            NetworkAccessFacade.Instance.EvtCheckUserBuyItemAck -= new NetworkAccessFacade.CheckUserBuyItemAck(Instance_EvtCheckUserBuyItemAck);
            NetworkAccessFacade.Instance.EvtBuyItemAck -= new NetworkAccessFacade.BuyItemAck(Instance_EvtBuyItemAck);
            if (null != this.mClubMemberPanel)
            {
                this.mClubMemberPanel.ActiveMemberPanel(true);
            }
        }
        // Use this for initialization
        void Awake()
        {
            // onClick and onDrag are assigned, not added, so each replaces any handler already on
            // those listeners.
            UIEventListener.Get(CloseButton.gameObject).onClick = OnCloseButtonClick;
            UIEventListener.Get(RoleTexture).onDrag = OnRoleTextureDrag;
            UIEventListener.Get(BuyAllButton).onClick = OnBuyAllButtonClick;
            // Must exist before the WearItems setter or OnBuyAllButtonClick uses it.
            mWearItems = new List<common.UserInfo.ImageData.WearItem>();
            InitSNGLabel();
            InitClubComponent();
            InitShareComponent();

            // The gallery is built once per instance here. Screenshots taken later reach the user
            // through OnScreenShotSuccess instead of this grid.
            LoadLocalShareTexture();
        }

        #region 初始化
        /// <summary>
        /// sng标签初始化
        /// </summary>
        private void InitSNGLabel()
        {
            // All lookups below follow fixed hierarchy paths. A renamed child makes Find return
            // null, and the following call then throws during Awake.
            Transform moneyWidget = transform.Find("right_widget/player_info_widget/Scroll View/Grid/info_widget/sng_sprite/description_sprite");
             this.mSNGPointLabel = moneyWidget.Find("game_count_label/count_label").GetComponent<UILabel>();
             this.mSNGRankLabel = moneyWidget.Find("success_count_label/count_label").GetComponent<UILabel>();
             this.mSNGWinCountLabel = moneyWidget.Find("success_rate_label/count_label").GetComponent<UILabel>();

        }

        /// <summary>
        /// 俱乐部组件初始化
        /// </summary>
        private void InitClubComponent()
        {
            Transform clubWidgetTransform = transform.Find("left_bottom_widget");
            this.mClubWidget = clubWidgetTransform.gameObject;
            // Hidden until RefreshClubWidget receives club data.
            this.mClubWidget.SetActive(false);
            this.mClubSprite = clubWidgetTransform.Find("club_logo_sprite").GetComponent<UISprite>();
            this.mClubNameLabel = clubWidgetTransform.Find("club_name_label").GetComponent<UILabel>();
            this.mHornorLabel = clubWidgetTransform.Find("club_title_label").GetComponent<UILabel>();
            this.mClubRolePosition = this.transform.FindChild("club_role_position").localPosition;
        }

        private void InitShareComponent()
        {
            Transform shareContent = transform.Find("right_widget/player_info_widget");
            mGameShareGrid = shareContent.FindChild("Scroll View/Grid/share_game_widget/Scroll View/Grid");
            mSNGShareGrid = shareContent.FindChild("Scroll View/Grid/share_sng_widget/Scroll View/Grid");
            mScrollView = shareContent.FindChild("Scroll View").gameObject;
            // The drag handler only logs the delta. Scrolling itself comes from UIScrollView and
            // SpringPanel.
            UIEventListener.Get(mScrollView).onDrag = OnDragScrollView;

            mShareBtn = shareContent.FindChild("Scroll View/Grid/info_widget/share_btn").gameObject;
            nextBtn = transform.FindChild("right_widget/next_btn").gameObject;
            preBtn = transform.FindChild("right_widget/pre_btn").gameObject;
            mPageControl = shareContent.FindChild("Scroll View/Grid/info_widget/page_control_widget").gameObject;


            // Both hint objects are toggled by the share count acks and are shown only while
            // shares remain.
            mRewardLabel = mShareBtn.transform.FindChild("reward_label").gameObject;
            mDiamondSprite = mShareBtn.transform.FindChild("diamond_sprite").gameObject;


            UIEventListener.Get(nextBtn).onClick = OnNextBtnClick;
            UIEventListener.Get(preBtn).onClick = OnPreBtnClick;
            UIEventListener.Get(mShareBtn).onClick = OnShareInfoBtnClick;
        }

        #endregion 

        #region 按钮事件
        /// <summary>
        /// Has two exits. Under a MainScene it either restores the rank panel or returns to the
        /// main panel. Otherwise the widget sits in the game UI two levels up, whose pop-panel
        /// collider widget is switched off. In both cases the widget is destroyed at once, which
        /// runs OnDisable.
        /// </summary>
        private void OnCloseButtonClick(GameObject go)
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(506);
            MainScene mainscene = NGUITools.FindInParents<MainScene>(gameObject);
            if (mainscene != null)
            {
                if (this.mRankPanel != null)
                {
                    this.mRankPanel.ShowLeftTopPanel(true);
                }
                else
                {
                    mainscene.FromRoleInfoPanelSwitchToMainPanel();
                }
                GameObject.DestroyImmediate(gameObject);
            }
            else
            {
                // Expects the grandparent to carry GameUIControl; GetComponent returns null
                // otherwise.
                Transform AllchildWidget = transform.parent.parent;
                GameUIControl gameUIControl = AllchildWidget.GetComponent<GameUIControl>();
                gameUIControl.SetPopPanelBoxColliderWidgetActive(false);
                GameObject.DestroyImmediate(gameObject);
            }
            if (this.mRankPanel != null)
            {
                this.mRankPanel.ShowLeftTopPanel(true);
            }
        }

        /// <summary>
        /// Sends a purchase check for every worn item id, and the reply comes back through
        /// Instance_EvtCheckUserBuyItemAck. With no worn items nothing is sent.
        /// </summary>
        private void OnBuyAllButtonClick(GameObject go)
        {

            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
            lobby.CheckUserBuyItemReq req = new lobby.CheckUserBuyItemReq();
            foreach (common.UserInfo.ImageData.WearItem item in WearItems)
            {
                req.items.Add(item.itemid);
            }
            if(req.items.Count>0)
                NetworkAccessFacade.Instance.SendCheckUserBuyItemReq(req);
        }

        /// <summary>
        /// Moves one 1230-unit page left, clamped at -2460. Starting from 6 the steps are 6 - 1230
        /// = -1224, then -2454, then -3684, which clamps to -2460.
        /// </summary>
        private void OnNextBtnClick(GameObject obj)
        {
            this.springOffset -= 1230;
            if (this.springOffset < -2460)
            {
                this.springOffset = (float)(-2460);
            }
            // SpringPanel animates the scroll view toward x = springOffset at a fixed y of -131
            // with strength 6.
            SpringPanel.Begin(this.mScrollView.gameObject, new Vector3(this.springOffset, -131, 0), 6);
        }

        /// <summary>
        /// Moves one page right, and any result above 0 snaps to 6. From -1224 the step gives 6,
        /// which is above 0 and is set to 6. From -2460 the steps are -1230 and then 0, which stays
        /// 0.
        /// </summary>
        private void OnPreBtnClick(GameObject obj)
        {
            this.springOffset += 1230;
            if (springOffset > 0)
            {
                springOffset = 6;
            }
            SpringPanel.Begin(this.mScrollView.gameObject, new Vector3(this.springOffset, -131, 0), 6);
        }

        private void OnShareInfoBtnClick(GameObject obj)
        {
            // Starts a capture of the user-info picture. On success EvtScreenshotSuccess calls
            // OnScreenShotSuccess, which opens the share widget with the returned url.
            MonoSingletonAsGameObject<ConfigLocalScreenshotManager>.Instance.TackScreenShot(LocalScreenshotData.PictrueTypeDefine.PicType_UserInfo, null);

        }

        private void OnDragScrollView(GameObject obj, Vector2 delta)
        {
            Debug.Log("scroll view drag :" + delta.ToString());
        }

        private void OnScreenShotSuccess(string url)
        {
            ShowShareWidget(url, LocalScreenshotData.PictrueTypeDefine.PicType_UserInfo);
        }

        /// <summary>
        /// Builds the role under RoleParent through CommonFuncManager, then strips its GamePlayer
        /// component so the model here carries no GamePlayer behaviour.
        /// </summary>
        public void CreateRole(common.UserInfo.ImageData imageData)
        {
            GameObject go = Singleton<CommonFuncManager>.Instance.CreateNewRole(RoleParent.transform,imageData, Assets.Scripts.Scenes.Animation.AnimationType.ANIMAITON_SHOW);
            GamePlayer player = go.transform.GetComponent<GamePlayer>();
            GameObject.DestroyImmediate(player);
        }

        /// <summary>
        /// Only hides the buy-all button. ControlBuyAllButton calls it for the local player and for
        /// a player of the other sex.
        /// </summary>
        public void DisplaySelfInfo()
        {
            BuyAllButton.SetActive(false);
        }
        #endregion

        #region 界面事件
        /// <summary>
        /// 设置查询展示自己或者是其他人的信息(展示自己的时候需要玩家组件以及分享功能)
        /// </summary>
        /// <param name="displayname"></param>
        public void SetQuerySelfOrOther(string displayname)
        {
            // Should run before SetUIInfo, because ControlBuyAllButton reads the flag set here.
            // Otherwise it uses the previous value, which starts as false.
            if (displayname == Singleton<PlayerInfoManager>.Instance.UserInfo.displayname)
            {
                mDisplaySelfInfo = true;
                ResetPlayerPanel(true);
                
            }
            else
            {
                ResetPlayerPanel(false);
                this.mDisplaySelfInfo = false;
               
            }
        }

        #region 消息响应

        /// <summary>
        /// Shows the share reward label and diamond icon only while left_share_user_info is above
        /// 0. A non-zero result leaves them as they were.
        /// </summary>
        private void OnShareCountAck(lobby.QueryShareCountAck ack)
        {
            if (ack.result == 0)
            {
                mRewardLabel.SetActive(ack.left_share_user_info > 0);
                mDiamondSprite.SetActive(ack.left_share_user_info > 0);
            }

        }

        private void OnUserShareAck(lobby.UserShareAck ack)
        {
            // Only user-info shares update the hint; acks for other share types are ignored.
            if (ack.result == 0 && ack.type == lobby.UserShareReq.ShareType.ShareType_User_Info)
            {
                mRewardLabel.SetActive(ack.left_sharecount > 0);
                mDiamondSprite.SetActive(ack.left_sharecount > 0);
            }

        }
        #endregion

        /// <summary>
        /// Fills every stats label from a full UserInfo but leaves the SNG labels untouched, unlike
        /// the six-argument overload, which also calls RefreshSngLabel.
        /// </summary>
        public void SetUIInfo(common.UserInfo userinfo)
        {
            LeftLevelLabel.text = userinfo.gamedata.level.ToString();
            SetVipSprite(userinfo.vipdata.vip);
            LeftNameLabel.text = userinfo.displayname;
            RightNameLabel.text = userinfo.displayname;
            if (userinfo.ismale)
            {
                RightRoleSprite.spriteName = "roleinfo_head_male";
                SexSprite.spriteName = "roleinfo_icon_male";
            }
            else
            {
                RightRoleSprite.spriteName = "roleinfo_head_female";
                SexSprite.spriteName = "roleinfo_icon_female";
            }
            RightRoleSprite.MakePixelPerfect();
            SexSprite.MakePixelPerfect();
            RightMoneyLabel.text = Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(userinfo.currencydata.coin);
            RightLevelLabel.text = userinfo.gamedata.level.ToString();
            // Fraction of the current level completed: exp 50 with nextlevelexp 200 gives 0.25.
            RightExperienceSlider.value = ((float)userinfo.gamedata.exp) / ((float)userinfo.gamedata.nextlevelexp);
            RightExperienceLabel.text = string.Format("{0}/{1}", userinfo.gamedata.exp, userinfo.gamedata.nextlevelexp);
            RightMaxPaiXingLabel.text = userinfo.gamedata.maxhandname;
            // Card i goes into PokerTextures[i], so the list needs at least as many textures as
            // cards. Textures beyond the card count keep their previous image.
            for (int i = 0; i < userinfo.gamedata.maxhandcards.Count; i++)
            {
                PokerTextures[i].mainTexture = Resources.Load("Textures/Poker/" + ConfigPokerManager.Instance.GetTextureNameByID(userinfo.gamedata.maxhandcards[i])) as Texture;
            }
            // Draws count as played games. With no games the rate stays 0 and prints "0.00%".
            int gameCount = userinfo.gamedata.win + userinfo.gamedata.loss + userinfo.gamedata.draw;
            GameCountLabel.text = gameCount.ToString();
            SuccessCountLabel.text = userinfo.gamedata.win.ToString();
            float percent = 0;

            if (gameCount > 0)
            {
                // For win 3, loss 1 and draw 0 this gives 3 / 4 * 100 = 75, printed as "75.00%" by
                // the "#0.00" format.
                percent = (float)userinfo.gamedata.win / ((float)gameCount) * 100;
            }
            SuccessRateLabel.text = string.Format("{0}%", percent.ToString("#0.00"));
            // Must follow SetQuerySelfOrOther, since the button choice depends on
            // mDisplaySelfInfo.
            ControlBuyAllButton(userinfo.ismale);
        }

        /// <summary>
        /// Same steps as the UserInfo overload but taken from separate fields, followed by the SNG
        /// labels.
        /// </summary>
        public void SetUIInfo(string displayname, bool ismale, int vip, common.UserInfo.CurrencyData currencydata, common.UserInfo.GameData gamedata, common.UserInfo.SNGGameData sngData)
        {
            LeftLevelLabel.text = gamedata.level.ToString();
            SetVipSprite(vip);
            LeftNameLabel.text = displayname;
            RightNameLabel.text = displayname;
            if (ismale)
            {
                RightRoleSprite.spriteName = "roleinfo_head_male";
                SexSprite.spriteName = "roleinfo_icon_male";
            }
            else
            {
                RightRoleSprite.spriteName = "roleinfo_head_female";
                SexSprite.spriteName = "roleinfo_icon_female";
            }
            this.RightRoleSprite.MakePixelPerfect();
            this.SexSprite.MakePixelPerfect();
            this.RightMoneyLabel.text = Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(currencydata.coin);
            this.RightLevelLabel.text = gamedata.level.ToString();
            this.RightExperienceSlider.value = (float)gamedata.exp * 1.0f / (float)gamedata.nextlevelexp;
            this.RightExperienceLabel.text = string.Format("{0}/{1}", gamedata.exp, gamedata.nextlevelexp);
            this.RightMaxPaiXingLabel.text = gamedata.maxhandname;
            for (int i = 0; i < gamedata.maxhandcards.Count; i++)
            {
                PokerTextures[i].mainTexture = Resources.Load("Textures/Poker/" + ConfigPokerManager.Instance.GetTextureNameByID(gamedata.maxhandcards[i])) as Texture;
            }
            int gameCount = gamedata.win + gamedata.loss + gamedata.draw;
            this.GameCountLabel.text = gameCount.ToString();
            this.SuccessCountLabel.text = gamedata.win.ToString();
            float percent = 0;
            if (gameCount > 0)
            {
                percent = (float)gamedata.win / (float)gameCount * 100;
            }
            this.SuccessRateLabel.text = string.Format("{0}%", percent.ToString("#0.00"));

            this.RefreshSngLabel(sngData);
            ControlBuyAllButton(ismale);
        }

        /// <summary>
        /// 刷新sng面板
        /// </summary>
        /// <param name="sngData"></param>
        private void RefreshSngLabel(common.UserInfo.SNGGameData sngData)
        {
            this.mSNGPointLabel.text = sngData.weekpoint.ToString();
            this.mSNGWinCountLabel.text = sngData.totalwin1.ToString();
            // A weekrank of -1 shows config text 305 instead of a number.
            this.mSNGRankLabel.text = sngData.weekrank != -1 ? sngData.weekrank.ToString() : ConfigTxtManager.Instance.getTxtById(305);
        }
        #endregion

        /// <summary>
        /// A null club hides the club widget and returns, leaving RoleTexture where it is.
        /// Otherwise the widget is filled and RoleTexture moves to the position captured in Awake.
        /// </summary>
        public void RefreshClubWidget(common.UserInfo.ClubData data)
        {
            if (null == data)
            {
                this.mClubWidget.SetActive(false);
                return;
            }
            this.mClubWidget.SetActive(true);
            this.mClubNameLabel.text = data.name;
            this.mClubSprite.spriteName = ClubManager.Instance.GetClubSprite(data.image);
            this.mHornorLabel.text = ClubManager.Instance.GetClubMemberDuty(data.duty);
            this.RoleTexture.transform.localPosition = this.mClubRolePosition;
        }
        /// <summary>
        /// 加载分享图片
        /// </summary>
        private void LoadLocalShareTexture()
        {
            // Walks every saved screenshot. Only entries that have a picture and are of SNG or
            // Game type get an item, each in its own grid, and other types are skipped.
            for (int i = 0; i < MonoSingletonAsGameObject<ConfigLocalScreenshotManager>.Instance.LocalScreenshotDataList.Count; i++)
            {
                LocalScreenshotData data = MonoSingletonAsGameObject<ConfigLocalScreenshotManager>.Instance.LocalScreenshotDataList[i];
                if (data.HasPic && data.PictrueType == LocalScreenshotData.PictrueTypeDefine.PicType_SNG)
                {
                    // TextureMap is indexed by PicName directly, so every listed picture needs a
                    // loaded texture entry.
                    Texture2D tex = MonoSingletonAsGameObject<ConfigLocalScreenshotManager>.Instance.TextureMap[data.PicName];
                    Object obj = Resources.Load<Object>("Prefab/PopWidget/LobbyItem/share_item");
                    GameObject go = Instantiate(obj) as GameObject;
                    go.transform.parent = this.mSNGShareGrid;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    go.transform.localEulerAngles = Vector3.zero;
                    // The grid is laid out again after each child is added, so the last call
                    // leaves the full set arranged.
                    this.mSNGShareGrid.GetComponent<UIGrid>().Reposition();
                    ShareItem item = go.transform.GetComponent<ShareItem>();
                    item.TextureURL = data.PhonePicPath;
                    // Clicking a gallery item opens the share widget for that item's url and type
                    // through OnShareBtnClick.
                    item.OnShareItemClick += OnShareBtnClick;
                    item.SetTextureWithPath(tex, LocalScreenshotData.PictrueTypeDefine.PicType_SNG);
                }
                if (data.HasPic && data.PictrueType == LocalScreenshotData.PictrueTypeDefine.PicType_Game)
                {

                    Texture2D tex = MonoSingletonAsGameObject<ConfigLocalScreenshotManager>.Instance.TextureMap[data.PicName];
                    Object obj = Resources.Load<Object>("Prefab/PopWidget/LobbyItem/share_item");
                    GameObject go = Instantiate(obj) as GameObject;
                    go.transform.parent = this.mGameShareGrid;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    go.transform.localEulerAngles = Vector3.zero;
                    this.mGameShareGrid.GetComponent<UIGrid>().Reposition();
                    ShareItem item = go.transform.GetComponent<ShareItem>();
                    item.TextureURL = data.PhonePicPath;
                    item.OnShareItemClick += OnShareBtnClick;
                    item.SetTextureWithPath(tex, LocalScreenshotData.PictrueTypeDefine.PicType_Game);

                }
            }

        }

        /// <summary>
        /// 弹出分享窗口
        /// </summary>
        /// <param name="url"></param>
        private void ShowShareWidget(string url, LocalScreenshotData.PictrueTypeDefine shareType)
        {
            // Adds a new share_widget to PopPanel on each call. The false argument is passed
            // straight to SetShareInfo.
            GameObject obj = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "share_widget", "share_widget", this.PopPanel);
            ShareWidget sharewidget = obj.GetComponent<ShareWidget>();
            sharewidget.SetShareInfo(url, shareType, false);
        }

        /// <summary>
        /// 控制分享按钮、玩家容器是否显示
        /// </summary>
        /// <param name="isSelf"></param>
        private void ResetPlayerPanel(bool isSelf)
        {
            // Share controls and paging appear only for the local player. They never appear while
            // the next scene counts as a game scene, because the second block turns them all off.
            mScrollView.GetComponent<UIScrollView>().enabled = isSelf;
            mShareBtn.SetActive(isSelf);
            nextBtn.SetActive(isSelf);
            preBtn.SetActive(isSelf);
            mPageControl.SetActive(isSelf);

            if (Assets.Scripts.EnumDefine.DefineSceneName.IsGameScene(Singleton<ChangeSceneManager>.Instance.NextSceneName))
            {
                mScrollView.GetComponent<UIScrollView>().enabled = false;
                mShareBtn.SetActive(false);
                nextBtn.SetActive(false);
                preBtn.SetActive(false);
                mPageControl.SetActive(false);
            }
        }

        /// <summary>
        /// 点击分享按钮事件
        /// </summary>
        /// <param name="url"></param>
        private void OnShareBtnClick(string url, LocalScreenshotData.PictrueTypeDefine shareType)
        {
            ShowShareWidget(url, shareType);
        }

        /// <summary>
        /// Spins the model about its local up axis by the negative horizontal drag, so a 10-unit
        /// drag to the right turns it by -10 degrees.
        /// </summary>
        private void OnRoleTextureDrag(GameObject go, Vector2 delta)
        {
            RoleParent.transform.Rotate(Vector3.up * (-delta.x));
        }

        /// <summary>
        /// Handler for EvtGlobalUserInfoChanged. When another player is shown it does nothing, so
        /// their badge is not replaced by the local user's VIP level.
        /// </summary>
        private void SetVipSprite()
        {
            if (!this.mDisplaySelfInfo)
            {
                return;
            }
            int viplevel = Singleton<PlayerInfoManager>.Instance.UserInfo.vipdata.vip;
            SetVipSprite(viplevel);
        }

        /// <summary>
        /// For a level of 0 or below, both badges are hidden but still receive the sprite name and
        /// pixel-perfect sizing.
        /// </summary>
        private void SetVipSprite(int viplevel)
        {
            VipSprite.atlas = PublicAtlas;
            RightVipSprite.atlas = PublicAtlas;
            VipSprite.gameObject.SetActive(viplevel > 0);
            RightVipSprite.gameObject.SetActive(viplevel > 0);
            VipSprite.spriteName = Singleton<PlayerInfoManager>.Instance.GetVIPSpriteName(viplevel);
            RightVipSprite.spriteName = Singleton<PlayerInfoManager>.Instance.GetVIPSpriteName(viplevel);
            VipSprite.MakePixelPerfect();
            RightVipSprite.MakePixelPerfect();
        }

        /// <summary>
        /// Buy-all is offered only when viewing another player of the same sex as the local user.
        /// For self or for the other sex the button is hidden.
        /// </summary>
        private void ControlBuyAllButton(bool ismale)
        {
            if (this.mDisplaySelfInfo)
            {
                DisplaySelfInfo();
                return;
            }
            else
            {
                if (ismale != Singleton<PlayerInfoManager>.Instance.UserInfo.ismale)
                {
                    DisplaySelfInfo();
                }
                else
                {
                    BuyAllButton.SetActive(true);
                }
            }
        }


        /// <summary>
        /// Only BUYABLE or OWNER items that are not default clothes go into the cart list, and
        /// anything else marks a failure. For example, three items with one default cloth give a
        /// two-item list and tip 35, whose confirm opens the cart with those two.
        /// </summary>
        private void Instance_EvtCheckUserBuyItemAck(lobby.CheckUserBuyItemAck rsp)
        {
            List<int> itemlist = new List<int>();
            if (rsp.items != null)
            {
                bool hasFailItem = false;
                foreach (lobby.CheckUserBuyItemAck.BuyItemStatus status in rsp.items)
                {
                    if (status.state == lobby.CheckUserBuyItemAck.State.BUYABLE || status.state == lobby.CheckUserBuyItemAck.State.OWNER)
                    {
                        if (ConfigEquipmentManager.Instance.IsDefaultCloth(status.itemid))
                        {
                            hasFailItem = true;
                        }
                        else
                        {
                            itemlist.Add(status.itemid);
                        }
                    }
                    else
                    {
                        hasFailItem = true;
                    }
                }
                if (hasFailItem)
                {

                    // With several items, tip 35's confirm opens the cart with the remaining
                    // items, and nothing opens when none remain. With a single failing item only
                    // tip 52 is shown.
                    if (rsp.items.Count > 1)
                    {
                        ConfigTipBoxManager.Instance.DisplayTipBox(35, (int)TipBoxType.CONFIRM_CANCEL_TIP_BOX, () =>
                         {
                             TipBoxConfirmHandle(itemlist);
                         }, null);
                    }
                    else if (rsp.items.Count == 1)
                    {
                        ConfigTipBoxManager.Instance.DisplayTipBox(52, (int)TipBoxType.CONFIRM_CANCEL_TIP_BOX);
                    }
                }
                else
                {
                    // Reached when every item passed, so the cart receives the full list.
                    DisplayShoppingCart(itemlist);
                }
            }
        }

        void TipBoxConfirmHandle(List<int> itemlist)
        {
            DisplayShoppingCart(itemlist);
        }

        /// <summary>
        /// An empty list opens nothing, which covers the case where every item failed.
        /// </summary>
        void DisplayShoppingCart(List<int> itemlist)
        {
            if (itemlist.Count == 0)
            {
                return;
            }
            SwitchToShoppingCart(itemlist);
        }

        /// <summary>
        /// Also turns on PopPanel's panel_backgroud_sprite, which ShoppingCartToGamePlayerInfoPanel
        /// turns off again.
        /// </summary>
        public void SwitchToShoppingCart(List<int> items)
        {
            GameObject obj = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/shopping_cart_widget", "shopping_cart_widget", PopPanel);
            ShoppingCartWidget shop = obj.GetComponent<ShoppingCartWidget>();

            shop.AddShopItem(items);
            PopPanel.transform.FindChild("panel_backgroud_sprite").gameObject.SetActive(true);
        }

        public void ShoppingCartToGamePlayerInfoPanel()
        {
            PopPanel.transform.FindChild("panel_backgroud_sprite").gameObject.SetActive(false);
        }

        /// <summary>
        /// On success the coin, diamond and ticket values from the reply are copied into the global
        /// user info. Otherwise each failed item gets a message.
        /// </summary>
        private void Instance_EvtBuyItemAck(lobby.BuyItemAck rsp)
        {

            if (rsp.result == 0)
            {
                ConfigTipBoxManager.Instance.DisplayTipBox(10019, (int)TipBoxType.CONFIRM_ONLY_TIP_BOX);
                Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.coin = rsp.successdata.currencydata.coin;
                Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.diamond = rsp.successdata.currencydata.diamond;
                Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.ticket = rsp.successdata.currencydata.ticket;
            }
            else
            {
                // These flags limit reasons 15 and 16 to at most one alert each per reply, even
                // when several items fail for the same reason.
                bool zuanshiNoEnoughAlreadyShow = true;
                bool liquanNoEnoughAlreadyShow = true;
                foreach (lobby.BuyItemAck.FailedItem item in rsp.faileditems)
                {
                    // The message comes from tip box 10019, keyed by the failure reason. For
                    // reasons 15 and 16 it is a format string filled with a count from
                    // GlobalTishikuangBangzu.
                    string message = ConfigTipBoxManager.Instance.GetTipBox(10019, (int)item.reason).Message;
                    if (item.reason == 15)
                    {
                        if (zuanshiNoEnoughAlreadyShow)
                        {
                            zuanshiNoEnoughAlreadyShow = false;
                            message = string.Format(message, Singleton<GlobalTishikuangBangzu>.Instance.needZuanshiNum);
                            // The alert appears only when IsNeedToShowAlert allows it, but the
                            // message is formatted either way.
                            if (Singleton<GlobalTishikuangBangzu>.Instance.IsNeedToShowAlert()) {
                                Singleton<AlertManager>.Instance.ShowAlert(message);
                            }
                        }
                    }
                    else if (item.reason == 16)
                    {
                        if (liquanNoEnoughAlreadyShow)
                        {
                            liquanNoEnoughAlreadyShow = false;
                            message = string.Format(message, Singleton<GlobalTishikuangBangzu>.Instance.needLiquanNum);
                            if (Singleton<GlobalTishikuangBangzu>.Instance.IsNeedToShowAlert()) {
                                Singleton<AlertManager>.Instance.ShowAlert(message);
                            }
                        }
                    }
                    else
                    {
                        // Any other reason shows its tip box directly, once per failed item.
                        ConfigTipBoxManager.Instance.DisplayTipBox(10019, (int)item.reason, null, null, null);
                    }
                }
                // Runs once after the loop, so every message above was formatted from the counts
                // held before this call.
                Singleton<GlobalTishikuangBangzu>.Instance.AddZuanshiAndliQuanNeedCount(0,0);
            }
        }
    }
}
