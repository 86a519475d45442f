/*
 * Runs the manage popup for the player's current club, with two layouts chosen by the duty in the
 * player's club data when it awakes. Masters and vice masters get logo cycling, an editable
 * bulletin with a placeholder hint, a confirm that sends ModifyClubInfoReq and a dissolve button;
 * other members get a confirm that closes the popup and an exit button. RefreshClubInfo must be
 * called with the club data before editing, since the modify request reads it. Exit and dissolve
 * ask for confirmation in a tip box, then send quit or dismiss requests whose acknowledgements
 * clear or update the player's club data, switch ClubManager's panel, stop the global network wait
 * indicator and close the popup on success.
 */
using UnityEngine;
using Framework.Unity;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Scenes.Global;
using Framework;
using Assets.Scripts.Network.Cmd.Facade;

namespace Assets.Scripts.Scenes.Main.PopWidget.Club
{
    public class ClubManageWidget : MonoBehaviour
    {
        UILabel mNClubNameLabel;
        UILabel mNClubNoticeLabel;
        UILabel mCharLimitLabel;
        UISprite mNClubLogoSprite;
        UIInput mClubNoticeInput;

        GameObject mConfirmBtn;
        GameObject mCancelBtn;
        GameObject mConfirmEditBtn;
        GameObject mNextLogoBtn;
        GameObject mPreLogoBtn;
        GameObject mExtiClubBtn;
        GameObject mDissolutionBtn;

        /// <summary>
        /// Duty cached in Awake. AddEvents and RefreshClubInfo branch on it, and must follow the
        /// same branch InitComponets took, because widgets of the other layout are never looked up
        /// and stay null.
        /// </summary>
        club.Duty duty;
        /// <summary>
        /// Last club passed to RefreshClubInfo. A successful modify writes the new image and
        /// bulletin back into it.
        /// </summary>
        club.ClubData mClubData = null;

        /// <summary>
        /// Must be set before a modify succeeds, since the acknowledgement handler calls it without
        /// a null check.
        /// </summary>
        public ClubMineWidget mineWidget;

        void Awake()
        {
            // The field must be set before AddEvents, which branches on it.
            this.duty = (club.Duty)Singleton<PlayerInfoManager>.Instance.UserInfo.clubdata.duty; ;
            this.InitComponets();
            this.AddEvents();

        }

        void OnDisable()
        {
            this.RemoveEvent();
        }

        void Start()
        {
        }

        void Update()
        {
        }

        void AddEvents()
        {
            if (duty == club.Duty.MASTER || duty == club.Duty.VICE_MASTER)
            {
                UIEventListener.Get(this.mCancelBtn).onClick = OnCancelBtnClick;
                UIEventListener.Get(this.mConfirmEditBtn).onClick = OnConfirmEditClick;
                UIEventListener.Get(this.mNextLogoBtn).onClick = OnNextLogoBtnClick;
                UIEventListener.Get(this.mPreLogoBtn).onClick = OnPreLogoBtnClick;
                UIEventListener.Get(this.mDissolutionBtn).onClick = OnDissolutionBtnClick;
            }
            else
            {
                UIEventListener.Get(this.mConfirmBtn).onClick = OnConfirmBtnClick;
                UIEventListener.Get(this.mExtiClubBtn).onClick = OnExitClubBtnClick;
            }
            // Network handlers are subscribed in both layouts and removed in OnDisable.
            NetworkAccessFacade.Instance.EvtModifyClubInfoAck += new NetworkAccessFacade.ModifyClubInfoAck(OnModifyClubInfoAck);
            NetworkAccessFacade.Instance.EvtQuitClubAck += new NetworkAccessFacade.QuitClubAck(OnQuitClubAck);
            NetworkAccessFacade.Instance.EvtDismissClubAck += new NetworkAccessFacade.DismissClubAck(OnDissolutionClubAck);
        }

        void RemoveEvent()
        {
            NetworkAccessFacade.Instance.EvtModifyClubInfoAck -= new NetworkAccessFacade.ModifyClubInfoAck(OnModifyClubInfoAck);
            NetworkAccessFacade.Instance.EvtQuitClubAck -= new NetworkAccessFacade.QuitClubAck(OnQuitClubAck); 
            NetworkAccessFacade.Instance.EvtDismissClubAck -= new NetworkAccessFacade.DismissClubAck(OnDissolutionClubAck);
        }

