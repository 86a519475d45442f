/*
 * Drives the client side of a multiplayer baccarat table: it takes the server's betting, result,
 * host and room notices, turns them into chip, card and result animations, and sends the local
 * player's bets and host applications. A round runs from DoBaccaratGameStateFuc, which starts the
 * betting coroutine, through the countdown and the first card deal, to Update, which feeds queued
 * result notices to showResult one at a time. Own bets go out through SendMessageBet and are
 * matched to their acks in send order through PendingBets. StartTime is shared by the countdown,
 * the bet gate, the other-player handler and the pause handler, and a positive value means betting
 * is open. Handlers are bound in OnEnable and unbound in OnDisable.
 */
using UnityEngine;
using System.Collections;
using Framework;
using Framework.Unity;

using System;
using lobby;
using Assets.Scripts.Scenes.Animation;
using common;
using System.Collections.Generic;
using baccarat;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Network.Cmd.SendManager;
using DG.Tweening;

public class BaccaratScene : MonoBehaviour
{
    public const int GoldMultiple = 1000000; //显示的筹码大小需要的倍数
    public static int ApplyHostMinGold;
    public GameObject BackMainButton;
    public GameObject XianButton;
    public GameObject ZhuangButton;
    public GameObject HeButton;
    public GameObject XianDuiButton;
    public GameObject ZhuangDuiButton;
    public GameObject OnlinePlayerButton;
    public GameObject ApplyZhuangButton;
    public GameObject TrendButton;
    public GameObject Counter;
    public UISprite PlayerPoint;
    public UISprite GuestPoint;
	public Bounds PlayerZone;
	public Bounds GuestZone;
	public Bounds DrawZone;
	public Bounds PlayerPairZone;
	public Bounds GuestPairZone;
	public GameObject SelfPlayerRoot;
	public GameObject HostPlayerRoot;
	public RenderTexture HostRenderTexture;
	public GameObject Zhu100Button;
	public GameObject Zhu1000Button;
	public GameObject Zhu5000Button;
	public GameObject Zhu50000Button;
	public GameObject Zhu200000Button;
	public GameObject Zhu1000000Button;
	public UILabel TimeClock;
    public GameObject PopPanel;
    public GameObject ShowGoldObj;
    /// <summary>
    /// Each member's value is the chip amount in coins and is cast straight to int when sending a
    /// bet, checking limits or adding to totals.
    /// </summary>
    public enum MultipleName
    {
        M100=100,
        M1000=1000,
        M5000=5000,
        M50000=50000,
        M200000=200000,
        M1000000=1000000,
    }

    /// <summary>
    /// The values are cast to and from BettingArea and used as indices into the position lists, so
    /// Zhuang 0, Xian 1, He 2, ZhuangDui 3 and XianDui 4 must stay in step with the server's area
    /// numbers.
    /// </summary>
    public enum BetObjecName
    {
        Xian = 1,
        Zhuang = 0,
        He = 2,
        XianDui = 4,
        ZhuangDui = 3,
    }

    /// <summary>
    /// Member names are passed through ToString() as Animation clip names, so renaming one requires
    /// renaming the clip on the card animation objects too.
    /// </summary>
    public enum CardAnimattionName
    {
        home_card_first,
        home_card_second,
        home_card_third,
        home_card_turnfront,
        home_card_turnfront_third,
        guest_card_first,
        guest_card_second,
        guest_card_third,
        guest_card_turnfront,
        guest_card_turnfront_third
    }

    public enum GameState
    {
        ShowResult,
        Beting,
        WaitStart,
        WaitResult
    }

    public enum GoldFlyAnimationName
    {
        goldfly_xian=2,
        glodfly_he=3,
        goldfly_zhuang=1,
        goldfly_zhuangdui=4,
        goldfly_xiandui=5
    }
    public GameObject TrendPanelRoot;
    public GameObject TrendPanelCloseButton;
  
    public GameObject BaccaratPlayerRoot;
    public GameObject BaccaratPlayerCloseButton;
    public GameObject BaccaratPlayerCloseButton2;
    public GameObject PlayerObj;
    public UIGrid PlayerGrid;
    public UILabel OnlinePlayers;

    public GameObject ApplyHostRoot;
    public GameObject ApplyHostCloseButton;
    public Transform ApplyPlayerRoot;
    public GameObject ApplyPlayer;
    public GameObject ApplyButton;

    public GameObject SetGoldRoot;
    public GameObject SetGoldConfirm;
    public GameObject ClostGoldPanelButton;
    public UIScrollBar GoldSlider;
    public UILabel PlayerOwnGold;
    public UILabel PlayerSetGold;

    public GameObject BankerRule;
    public GameObject BankerRuleExit;
    public GameObject BackerRuleRoot;


    public UILabel p_level;
    public UILabel p_name;
    public UILabel p_glod;
    public UISprite p_vip;
    public UILabel h_p_level;
    public UILabel h_p_name;
	public UILabel h_p_glod;
	public UISprite h_p_vip;

    /// <summary>
    /// Start point for the local player's chips, indexed by (int)BetObjecName in PlayGoldAnimation,
    /// so it needs entries for indices 0 to 4.
    /// </summary>
    [HideInInspector]
    public List<Vector3> SelfGoldStart = new List<Vector3>();
    /// <summary>
    /// Start point for chips spawned from other players' totals, indexed the same way as
    /// SelfGoldStart.
    /// </summary>
    [HideInInspector]
    public List<Vector3> PlayerGoldStart = new List<Vector3>();
    /// <summary>
    /// Settlement moves winning or drawn local chips here, indexed by (int)BetObjecName.
    /// </summary>
    [HideInInspector]
    public List<Vector3> SettlePlayerPosition = new List<Vector3>();
    /// <summary>
    /// Settlement moves both chip groups of a losing area here, indexed by (int)BetObjecName.
    /// </summary>
    [HideInInspector]
    public List<Vector3> SettleHostPosition = new List<Vector3>();
    /// <summary>
    /// Settlement moves other players' chips of a winning or drawn area here.
    /// </summary>
    [HideInInspector]
    public List<Vector3> SettleOtherPosition = new List<Vector3>();
    /// <summary>
    /// showResult reads index 0 when the result has bit 1 set, index 1 for bit 4 and index 2 for
    /// bit 2, so at least three entries are needed.
    /// </summary>
    [HideInInspector]
    public List<string> ResultNotice = new List<string>();


    /// <summary>
    /// Seconds left in the betting countdown; a positive value lets DoBet send bets and lets
    /// DoBaccaratOtherPlayerBetFuc apply totals, and the betting coroutine and the countdown both
    /// set it back to 0.
    /// </summary>
    private float StartTime=0;

    public Animation BetGoldFlyAnimation;
    public Animation HomeCardAnimation;
    public Animation GuestCardAnimation;
    public Animation ResultTitleAnimation;
    public Animation WaitStartTimeAnimation;

	public Animation ResultAddGoldAnimation;
	public Animation HostResultGoldAnimation;

    public Animation ClockAnimation;

    public Animator TipBoxAnimator;

    public Animation Bet_NoticeAnimation;
    public Animation Game_StartAnimation;

    /// <summary>
    /// Chip button whose sprites are copied onto the flying chip; Start sets it to Zhu100Button to
    /// match the M100 default below.
    /// </summary>
    private GameObject CurrentMultipleObj;
    /// <summary>
    /// Results are held here until the betting coroutine has dealt the first cards and sets
    /// IsCanShowResult, so a result that arrives early is not shown mid-deal.
    /// </summary>
    private Queue<GameResultNtf> ResultMsgQueue = new Queue<GameResultNtf>();
    private MultipleName CurrentMultipleName=MultipleName.M100;
    /// <summary>
    /// Running total of the local player's accepted bets per area, cleared by waitStart at each
    /// round reset.
    /// </summary>
    private Dictionary<BetObjecName, int> CurrentBet = new Dictionary<BetObjecName, int>();
    private bool IsRepeatLast;
    private GameState currentState;
    private bool IsHost;
    /// <summary>
    /// Latest cap from the server; DoBet compares the chip value, scaled for some areas, against it
    /// before sending.
    /// </summary>
    private long MaxBettingCoin;
	private GameObject HostPlayer;
	/// <summary>
	/// Starts at -99 so the first start-betting notice whose host id differs from it rebuilds the
	/// host model.
	/// </summary>
	private int HostUserId=-99;
    private bool IsRunInBack;
	BetObjecName LastBetName;
    /// <summary>
    /// One sent bet awaiting its ack; acks are assumed to come back in send order, so
    /// DoBaccaratBetFuc dequeues the oldest entry to learn which area and chip the ack belongs to.
    /// </summary>
    private class PendingBet
    {
        public BetObjecName Name;
        public MultipleName Multiple;
        public GameObject Obj;
    }
    private Queue<PendingBet> PendingBets = new Queue<PendingBet>();
	/// <summary>
	/// Set true only at the end of the betting coroutine and false when Update starts showResult,
	/// so at most one result plays per betting round.
	/// </summary>
	private bool IsCanShowResult=false;
    private int HostVip;
    private bool IsExitButton;
    private int PauseTime=0;

