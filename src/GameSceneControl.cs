/*
 * Drives the table's visual effects for a six-seat card game: it seats player models, deals and
 * reveals cards, stacks and merges bet chips, gathers chips into a centre pot and splits that pot
 * among winners. Methods that take a seat number map it through CommonAlgo.CalcSeatId with the
 * local player's seat to index the six-slot lists set in the inspector. Chips are instantiated
 * from Resources prefabs and then merged by CombineMesh into one mesh per group, so a whole stack
 * fades and moves as a single renderer. Shared state links the steps: RecordCommonPokerIndex and
 * FivePokerIndexMap tie revealed cards to slots for highlighting, and CenterTotalChipsList holds
 * the pot chips that the result animation hands out. GameSceneOverClear resets the card index and
 * the pot between hands.
 */
using UnityEngine;
using Framework;
using common;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Scenes.Game.Logic;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Framework.OSAbstract;
using Assets.Scripts.Manager;

/// <summary>
/// 游戏各种动画
/// </summary>
public class GameSceneControl : MonoBehaviour {


    public List<GameObject> CommonPokerList; //公共牌
    public List<GameObject> SixPlayerPoint; //六个玩家位置
    public GameObject DealPokerBeginPoint;   //发牌开始位置
    public GameObject EffectRootGo;  //特效根节点
    public List<GameObject> SixDealPokerPoint; //六个发牌人位置
    public List<GameObject> SixBetChipsPoint; //下注的六个点位
    public List<GameObject> SixHandPokerPoint; //手牌Prefab
    /// <summary>
    /// At runtime this holds every chip created in the centre pot stacks; the result animation
    /// takes chips from its end, and GameSceneOverClear destroys whatever is left.
    /// </summary>
    public List<GameObject> CenterTotalChipsList;//回收下注，需要漂移的筹码集合

    /// <summary>
    /// The 24 stack anchors point_1 to point_24 found in InitComponents; each holds at most 25
    /// chips, so the pot shows at most 600 chips and further chips are not created.
    /// </summary>
    private List<GameObject> CenterTotalChipsPoint = new List<GameObject>();
    /// <summary>
    /// Deal-animation card copies in launch order; FapaiAnimationOver destroys them from the front
    /// as each flight ends.
    /// </summary>
    private List<GameObject> DeleteFapaiGoList = new List<GameObject>();

    /// <summary>
    /// Pot chip count as of the last chip creation; BeginGameResultChipsAnimation uses it as the
    /// base when splitting chips by each winner's share.
    /// </summary>
    private int CenterBeginAnimationChipsNum; //中间开始动画的小筹码数量
    /// <summary>
    /// Index of the next empty slot in CommonPokerList; each revealed card advances it, and
    /// GameSceneOverClear resets it to zero.
    /// </summary>
    private int RecordCommonPokerIndex;
    /// <summary>
    /// Temporary parents for the result chip groups, in creation order; ResultChipsAnimationOver
    /// destroys them from the front.
    /// </summary>
    private List<GameObject> DeleteResultChipsParentGoList = new List<GameObject>();
    /// <summary>
    /// Maps a card id to the common-card slot that shows it, so SelectFivePokerLiang can find the
    /// card to highlight; a repeated id keeps the latest slot.
    /// </summary>
    private Dictionary<int, int> FivePokerIndexMap = new Dictionary<int, int>();

#region 初始化
    private void OnEnable()
    { 
    }

    void OnDestroy()
    { 
    }

    private void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        // CenterTotalChipsPoint stays empty until Start runs InitComponents, and before that
        // GetNextTotalChipsParentPoint finds no stack.
        InitComponents();
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    /// <summary>
    /// Collects the pot stack anchors under bet_chips_total/bet_grunp and removes any children they
    /// carry from the scene, so every stack starts empty and its 25-chip count starts from zero.
    /// </summary>
    private void InitComponents()
    {
        GameObject totalPointParentGo = transform.Find("players_root/bet_chips/bet_chips_total").gameObject;
        // i runs from 1 to 24, matching the names point_1 to point_24.
        for (int i = 1; i < 25; i++)
        {
            GameObject go = totalPointParentGo.transform.Find("bet_grunp/point_" + i).gameObject;
            this.CenterTotalChipsPoint.Add(go);
            UtilUnity.RemoveAllChild(go.transform);
        }
    }
#endregion