        void InitComponets()
        {
            club.Duty userDuty = (club.Duty)Singleton<PlayerInfoManager>.Instance.UserInfo.clubdata.duty;
            // Masters and vice masters use widgets under the right container, including the
            // bulletin input and its hint label. Other members use plain labels at the root.
            if (userDuty == club.Duty.MASTER || userDuty == club.Duty.VICE_MASTER)
            {
                this.mCancelBtn = this.transform.FindChild("club_manage_cancel_btn").gameObject;
                Debug.Log(this.mCancelBtn);
                this.mConfirmEditBtn = this.transform.FindChild("club_manage_confirm_btn").gameObject;

                this.mNextLogoBtn = this.transform.FindChild("right/club_manage_next_btn").gameObject;
                this.mPreLogoBtn = this.transform.FindChild("right/club_manage_pre_btn").gameObject;
                this.mDissolutionBtn = this.transform.FindChild("right/club_manage_exit_btn").gameObject;

                this.mNClubNameLabel = this.transform.FindChild("right/club_name_label").GetComponent<UILabel>();
                this.mNClubNoticeLabel = this.transform.FindChild("right/scrollview/club_notice_label").GetComponent<UILabel>();
                this.mNClubLogoSprite = this.transform.FindChild("right/club_logo_sprite").GetComponent<UISprite>();
                this.mCharLimitLabel = this.transform.FindChild("right/scrollview/club_char_limit_label").GetComponent<UILabel>();
                this.mClubNoticeInput = this.transform.FindChild("right/scrollview/club_notice_label").GetComponent<UIInput>();
            }
            else
            {
                this.mConfirmBtn = this.transform.FindChild("club_manage_confirm_btn").gameObject;
                this.mExtiClubBtn = this.transform.FindChild("club_manage_exit_btn").gameObject;
                this.mNClubNameLabel = this.transform.FindChild("club_name_label").GetComponent<UILabel>();
                this.mNClubNoticeLabel = this.transform.FindChild("club_notice_label").GetComponent<UILabel>();
                this.mNClubLogoSprite = this.transform.FindChild("club_logo_sprite").GetComponent<UISprite>();
            }


        }

        public void RefreshClubInfo(club.ClubData data)
        {
            if (data != null)
            {
                this.mClubData = data;
                this.mNClubLogoSprite.spriteName = ClubManager.Instance.GetClubSprite(data.image);
                // Storing the club's image as the shared icon index makes the logo buttons start
                // from the current logo, and lets an unchanged modify resend the same image.
                ClubManager.Instance.NowClubIconIndex = data.image;
                this.mNClubNameLabel.text = data.name;
                this.mNClubNoticeLabel.text = data.bulletin;
                if (duty == club.Duty.MASTER || duty == club.Duty.VICE_MASTER)
                {
                    // The input and hint label exist only in the master layout, hence the duty
                    // check. An empty bulletin shows config text 705 in the hint label; otherwise
                    // the hint is cleared.
                    this.mClubNoticeInput.value = data.bulletin;
                    if (data.bulletin.Length <= 0)
                        this.mCharLimitLabel.text = ConfigTxtManager.Instance.getTxtById(705);
                    else
                        this.mCharLimitLabel.text = string.Empty;
                }
            }


        }

        void OnConfirmBtnClick(GameObject sender)
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);;
            club.ModifyClubInfoReq req = new club.ModifyClubInfoReq();