    /// <summary>
    /// Turns the colliders of the five betting areas on or off, so disabled areas ignore taps
    /// without being hidden.
    /// </summary>
    private void setButtonState(bool fag)
    {
        ZhuangButton.GetComponent<BoxCollider>().enabled=fag;
        ZhuangDuiButton.GetComponent<BoxCollider>().enabled = fag;
        HeButton.GetComponent<BoxCollider>().enabled = fag;
        XianButton.GetComponent<BoxCollider>().enabled = fag;
        XianDuiButton.GetComponent<BoxCollider>().enabled = fag;
    }
    /// <summary>
    /// Bound to the global user-info event so the coin label follows changes made elsewhere.
    /// </summary>
    public void GlobleDataChanged()
    {
        p_glod.text = PlayerInfoManager.Instance.UserInfo.currencydata.coin.ToString();
    }
    
    /// <summary>
    /// Totals are applied at once so the chip piles are complete, but the result itself only queues
    /// until Update is allowed to play it.
    /// </summary>
    public void DoBaccaratGameResultFuc(GameResultNtf rsp)
    {
		refreshTotal(rsp.totalbet);
     	ResultMsgQueue.Enqueue(rsp);
    }

    /// <summary>
    /// Pairs the ack with the oldest pending bet; if none is pending, as after waitStart cleared
    /// the queue, it falls back to LastBetName and the currently selected chip. Result 0 applies
    /// the bet, 2 and 4 only show a notice, and other codes are ignored.
    /// </summary>
    public void DoBaccaratBetFuc(BettingAck rsp)
    {
        BetObjecName betName = LastBetName;
        MultipleName multiple = CurrentMultipleName;
        GameObject multipleObj = CurrentMultipleObj;
        if (PendingBets.Count > 0)
        {
            PendingBet pending = PendingBets.Dequeue();
            betName = pending.Name;
            multiple = pending.Multiple;
            multipleObj = pending.Obj;
        }
        if (rsp.result == 0)
        {
            if (CurrentBet.ContainsKey(betName))
            {
                CurrentBet[betName] += (int)multiple;
            }
            else
            {
                CurrentBet[betName] = (int)multiple;
            }
           
            // The chip value is added to the area's total label here, so when a later refreshTotal
            // brings a server total that already counts this bet, its difference covers only other
            // players' chips and this chip is not spawned twice.
            string currentSelfgold = getObjWithBetName(betName).transform.FindChild("total").GetComponent<UILabel>().text;
            int setGold = 0;
            if(!string.IsNullOrEmpty(currentSelfgold))
            {
                setGold = int.Parse(currentSelfgold);
            }
            setGold += (int)multiple;
            getObjWithBetName(betName).transform.FindChild("total").GetComponent<UILabel>().text = setGold.ToString();
            // The server's own-bet list is the source for the per-area number on the "pai" badge,
            // not the local CurrentBet sum.
            foreach(BettingCion cion in rsp.mybet)
            {
                if ((int)cion.area == (int)betName)
                {
                    setBetNum(getObjWithBetName(betName), cion.coin);
                }
            }
            // isSelf is true, so the chip flies from SelfGoldStart into grid/self using the
            // sprites of the chip that was selected when the bet was sent.
            PlayGoldAnimation(betName, getObjWithBetName(betName),multipleObj.GetComponent<UISprite>().spriteName, multipleObj.transform.FindChild("title").GetComponent<UISprite>().spriteName, true);
			PlayerInfoManager.Instance.UserInfo.currencydata.coin = rsp.coin;
            p_glod.text = PlayerInfoManager.Instance.UserInfo.currencydata.coin.ToString();
            refreshMaxBetCoin(rsp.maxbetcoin);
        }
        else if (rsp.result == 2)
        {
            ShowNotice(902);
        }
        else if (rsp.result == 4)
        {
            ShowNotice(906);
        }
    }
	/// <summary>
	/// For each area in the server totals, the difference between the new total and the number on
	/// the area's label is turned into chips, then the label is set to the server value. For
	/// example, label "1500" and server total 7200 give 5700, which addgoldnum draws as one 5000
	/// chip and seven 100 chips. An empty label counts as 0, and a total that is equal or lower
	/// spawns nothing.
	/// </summary>
	private void refreshTotal(List<BettingCion> total)
	{
        foreach (BettingCion cion in total)
        {
            if (cion.area == BettingArea.DrawGame)
            {
                string betdata = HeButton.transform.FindChild("total").GetComponent<UILabel>().text;
                if (string.IsNullOrEmpty(betdata))
                {
                    betdata = "0";
                }
                int newGold = (int)cion.coin - int.Parse(betdata);
                addgoldnum(newGold, BetObjecName.He);
                HeButton.transform.FindChild("total").GetComponent<UILabel>().text = cion.coin.ToString();
            }
            if (cion.area == BettingArea.GuestPair)
            {
                string betdata = XianDuiButton.transform.FindChild("total").GetComponent<UILabel>().text;
                if (string.IsNullOrEmpty(betdata))
                {
                    betdata = "0";
                }
                int newGold = (int)cion.coin - int.Parse(betdata);
                addgoldnum(newGold, BetObjecName.XianDui);
                XianDuiButton.transform.FindChild("total").GetComponent<UILabel>().text = cion.coin.ToString();
            }

            if (cion.area == BettingArea.GuestWin)
            {
                string betdata = XianButton.transform.FindChild("total").GetComponent<UILabel>().text;
                if (string.IsNullOrEmpty(betdata))
                {
                    betdata = "0";
                }
                int newGold = (int)cion.coin - int.Parse(betdata);
                addgoldnum(newGold, BetObjecName.Xian);
                XianButton.transform.FindChild("total").GetComponent<UILabel>().text = cion.coin.ToString();
            }

            if (cion.area == BettingArea.HostPair)
            {
                string betdata = ZhuangDuiButton.transform.FindChild("total").GetComponent<UILabel>().text;
                if (string.IsNullOrEmpty(betdata))
                {
                    betdata = "0";
                }
                int newGold = (int)cion.coin - int.Parse(betdata);
                addgoldnum(newGold, BetObjecName.ZhuangDui);
                ZhuangDuiButton.transform.FindChild("total").GetComponent<UILabel>().text = cion.coin.ToString();
            }

            if (cion.area == BettingArea.HostWin)
            {
                string betdata = ZhuangButton.transform.FindChild("total").GetComponent<UILabel>().text;
                if (string.IsNullOrEmpty(betdata))
                {
                    betdata = "0";
                }
                int newGold = (int)cion.coin - int.Parse(betdata);
                addgoldnum(newGold, BetObjecName.Zhuang);
                ZhuangButton.transform.FindChild("total").GetComponent<UILabel>().text = cion.coin.ToString();
            }

        }
	}

    /// <summary>
    /// Breaks an amount into chips greedily from the largest value down, one animated chip per
    /// step. For example, 1,250,300 gives one 1000000 chip, one 200000 chip, one 50000 chip and
    /// three 100 chips; a remainder below 100 is dropped, and zero or a negative amount spawns
    /// nothing.
    /// </summary>
    private void addgoldnum(int gold,BetObjecName betObj)
    {
        while((gold)>=GoldMultiple)
        {
			addGoldSprite(betObj,Zhu1000000Button);
			gold-=GoldMultiple;
        }
        while ((gold) >= 200000)
        {
			addGoldSprite(betObj,Zhu200000Button);
            gold-=200000;
        }
        while ((gold) >= 50000)
        {
			addGoldSprite(betObj,Zhu50000Button);
            gold-=50000;
        }
        while ((gold) >= 5000)
        {
			addGoldSprite(betObj,Zhu5000Button);
            gold-=5000;
        }
        while ((gold) >= 1000)
        {
			addGoldSprite(betObj,Zhu1000Button);
            gold-=1000;
        }
        while ((gold) >= 100)
        {
			addGoldSprite(betObj,Zhu100Button);
            gold-=100;
        }
    }

	/// <summary>
	/// Uses the given chip button's body and title sprites for a chip flying into the area's
	/// grid/other group.
	/// </summary>
	private void addGoldSprite(BetObjecName betObj,GameObject obj)
	{
		PlayGoldAnimation(betObj, getObjWithBetName(betObj), obj.GetComponent<UISprite>().spriteName, obj.transform.FindChild("title").GetComponent<UISprite>().spriteName,false);
	}

    /// <summary>
    /// Totals from others are ignored while no countdown is running, so late notices after the deal
    /// do not add chips.
    /// </summary>
    public void DoBaccaratOtherPlayerBetFuc(OthersBettingNtf rsp)
    {
        if (StartTime <= 0)
        {
            return;
        }
        refreshMaxBetCoin(rsp.maxbetcoin);
        refreshTotal(rsp.totalbet);

    }

    private void refreshMaxBetCoin(long coin)
    {
        MaxBettingCoin = coin;
    }

