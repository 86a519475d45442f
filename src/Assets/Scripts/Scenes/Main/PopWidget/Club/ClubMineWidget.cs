/*
 * Shows the player's own club. On each enable it finds its child widgets, empties the pop panel,
 * clears the detail labels, subscribes to club network events and asks the server for the player's
 * club. The GetMyClubAck reply is stored in clubData. The labels, the application-list query and
 * the management button all read it, so those paths depend on that reply having arrived. Sign-in
 * sends a request, and its reply shows an award panel and writes the returned totals into the
 * cached player info. Recharge, management, award and room pop-ups are all created as children of
 * popPanel, and network handlers are unhooked on disable.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Global;
using club;
using Framework;
using Framework.UI;
using LitJson;
using System;
using UnityEngine;


namespace Assets.Scripts.Scenes.Main.PopWidget.Club
{
    public class ClubMineWidget : MonoBehaviour
    {

        #region Properties

        private GameObject mSignInBtn;
        private GameObject mBuyDiamondBtn;
        private GameObject mMemberListBtn;
        private GameObject mNewApply;
        private GameObject mClubManagementBtn;
        private GameObject mBackBtn;

        private UILabel mClubNameLabel;
        private UILabel mClubNoticeLabel;
        private UILabel mFoundTimeLabel;
        private UILabel mFounderLabel;
        private UILabel mMemberNumLabel;
        private UILabel mMyTitleLabel;
        private UILabel mNoNoticeLabel;

        private UISprite mClubLogoSprite;

        GameObject popPanel;

        /// <summary>
        /// Last reply from the server. It stays null until the first OnGetMyClubInfoAck and is not
        /// reset on later enables.
        /// </summary>
        GetMyClubAck.MyClubData clubData;

        GameObject CreateRoomBtn;


        #endregion

        #region MonoBehaviour
        private void OnEnable()
        {
            if(Singleton<PlayerInfoManager>.Instance.UserInfo.clubdata!=null)
            {
                // Duty comes from the cached user info, not from the server reply. When the player
                // has no club data it falls back to the enum's zero value.
                duty = (Duty)(Singleton<PlayerInfoManager>.Instance.UserInfo.clubdata.duty);
            }
            else{ duty=0; }
           
            // InitComponnets must run first, because every later step reads the fields it assigns.
            InitComponnets();
            RemoveChildsInPopPanel();
            AddEvents();
            RefreshClubInfo();
            

            // The request goes out last so the ack handlers are already subscribed when the reply
            // comes back. The waiting overlay it starts is closed in OnGetMyClubInfoAck.
            GetMyClubInfoRequest();

        }

        private void OnDisable()
        {
            RemoveEvents();
        }

        private void Start()
        {
        }

        private void Update()
        {
        }

        #endregion

        #region Other

        private void AddEvents()
        {
            NetworkAccessFacade.Instance.EvtGetMyClubAck += OnGetMyClubInfoAck;
            NetworkAccessFacade.Instance.EvtClubSignAck += OnClubSininAck;
            NetworkAccessFacade.Instance.EvtGetApplicationListAck += GetApplicationListCallback;
            NetworkAccessFacade.Instance.EvtApplyJoinClubNtf += GetClubJoinNtf;
            // Click handlers are assigned with = and replace any earlier delegate, so repeated
            // enables never stack them. RemoveEvents leaves them in place and unhooks only the
            // four network events.
            UIEventListener.Get(mSignInBtn).onClick = OnSignInBtnClick;
            UIEventListener.Get(mBuyDiamondBtn).onClick = OnBuyDiamondBtnClick;
            UIEventListener.Get(mMemberListBtn).onClick = OnMemberListBtnClick;
            UIEventListener.Get(mClubManagementBtn).onClick = OnManagementBtnClick;
            UIEventListener.Get(mBackBtn).onClick = OnBackBtnClick;
            UIEventListener.Get(CreateRoomBtn).onClick = OnCreateRoomBtnClick;

        }

        private void RemoveChildsInPopPanel()
        {
            // Unity's Destroy defers removal until after the current frame's update. childCount
            // therefore stays fixed during the loop, and the index reaches every child.
            for (int i = 0; i < popPanel.transform.childCount; i++)
            {
                Destroy(popPanel.transform.GetChild(i).gameObject);
            }
        }

        private void RemoveEvents()
        {
            NetworkAccessFacade.Instance.EvtGetMyClubAck -= OnGetMyClubInfoAck;
            NetworkAccessFacade.Instance.EvtClubSignAck -= OnClubSininAck;
            NetworkAccessFacade.Instance.EvtGetApplicationListAck -= GetApplicationListCallback;
            NetworkAccessFacade.Instance.EvtApplyJoinClubNtf -= GetClubJoinNtf;
        }

        private void InitComponnets()
        {
            
            mClubLogoSprite = transform.FindChild("center/left/club_mine_logo_sprite").GetComponent<UISprite>();

            mClubNameLabel = transform.FindChild("center/left/club_mine_name_label").GetComponent<UILabel>();
            mClubNoticeLabel = transform.FindChild("center/center/club_mine_notice_content_label").GetComponent<UILabel>();
            mFoundTimeLabel = transform.FindChild("bottom/top/club_mine_found_time_content_label").GetComponent<UILabel>();
            mFounderLabel = transform.FindChild("bottom/top/club_mine_founder_content_label").GetComponent<UILabel>();
            mMemberNumLabel = transform.FindChild("bottom/top/club_mine_member_content_label").GetComponent<UILabel>();
            mMyTitleLabel = transform.FindChild("bottom/bottom/club_my_title_content_label").GetComponent<UILabel>();
            mNoNoticeLabel = transform.FindChild("center/center/club_no_notice_label").GetComponent<UILabel>();
            mNoNoticeLabel.text = ConfigTxtManager.Instance.getTxtById(704);

            //Back button
            mBackBtn = transform.FindChild("top/club_mine_back_btn").gameObject;

            mSignInBtn = transform.FindChild("center/right/club_mine_sign_btn").gameObject;
            mBuyDiamondBtn = transform.FindChild("center/right/club_mine_buy_diamond_btn").gameObject;
            mClubManagementBtn = transform.FindChild("center/right/club_mine_member_manage_btn").gameObject;
            mMemberListBtn = transform.FindChild("center/right/club_mine_member_list_btn").gameObject;
            //申请提示
            mNewApply = transform.FindChild("center/right/club_mine_member_list_btn/club_new_apply_sprite").gameObject;
            CreateRoomBtn = transform.FindChild("center/right/create_room_btn").gameObject;

            popPanel = transform.FindChild("pop_panel").gameObject; 
 
        }

        private void RefreshClubInfo()
        {
            
            // Clears the details so the previous values are not shown while the request is
            // pending. The name label and logo keep their prior content until the reply fills
            // them.
            mClubNoticeLabel.text = string.Empty;
            mFoundTimeLabel.text = string.Empty;
            mFounderLabel.text =string.Empty;
            mMemberNumLabel.text = string.Empty;
            mMyTitleLabel.text = string.Empty;
           
        }

        #endregion

        #region Btn Click Events


        private void OnSignInBtnClick(GameObject sender)
        {
            ClubSigninRequst();
        }

        private void OnBuyDiamondBtnClick(GameObject sender)
        {
            GameObject itemGo = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "recharge_panel", "recharge_panel", popPanel);
            RechargePanel rp = itemGo.GetComponent<RechargePanel>();
        }

        private void OnMemberListBtnClick(GameObject sender)
        {
            Singleton<ClubManager>.Instance.SwitchClubWidget(ClubManager.ClubPanelType.ClubMemberListPanel);
        }

        
        Duty duty;
        public bool isJoinedClub = false;
        private void OnManagementBtnClick(GameObject sender)
        {
          
            ClubManageWidget cmWidget = null;
            
            
            // Managers (MASTER or VICE_MASTER) get the manager prefab and everyone else gets the
            // normal one. Both are expected to carry a ClubManageWidget.
            if (duty == Duty.MASTER || duty == Duty.VICE_MASTER)//管理员
            {
                GameObject itemGo = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "club_manage_manager_widget", "club_manage_manager_widget", popPanel);
                cmWidget = itemGo.GetComponent<ClubManageWidget>();
            }
           else
            {
                GameObject itemGo = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "club_manage_normal_widget", "club_manage_normal_widget", popPanel);
                cmWidget = itemGo.GetComponent<ClubManageWidget>();
            }
            
            // clubData.club is read here, and clubData is only assigned in OnGetMyClubInfoAck, so
            // this relies on that reply having arrived first. The manage widget also receives a
            // reference to this widget.
            if (cmWidget != null)
            {
                cmWidget.RefreshClubInfo(clubData.club);
                cmWidget.mineWidget = this;
            }
        }

        private void OnBackBtnClick(GameObject sender)
        {
            Debug.Log("my club back");
            Singleton<ClubManager>.Instance.SwitchClubWidget(ClubManager.ClubPanelType.ClubListPanel);
        }

       

        private void OnCreateRoomBtnClick(GameObject go)
        {
            UnityEngine.Object obj = Resources.Load("Prefab/PopWidget/Lobby/cr_room_list_panel");
            GameObject itemGo = Instantiate(obj) as GameObject;
            // Setting transform.parent keeps the world position. The local position, scale and
            // rotation are then reset so the panel sits at popPanel's origin at unit scale.
            itemGo.transform.parent = popPanel.transform;
            itemGo.transform.localPosition = Vector3.zero;
            itemGo.transform.localScale = Vector3.one;
            itemGo.transform.localEulerAngles = Vector3.zero;

            // EnterRoom is called right after creation, so CrRoomListPanel must be on the prefab
            // root.
            itemGo.GetComponent<CrRoomListPanel>().EnterRoom();
        }
        
        #endregion 

        /// <summary>
        /// 刷新界面
        /// </summary>
        private void RefreshMyClubInfo(GetMyClubAck.MyClubData data)
        {
            // OnGetMyClubInfoAck passes a MyClubData, which selects this private overload. This
            // overload fills every label and the sign-in state, whereas the public ClubData
            // overload below updates only the logo and the notice.
            ClubData clubData = data.club;

            bool alreadysigntoday = data.alreadysigntoday;
            Duty duty = (Duty)(data.userclub.duty);
            if (alreadysigntoday)
            {
                // The sign-in button is only disabled here, when the server reports today's
                // sign-in as done. A false value leaves the button as it was.
                mSignInBtn.GetComponent<UIButton>().isEnabled = false;
            }

            mClubLogoSprite.spriteName = Singleton<ClubManager>.Instance.GetClubSprite(clubData.image);
            mFounderLabel.text = clubData.mastername;
            mFoundTimeLabel.text = clubData.createtime;
            // Formats current over maximum, e.g. membercount 12 and maxmember 50 show "12/50".
            mMemberNumLabel.text = clubData.membercount + "/" + clubData.maxmember;
            mClubNameLabel.text = clubData.name;
            mClubNoticeLabel.text = clubData.bulletin;
            // An empty bulletin shows the placeholder label from InitComponnets in place of the
            // notice text.
            if (clubData.bulletin.Length <= 0)
            {
                mNoNoticeLabel.gameObject.SetActive(true);
            }
            else
            {
                mNoNoticeLabel.gameObject.SetActive(false);
            }
            // The shown title comes from the reply's userclub duty. The management button and the
            // application query use the duty read in OnEnable instead.
            mMyTitleLabel.text = Singleton<ClubManager>.Instance.GetClubMemberDuty((Duty)data.userclub.duty);

           
        }

        public void RefreshMyClubInfo(ClubData clubData)
        {
            // This overload refreshes only the logo and the bulletin. The other labels and the
            // sign-in button keep their values.
            mClubLogoSprite.spriteName = Singleton<ClubManager>.Instance.GetClubSprite(clubData.image);
            mClubNoticeLabel.text = clubData.bulletin;
            if (clubData.bulletin.Length <= 0)
            {
                mNoNoticeLabel.gameObject.SetActive(true);
            }
            else
            {
                mNoNoticeLabel.gameObject.SetActive(false);
            }
        }



        private void GetMyClubInfoRequest()
        {
            GetMyClubReq request = new GetMyClubReq();
            NetworkAccessFacade.Instance.SendGetMyClubReq(request);

            // The waiting overlay is paired with StopWaiting in OnGetMyClubInfoAck.
            Framework.MonoSingleton<GlobalWaitingNetwork>.Instance.StartWaiting(13009, 10.0f);
        }

        private void ClubSigninRequst()
        {
            ClubSignReq request = new ClubSignReq();
            NetworkAccessFacade.Instance.SendClubSignReq(request);

            // The overlay is closed in OnClubSininAck, which calls StopWaiting for every result,
            // not only on success.
            Framework.MonoSingleton<GlobalWaitingNetwork>.Instance.StartWaiting(13011, 10.0f);
        }

        private void GetClubApplicationList()
        {
            // Only masters and vice masters query applications. The call reads clubData.club.id,
            // so it must follow the assignment of clubData.
            if (duty == Duty.MASTER || duty == Duty.VICE_MASTER)
            {
                Framework.Singleton<ClubManager>.Instance.QueryApplyList(clubData.club.id);
            }
        }

        /// <summary>
        /// 获取新申请，显示按键红点
        /// </summary>
        private void GetApplicationListCallback(GetApplicationListAck ack)
        {
            // Counts applications whose status is 0. For example, statuses 0, 1, 0 give a count of
            // 2 and show the red dot, while an empty list hides it.
            int count = 0;
            for (int i = 0; i < ack.users.Count; i++)
            {
                int status = (int)ack.users[i].applystatus;
                if (status == 0)
                {
                    count++;
                }
            }
            mNewApply.SetActive(count > 0 ? true : false);
        }

        /// <summary>
        /// 获取我的俱乐部服务器应答
        /// </summary>
        private void OnGetMyClubInfoAck(GetMyClubAck ack)
        {
            // clubData must be stored before GetClubApplicationList, which reads its club id.
            clubData = ack.club;

            GetClubApplicationList();

            RefreshMyClubInfo(clubData);

            Framework.MonoSingleton<GlobalWaitingNetwork>.Instance.StopWaiting();
        }



        /// <summary>
        /// 俱乐部签到服务器应答
        /// </summary>
        private void OnClubSininAck(ClubSignAck ack)
        {
            ClubSignAck.Result result = (ClubSignAck.Result)ack.result;
            if (result == ClubSignAck.Result.Success)
            {
                
                GameObject itemGo1 = PopPanelManager.AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/" + "receive_award_panel", "receive_award_panel", popPanel);
                itemGo1.GetComponent<ReceiveAwardPanel>().InitWithClubSignAwardItem(ack.award);


                // ack.total is passed on, not ack.award. AwardSyncUserInfor writes these values
                // directly into the cached player info.
                AwardSyncUserInfor(ack.total);

                // The button is disabled on success so the player cannot sign in twice in the same
                // session of this view.
                mSignInBtn.GetComponent<UIButton>().isEnabled = false;

                MonoSingleton<GlobalEffectTootManager>.Instance.BeginIconEffect();

            }
            Framework.MonoSingleton<Assets.Scripts.Scenes.Global.GlobalWaitingNetwork>.Instance.StopWaiting();

            // The tip box is shown for every result code. The formatter inserts a CRLF line break
            // at the message's {0} placeholder.
            Framework.Singleton<Assets.Scripts.Manager.Config.ConfigTipBoxManager>.Instance.DisplayTipBox(13012, ack.result, null, null, delegate(string msg)
            {
                TipBoxData configData = Framework.Singleton<Assets.Scripts.Manager.Config.ConfigTipBoxManager>.Instance.GetTipBox(13012, ack.result);
                return string.Format(configData.Message, "\r\n");
            });
        }


        private void GetClubJoinNtf(ApplyJoinClubNtf ntf)
        {
            Debug.Log("俱乐部申请通知");
            // Any join notification lights the red dot, whatever this player's duty is.
            mNewApply.SetActive(true);
        }


        /// <summary>
        /// Each positive field overwrites the stored value rather than adding to it, and zero or
        /// negative fields keep the old value. For example, coin 1500 sets coin to 1500, while coin
        /// 0 leaves it untouched. DoGlobalUserInfoChanged then fires once after all four checks.
        /// </summary>
        private void AwardSyncUserInfor(ClubSignAck.AwardItem item)
        {
            //coin exp diamond ticket
            if (item.coin > 0)
            {
                Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.coin = item.coin;
            }
            if (item.exp > 0)
            {
                Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.gamedata.exp = item.exp;
            }
            if (item.diamond > 0)
            {
                Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.diamond = item.diamond;
            }
            if (item.ticket > 0)
            {
                Framework.Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.ticket = item.ticket;
            }

            Framework.Singleton<EventBindingManager>.Instance.DoGlobalUserInfoChanged();
        }

    }


}