            DissmisWidget();
        }

        void OnCancelBtnClick(GameObject sender)
        {
            Debug.Log("Cancel touched");
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);;
            DissmisWidget();
        }

        void OnConfirmEditClick(GameObject sender)
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);;
            ClubManageModfyRequest();
        }

        void OnNextLogoBtnClick(GameObject sender)
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);;
            Singleton<ClubManager>.Instance.SetClubIcon(mNClubLogoSprite, true);
        }

        void OnPreLogoBtnClick(GameObject sender)
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);;
            Singleton<ClubManager>.Instance.SetClubIcon(mNClubLogoSprite, false);
        }

        /// <summary>
        /// Public so it can be called from outside. It reads the bulletin input, which only the
        /// master layout looks up, and toggles text 705 as an empty-input hint: typing one
        /// character clears it and deleting that character restores it.
        /// </summary>
        public void InputChange()
        {
            if (mClubNoticeInput.value.Length > 0)
            {
                this.mCharLimitLabel.text = string.Empty;
            }
            else
            {
                this.mCharLimitLabel.text = ConfigTxtManager.Instance.getTxtById(705);
            }
        }

        void OnExitClubBtnClick(GameObject sender)
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(506);;
            // Confirmation box 129: its first action runs ExitClub, the second DoNothing, and the
            // formatter puts a line break into {0}.
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(129, 1, new System.Action(ExitClub), new System.Action(DoNothing), (string msg) =>
            {
                TipBoxData tipBox = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(129, 1);
                return string.Format(tipBox.Message, "\r\n");
            });

        }

        void OnDissolutionBtnClick(GameObject sender)
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);;
            // Same confirmation pattern with tip box 127, where only the first action sends the
            // dismiss request.
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(127, 1, new System.Action(DissolutionClub), new System.Action(DoNothing), (string msg) =>
            {
                TipBoxData tipBox = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(127, 1);
                return string.Format(tipBox.Message, "\r\n");
            });
        }

        void ExitClub()
        {
            ClubExitRequest();
        }

        void DissolutionClub()
        {
            ClubDissolutionRequest();
        }

        void ClubManageModfyRequest()
        {
            // Needs mClubData from RefreshClubInfo. The image is ClubManager's shared index as
            // moved by the logo buttons, and the bulletin is the input's current value.
            club.ModifyClubInfoReq req = new club.ModifyClubInfoReq();
            req.clubid = this.mClubData.id;
            req.clubimage = ClubManager.Instance.NowClubIconIndex;
            req.bulltin = this.mClubNoticeInput.value;
            NetworkAccessFacade.Instance.SendModifyClubInfoReq(req);
        }

        void ClubDissolutionRequest()
        {
            club.DismissClubReq req = new club.DismissClubReq();
            // The club id comes from the player's club data, not from mClubData.
            req.clubid = Singleton<PlayerInfoManager>.Instance.UserInfo.clubdata.id;
            NetworkAccessFacade.Instance.SendDismissClubReq(req);
        }

        void ClubExitRequest()
        {
            club.QuitClubReq req = new club.QuitClubReq();
            req.clubid = Singleton<PlayerInfoManager>.Instance.UserInfo.clubdata.id;
            NetworkAccessFacade.Instance.SendQuitClubReq(req);
        }

        void OnModifyClubInfoAck(club.ModifyClubInfoAck ack)
        {
            club.ModifyClubInfoAck.Result result = (club.ModifyClubInfoAck.Result)ack.result;
            // Any nonzero result leaves data and popup unchanged and only stops the wait indicator
            // and shows the tip box.
            if (result != 0)
            {
            }
            else
            {
                mClubData.image = ack.clubimage;
                mClubData.bulletin = ack.bulltin;
                // Only the image is mirrored into the player's club data. The bulletin is kept in
                // mClubData and passed to the mine widget.
                Singleton<PlayerInfoManager>.Instance.UserInfo.clubdata.image = ack.clubimage;
                this.mineWidget.RefreshMyClubInfo(mClubData);

                DissmisWidget();
            }
            // The wait indicator is stopped for every result, before the tip box is shown.
            MonoSingleton<GlobalWaitingNetwork>.Instance.StopWaiting();

            // 13014
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(13014, ack.result, null, null, (string msg) =>
            {
                TipBoxData tipBox = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(13014, ack.result);
                // Keyed by 13014 and the result code, and the message is formatted with no
                // arguments.
                return string.Format(tipBox.Message);
            });

            if (result == 0)
                this.DissmisWidget();
        }

        void OnQuitClubAck(club.QuitClubAck ack)
        {

            // Only OK changes state: the player's club data is cleared and ClubManager switches to
            // the club list. The failure cases do nothing, and no tip box is shown for any result.
            switch ((club.QuitClubAck.Result)ack.result)
            {
                case club.QuitClubAck.Result.FAILED:
                    break;
                case club.QuitClubAck.Result.MASTER_CANNOT_QUIT:
                    break;
                case club.QuitClubAck.Result.NOT_MEMBER:
                    break;
                case club.QuitClubAck.Result.OK:
                    Singleton<PlayerInfoManager>.Instance.UserInfo.clubdata = null;

                    Singleton<ClubManager>.Instance.SwitchClubWidget(ClubManager.ClubPanelType.ClubListPanel);
                    DissmisWidget();
                    break;
            }
            MonoSingleton<GlobalWaitingNetwork>.Instance.StopWaiting();
        }

        void OnDissolutionClubAck(club.DismissClubAck ack)
        {
            // Result 0 clears the player's club data and switches to the club list, as a
            // successful quit does. Every result then shows tip box 13016 with its code and stops
            // the wait indicator.
            club.DismissClubAck.Result result = (club.DismissClubAck.Result)ack.result;
            switch (result)
            {
                case 0:
                    Singleton<PlayerInfoManager>.Instance.UserInfo.clubdata = null;

                    Singleton<ClubManager>.Instance.SwitchClubWidget(ClubManager.ClubPanelType.ClubListPanel);
                    DissmisWidget();
                    break;
                default:
                    break;
            }

            // 13016
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(13016, ack.result, null, null, (string msg) =>
            {
                TipBoxData tipBox = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(13016, ack.result);
                return string.Format(tipBox.Message);
            });
            MonoSingleton<GlobalWaitingNetwork>.Instance.StopWaiting();
        }

        void DissmisWidget()
        {
            Destroy(gameObject);
        }

        /// <summary>
        /// Passed as the cancel action of the exit and dissolve confirmation boxes so that
        /// declining sends nothing.
        /// </summary>
        void DoNothing()
        {

        }
    }
}
