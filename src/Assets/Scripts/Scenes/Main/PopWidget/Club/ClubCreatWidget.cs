/*
 * Runs the club-creation popup. Each time it is enabled it looks up its child widgets, formats the
 * rules text from config text 703, clears the name and shows the starting logo, then wires the
 * buttons and subscribes to the create-club acknowledgement. The logo buttons move ClubManager's
 * shared NowClubIconIndex, which confirm sends with the name in a CreateClubReq. On a successful
 * acknowledgement the player's club data and the owning ClubWidget are refreshed and the popup
 * destroys itself, and every acknowledgement shows a result tip box.
 */
using UnityEngine;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Datas.ConfigDatas;
using Framework.Unity;
using Framework;
using Assets.Scripts.Network.Cmd.Facade;

namespace Assets.Scripts.Scenes.Main.PopWidget.Club
{
    public class ClubCreatWidget : MonoBehaviour
    {
        UILabel mClubNameLabel;
        UISprite mClubLogoSprite;
        UILabel mClubCreatRuleLabel;

        GameObject mConfirmBtn;
        GameObject mCancelBtn;
        GameObject mNextLogoBtn;
        GameObject mPreLogoBtn;

        /// <summary>
        /// May be null. A successful creation then still updates player data and closes the popup,
        /// but skips the list refresh and panel switch.
        /// </summary>
        public ClubWidget clubWidget;

        void OnEnable()
        {
            // InitComponents must come first, because AddEvents attaches handlers to the button
            // objects that it looks up.
            this.InitComponents();
            this.AddEvents();
        }

        void OnDisable()
        {
            // Pairs with the subscription in AddEvents. A new delegate removes the earlier one
            // because delegates compare equal by target and method.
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
            UIEventListener.Get(this.mConfirmBtn).onClick = OnConfirmBtnClick;
            UIEventListener.Get(this.mCancelBtn).onClick = OnCancelBtnClick;
            UIEventListener.Get(this.mNextLogoBtn).onClick = OnNextLogoBtnClick;
            UIEventListener.Get(this.mPreLogoBtn).onClick = OnPreLogoBtnClick;
            NetworkAccessFacade.Instance.EvtCreateClubAck += new NetworkAccessFacade.CreateClubAck(OnCreatClubAck);
        }

        void RemoveEvent()
        {
            NetworkAccessFacade.Instance.EvtCreateClubAck -= new NetworkAccessFacade.CreateClubAck(OnCreatClubAck);
        }

        void InitComponents()
        {
            ClubManager.Instance.ResetClubIconIndex();

            this.mClubCreatRuleLabel = this.transform.FindChild("club_creat_rule_label").GetComponent<UILabel>();
            string contentMessage = ConfigTxtManager.Instance.getTxtById(703);
            // Text 703 may hold two {0} markers: the first becomes one color tag and the last
            // another, so "Cost {0}100{0} gems" becomes "Cost [ffff33]100[ffffff] gems". With only
            // one marker just the first tag is inserted, since LastIndexOf no longer finds {0}.
            int index = contentMessage.IndexOf("{0}");
            if (index != -1)
            {
                contentMessage = contentMessage.Remove(index, 3);
                contentMessage = contentMessage.Insert(index, "[ffff33]");
            }
            int index2 = contentMessage.LastIndexOf("{0}");
            if (index2 != -1)
            {
                contentMessage = contentMessage.Remove(index2, 3);
                contentMessage = contentMessage.Insert(index2, "[ffffff]");
            }
            this.mClubCreatRuleLabel.text = contentMessage;

            this.mClubNameLabel = this.transform.FindChild("center/club_name_content_label").GetComponent<UILabel>();
            this.mClubNameLabel.text = string.Empty;
            this.mClubLogoSprite = this.transform.FindChild("center/club_logo_sprite").GetComponent<UISprite>();
            ClubManager.Instance.ResetClubIconIndex();
            this.mClubLogoSprite.spriteName = ClubManager.Instance.GetClubSprite(ClubManager.Instance.NowClubIconIndex);

            this.mConfirmBtn = this.transform.FindChild("club_creat_confirm_btn").gameObject;
            this.mCancelBtn = this.transform.FindChild("club_creat_cancel_btn").gameObject;
            this.mNextLogoBtn = this.transform.FindChild("center/club_creat_next_btn").gameObject;
            this.mPreLogoBtn = this.transform.FindChild("center/club_creat_pre_btn").gameObject;
        }

        void OnConfirmBtnClick(GameObject sender)
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);;
            // Accepts 1 to 16 characters by string.Length. An empty or 17-character name shows tip
            // box 13006 with code 3 instead of sending a request.
            if (this.mClubNameLabel.text.Length > 0 && this.mClubNameLabel.text.Length <= 16)
            {
                Debug.Log("Create");
                CreatClubRequest();
            }
            else
            {
                Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(13006, 3, null, null, (string msg) =>
                {
                    TipBoxData tipBox = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(13006, 3);
                    // Any {0} in the configured message becomes a line break, and msg is not used.
                    return string.Format(tipBox.Message, "\r\n");
                });
            }
        }

        void OnCancelBtnClick(GameObject sender)
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);;
            DissmisWidget();
        }

        void OnNextLogoBtnClick(GameObject sender)
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);;
            Singleton<ClubManager>.Instance.SetClubIcon(mClubLogoSprite, true);
        }

        void OnPreLogoBtnClick(GameObject sender)
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);;
            Singleton<ClubManager>.Instance.SetClubIcon(mClubLogoSprite, false);
        }

        void CreatClubRequest()
        {
            club.CreateClubReq req = new club.CreateClubReq();
            req.clubname = this.mClubNameLabel.text;
            // Sends the icon index as left by the next and previous buttons.
            req.clubimage = ClubManager.Instance.NowClubIconIndex;
            NetworkAccessFacade.Instance.SendCreateClubReq(req);
        }

        void OnCreatClubAck(club.CreateClubAck ack)
        {
            club.CreateClubAck.Result result = (club.CreateClubAck.Result)ack.result;
            // Only result 0 is success. Other codes leave the popup open and just reach the tip
            // box below.
            if (result != 0)
            {
            }
            else
            {
                RefreshUserClubData(ack.club);
                if(this.clubWidget != null)
                {
                    this.clubWidget.JudgePlayerjoinedClub();
                    this.clubWidget.ResetPageScrollView();
                    this.clubWidget.GetClubList();
                    Singleton<ClubManager>.Instance.SwitchClubWidget(ClubManager.ClubPanelType.MyClubPanel);
                }
                DissmisWidget();
            }

            // 13006
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(13006, ack.result, null, null, (string msg) =>
            {
                // Keyed by 13006 and the server result, so each result code shows its own
                // configured message. This runs for every acknowledgement.
                TipBoxData tipBox = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(13006, ack.result);
                return string.Format(tipBox.Message, "\r\n");
            });

        }

        void RefreshUserClubData(club.ClubData data)
        {
            common.UserInfo.ClubData userClubData = new common.UserInfo.ClubData();
            userClubData.id = data.id;
            userClubData.name = data.name;
            userClubData.honor = data.honor;
            // Duty is set to 1 here rather than copied from the acknowledgement.
            userClubData.duty = 1;
            userClubData.image = data.image;
            userClubData.imageurl = data.imageurl;
            Singleton<PlayerInfoManager>.Instance.UserInfo.clubdata = userClubData;
        }

        void DissmisWidget()
        {
            // Destroying the GameObject runs OnDisable, which unsubscribes from the network event.
            Destroy(gameObject);
        }
    }
}
