/*
 * Displays one lobby room and sends the request to enter it. Start finds the parent LobbyPanel and
 * caches the item's labels and button. LobbyPanel then assigns RoomInfo, and its setter redraws
 * the labels. A click sends an enter-room request only when room data is present and the panel's
 * shared cooldown has run out.
 */
using UnityEngine;
using Framework;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Manager.Common;

public class LobbyRoomItem : MonoBehaviour
{
	private UILabel mTitleLabel;
	private UILabel mMangZhuLabel;
	private UILabel mOnlineCountLabel;
	private LobbyPanel mLobbyPanel;
	private GameObject mButtom;
	private common.RoomInfo mRoomInfo;

	private void Awake()
	{
	}

	private void InitComponent()
	{
		mTitleLabel = transform.Find("item_zuidadairu_label").GetComponent<UILabel>();
		mMangZhuLabel = transform.Find("item_mangzhu_sprite/mangzhu_label").GetComponent<UILabel>();
		mOnlineCountLabel = transform.Find("item_renshu_label").GetComponent<UILabel>();
		mButtom = transform.Find("item_button").gameObject;
	}


	private void AddEvent()
	{
		UIEventListener.Get(mButtom).onClick = OnRoomItemClick;
	}

	private void Start()
	{
		mLobbyPanel = NGUITools.FindInParents<LobbyPanel>(gameObject);
		InitComponent();
		AddEvent();
	}

	private void Update()
	{
	}

    
    public common.RoomInfo RoomInfo
    {
        get { 
            return mRoomInfo;
        }
        set {
            mRoomInfo = value;
            RefreshRoomItem();
        }
    }
    /// <summary>
    /// 刷新房间信息显示
    /// </summary>
    private void RefreshRoomItem()
    {
        if (mRoomInfo == null) return;
        // Values from 10,000,000 up to, but not including, 100,000,000 get a short form. For
        // example, 25,000,000 shows as 25m in English; in other languages it shows as 2500
        // followed by config text 40. All other values use the shared coin formatter.
        if (mRoomInfo.basedata.maxtakechips/10000000 < 10 && mRoomInfo.basedata.maxtakechips/10000000 >= 1)
        {
            if(Localization.language.Equals("English"))
            {
                mTitleLabel.text = (mRoomInfo.basedata.maxtakechips / 1000000) + "m";
            }
            else
            {
                mTitleLabel.text = (mRoomInfo.basedata.maxtakechips / 10000) + ConfigTxtManager.Instance.getTxtById(40);
            }
        }
        else
        {
            mTitleLabel.text = CommonFuncManager.Instance.GetSimpleCoinString(mRoomInfo.basedata.maxtakechips);
        }
        // Shows config text 41, then sbchips and bbchips formatted as coins with a slash between
        // them.
        mMangZhuLabel.text = ConfigTxtManager.Instance.getTxtById(41) + " " + CommonFuncManager.Instance.GetSimpleCoinString(mRoomInfo.basedata.sbchips) + "/" + CommonFuncManager.Instance.GetSimpleCoinString(mRoomInfo.basedata.bbchips);
        mOnlineCountLabel.text = mRoomInfo.dynamicdata.usercount.ToString();
    }

    /// <summary>
    /// 房间按钮点击事件
    /// </summary>
    /// <param name="sender"></param>
	private void OnRoomItemClick(GameObject sender)
	{
		//点击按钮声音
		MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
		// The cooldown starts only after a request is sent. Repeated clicks on any item of the
		// panel are then ignored for about two seconds.
		if (mRoomInfo != null && mLobbyPanel.GetDianjiTime() < 0)
		{
            lobby.EnterRoomReq req = new lobby.EnterRoomReq();
            req.roomlevel = RoomInfo.basedata.roomlevel;
            req.roomtype = RoomInfo.basedata.roomtype;
            NetworkAccessFacade.Instance.SendEnterRoomReq(req);
			mLobbyPanel.NewDianjiEnter();
		}
	}
}