    /// <summary>
    /// The list ack is forwarded unchanged; the panel pools its rows.
    /// </summary>
    public void DoQueryPlayerListFuc(QueryPlayerListAck rsp)
    {
        showOnlinePlayerPanel(rsp);
    }
    /// <summary>
    /// Starts a new betting round. StopAllCoroutines halts every coroutine this component started,
    /// including a result sequence still playing, the previous countdown or a pending delayed exit,
    /// before the betting coroutine resets the table.
    /// </summary>
    public void DoBaccaratGameStateFuc(StartBettingNtf rsp)
    {
        if (rsp.host.userid == PlayerInfoManager.Instance.UserInfo.userid)
        {
            IsHost = true;
        }
        else
        {
            // A notice is shown only when this player was host in the previous round and no longer
            // is.
            if (IsHost)
            {
                ShowNotice(911);
            }
            IsHost = false;
        }
        refreshMaxBetCoin(rsp.maxbetcoin);
        StopAllCoroutines();
        StartCoroutine(betting(rsp.countdownsec));
        // The host model is rebuilt only when the host changes, which avoids destroying and
        // recreating it every round.
        if (rsp.host.userid != HostUserId)
        {
            refreshHostPlayerinfo(rsp.host);
        }
        // The host gold label shows the round's bet cap, not the host's own coin.
        h_p_glod.text = rsp.maxbetcoin.ToString();
		refreshTotal(rsp.totalbet);
		// Restores the local player's own bet badges from the server, which covers joining or
		// returning in the middle of a round.
		foreach(BettingCion cion in rsp.mybet)
		{
			setBetNum(getObjWithBetName((BetObjecName)cion.area), cion.coin);
		}

        p_glod.text = rsp.coin.ToString();
        PlayerInfoManager.Instance.UserInfo.currencydata.coin = rsp.coin;
    }

    /// <summary>
    /// Replaces the host model under HostPlayerRoot. A userid of 0 loads the fixed Girl prefab and
    /// sets the animation controller's next action and sex; any other id builds the role from the
    /// player's image data. The model's head camera then renders into HostRenderTexture, and the
    /// name, coin and vip sprite labels plus HostUserId and HostVip are updated.
    /// </summary>
    private void refreshHostPlayerinfo(baccarat.PlayerInfo playerinfo)
    {
        if (HostPlayer != null)
        {
            // DestroyImmediate removes the old model at once, so the FindChild calls below cannot
            // reach the old model's camera.
            GameObject.DestroyImmediate(HostPlayer);
            HostPlayer = null;
        }
        if (playerinfo.userid != 0)
        {
            HostPlayer = CommonFuncManager.Instance.CreateNewRole(HostPlayerRoot.transform, playerinfo.imagedata, AnimationType.ANIMATION_IDLE);
        }
        else
        {
            GameObject roleBase = (GameObject)Resources.Load("Prefab/Role/Girl");
            HostPlayer = UIHelper.GenerateObjToParent(HostPlayerRoot.transform, roleBase, 1);
            RoleAnimationControler.NextRoleActionType = AnimationType.ANIMAITON_SHOW;
            RoleAnimationControler.NextRoleSex = RoleSex.SEX_WOMAN;
        }

        HostPlayer.transform.FindChild("Reference/Hips/Spine/camera_head").GetComponent<Camera>().targetTexture = HostRenderTexture;
        HostPlayer.transform.FindChild("Reference/Hips/Spine/camera_head").gameObject.SetActive(true);
        HostPlayer.transform.FindChild("Reference/Hips/Spine/camera_head").GetComponent<Camera>().orthographicSize = 0.18f;
        h_p_name.text = playerinfo.displayname;
        h_p_glod.text = playerinfo.coin.ToString();
        h_p_vip.spriteName = "store_vip" + playerinfo.vip;
        HostUserId = playerinfo.userid;
        HostVip = playerinfo.vip;
    }

    /// <summary>
    /// Only shows the waiting animation; the message content is not read.
    /// </summary>
    public void DoWaitForStart(WaitforBettingNtf rsp)
    {
        WaitStartTimeAnimation.gameObject.SetActive(true);
    }

    /// <summary>
    /// request 0 shows the list, 1 shows a notice and the list only when this player is a
    /// candidate, and -1 shows a notice; other values do nothing.
    /// </summary>
    public void DoApplyForHostNtf(ApplyForHostNtf rsp)
    {
        if (rsp.request == 0)
        {
            initApplyList(rsp);
        }
        else if (rsp.request == 1)
        {
            if (rsp.ishostcandidate)
            {
                ShowNotice(904);
                initApplyList(rsp);
            }
        }
        else if (rsp.request == -1)
        {
            ShowNotice(910);
        }
    }

    /// <summary>
    /// leavereason 0 leaves at once, 2 leaves after the delay in exitBaccratRoom, and any other
    /// value only shows a notice and stays in the room.
    /// </summary>
    public void DoExitBaccaratroom(LeaveRoomNtf rsp)
    {
        if (rsp.leavereason == 0)
        {
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.OpenBackGroundMusic();
            ChangeSceneManager.Instance.ChangeToScene("MainScene", "LoadingScene");
            		GameInfoManager.Instance.EnterBaccaratScene=true;
        }
		else if(rsp.leavereason==2)
		{
			StartCoroutine(exitBaccratRoom());
		}
		else
		{
			ShowNotice(909);
		}
    }

   /// <summary>
   /// Waits 23 seconds, shows a notice, waits 3 more and then changes scene. The flag is set first,
   /// so it is already true if a start-betting notice stops this coroutine through
   /// StopAllCoroutines.
   /// </summary>
   private IEnumerator exitBaccratRoom()
	{
		GameInfoManager.Instance.EnterBaccaratScene=true;
		yield return new WaitForSeconds(23);
		ShowNotice(912);
		yield return new WaitForSeconds(3);
		MonoSingletonAsGameObject<SystemSoundManager>.Instance.OpenBackGroundMusic();
		ChangeSceneManager.Instance.ChangeToScene("MainScene", "LoadingScene");
	}