    #region 新玩家进入
    /// <summary>
    /// 添加一个新的游戏玩家
    /// </summary>
    /// <param name="playerInfo"></param>
    public GameObject AddNewGamePlayer(common.PlayerInfo playerInfo)
    {
        Framework.Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, "添加一个新的游戏玩家 seat=" + playerInfo.seat);
        // The role is placed under the seat slot found by mapping the absolute seat against the
        // local player's seat.
        int id = CommonAlgo.CalcSeatId(Framework.Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat, playerInfo.seat);
        GameObject go = Framework.Singleton<CommonFuncManager>.Instance.CreateNewRole(SixPlayerPoint[id].transform, playerInfo.imagedata, Assets.Scripts.Scenes.Animation.AnimationType.ANIMATION_IDLE);
        // Naming the role after the display name is what lets DestoryGamePlayer find it again with
        // FindChild.
        go.name = playerInfo.displayname;
        return go;

    }

    public void AddEnterPlayerVipEffect(int seat)
    {
        int id = CommonAlgo.CalcSeatId(Framework.Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat, seat);
        // The effect prefab is loaded and instantiated on each call, then reset to the seat slot's
        // local origin, scale and rotation.
        Object effObj = Resources.Load("Effect/VIP_Eff_Grp");
        GameObject newVipGo = Instantiate(effObj) as GameObject;
        newVipGo.transform.parent = SixPlayerPoint[id].transform;
        newVipGo.transform.localPosition = Vector3.zero;
        newVipGo.transform.localScale = Vector3.one;
        newVipGo.transform.localEulerAngles = Vector3.zero;

        // The prefab is expected to carry DeleteSelfWithTime, which is given a three-second
        // lifetime here.
        var deleteSelfWithTime = newVipGo.transform.GetComponent<DeleteSelfWithTime>();
        deleteSelfWithTime.SetDeleteSelfTime(3.0f);
    }

    /// <summary>
    /// 删除游戏玩家
    /// </summary>
    /// <param name="playerInfo"></param>
    public void DestoryGamePlayer(common.PlayerInfo playerInfo)
    {
        int id = CommonAlgo.CalcSeatId(Framework.Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat, playerInfo.seat);
        // Looks up the role by display name, the name AddNewGamePlayer gave it, under the mapped
        // seat slot.
        Transform childTransform = SixPlayerPoint[id].transform.FindChild(playerInfo.displayname);
        Object.DestroyImmediate(childTransform.gameObject);
    }
    #endregion

    /// <summary>
    /// 清除当局游戏数据
    /// </summary>
    public void GameSceneOverClear()
    {
        //清空公共牌
        this.RecordCommonPokerIndex = 0;
        // Destroys the first child of each common-card slot, which is the card placed there by the
        // reveal methods.
        ClearCommonPoker();

        // Zeroing this, together with emptying CenterTotalChipsList below, makes the next pot
        // split start from a fresh count.
        CenterBeginAnimationChipsNum = 0;
        for (int i = 0; i < this.CenterTotalChipsList.Count; i++)
        {
            UnityEngine.Object.DestroyImmediate(CenterTotalChipsList[i]);
        }

        // Removes the merged chip mesh left on each seat's bet group, so the next bet merge starts
        // from bare groups.
        for (int i = 0; i < SixBetChipsPoint.Count; i++)
        {
            GameObject go = SixBetChipsPoint[i].transform.FindChild("bet_grunp").gameObject;
            MeshRenderer meshRender = go.GetComponent<MeshRenderer>();
            MeshFilter meshFilter = go.GetComponent<MeshFilter>();
            if (null != meshRender)
            {
                UnityEngine.GameObject.DestroyImmediate(meshRender);
            }

            if (null != meshFilter)
            {
                UnityEngine.GameObject.DestroyImmediate(meshFilter);
            }
        }
        // The list is cleared after the loop because the loop destroyed the chips by index.
        // FivePokerIndexMap is not touched here; the deal animation and the snapshot reveal clear
        // it.
        CenterTotalChipsList.Clear();
    }


    #region 发牌动画
    /// <summary>
    /// 添加生成发牌动画
    /// </summary>
    /// <param name="seatList">需要发牌的玩家座位集合</param>
    public void RunFaPaiAnimation(List<int> seatList)
    {
        // The deal template sits under this parent, so the parent is shown for the animation and
        // hidden again at the end of FapaiAnimationBegin.
        DealPokerBeginPoint.transform.parent.gameObject.SetActive(true);

        List<GameObject> dealPokerList = new List<GameObject>();
        // Builds the target deal points in the same order as seatList, so cards fly to the seats
        // in the order given.
        for (int i = 0; i < seatList.Count; i++)
        {
            //换算从当前playerseatID的相对变换
            int seatId = CommonAlgo.CalcSeatId(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat, seatList[i]);
            dealPokerList.Add(SixDealPokerPoint[seatId]);
        }
        StartCoroutine(FapaiAnimationBegin(dealPokerList, seatList));      
    }

    /// <summary>
    /// 发牌动画开始
    /// </summary>
    /// <param name="dealPokerList"></param>
    /// <returns></returns>
    private IEnumerator FapaiAnimationBegin(List<GameObject> dealPokerList, List<int> seatList)
    {
        // Two rounds, one card per seat each round; with three seats that is six cards, launched
        // at 0, 0.2, and so on up to 1.0 seconds.
        for (int j = 0; j < 2; j++)
        {
            for (int i = 0; i < dealPokerList.Count; i++)
            {
                //播放发牌的音效
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(24);

                //产生发牌的牌
                GameObject goTemp = (GameObject)Instantiate(this.DealPokerBeginPoint);
                // The copy goes under the template's parent and takes the template's local
                // position and rotation, so it starts exactly where the template is.
                goTemp.transform.parent = DealPokerBeginPoint.transform.parent;
                goTemp.name = i.ToString();
                goTemp.transform.localPosition = DealPokerBeginPoint.transform.localPosition;
                goTemp.transform.localScale = Vector3.one;
                goTemp.transform.localEulerAngles = DealPokerBeginPoint.transform.localEulerAngles;
                // Copies are recorded in launch order. Every flight lasts 0.6 seconds and they
                // start in order, so they also end in order, which lets FapaiAnimationOver destroy
                // the front entry.
                DeleteFapaiGoList.Add(goTemp);
                // Fades the card face to transparent over the same 0.6 seconds as the flight;
                // InExpo keeps the card mostly visible until near the end.
                goTemp.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().material.DOColor(new Color(1, 1, 1, 0), 0.6f).SetEase(Ease.InExpo);
                //开始发牌的动画
                goTemp.transform.DOLocalMove(dealPokerList[i].transform.localPosition, 0.6f).SetEase(Ease.InOutCubic).OnComplete(() =>
                {
                    FapaiAnimationOver();
                });
                yield return new WaitForSeconds(0.2f);
            }
        }

        // After the last yield the final card still has 0.4 seconds of flight left, so this
        // 0.7-second wait ends after it lands; with three seats the hand cards appear at about 1.9
        // seconds.
        yield return new WaitForSeconds(0.7f);
        for (int i = 0; i < seatList.Count; i++)
        {
            // Hand cards are switched on by absolute seat number; SetPlayerHandPokerActive does
            // the mapping.
            this.SetPlayerHandPokerActive(seatList[i], true);
        }

        DealPokerBeginPoint.transform.parent.gameObject.SetActive(false);
        // Clearing here means card ids recorded in a previous hand cannot be highlighted in this
        // one.
        this.FivePokerIndexMap.Clear();

    }

    /// <summary>
    /// 发牌动画完成，删除飞牌动画的牌
    /// </summary>
    private void FapaiAnimationOver()
    {
        // Removes the oldest flying card; given the in-order timing above, that is the card whose
        // flight just ended.
        if (this.DeleteFapaiGoList.Count > 0)
        {
            Object.DestroyImmediate(this.DeleteFapaiGoList[0]);
        }
        this.DeleteFapaiGoList.RemoveAt(0);
    }

    /// <summary>
    /// 显示玩家手牌
    /// </summary>
    /// <param name="seatId">玩家座位ID</param>
    /// <param name="Active">显示与隐藏</param>
    public void SetPlayerHandPokerActive(int seatId, bool Active)
    {
        int rSeatId = CommonAlgo.CalcSeatId(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat, seatId);
        this.SixHandPokerPoint[rSeatId].SetActive(Active);
    }

    #endregion
    #region 翻牌动画

    /// <summary>
    /// 开始翻牌动画
    /// </summary>
    /// <param name="cardList">翻牌的5张牌</param>
    public IEnumerator BeginFanpPaiAnimation(List<int> cardList)
    {

        // This is an iterator, so nothing happens until a caller runs it with StartCoroutine;
        // cards then appear 0.3 seconds apart, each in the next free slot.
        for (int i = 0; i < cardList.Count; i++)
        {
            //播放翻牌的音效
            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(24);

            // The card prefab is loaded and instantiated once per card.
            Object obj = Resources.Load("Prefab/pokermesh");
            GameObject PokerGoTemp = Instantiate(obj) as GameObject;
            PokerGoTemp.name = "pokermesh";
            // RecordCommonPokerIndex carries over between calls, so a call with three cards fills
            // slots 0 to 2, and later calls with one card each fill slot 3 and then slot 4.
            PokerGoTemp.transform.parent = CommonPokerList[RecordCommonPokerIndex].transform;
            PokerGoTemp.transform.localPosition = Vector3.zero;
            PokerGoTemp.transform.localScale = Vector3.one;
            // Starting at 180 degrees about the y axis and rotating to zero over 0.5 seconds turns
            // the card over as it fades in; the 0.3-second spacing lets consecutive turns overlap.
            PokerGoTemp.transform.localEulerAngles = new Vector3(0, 180, 0);

            // If the config gives no UV name for the id, SetCommonPokerFlower is not called and
            // the card keeps the prefab's default face.
            string uvName = ConfigPokerManager.Instance.GetUVNameByID(cardList[i]);
            if (!string.IsNullOrEmpty(uvName))
            {
                SetCommonPokerFlower(PokerGoTemp, uvName);
            }
            // Alpha is set to zero first, so the DOColor below fades the card in from nothing.
            PokerGoTemp.transform.GetChild(0).GetComponent<MeshRenderer>().material.color = new Color(1, 1, 1, 0);
            PokerGoTemp.transform.DOLocalRotate(Vector3.zero, 0.5f, RotateMode.Fast).SetEase(Ease.OutSine);
            PokerGoTemp.transform.GetChild(0).GetComponent<MeshRenderer>().material.DOColor(new Color(1, 1, 1, 1), 0.5f);
            PokerFlow flow = PokerGoTemp.GetComponent<PokerFlow>();
            // New cards start with PokerZhiHui(true), the state that SelectFivePokerLiang later
            // gives to the chosen cards after setting all cards to false.
            flow.PokerZhiHui(true);

            // The id is mapped to the slot it now occupies; a repeated id is moved to the new
            // slot.
            if (!this.FivePokerIndexMap.ContainsKey(cardList[i]))
            {
                this.FivePokerIndexMap.Add(cardList[i], RecordCommonPokerIndex);
            }
            else
            {
                this.FivePokerIndexMap[cardList[i]] = RecordCommonPokerIndex;
            }

            RecordCommonPokerIndex++;
            yield return new WaitForSeconds(0.3f);
        }
    }

    #endregion

    /// <summary>
    /// 设置公共牌的花色
    /// </summary>
    /// <param name="poker"></param>
    /// <param name="flowerName"></param>
    private void SetCommonPokerFlower(GameObject poker, string flowerName)
    {
        // Searches the card's AllFlow list for the first entry whose MeshName equals the given
        // name and copies its UVs onto the target mesh; with no match the mesh is left unchanged.
        PokerFlow flow = poker.GetComponent<PokerFlow>();
        foreach (UVItem item in flow.AllFlow)
        {
            if (item.MeshName == flowerName)
            {
                flow.TargetMesh.mesh.uv = item.CurrentUV;
                break;
            }
        }
    }

    #region 发牌的亮牌效果
    /// <summary>
    /// 十字架高亮五张牌
    /// </summary>
    public void SelectFivePokerLiang(List<int> pokerIds)
    {
        // First sets every placed common card to PokerZhiHui(false), so only the cards named below
        // end up in the true state.
        for (int i = 0; i < this.CommonPokerList.Count; i++)
        {
            Transform t = this.CommonPokerList[i].transform.FindChild("pokermesh");
            if (null != t)
            {
                PokerFlow flow = t.GetComponent<PokerFlow>();
                flow.PokerZhiHui(false);
            }
        }

        // A null list therefore only clears the highlight from all common cards.
        if (null == pokerIds)
        {
            return;
        }
        for (int i = 0; i < pokerIds.Count; i++)
        {
            // Ids that were never revealed in this hand are not in the map and are ignored, so ids
            // of cards that are not common cards have no effect.
            if (this.FivePokerIndexMap.ContainsKey(pokerIds[i]))
            {
                int index = this.FivePokerIndexMap[pokerIds[i]];
                // A slot may have lost its card to ClearCommonPoker, so a missing pokermesh child
                // is skipped.
                Transform t = this.CommonPokerList[index].transform.FindChild("pokermesh");
                if (null != t)
                {
                    PokerFlow flow = t.GetComponent<PokerFlow>();
                    flow.PokerZhiHui(true);
                }
            }
        }
    }
    #endregion

    #region 游戏开始发送牌的数据
    /// <summary>
    /// 清除公共牌
    /// </summary>
    private void ClearCommonPoker()
    {
        // Only the first child of each slot is destroyed, which is the single card the reveal
        // methods place there.
        for (int i = 0; i < CommonPokerList.Count; i++)
        {
            if (CommonPokerList[i].transform.childCount > 0)
            {
                Object.DestroyImmediate(CommonPokerList[i].transform.GetChild(0).gameObject);
            }
        }
    }

    /// <summary>
    /// Rebuilds the common cards from a snapshot without animation: cards are placed at once
    /// starting from the current RecordCommonPokerIndex, and the id-to-slot map is rebuilt from
    /// scratch.
    /// </summary>
    public void AddGameSnapshotNtfFanPai(List<int> cardList)
    {
        this.FivePokerIndexMap.Clear();
        for (int i = 0; i < cardList.Count; i++)
        {
            Object obj = Resources.Load("Prefab/pokermesh");
            GameObject PokerGoTemp = Instantiate(obj) as GameObject;
            PokerGoTemp.name = "pokermesh";
            PokerGoTemp.transform.parent = CommonPokerList[RecordCommonPokerIndex].transform;
            PokerGoTemp.transform.localPosition = Vector3.zero;
            PokerGoTemp.transform.localScale = Vector3.one;
            // Zero rotation puts the card face up immediately, unlike the 180-degree start used by
            // the animated reveal.
            PokerGoTemp.transform.localEulerAngles = new Vector3(0, 0, 0);

            string uvName = ConfigPokerManager.Instance.GetUVNameByID(cardList[i]);
            if (!string.IsNullOrEmpty(uvName))
            {
                SetCommonPokerFlower(PokerGoTemp, uvName);
            }


            if (!this.FivePokerIndexMap.ContainsKey(cardList[i]))
            {
                this.FivePokerIndexMap.Add(cardList[i], RecordCommonPokerIndex);
            }
            else
            {
                this.FivePokerIndexMap[cardList[i]] = RecordCommonPokerIndex;
            }

            RecordCommonPokerIndex++;
        }
    }

    #endregion

    #region 下注动画
    /// <summary>
    /// 下筹码动画
    /// </summary>
    /// <param name="seatid">座位ID</param>
    /// <param name="coinNum">下注多少</param>
    public void BeginBetChipsAnimation(int seatID, long coinNum)
    {
        // Builds and merges the chips first, then plays the drop-in on the merged group;
        // RunBetChipsAnimation needs the MeshRenderer that the merge adds.
        GameObject go = AddGameSnapshotNtfBetChips(seatID, coinNum);
        RunBetChipsAnimation(go);

    }

    /// <summary>
    /// 生成筹码，但是不运行动画
    /// </summary>
    /// <param name="seatID">座位ID</param>
    /// <param name="coinNum">下注多少</param>
    public GameObject AddGameSnapshotNtfBetChips(int seatID, long coinNum)
    {
        GameObject goPoint = GetBetChipsPointGameObjectBySeat(seatID);

        // Each chip value has two stacking points, _1 and _2; the second is used once the first
        // holds 25 chips.
        GameObject parentChipsPoint_5 = goPoint.transform.Find("bet_grunp/5_point_1").gameObject;
        GameObject parentChipsPoint_250 = goPoint.transform.Find("bet_grunp/250_point_1").gameObject;
        GameObject parentChipsPoint_1w = goPoint.transform.Find("bet_grunp/1w_point_1").gameObject;
        GameObject parentChipsPoint_50w = goPoint.transform.Find("bet_grunp/50w_point_1").gameObject;
        GameObject parentChipsPoint_5_out = goPoint.transform.Find("bet_grunp/5_point_2").gameObject;
        GameObject parentChipsPoint_250_out = goPoint.transform.Find("bet_grunp/250_point_2").gameObject;
        GameObject parentChipsPoint_1w_out = goPoint.transform.Find("bet_grunp/1w_point_2").gameObject;
        GameObject parentChipsPoint_50w_out = goPoint.transform.Find("bet_grunp/50w_point_2").gameObject;

        // SplitChip turns the amount into a count for each chip value. Only the values 5, 250,
        // 10000 and 500000 are drawn, each with its own prefab, and a zero count draws nothing.
        Dictionary<int, int> chipInfo = CommonAlgo.SplitChip(coinNum);
        foreach (KeyValuePair<int, int> kp in chipInfo)
        {
            if (kp.Key == 5)
            {
                if (kp.Value > 0)
                {
                    GameObject childChipGo = Resources.Load("Prefab/money5") as GameObject;
                    CreateBetChipsToParentChips(parentChipsPoint_5, parentChipsPoint_5_out, childChipGo, kp.Value);
                }
                continue;
            }

            if (kp.Key == 250)
            {
                if (kp.Value > 0)
                {
                    GameObject childChipGo = Resources.Load("Prefab/money250") as GameObject;
                    CreateBetChipsToParentChips(parentChipsPoint_250, parentChipsPoint_250_out, childChipGo, kp.Value);
                }
                continue;
            }

            if (kp.Key == 10000)
            {
                if (kp.Value > 0)
                {
                    GameObject childChipGo = Resources.Load("Prefab/money1w") as GameObject;
                    CreateBetChipsToParentChips(parentChipsPoint_1w, parentChipsPoint_1w_out, childChipGo, kp.Value);
                }
                continue;
            }

            if (kp.Key == 500000)
            {
                if (kp.Value > 0)
                {
                    GameObject childChipGo = Resources.Load("Prefab/money50w") as GameObject;
                    CreateBetChipsToParentChips(parentChipsPoint_50w, parentChipsPoint_50w_out, childChipGo, kp.Value);
                }
                continue;
            }
        }
        // Merging the whole bet group into one mesh lets the drop-in and the pot collection fade
        // it through a single material; CombineMesh first removes any mesh merged at this seat
        // earlier.
        GameObject BetGrounpGo = goPoint.transform.FindChild("bet_grunp").gameObject;

        BetGrounpGo = CombineMesh(BetGrounpGo);
        // Returns the seat's bet point, not the merged group, because RunBetChipsAnimation looks
        // up bet_grunp itself.
        return goPoint;
    }

    /// <summary>
    /// 筹码生成
    /// </summary>
    /// <param name="parentGO">父</param>
    /// <param name="childGo"></param>
    /// <param name="count"></param>
    private void CreateBetChipsToParentChips(GameObject parentGO1, GameObject parentGO2, GameObject childGo, long count)
    {
        //parentGO1如果子集超过25个，激活parentGo2,优化为AB两组，parentGo1满了再使用B组，因为两组是大小筹码，所以每一边最多25个。
        GameObject tobeParentChips = null;
        // The count is split across the two points: with 30 chips and both points empty, the first
        // 25 go to parentGO1 and the last 5 to parentGO2; once both hold 25, the remaining chips
        // are skipped.
        for (int i = 0; i < count; i++)
        {
            if (parentGO1.transform.childCount < 25)
            {
                tobeParentChips = parentGO1;
            }
            else if (parentGO1.transform.childCount >= 25 && parentGO2.transform.childCount < 25)
            {
                tobeParentChips = parentGO2;
            }
            else if (parentGO2.transform.childCount >= 25)
            {
                tobeParentChips = null;//已经满了无须再创建筹码，但是继续计算大小筹码的数量
                continue;
            }
            if (null != tobeParentChips)
            {
                GameObject go = Instantiate(childGo) as GameObject;
                go.transform.parent = tobeParentChips.transform;
                // childCount already includes the new chip, so the first chip sits at 0.014 and
                // the 25th at 0.35 above the point.
                float height = 0.014f * tobeParentChips.transform.childCount;
                go.transform.localPosition = new Vector3(0, height, 0);
                go.transform.localScale = Vector3.one;
                go.transform.localEulerAngles = new Vector3(-90, 180, 0);   //其实是给外部看牌位置觉得的旋转角度
            }
        }
    }

    /// <summary>
    /// 运行生成筹码的动画
    /// </summary>
    /// <param name="betChipsPoint">运行动画的父节点</param>
    private void RunBetChipsAnimation(GameObject betChipsPoint)
    {
        // Lifts the merged group 0.5 up and makes it transparent, then drops it to height zero
        // over 0.3 seconds while it fades in; this relies on the MeshRenderer that CombineMesh
        // adds.
        GameObject BetGrounpGo = betChipsPoint.transform.FindChild("bet_grunp").gameObject;
        BetGrounpGo.transform.localPosition = new Vector3(0, 0.5f, 0);
        BetGrounpGo.GetComponent<MeshRenderer>().material.color = new Color(1, 1, 1, 0);
        BetGrounpGo.transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.Linear);
        BetGrounpGo.GetComponent<MeshRenderer>().material.DOColor(new Color(1, 1, 1, 1), 0.3f).SetEase(Ease.InQuart);
    }

    /// <summary>
    /// 合并mesh
    /// </summary>
    /// <param name="goRoot">合并节点</param>
    /// <returns>最终模型</returns>
    private GameObject CombineMesh(GameObject root)
    {
        // Any earlier merged mesh on the root is destroyed first, so GetComponentsInChildren
        // below, which also returns the root's own components, collects only the child chips.
        MeshFilter meshFilter = root.transform.GetComponent<MeshFilter>();
        MeshRenderer meshRender = root.transform.GetComponent<MeshRenderer>();
        if (null != meshFilter)
        {
            GameObject.DestroyImmediate(meshFilter);
        }
        if (null != meshRender)
        {
            GameObject.DestroyImmediate(meshRender);
        }

        // Each child's local-to-world matrix is multiplied by the root's world-to-local matrix, so
        // the merged vertices are in the root's own space and the root keeps its transform.
        Matrix4x4 myTransform = root.transform.worldToLocalMatrix;
        GameObject go = root.gameObject;

        MeshFilter[] filters = go.GetComponentsInChildren<MeshFilter>();
        CombineInstance[] combine = new CombineInstance[filters.Length];
        // The first filter's material is used for the whole merged mesh. With no child filters, or
        // a first filter without a renderer, the root is left with no mesh components.
        if (filters.Length > 0 && null != filters[0].GetComponent<MeshRenderer>())
        {
            Material mat = filters[0].GetComponent<MeshRenderer>().material;

            for (int j = 0; j < filters.Length; j++)
            {
                combine[j].mesh = filters[j].mesh;
                combine[j].transform = myTransform * filters[j].transform.localToWorldMatrix;
                // Each source chip object is destroyed once its mesh is captured, so the merged
                // mesh replaces the chips rather than drawing on top of them.
                Object.DestroyImmediate(filters[j].gameObject);
            }
            go.AddComponent<MeshFilter>().mesh = new Mesh();
            // The true argument merges all parts into one submesh, which matches the single
            // material added next.
            go.GetComponent<MeshFilter>().mesh.CombineMeshes(combine, true);
            go.AddComponent<MeshRenderer>().material = mat;
        }

        return go;
    }

    /// <summary>
    /// 游戏快照中获取筹码位置信息
    /// </summary>
    /// <param name="seatID">座位ID</param>
    private GameObject GetBetChipsPointGameObjectBySeat(int seatID)
    {
        GameObject parentGo = null;
        // Returns null when the mapped index is beyond the end of SixBetChipsPoint.
        int nSeatId = CommonAlgo.CalcSeatId(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat, seatID);
        if (this.SixBetChipsPoint.Count > nSeatId)
        {
            parentGo = this.SixBetChipsPoint[nSeatId];
        }

        return parentGo;
    }


    #endregion

    #region 回收下注的筹码动画
    /// <summary>
    /// 开始回收下注筹码的动画
    /// </summary>
    public void RunGamePotNtfBetChipsAnimation()
    {
        // Loops over the absolute seats 0 to 5 and maps each one, so every bet group that has a
        // merged mesh fades out over 0.4 seconds.
        for (int i = 0; i < 6; i++)
        {
            GameObject goPoint = GetBetChipsPointGameObjectBySeat(i);
            if (null != goPoint)
            {
                GameObject BetGrounpGo = goPoint.transform.FindChild("bet_grunp").gameObject;
                MeshFilter meshFilter = BetGrounpGo.transform.GetComponent<MeshFilter>();
                MeshRenderer meshRender = BetGrounpGo.transform.GetComponent<MeshRenderer>();
                // Groups without a merged mesh have nothing to fade and are skipped.
                if (null != meshFilter && null != meshRender)
                {
                    BetGrounpGo.GetComponent<MeshRenderer>().material.DOColor(new Color(1, 1, 1, 0), 0.4f).SetEase(Ease.InQuart).OnComplete(() =>
                    {
                        // After the fade, the merged mesh components are removed, leaving the bet
                        // group empty for the next merge.
                        DeleteGoMeshRenderAndMeshFilter(BetGrounpGo);
                    });
                }
            }
        }
    }

    /// <summary>
    /// 销毁模型块
    /// </summary>
    /// <param name="go"></param>
    private void DeleteGoMeshRenderAndMeshFilter(GameObject go)
    {
        // Removing both components means later checks for a merged mesh on this group find none.
        MeshFilter meshFilter = go.transform.GetComponent<MeshFilter>();
        MeshRenderer meshRender = go.transform.GetComponent<MeshRenderer>();
        Object.DestroyImmediate(meshFilter);
        Object.DestroyImmediate(meshRender);
    }
    #endregion

    #region 奖池筹码动画
    /// <summary>
    /// 生成奖池筹码
    /// </summary>
    /// <param name="coinNum">奖池总数</param>
    public void BeginTotalChipsToCenterAnimation(long coinNum)
    {
        //先产生筹码
        List<GameObject> chipsList = AddGameSnapshotNtfTotalChipsToCenter(coinNum);
        //播放下筹音效
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(15);
        // Each new chip is raised 0.5 and then falls 0.4 over 0.4 seconds, ending 0.1 above its
        // stack height; a chip stacked at 0.014 starts at 0.514 and lands at 0.114.
        foreach (var item in chipsList)
        {
            item.transform.localPosition = new Vector3(0, item.transform.localPosition.y + 0.5f, 0);//添加筹码偏移位置，看起来隔三四个渲染在产生筹码，
            item.transform.DOLocalMoveY(item.transform.localPosition.y - 0.4f, 0.4f).SetEase(Ease.Linear);//设置筹码下落
        }
    }

    /// <summary>
    /// 快照中收到奖池筹码
    /// </summary>
    /// <param name="coinNum"></param>
    public List<GameObject> AddGameSnapshotNtfTotalChipsToCenter(long coinNum)
    {
        // Only the values 5, 250, 10000 and 500000 from SplitChip produce chips; the returned list
        // holds just the chips created by this call.
        Dictionary<int, int> chipInfo = CommonAlgo.SplitChip(coinNum);
        List<GameObject> chipsList = new List<GameObject>();
        foreach (KeyValuePair<int, int> kp in chipInfo)
        {
            if (kp.Key == 5)
            {
                if (kp.Value > 0)
                {
                    GameObject childChipGo = Resources.Load("Prefab/money5") as GameObject;
                    CreateTotalChipsToCenterPoint(childChipGo, kp.Value, chipsList);
                }
                continue;
            }

            if (kp.Key == 250)
            {
                if (kp.Value > 0)
                {
                    GameObject childChipGo = Resources.Load("Prefab/money250") as GameObject;
                    CreateTotalChipsToCenterPoint(childChipGo, kp.Value, chipsList);
                }

                continue;
            }

            if (kp.Key == 10000)
            {
                if (kp.Value > 0)
                {
                    GameObject childChipGo = Resources.Load("Prefab/money1w") as GameObject;
                    CreateTotalChipsToCenterPoint(childChipGo, kp.Value, chipsList);
                }

                continue;
            }

            if (kp.Key == 500000)
            {
                if (kp.Value > 0)
                {
                    GameObject childChipGo = Resources.Load("Prefab/money50w") as GameObject;
                    CreateTotalChipsToCenterPoint(childChipGo, kp.Value, chipsList);
                }

                continue;
            }
        }
        return chipsList;
    }


    /// <summary>
    /// 产生奖池筹码
    /// </summary>
    /// <param name="childGo">筹码prefab</param>
    /// <param name="count">筹码个数</param>
    /// <param name="chipsList">产生筹码记录集合</param>
    private void CreateTotalChipsToCenterPoint(GameObject childGo, long count, List<GameObject> chipsList)
    {
        for (int i = 0; i < count; i++)
        {
            // Takes the first pot stack with fewer than 25 chips; when all 24 stacks are full it
            // returns null and the chip is not created.
            GameObject tobeParentChips = GetNextTotalChipsParentPoint();

            if (null != tobeParentChips)
            {
                GameObject go = Instantiate(childGo) as GameObject;
                go.transform.parent = tobeParentChips.transform;
                // As with bet chips, childCount includes the new chip, so each stack grows by
                // 0.014 per chip.
                float height = 0.014f * tobeParentChips.transform.childCount;
                go.transform.localPosition = Vector3.zero + new Vector3(0, height, 0);
                go.transform.localScale = Vector3.one;
                go.transform.localEulerAngles = new Vector3(-90, 180, 0);   //其实是给外部看牌位置觉得的旋转角度
                chipsList.Add(go);//添加筹码到集合，用于动画

                // CenterTotalChipsList keeps every pot chip across calls, and the start count is
                // refreshed after each addition so it equals the list size after creation.
                this.CenterTotalChipsList.Add(go);
                this.CenterBeginAnimationChipsNum = this.CenterTotalChipsList.Count;

            }
        }
    }
    #endregion


    /// <summary>
    /// 奖池筹码分配给赢家
    /// </summary>
    /// <param name="winInfo">赢家座位及金额</param>
    /// <param name="totalCoinNum">总共可以分的金额</param>
    public void BeginGameResultChipsAnimation(Dictionary<int, long> winInfo, long totalCoinNum, int finalSeat)
    {
        //可以分出的筹码座位信息，筹码数量
        Dictionary<int, int> chipSeatNum = new Dictionary<int, int>();
        // Each non-final winner gets the truncated share of the pot's start count: with 40 chips,
        // a pot of 1000 and wins of 300 and 700, the 300 winner gets (int)(40 * 0.3) = 12 chips.
        foreach (KeyValuePair<int, long> kp in winInfo)
        {
            float chipPercentage = kp.Value / (float)totalCoinNum;
            int chipNum = (int)(CenterBeginAnimationChipsNum * chipPercentage);
            if (finalSeat == kp.Key)//判断是否是最终赢家，如果是最终赢家，发其他赢家分完后剩下的筹码，吸收误差
            {
                chipSeatNum.Add(kp.Key, 0);
            }
            else
            {
                chipSeatNum.Add(kp.Key, chipNum);
            }
        }
        // The final winner's entry is still zero here, so the sum counts only the others. With 40
        // chips left and 12 given away, the final winner gets 28, and Mathf.Max keeps the count
        // from going below zero. If finalSeat is not among the winners, the truncated remainders
        // stay in CenterTotalChipsList until GameSceneOverClear destroys them.
        if (chipSeatNum.ContainsKey(finalSeat))
        {
            int otherChipNum = 0;
            foreach (int num in chipSeatNum.Values)
            {
                otherChipNum += num;
            }
            chipSeatNum[finalSeat] = Mathf.Max(0, CenterTotalChipsList.Count - otherChipNum);
        }


        foreach (KeyValuePair<int, int> kp in chipSeatNum)
        {
            int seatId = kp.Key;//目标座位
            int chipNum = kp.Value;//目标座位筹码数量
            //根据赢得座位信息不停的取，某个赢的人多少个筹码

            //产生结算筹码渐变的父节点
            GameObject zhongyangRootGo = this.transform.Find("players_root/bet_chips/bet_chips_total/over_prefab_point").gameObject;
            GameObject parentChips = (GameObject)Instantiate(zhongyangRootGo);
            parentChips.name = "over_prefab_point＿" + seatId;
            parentChips.transform.parent = zhongyangRootGo.transform.parent;
            parentChips.transform.localPosition = zhongyangRootGo.transform.localPosition;
            parentChips.transform.localScale = zhongyangRootGo.transform.localScale;
            DeleteResultChipsParentGoList.Add(parentChips);

            List<GameObject> totalChipsList = new List<GameObject>();
            //每个座位上的筹码数量
            for (int j = 0; j < chipNum; j++)
            {
                // Chips are taken from the end of CenterTotalChipsList, so the most recently
                // stacked chips go first; when the list runs out, the rest of the count is
                // ignored.
                if (this.CenterTotalChipsList.Count > 0)
                {
                    this.CenterTotalChipsList[this.CenterTotalChipsList.Count - 1].transform.parent = parentChips.transform;//父节点为筹码渐变的父节点。
                    totalChipsList.Add(this.CenterTotalChipsList[this.CenterTotalChipsList.Count - 1]);
                    this.CenterTotalChipsList.RemoveAt(this.CenterTotalChipsList.Count - 1);
                }
            }
            // Merging turns the share into one mesh. A share with no chips gets no renderer, so
            // its parent is dropped from the cleanup list and destroyed at once.
            parentChips = CombineMesh(parentChips);
            if (null == parentChips.GetComponent<MeshRenderer>())
            {
                DeleteResultChipsParentGoList.Remove(parentChips);
                UnityEngine.Object.DestroyImmediate(parentChips);
                continue;
            }
            // Timeline per share: it fades to almost transparent over 0.5 seconds; at 0.49 a
            // 0.01-second move snaps it to pushpoint1; from 0.5 it fades back in over 0.3 seconds;
            // from 0.8 it moves to the bet group over 0.5 seconds while fading out.
            parentChips.GetComponent<MeshRenderer>().material.DOColor(new Color(1, 1, 1, 0.01f), 0.5f).SetEase(Ease.InQuart);

            //获取目标点
            GameObject sweepChipsBackPoint = GetBetChipsPointGameObjectBySeat(seatId);
            GameObject backPoint = sweepChipsBackPoint.transform.FindChild("pushpoint1").gameObject;
            // Reparenting keeps the world position, so the share stays in the centre until the
            // delayed snap; the move targets are then in the coordinates of this new parent.
            parentChips.transform.parent = backPoint.transform.parent;
            parentChips.transform.DOLocalMove(backPoint.transform.localPosition, 0.01f).SetDelay(0.49f);
            parentChips.GetComponent<MeshRenderer>().material.DOColor(new Color(1, 1, 1, 1), 0.3f).SetEase(Ease.InQuart).SetDelay(0.5f);
            //获取动画起始位置
            Vector3 originalParentPoint = sweepChipsBackPoint.transform.FindChild("bet_grunp").gameObject.transform.localPosition;
            Vector3 rot = new Vector3(originalParentPoint.x, sweepChipsBackPoint.transform.FindChild("bet_grunp").gameObject.transform.localPosition.y + 0.4f, sweepChipsBackPoint.transform.FindChild("bet_grunp").gameObject.transform.localPosition.z);
            // seatId is compared, as an absolute seat, with the local player's seat; for that
            // player the share ends 0.7 further along z at the group's height, instead of 0.4
            // above the group.
            if(seatId == Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat)
            {
                rot = new Vector3(originalParentPoint.x, sweepChipsBackPoint.transform.FindChild("bet_grunp").gameObject.transform.localPosition.y, sweepChipsBackPoint.transform.FindChild("bet_grunp").gameObject.transform.localPosition.z+0.7f);
            }

            parentChips.transform.DOLocalMove(rot, 0.5f).SetDelay(0.8f);
            // Each finished share calls ResultChipsAnimationOver, which destroys the oldest parent
            // in DeleteResultChipsParentGoList; every share has the same timing and they start in
            // creation order.
            parentChips.GetComponent<MeshRenderer>().material.DOColor(new Color(1, 1, 1, 0), 0.5f).SetEase(Ease.InQuart).SetDelay(0.8f).OnComplete(ResultChipsAnimationOver);
        }
    }
    /// <summary>
    /// 添加All in特效
    /// </summary>
    public void AddAllInEffectGo()
    {

        // Loads and instantiates the effect on each call, places it at the effect root's origin
        // and gives it a two-second lifetime through DeleteSelfWithTime.
        Object effObj = Resources.Load("Effect/All in_Note");
        GameObject newAllInTextGo = Instantiate(effObj) as GameObject;
        newAllInTextGo.name = "allineffect";
        newAllInTextGo.transform.parent = EffectRootGo.transform;
        newAllInTextGo.transform.localPosition = Vector3.zero;
        newAllInTextGo.transform.localScale = Vector3.one;
        newAllInTextGo.transform.localEulerAngles = new Vector3(0, 0, 0);

        var deleteSelfWithTime = newAllInTextGo.transform.GetComponent<DeleteSelfWithTime>();
        deleteSelfWithTime.SetDeleteSelfTime(2.0f);
    }

    /// <summary>
    /// 奖池筹码结算动画完成，删除结算筹码的父节点。
    /// </summary>
    private void  ResultChipsAnimationOver()
    {
        // Destroys the front entry rather than a specific share; with equal timings this matches
        // the share whose animation ended.
        if (this.DeleteResultChipsParentGoList.Count > 0)
        {
            UnityEngine.Object.DestroyImmediate(this.DeleteResultChipsParentGoList[0]);
            this.DeleteResultChipsParentGoList.RemoveAt(0);
        }
    }
    /// <summary>
    /// 往中心奖池获取一个可用的父节点
    /// </summary>
    /// <returns></returns>
    private GameObject GetNextTotalChipsParentPoint()
    {
        GameObject parentChipsGo = null;
        // Scans the stacks in order, so stacks fill one after another: point_1 gets 25 chips
        // before point_2 gets any.
        for (int i = 0; i < this.CenterTotalChipsPoint.Count; i++)
        {
            if (this.CenterTotalChipsPoint[i].transform.childCount < 25)
            {
                parentChipsGo = this.CenterTotalChipsPoint[i];
                break;
            }
        }
        return parentChipsGo;
    }

    #region 赢家动画特效
    /// <summary>
    /// 设置赢家特殊动画
    /// </summary>
    /// <param name="winnerSeatList"></param>
    public void SetWinnerSpecialEffects(List<int> winnerSeatList)
    {

        // A null list hides the win effect under each player slot; here i is treated as an
        // absolute seat and mapped, as in the other methods.
        if (null == winnerSeatList)
        {
            for (int i = 0; i < this.SixPlayerPoint.Count; i++)
            {
                int nSeatId = CommonAlgo.CalcSeatId(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat, i);
                GameObject effectGo = this.SixPlayerPoint[nSeatId].transform.FindChild("win_effect").gameObject;
                effectGo.SetActive(false);
            }
        }
        else
        {
            // A list only turns effects on for the named seats and leaves the others as they are,
            // so a null call is needed to clear earlier winners.
            for (int i = 0; i < winnerSeatList.Count; i++)
            {
                int nSeatId = CommonAlgo.CalcSeatId(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat, winnerSeatList[i]);
                GameObject effectGo = this.SixPlayerPoint[nSeatId].transform.FindChild("win_effect").gameObject;
                effectGo.SetActive(true);
            }
        }

    }
    #endregion
}