    /// <summary>
    /// Shared click handler for the back button, the online list, the host application and the six
    /// chip buttons; unlisted objects only play the click sound.
    /// </summary>
    public void OnButtonClick(GameObject obj)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        if(obj.Equals(BackMainButton))
        {
            // Nothing else happens here; the scene change waits for the leave-room notice handled
            // in DoExitBaccaratroom.
            IsExitButton = true;
            LeaveRoomReq req = new LeaveRoomReq();
            LobbySendManager.Instance.SendLeaveRoomReq(req);
        }
        else if(obj.Equals(OnlinePlayerButton))
        {
            QueryPlayerListReq req = new QueryPlayerListReq();
            // Asks for at most 100 rows; the panel still shows rsp.totalnum as the online count.
            req.topn = 100;
            NetworkAccessFacade.Instance.DoQueryPlayerListReq(req);
        }
        else if (obj.Equals(ApplyZhuangButton))
        {
            showApplyShangZhuang();
        }
		else if(obj.Equals(TrendButton))
		{

		}
        else if (obj.Equals(Zhu100Button))
        {
            CurrentMultipleName = MultipleName.M100;
            SetBetMultipleButtonState(Zhu100Button);
        }
        else if (obj.Equals(Zhu1000Button))
        {
           CurrentMultipleName = MultipleName.M1000;
           SetBetMultipleButtonState(Zhu1000Button);
        }
        else if (obj.Equals(Zhu5000Button))
        {
            CurrentMultipleName = MultipleName.M5000;
            SetBetMultipleButtonState(Zhu5000Button);
        }
        else if (obj.Equals(Zhu50000Button))
        {
            CurrentMultipleName = MultipleName.M50000;
            SetBetMultipleButtonState(Zhu50000Button);
        }
        else if (obj.Equals(Zhu200000Button))
        {
            CurrentMultipleName = MultipleName.M200000;
            SetBetMultipleButtonState(Zhu200000Button);
        }
        else if (obj.Equals(Zhu1000000Button))
        {
            CurrentMultipleName = MultipleName.M1000000;
            SetBetMultipleButtonState(Zhu1000000Button);
        }
    }

    /// <summary>
    /// Clears the select marker on all six chip buttons before setting it on the chosen one, so
    /// exactly one stays marked, and records the button for the chip sprites used later.
    /// </summary>
    private void SetBetMultipleButtonState(GameObject obj)
    {
        Zhu100Button.transform.FindChild("select").gameObject.SetActive(false);
        Zhu1000Button.transform.FindChild("select").gameObject.SetActive(false);
        Zhu5000Button.transform.FindChild("select").gameObject.SetActive(false);
        Zhu50000Button.transform.FindChild("select").gameObject.SetActive(false);
        Zhu200000Button.transform.FindChild("select").gameObject.SetActive(false);
        Zhu1000000Button.transform.FindChild("select").gameObject.SetActive(false);
        obj.transform.FindChild("select").gameObject.SetActive(true);
        CurrentMultipleObj = obj;
    }

    private void setRepeatState(bool ischeck)
    {
        
    }

    private void showTrendPanel()
    {
        TrendPanelRoot.SetActive(true);
    }

    /// <summary>
    /// Reuses row objects under PlayerGrid, creating only the missing ones. For example, with 3
    /// rows and 5 players two rows are added; a later list of 2 players fills rows 0 and 1 and
    /// hides rows 2 to 4.
    /// </summary>
    private void showOnlinePlayerPanel(QueryPlayerListAck rsp)
    {
        if(PlayerGrid.transform.childCount < rsp.players.Count)
        {
            UIHelper.GenerateObjToParent(PlayerGrid.transform, PlayerObj, (rsp.players.Count - PlayerGrid.transform.childCount));
            PlayerGrid.Reposition();
        }
        int i = 0;
        for (i = 0; i < rsp.players.Count; i++)
        {
            Transform tran = PlayerGrid.transform.GetChild(i);
            tran.gameObject.SetActive(true);
            tran.FindChild("name").GetComponent<UILabel>().text = rsp.players[i].displayname;
            tran.FindChild("gold").GetComponent<UILabel>().text = rsp.players[i].coin.ToString();
        }

        for (; i < PlayerGrid.transform.childCount; i++)
        {
            PlayerGrid.transform.GetChild(i).gameObject.SetActive(false);
        }

        BaccaratPlayerRoot.SetActive(true);
        OnlinePlayers.text = rsp.totalnum + string.Empty; 
    }

    /// <summary>
    /// Sends an application with coin 0; onClickSetGoldConfirm sends the chosen amount and
    /// onClickCancel sends -1 with the same request type.
    /// </summary>
    private void showApplyShangZhuang()
    {
        ApplyForHostReq req = new ApplyForHostReq();
        req.coin = 0;
        GameSendManager.Instance.SendApplyForHostReq(req);
    }


    /// <summary>
    /// Builds the local player's model and head camera under SelfPlayerRoot and fills the level,
    /// name, coin and vip labels from PlayerInfoManager.
    /// </summary>
    private void initPlayerInfo()
    {
        GameObject playerobj = CommonFuncManager.Instance.CreateNewRole(SelfPlayerRoot.transform, PlayerInfoManager.Instance.UserInfo.imagedata, AnimationType.ANIMATION_IDLE);
        playerobj.transform.FindChild("Reference/Hips/Spine/camera_head").gameObject.SetActive(true);
        playerobj.transform.FindChild("Reference/Hips/Spine/camera_head").GetComponent<Camera>().orthographicSize = 0.18f;
        p_level.text = "Lv."+ PlayerInfoManager.Instance.UserInfo.gamedata.level;
        p_name.text = PlayerInfoManager.Instance.UserInfo.displayname;
        p_glod.text = PlayerInfoManager.Instance.UserInfo.currencydata.coin + "";
        p_vip.spriteName = "store_vip"+ PlayerInfoManager.Instance.UserInfo.vipdata.vip;
    }

    /// <summary>
    /// Both player-panel close buttons close the same panel, and closing the host list also closes
    /// the rule panel opened from it.
    /// </summary>
    public void OnCloseButtonClick(GameObject obj)
    {
        if(obj.Equals(TrendPanelCloseButton))
        {
            TrendPanelRoot.SetActive(false);
        }
        else if(obj.Equals(BaccaratPlayerCloseButton))
        {
            BaccaratPlayerRoot.SetActive(false);
        }
        else if(obj.Equals(BaccaratPlayerCloseButton2))
        {
            BaccaratPlayerRoot.SetActive(false);
        }
        else if(obj.Equals(ApplyHostCloseButton))
        {
            ApplyHostRoot.SetActive(false);
            BackerRuleRoot.SetActive(false);
        }
    }

    /// <summary>
    /// Button wiring is repeated here as well as in Awake; each onClick is assigned with =, so the
    /// button handlers are replaced, not stacked.
    /// </summary>
    private void registEvent()
    {
        AddButtonEvent();
		NetworkAccessFacade.Instance.EvtBaccaratGameResultAck += DoBaccaratGameResultFuc;
        NetworkAccessFacade.Instance.EvtBaccaratBetAck += DoBaccaratBetFuc;
        NetworkAccessFacade.Instance.EvtQueryPlayerListAck += DoQueryPlayerListFuc;
        NetworkAccessFacade.Instance.EvtBaccaratOtherPlayerBetAck += DoBaccaratOtherPlayerBetFuc;
        NetworkAccessFacade.Instance.EvtDoStartBettingNtf += DoBaccaratGameStateFuc;
        NetworkAccessFacade.Instance.EvtWaitforBettingNtf += DoWaitForStart;
        NetworkAccessFacade.Instance.EvtApplyForHostNtf += DoApplyForHostNtf;
        NetworkAccessFacade.Instance.EvtLeaveRoomNtf += DoExitBaccaratroom;
        EventBindingManager.Instance.EvtGlobalUserInfoChanged += GlobleDataChanged;
    }
    /// <summary>
    /// Undoes every network and global subscription made in registEvent so a disabled scene object
    /// no longer receives notices.
    /// </summary>
    private void removeEvent()
    {
		NetworkAccessFacade.Instance.EvtBaccaratGameResultAck -= DoBaccaratGameResultFuc;
        NetworkAccessFacade.Instance.EvtBaccaratBetAck -= DoBaccaratBetFuc;
        NetworkAccessFacade.Instance.EvtQueryPlayerListAck -= DoQueryPlayerListFuc;
        NetworkAccessFacade.Instance.EvtBaccaratOtherPlayerBetAck -= DoBaccaratOtherPlayerBetFuc;
        NetworkAccessFacade.Instance.EvtDoStartBettingNtf -= DoBaccaratGameStateFuc;
        NetworkAccessFacade.Instance.EvtWaitforBettingNtf -= DoWaitForStart;
        NetworkAccessFacade.Instance.EvtApplyForHostNtf -= DoApplyForHostNtf;
        NetworkAccessFacade.Instance.EvtLeaveRoomNtf -= DoExitBaccaratroom;
        EventBindingManager.Instance.EvtGlobalUserInfoChanged -= GlobleDataChanged;
    }

    private void AddCloseButtonEvent()
    {
        UIEventListener.Get(TrendPanelCloseButton).onClick = OnCloseButtonClick;
        UIEventListener.Get(BaccaratPlayerCloseButton).onClick = OnCloseButtonClick;
        UIEventListener.Get(BaccaratPlayerCloseButton2).onClick = OnCloseButtonClick;
        UIEventListener.Get(ApplyHostCloseButton).onClick = OnCloseButtonClick;
        UIEventListener.Get(ClostGoldPanelButton).onClick = onClickCloseSetGoldPanel;
    }

    /// <summary>
    /// The five area buttons go to DoBet and the chip and menu buttons to OnButtonClick; close
    /// buttons and the slider are wired at the end.
    /// </summary>
    private void AddButtonEvent()
    {
        UIEventListener.Get(BackMainButton).onClick = OnButtonClick;
        UIEventListener.Get(OnlinePlayerButton).onClick = OnButtonClick;
        UIEventListener.Get(ApplyZhuangButton).onClick = OnButtonClick;
        UIEventListener.Get(Zhu100Button).onClick = OnButtonClick;
        UIEventListener.Get(Zhu1000Button).onClick = OnButtonClick;
        UIEventListener.Get(Zhu5000Button).onClick = OnButtonClick;
        UIEventListener.Get(Zhu50000Button).onClick = OnButtonClick;
        UIEventListener.Get(Zhu200000Button).onClick = OnButtonClick;
        UIEventListener.Get(Zhu1000000Button).onClick = OnButtonClick;

		UIEventListener.Get(XianButton).onClick = DoBet;
		UIEventListener.Get(ZhuangButton).onClick = DoBet;
		UIEventListener.Get(HeButton).onClick = DoBet;
		UIEventListener.Get(XianDuiButton).onClick = DoBet;
		UIEventListener.Get(ZhuangDuiButton).onClick = DoBet;

        GoldSlider.onChange.Add(new EventDelegate(onSliderChanged));
        AddCloseButtonEvent();
    }
    /// <summary>
    /// Asks the server for the current game state as soon as the object wakes, before Start builds
    /// the player model.
    /// </summary>
    public void Awake()
    {
        GameSendManager.Instance.SendQueryGameBaccaratStateReq(new QueryGameStateReq());
        AddButtonEvent();
    }
    void Start()
    {
        CurrentMultipleObj = Zhu100Button;
        initPlayerInfo();
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.CloseBackGroundMusic();
    }

    /// <summary>
    /// Starts showResult for one queued result only when the betting coroutine allows it, and
    /// clears the flag first so later results wait for the next round.
    /// </summary>
    private void Update()
    {
      if(IsCanShowResult&&ResultMsgQueue.Count>0)
        {
            GameResultNtf result = ResultMsgQueue.Dequeue();
            if(result!=null)
            {
                IsCanShowResult = false;
                StartCoroutine(showResult(result));
            }
        }
	}

    public void OnEnable()
    {
        registEvent();
    }

    public void OnDisable()
    {
        removeEvent();
    }
  

    /// <summary>
    /// Checks run in order: the host may not bet, the coin must cover the chip, the countdown must
    /// be running, and the chip value, scaled by 8 for He and by 11 for both pairs, must not exceed
    /// MaxBettingCoin. For example, a 5000 chip on He needs a cap of at least 40000.
    /// </summary>
    public void DoBet(GameObject obj)
    {
        if (IsHost)
        {
            ShowNotice(903);
            return;
        } 
        if(!UIHelper.ISGoldEnough((int)CurrentMultipleName))
        {
            ShowNotice(912);
            return;
        }
        if (StartTime>0)
        {
			if (obj.Equals(XianButton))
			{
                if((int)CurrentMultipleName>MaxBettingCoin)
                {
                    ShowNotice(906);
                    return;
                }
                addBetAction(BetObjecName.Xian, obj);
            }
			else if (obj.Equals(ZhuangButton))
			{
                if ((int)CurrentMultipleName > MaxBettingCoin)
                {
                    ShowNotice(906);
                    return;
                }
                addBetAction(BetObjecName.Zhuang, obj);
            }
			else if (obj.Equals(HeButton))
			{
                if ((int)CurrentMultipleName * 8 > MaxBettingCoin)
                {
                    ShowNotice(906);
                    return;
                }
                addBetAction(BetObjecName.He, obj);
            }
			else if (obj.Equals(XianDuiButton))
			{
                if ((int)CurrentMultipleName * 11 > MaxBettingCoin)
                {
                    ShowNotice(906);
                    return;
                }
                addBetAction(BetObjecName.XianDui, obj);
            }
			else if (obj.Equals(ZhuangDuiButton))
			{
                if ((int)CurrentMultipleName * 11 > MaxBettingCoin)
                {
                    ShowNotice(906);
                    return;
                }
                addBetAction(BetObjecName.ZhuangDui, obj);
            }
        }
        else
        {
            ShowNotice(902);
        }
    }

    /// <summary>
    /// Maps an area to its button; an unknown value returns null, which callers dereference at
    /// once.
    /// </summary>
    private GameObject getObjWithBetName(BetObjecName name)
    {
        if (name == BetObjecName.Xian)
        {
            return XianButton;
        }
        else if (name == BetObjecName.Zhuang)
        {
            return ZhuangButton;
        }
        else if (name == BetObjecName.He)
        {
            return HeButton;
        }
        else if (name == BetObjecName.XianDui)
        {
            return XianDuiButton;
        }
        else if (name == BetObjecName.ZhuangDui)
        {
            return ZhuangDuiButton;
        }
        return null;
    }

    /// <summary>
    /// Sends first and then enqueues the area and the current chip, so the queue order matches the
    /// send order that DoBaccaratBetFuc relies on.
    /// </summary>
    private void addBetAction(BetObjecName betName, GameObject obj)
    {
        SendMessageBet(betName, obj);
        PendingBets.Enqueue(new PendingBet { Name = betName, Multiple = CurrentMultipleName, Obj = CurrentMultipleObj });
        LastBetName = betName;
    }

    private void addBetAction(BetObjecName betName, GameObject obj, int num)
    {
        if (CurrentBet.ContainsKey(betName))
        {
            CurrentBet[betName] += num;
        }
        else
        {
            CurrentBet[betName] = num;
        }
        
        BetGoldFlyAnimation.Play(((GoldFlyAnimationName)betName).ToString());
        addShowGold(obj, num);
        BettingReq req = new BettingReq();
        BettingCion cion = new BettingCion();
        cion.area = (BettingArea)betName;
        cion.coin = num;
        req.mybet.Add(cion);
    }

   
    /// <summary>
    /// Adds one chip object to the button's grid and repositions it.
    /// </summary>
    private void addShowGold(GameObject obj,int num)
    {
        Transform grid = obj.transform.FindChild("grid");
        UIHelper.GenerateObjToParent(grid, ShowGoldObj, 1);
        grid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Children are collected into a list before destroying because DestroyImmediate lowers
    /// childCount at once, which would skip objects in an index loop.
    /// </summary>
    private void clearGlod(GameObject obj)
    {
        List<GameObject> list = new List<GameObject>();
        for (int i = 0; i < obj.transform.FindChild("grid/self").childCount; i++)
        {
            list.Add(obj.transform.FindChild("grid/self").GetChild(i).gameObject);
        }
        for (int i = 0; i < obj.transform.FindChild("grid/other").childCount; i++)
        {
            list.Add(obj.transform.FindChild("grid/other").GetChild(i).gameObject);
        }

        foreach (GameObject temp in list)
        {
            temp.SetActive(false);
            GameObject.DestroyImmediate(temp);
        }
        obj.transform.FindChild("total").GetComponent<UILabel>().text = string.Empty;
        obj.transform.FindChild("pai/num").GetComponent<UILabel>().text = string.Empty;
        // Settlement scales these groups to zero, moves them and hides them, so their position,
        // scale and visibility are restored here before the next round's chips arrive.
        obj.transform.FindChild("grid/self").localPosition = Vector3.zero;
        obj.transform.FindChild("grid/other").localPosition = Vector3.zero;
        obj.transform.FindChild("grid/self").localScale = Vector3.one;
        obj.transform.FindChild("grid/other").localScale = Vector3.one;
		obj.transform.FindChild("grid/self").gameObject.SetActive(true);
		obj.transform.FindChild("grid/other").gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows the "pai" badge with the player's own amount for the area.
    /// </summary>
    private void setBetNum(GameObject obj,long num)
    {
        obj.transform.FindChild("pai/num").GetComponent<UILabel>().text = num+string.Empty;
        obj.transform.FindChild("pai").gameObject.SetActive(true);
    }

    /// <summary>
    /// Sends one bet of the current chip value on a single area; the matching PendingBet is
    /// enqueued by the caller after this returns.
    /// </summary>
    private void SendMessageBet(BetObjecName betName, GameObject obj)
    {
        BettingReq req = new BettingReq();
        BettingCion cion = new BettingCion();
        cion.area = (BettingArea)betName;
        cion.coin =  (int)CurrentMultipleName;
        req.mybet.Add(cion);
        NetworkAccessFacade.Instance.DoBaccaratBetReq(req);
    }

    /// <summary>
    /// Picks the area whose random point a chip flies to; every value other than He, Xian, XianDui
    /// and Zhuang, ZhuangDui included, gets PlayerPairZone.
    /// </summary>
    private Bounds getZone(BetObjecName betName)
    {
        if (betName == BetObjecName.He)
        {
            return DrawZone;
        }
        else if (betName == BetObjecName.Xian)
        {
            return GuestZone;
        }
        else if (betName == BetObjecName.XianDui)
        {
            return GuestPairZone;
        }
        else if (betName == BetObjecName.Zhuang)
        {
            return PlayerZone;
        }
        else
        {
            return PlayerPairZone;
        }
    }
    /// <summary>
    /// Clones the first child of the button's grid as a chip, places it under grid/self or
    /// grid/other and tweens it from the start point for that area to a random point built from the
    /// zone's center and extents. Each new chip's depth is one past the group's child count, so
    /// later chips draw above earlier ones.
    /// </summary>
    private void PlayGoldAnimation(BetObjecName betName, GameObject obj, string goldspritename,string titlespritename,bool isSelf)
    {
        Vector3 goldstart = Vector3.zero;
        Transform ft = null;
        if(isSelf)
        {
            ft = obj.transform.FindChild("grid/self");
            goldstart = SelfGoldStart[(int)betName];
        }
        else
        {
            ft = obj.transform.FindChild("grid/other");
            goldstart = PlayerGoldStart[(int)betName];
        }
            
        GameObject gameObj = obj.transform.FindChild("grid").GetChild(0).gameObject;
        Bounds zone = getZone(betName);
        GameObject child = UIHelper.GenerateObjToParent(ft, gameObj, 1);
        child.GetComponent<UISprite>().depth = ft.childCount + 1;
        child.transform.FindChild("Sprite").GetComponent<UISprite>().depth = ft.childCount + 2;
        child.GetComponent<UISprite>().spriteName = goldspritename;
        child.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = titlespritename;
        child.GetComponent<TweenPosition>().from = goldstart;
        child.GetComponent<TweenPosition>().to = new Vector3(UnityEngine.Random.Range(zone.extents.x, zone.center.x), UnityEngine.Random.Range(zone.center.y, zone.extents.y), 0);
        child.GetComponent<TweenPosition>().ResetToBeginning();
        child.GetComponent<TweenPosition>().PlayForward();
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(1525);
    }
    IEnumerator waitResult(float time)
    {
        yield return new WaitForSeconds(time);
        for (int i = 0; i < 3; i++)
        {
            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Resets the table for a new round: hides point sprites, highlights and badges, destroys all
    /// chips, blanks the totals and empties CurrentBet and PendingBets. An ack arriving after this
    /// finds no pending bet and uses LastBetName.
    /// </summary>
    private void waitStart(float time)
    {
        PlayerPoint.gameObject.SetActive(false);
        GuestPoint.gameObject.SetActive(false);
        clearLightState();
        clearShowNumState();
        clearGlod(ZhuangButton);
        clearGlod(ZhuangDuiButton);
        clearGlod(XianButton);
        clearGlod(XianDuiButton);
        clearGlod(HeButton);
        XianDuiButton.transform.FindChild("total").GetComponent<UILabel>().text = string.Empty;
        XianButton.transform.FindChild("total").GetComponent<UILabel>().text = string.Empty;
        ZhuangDuiButton.transform.FindChild("total").GetComponent<UILabel>().text = string.Empty;
        ZhuangButton.transform.FindChild("total").GetComponent<UILabel>().text = string.Empty;
        CurrentBet.Clear();
        PendingBets.Clear();
    }

    /// <summary>
    /// Betting round timeline: reset the table, start the countdown alongside, enable the areas,
    /// play the start effects, wait for the countdown length, close betting by zeroing StartTime,
    /// deal two cards face down to each side in turns 0.3 seconds apart, then after 2 seconds let
    /// Update play a queued result.
    /// </summary>
    IEnumerator betting(float time)
    {
        waitStart(0);
        StartCoroutine(PlayCutDownTime(time));
        setButtonState(true);
        WaitStartTimeAnimation.gameObject.SetActive(false);
        Game_StartAnimation.Play();
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(1534);
        yield return new WaitForSeconds(0.5f);
        Bet_NoticeAnimation.Play("bet_fly_in");
        yield return new WaitForSeconds(0.5f);
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(1533);
        yield return new WaitForSeconds(time);
        // Set here as well as in PlayCutDownTime, since the two timers can end at slightly
        // different times and betting must close before the deal.
        StartTime = 0;
        Bet_NoticeAnimation.Play("bet_fly_out");
        yield return new WaitForSeconds(0.5f);
        setGuestCardState(true,false,false);
        GuestCardAnimation.Play(CardAnimattionName.guest_card_first.ToString());
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(1526);
        yield return new WaitForSeconds(0.3f);
        setHomeCardState(true, false, false);
        HomeCardAnimation.Play(CardAnimattionName.home_card_first.ToString());
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(1526);
        yield return new WaitForSeconds(0.3f);
        setGuestCardState(true, true, false);
        GuestCardAnimation.Play(CardAnimattionName.guest_card_second.ToString());
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(1526);
        yield return new WaitForSeconds(0.3f);
        setHomeCardState(true, true, false);
        HomeCardAnimation.Play(CardAnimattionName.home_card_second.ToString());
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(1526);
        yield return new WaitForSeconds(2f);
        IsCanShowResult = true;
	}

	/// <summary>
	/// Shows the countdown once per second and lowers StartTime by one each tick, so a time of 10
	/// shows 10 down to 1 and then "0". A sound plays on ticks below 6 and the clock animation
	/// turns on below 3; both stop and the clock rotation resets at the end.
	/// </summary>
	IEnumerator PlayCutDownTime(float time)
	{
		StartTime = time;

		while (StartTime> 0)
		{
			if (StartTime < 6)
			{
				MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(1532);
			}
			if(StartTime<3&&!ClockAnimation.enabled)
			{
				ClockAnimation.enabled=true;
			}
            TimeClock.text = UIHelper.FormatSecond(StartTime);
            yield return new WaitForSeconds(1);
            StartTime--;
		}

        TimeClock.text = "0";
        StartTime = 0;
        ClockAnimation.enabled=false;
        ClockAnimation.transform.localEulerAngles=Vector3.zero;
    }

    /// <summary>
    /// Puts the card-back texture on all six card slots and hides them, ready for the next deal.
    /// </summary>
    private void initPoker()
    {
        Texture2D tex = (Texture2D)Resources.Load("Textures/Poker/back2");
        HomeCardAnimation.transform.FindChild("pok1").GetComponent<UITexture>().mainTexture = tex;
        HomeCardAnimation.transform.FindChild("pok2").GetComponent<UITexture>().mainTexture = tex;
        HomeCardAnimation.transform.FindChild("pok3").GetComponent<UITexture>().mainTexture = tex;
        GuestCardAnimation.transform.FindChild("pok1").GetComponent<UITexture>().mainTexture = tex;
        GuestCardAnimation.transform.FindChild("pok2").GetComponent<UITexture>().mainTexture = tex;
        GuestCardAnimation.transform.FindChild("pok3").GetComponent<UITexture>().mainTexture = tex;
        HomeCardAnimation.transform.FindChild("pok1").gameObject.SetActive(false);
        HomeCardAnimation.transform.FindChild("pok2").gameObject.SetActive(false);
        HomeCardAnimation.transform.FindChild("pok3").gameObject.SetActive(false);
        GuestCardAnimation.transform.FindChild("pok1").gameObject.SetActive(false);
        GuestCardAnimation.transform.FindChild("pok2").gameObject.SetActive(false);
        GuestCardAnimation.transform.FindChild("pok3").gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows or hides the three card slots; each shown slot gets the card-back texture again so a
    /// card turned face up in the last round does not reappear face up.
    /// </summary>
    private void setHomeCardState(bool f,bool s,bool t)
    {
        HomeCardAnimation.transform.FindChild("pok1").gameObject.SetActive(f);
        HomeCardAnimation.transform.FindChild("pok2").gameObject.SetActive(s);
        HomeCardAnimation.transform.FindChild("pok3").gameObject.SetActive(t);
		if(f)
		{
			HomeCardAnimation.transform.FindChild("pok1").GetComponent<UITexture>().mainTexture=(Texture2D)Resources.Load("Textures/Poker/back2");
		}
		if(s)
		{
			HomeCardAnimation.transform.FindChild("pok2").GetComponent<UITexture>().mainTexture=(Texture2D)Resources.Load("Textures/Poker/back2");
		}
		if(t)
		{
			HomeCardAnimation.transform.FindChild("pok3").GetComponent<UITexture>().mainTexture=(Texture2D)Resources.Load("Textures/Poker/back2");
		}
    }

    private void setGuestCardState(bool f, bool s, bool t)
    {
        GuestCardAnimation.transform.FindChild("pok1").gameObject.SetActive(f);
        GuestCardAnimation.transform.FindChild("pok2").gameObject.SetActive(s);
        GuestCardAnimation.transform.FindChild("pok3").gameObject.SetActive(t);
		if(f)
		{
			GuestCardAnimation.transform.FindChild("pok1").GetComponent<UITexture>().mainTexture=(Texture2D)Resources.Load("Textures/Poker/back2");
		}
		if(s)
		{
			GuestCardAnimation.transform.FindChild("pok2").GetComponent<UITexture>().mainTexture=(Texture2D)Resources.Load("Textures/Poker/back2");
		}
		if(t)
		{
			GuestCardAnimation.transform.FindChild("pok3").GetComponent<UITexture>().mainTexture=(Texture2D)Resources.Load("Textures/Poker/back2");
		}
    }

    /// <summary>
    /// Plays one round's result. The two face-up cards of each side are turned and totalled, third
    /// cards are dealt from cards[4] and cards[5] when present and nonzero, the winning areas are
    /// read from bit flags and highlighted, the trend board is updated, chips are settled and gold
    /// gains shown, and after the result panel the table resets for the next round.
    /// </summary>
    IEnumerator showResult(GameResultNtf rsp)
    {
        setButtonState(false);
        int pcount = 0;
        int gcount = 0;
        // Round id 0 clears the trend board and marks it as the first game.
        if (rsp.roundid == 0)
        {
            BaccaratTrend.Instance.ClearIcon();
            BaccaratTrend.Instance.isFirstGame = true;
        }
        HomeCardAnimation.gameObject.GetComponent<TurnPokAnimationFunction>().result = rsp;
        GuestCardAnimation.gameObject.GetComponent<TurnPokAnimationFunction>().result = rsp;
        GuestCardAnimation.Play(CardAnimattionName.guest_card_turnfront.ToString());
        // Side totals use cards 0 and 2 for the guest animation and cards 1 and 3 for the home
        // animation.
        gcount = getCardCount(rsp.cards[0]) + getCardCount(rsp.cards[2]);
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(1527);
        yield return new WaitForSeconds(1f);
        // Only the last digit of the sum is shown; for example, 7 and 8 give 15, which shows as
        // sprite "bjl_dsnum05".
        GuestPoint.spriteName = "bjl_dsnum0" + ((gcount < 10) ? gcount : (gcount % 10));
        GuestPoint.gameObject.SetActive(true);
        HomeCardAnimation.Play(CardAnimattionName.home_card_turnfront.ToString()); 
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(1527);
        pcount = getCardCount(rsp.cards[1]) + getCardCount(rsp.cards[3]);
        yield return new WaitForSeconds(1f);
        PlayerPoint.spriteName = "bjl_dsnum0" + ((pcount < 10) ? pcount : (pcount % 10));
        PlayerPoint.gameObject.SetActive(true);
        // When the guest total is higher the guest third card is revealed first, otherwise the
        // home third card is; a missing or zero entry means that side drew no third card.
        if (gcount > pcount)
        {
            if (rsp.cards.Count > 4 && rsp.cards[4] != 0)
            {
                GuestCardAnimation.transform.FindChild("pok3").gameObject.SetActive(true);
                GuestCardAnimation.Play(CardAnimattionName.guest_card_third.ToString());
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(1526);
                yield return new WaitForSeconds(1f);
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(1527);
                GuestCardAnimation.Play(CardAnimattionName.guest_card_turnfront_third.ToString());
                gcount += getCardCount(rsp.cards[4]);
                yield return new WaitForSeconds(1f);
                GuestPoint.spriteName = "bjl_dsnum0" + ((gcount < 10) ? gcount : (gcount % 10));
                GuestPoint.gameObject.SetActive(true);
            }
            if (rsp.cards.Count > 5 && rsp.cards[5] != 0)
            {
                HomeCardAnimation.transform.FindChild("pok3").gameObject.SetActive(true);
                HomeCardAnimation.Play(CardAnimattionName.home_card_third.ToString());
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(1526);
                yield return new WaitForSeconds(1f);
                HomeCardAnimation.Play(CardAnimattionName.home_card_turnfront_third.ToString());
                pcount += getCardCount(rsp.cards[5]);
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(1527);
                yield return new WaitForSeconds(1f);
                PlayerPoint.spriteName = "bjl_dsnum0" + ((pcount < 10) ? pcount : (pcount % 10));
                PlayerPoint.gameObject.SetActive(true);
            }
        }
        else
        {
            if (rsp.cards.Count > 5 && rsp.cards[5] != 0)
            {
                HomeCardAnimation.transform.FindChild("pok3").gameObject.SetActive(true);
                HomeCardAnimation.Play(CardAnimattionName.home_card_third.ToString());
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(1526);
                yield return new WaitForSeconds(1f);
                HomeCardAnimation.Play(CardAnimattionName.home_card_turnfront_third.ToString());
                pcount += getCardCount(rsp.cards[5]);
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(1527);
                yield return new WaitForSeconds(1f);
                PlayerPoint.spriteName = "bjl_dsnum0" + ((pcount < 10) ? pcount : (pcount % 10));
                PlayerPoint.gameObject.SetActive(true);
            }
            if (rsp.cards.Count > 4 && rsp.cards[4] != 0)
            {
                GuestCardAnimation.transform.FindChild("pok3").gameObject.SetActive(true);
                GuestCardAnimation.Play(CardAnimattionName.guest_card_third.ToString());
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(1526);
                yield return new WaitForSeconds(1f);
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(1527);
                GuestCardAnimation.Play(CardAnimattionName.guest_card_turnfront_third.ToString());
                gcount += getCardCount(rsp.cards[4]);
                yield return new WaitForSeconds(1f);
                GuestPoint.spriteName = "bjl_dsnum0" + ((gcount < 10) ? gcount : (gcount % 10));
                GuestPoint.gameObject.SetActive(true);
            }
        }
        yield return new WaitForSeconds(1f);
        bool draw = false;
        bool guest = false;
        bool home = false;
        bool home_pair = false;
        bool guest_pair = false;
        string winNotice = string.Empty;
        // Bits 1, 2 and 4 decide the main result and bits 8 and 16 the pairs; the draw bit is
        // checked first, so with both 4 and 2 set only the draw counts.
        int resultPlayer = rsp.gameresult & 1;
        int resultGuest = rsp.gameresult & 2;
        int resultDraw = rsp.gameresult & 4;
        int resultHomePair = rsp.gameresult & 8;
        int resultGuestPair = rsp.gameresult & 16;

        if (resultDraw > 0)
        {
            draw = true;
            winNotice = ResultNotice[1];
        }
        else if (resultGuest > 0)
        {
            guest = true;
            winNotice = ResultNotice[2];
        }
        else if (resultPlayer > 0)
        {
            home = true;
            winNotice = ResultNotice[0];
        } 
        if (resultGuestPair > 0)
        {
            guest_pair = true;
        }
        if (resultHomePair > 0)
        {
            home_pair = true;
        }
        ResultTitleAnimation.transform.FindChild("text").GetComponent<UILabel>().text = winNotice;
        ResultTitleAnimation.Play();

        // Sums income minus stake for each area found in both income and mybet; for example,
        // income 2000 on an area staked 1000 adds 1000, and areas with no stake add nothing.
        int player_total = 0;

        foreach (BettingCion cc in rsp.income)
        {
            foreach (BettingCion cb in rsp.mybet)
            {
                if (cc.area == cb.area)
                {
                    player_total += (int)(cc.coin-cb.coin);
                }
            }
        }

        addRecord(home,guest,draw,home_pair,guest_pair);
        setResultSate(guest, home, draw, home_pair, guest_pair);

		yield return new WaitForSeconds(2f);
        // The draw flag goes to every area, so on a draw all chip groups move to the player
        // positions as if they had won.
        Settlement(BetObjecName.He, draw, draw);
        Settlement(BetObjecName.Xian, guest, draw);
        Settlement(BetObjecName.XianDui, guest_pair, draw);
        Settlement(BetObjecName.Zhuang, home, draw);
        Settlement(BetObjecName.ZhuangDui, home_pair, draw);
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(1528);
        // The gain animation plays for non-hosts with a positive net result only, and the host
        // animation only for a positive host delta.
        if(!IsHost && player_total>0)
        {
	        ResultAddGoldAnimation.transform.FindChild("add_num").GetComponent<UILabel>().text =  "+" + player_total;
	        ResultAddGoldAnimation.Play();
        }
        if (rsp.hostcoindelta>0)
        {
            HostResultGoldAnimation.transform.FindChild("add_num").GetComponent<UILabel>().text =  "+" + rsp.hostcoindelta;
			HostResultGoldAnimation.Play();
		}
        // The coin shown and stored is the server's post-result value, replacing any local
        // arithmetic.
        p_glod.text = rsp.coin.ToString();
        PlayerInfoManager.Instance.UserInfo.currencydata.coin = rsp.coin;
        yield return new WaitForSeconds(3f);
        BaccaratResultPanel.Instance.ShowResult(rsp,HostVip,IsHost);
        yield return new WaitForSeconds(5f);
        // After the result panel the table is reset and the card backs restored, then a
        // five-second wait display starts.
        waitStart(0);
        initPoker();
        WaitStartTimeAnimation.gameObject.SetActive(true);
		
        StartCoroutine(waitTimeCutDown());
    }
    /// <summary>
    /// Only counts the clock label down from 5 to 1 once per second; it does not change state or
    /// start the next round.
    /// </summary>
    IEnumerator waitTimeCutDown()
    {
        int mytime = 5;
        while(mytime>0)
        {
            TimeClock.text = UIHelper.FormatSecond(mytime);
            yield return new WaitForSeconds(1f);
            mytime--;
        }
    }

    /// <summary>
    /// Shrinks both chip groups of an area to zero over 1.5 seconds while moving them for 1 second:
    /// winning or drawn areas send own chips to SettlePlayerPosition and others' chips to
    /// SettleOtherPosition, losing areas send both to SettleHostPosition. Each group is hidden when
    /// its move ends, and clearGlod restores it.
    /// </summary>
    private void Settlement(BetObjecName name, bool isZoneWin, bool isDraw)
    {
        GameObject box = getObjWithBetName(name);
        Transform self = box.transform.FindChild("grid/self");
        Transform other = box.transform.FindChild("grid/other");
        Tweener action = self.DOScale(Vector3.zero, 1.5f);
        Tweener action2 = other.DOScale(Vector3.zero, 1.5f);
        Tweener actionmove;
        Tweener actionmove2;
        if (isZoneWin || isDraw)
        {
            actionmove = self.DOLocalMove(SettlePlayerPosition[(int)name], 1f);
            actionmove2 = other.DOLocalMove(SettleOtherPosition[(int)name], 1f);
        }
        else
        {
            actionmove = self.DOLocalMove(SettleHostPosition[(int)name], 1f);
            actionmove2 = other.DOLocalMove(SettleHostPosition[(int)name], 1f);
        }

		actionmove.OnComplete(delegate() 
		{
			self.gameObject.SetActive(false);
		});
		actionmove2.OnComplete(delegate() 
		{
			other.gameObject.SetActive(false);
		});
        actionmove.Play();
        actionmove2.Play();
        action.Play();
        action2.Play();
    }

    private int getZoneMutiple(BetObjecName name)
    {
        int mutiple = 0;
        if (name == BetObjecName.Xian || name == BetObjecName.Zhuang)
        {
            mutiple = 1;
        }
        else if (name == BetObjecName.He)
        {
            mutiple = 7;
        }
        else if (name == BetObjecName.XianDui || name == BetObjecName.ZhuangDui)
        {
            mutiple = 11;
        }
        return mutiple;
    }

    /// <summary>
    /// Keeps the last two digits and counts 10 and above as 0; for example, 307 gives 7 and 312
    /// gives 0.
    /// </summary>
    private int getCardCount(int num)
    {
        int temp = num % 100;
        return temp>=10?0:temp;
    }

    /// <summary>
    /// Adds one trend icon with the pair flags; player wins over guest, and any other case, none
    /// set included, is recorded as a draw.
    /// </summary>
    private void addRecord(bool player,bool guest,bool draw,bool homePair,bool guestPair)
    {
        if (player)
        {
            BaccaratTrend.Instance.AddIcon(BaccaratTrend.Result.Player,homePair,guestPair);
        }
        else 
        if (guest)
        {
            BaccaratTrend.Instance.AddIcon(BaccaratTrend.Result.Guest,homePair, guestPair);
        }
        else 
        {
            BaccaratTrend.Instance.AddIcon(BaccaratTrend.Result.Draw,homePair, guestPair);
        } 
    }

    private void clearLightState()
    {
        setHightLightState(XianButton.transform, false);
        setHightLightState(ZhuangButton.transform, false);
        setHightLightState(HeButton.transform, false);
        setHightLightState(XianDuiButton.transform, false);
        setHightLightState(ZhuangDuiButton.transform, false);
    }

    private void clearShowNumState()
    {
        setShowNumState(XianButton.transform, false);
        setShowNumState(ZhuangButton.transform, false);
        setShowNumState(HeButton.transform, false);
        setShowNumState(XianDuiButton.transform, false);
        setShowNumState(ZhuangDuiButton.transform, false);
    }

    private void setShowNumState(Transform tra,bool fag)
    {
        tra.FindChild("pai").gameObject.SetActive(fag);
    }

    /// <summary>
    /// The highlight animation is played even when the highlight is being hidden.
    /// </summary>
    public void setHightLightState(Transform tra, bool fag)
    {
        tra.FindChild("hight_light").gameObject.SetActive(fag);
        tra.FindChild("hight_light").GetComponent<Animation>().Play();
    }

    private void setResultSate(bool guest,bool home,bool draw,bool home_pair,bool guest_pair)
    {
        setHightLightState(XianButton.transform, guest);
        setHightLightState(ZhuangButton.transform, home );
        setHightLightState(HeButton.transform, draw);
        setHightLightState(XianDuiButton.transform, guest_pair);
        setHightLightState(ZhuangDuiButton.transform, home_pair );
    }

    /// <summary>
    /// Same row pooling as the online list: rows are added only when needed, filled and shown for
    /// each candidate, extras hidden, then the grid is repositioned and the apply/cancel button set
    /// to match this player's status.
    /// </summary>
    private void initApplyList(ApplyForHostNtf rsp)
    {
        if (rsp.players.Count > ApplyPlayerRoot.childCount)
        {
            UIHelper.GenerateObjToParent(ApplyPlayerRoot, ApplyPlayer, (rsp.players.Count - ApplyPlayerRoot.childCount));
        }
        int i = 0;
        for (i = 0; i < rsp.players.Count; i++)
        {
            GameObject obj = ApplyPlayerRoot.GetChild(i).gameObject;
            initApplyPlayerInfo(obj, rsp.players[i]);
            obj.SetActive(true);
        }
        for (; i < ApplyPlayerRoot.childCount; i++)
        {
            ApplyPlayerRoot.GetChild(i).gameObject.SetActive(false);
        }
        ApplyPlayerRoot.GetComponent<UIGrid>().Reposition();
        initButton(rsp.ishostcandidate);
        ApplyHostRoot.gameObject.SetActive(true);
    }

    private void initApplyPlayerInfo(GameObject obj, baccarat.PlayerInfo playerInfo)
    {
        obj.transform.FindChild("icon/icon_panel/boy").gameObject.SetActive(playerInfo.ismale);
        obj.transform.FindChild("icon/icon_panel/girl").gameObject.SetActive(!playerInfo.ismale);
        obj.transform.FindChild("name").GetComponent<UILabel>().text = playerInfo.displayname;
        obj.transform.FindChild("gold").GetComponent<UILabel>().text = playerInfo.coin.ToString();
    }

    /// <summary>
    /// Shows either the apply or the cancel child and points the button's single click handler at
    /// the matching action; the rule buttons share one handler.
    /// </summary>
    private void initButton(bool ishostcandidate)
    {
        ApplyButton.transform.FindChild("apply").gameObject.SetActive(!ishostcandidate);
        ApplyButton.transform.FindChild("cancel").gameObject.SetActive(ishostcandidate);
        if (ishostcandidate)
        {
            UIEventListener.Get(ApplyButton).onClick = onClickCancel;
        }
        else
        {
            UIEventListener.Get(ApplyButton).onClick = onclickApplyButton;
        }
        UIEventListener.Get(BankerRule).onClick = onclickBackRule;
        UIEventListener.Get(BankerRuleExit).onClick = onclickBackRule;
    }

    private void onclickBackRule(GameObject go)
    {
        if (go.Equals(BankerRule))
        {
            BackerRuleRoot.SetActive(true);
        }
        else if (go.Equals(BankerRuleExit))
        {
            BackerRuleRoot.SetActive(false);
        }
    }

    /// <summary>
    /// Opens the amount panel only when the player's coin reaches ApplyHostMinGold; the slider
    /// starts at 1, so the preset amount is the player's full coin.
    /// </summary>
    public void onclickApplyButton(GameObject obj)
    {
        if (PlayerInfoManager.Instance.UserInfo.currencydata.coin >= ApplyHostMinGold)
        {
            UIEventListener.Get(SetGoldConfirm).onClick = onClickSetGoldConfirm;
            PlayerOwnGold.text = PlayerInfoManager.Instance.UserInfo.currencydata.coin.ToString();
            PlayerSetGold.text = PlayerInfoManager.Instance.UserInfo.currencydata.coin.ToString() ;
            SetGoldRoot.transform.FindChild("set_gold/enter_min/gold").GetComponent<UILabel>().text = ApplyHostMinGold.ToString();
            SetGoldRoot.transform.FindChild("set_gold/enter_max/gold").GetComponent<UILabel>().text = PlayerInfoManager.Instance.UserInfo.currencydata.coin.ToString();
            GoldSlider.value = 1;
            SetGoldRoot.SetActive(true);
        }
        else
        {
            ShowNotice(912);
        }
    }

    /// <summary>
    /// Sends the amount shown in PlayerSetGold, which onSliderChanged keeps between the minimum and
    /// the player's coin, then closes the panel.
    /// </summary>
    void onClickSetGoldConfirm(GameObject go)
    {
        ApplyForHostReq req = new ApplyForHostReq();
        req.coin = int.Parse(PlayerSetGold.text);
        GameSendManager.Instance.SendApplyForHostReq(req);
        onClickCloseSetGoldPanel(null);
    }

    /// <summary>
    /// Sends coin -1 to withdraw and closes the candidate list.
    /// </summary>
    public void onClickCancel(GameObject obj)
    {
        ApplyForHostReq req = new ApplyForHostReq();
        req.coin = -1;
        GameSendManager.Instance.SendApplyForHostReq(req);
        onClickCloseApplyListPanel(null);
    }

    public void onClickCloseSetGoldPanel(GameObject obj)
    {
        SetGoldRoot.SetActive(false);
    }

    public void onClickCloseApplyListPanel(GameObject obj)
    {
        ApplyHostRoot.SetActive(false);
    }

    public void onClickOpenApplyList(GameObject obj)
    {
        ApplyHostRoot.SetActive(true);
    }

    /// <summary>
    /// Above 0.95 the amount snaps to the full coin; otherwise it is linear between the minimum and
    /// the coin. For example, a minimum of 100000, a coin of 500000 and a value of 0.5 give 100000
    /// + 200000 = 300000.
    /// </summary>
    public void onSliderChanged()
    {
        if (GoldSlider.value > 0.95f)
        {
            PlayerSetGold.text = PlayerInfoManager.Instance.UserInfo.currencydata.coin.ToString(); 
        }
        else
        {
            PlayerSetGold.text = (ApplyHostMinGold + (int)((GoldSlider.value) * (PlayerInfoManager.Instance.UserInfo.currencydata.coin - ApplyHostMinGold))).ToString();
        }
    }
    /// <summary>
    /// Looks up the message text by id in ConfigTxtManager and plays the tip box's "tipsbg" state.
    /// </summary>
    private void ShowNotice(int msgid)
    {
        TipBoxAnimator.transform.FindChild("text").GetComponent<UILabel>().text = ConfigTxtManager.Instance.getTxtById(msgid);
        TipBoxAnimator.Play("tipsbg");
    }


	/// <summary>
	/// Records Environment.TickCount in milliseconds when the app pauses and, on resume, shortens a
	/// running countdown by the whole seconds that passed; for example, a 4500 ms pause removes 4
	/// seconds.
	/// </summary>
	private void OnApplicationPause(bool pauseStatus)
	{

        if (pauseStatus)
        {
            PauseTime = Environment.TickCount;
        }
        else
        {
            if (StartTime > 0)
            {
                StartTime = StartTime - (Environment.TickCount - PauseTime) / 1000;
            }
        }
    }
}
