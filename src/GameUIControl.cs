/*
 * Drives the screen of a six-seat poker table. It turns server notifications into seat, chip, pot
 * and card updates on GamePlayer components and GameSceneControl, shows the local player's action
 * and pre-action buttons, and sends that player's choices back through NetworkAccessFacade. The
 * game-start, action, pot, board-card and result handlers each run a coroutine that animates and
 * then sends a GameStepForwardReq echoing RequestIDRecord, so the server moves on only after the
 * client has shown that step. MaxChipsZhuRecord, AddZhuNum and TotalBetCoinNum are shared by the
 * action handler, the raise slider and the button setup, and are reset at each pot stage and at
 * the end of each hand. While beginRecordMsg is set, sit-down and leave notices are serialized
 * into MsgBufferRecord, and Update replays them one per frame once it clears; the network events
 * are bound only after the first sit-down data, which Update takes from GameInfoManager, has been
 * applied.
 */
using UnityEngine;
using System;
using System.Collections;
using Assets.Scripts.Scenes.Game;
using System.Collections.Generic;
using Assets.Scripts.Datas.GameDatas;
using Framework;
using Framework.Unity;
using Framework.OSAbstract;
using game;
using lobby;
using table;
using Framework.UI;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Scenes.Game.PopWidget;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Scenes.Game.Logic;
using Assets.Scripts.Network.Cmd.Facade;
using common;
using Assets.Scripts.Datas.ConfigDatas;
using DG.Tweening;
using Object = UnityEngine.Object;

/// <summary>
/// GamePlayerList holds one GamePlayer per occupied seat, added by the sit-down handler and removed
/// on leave or stand-up. The other seats are drawn at FivePlayerInfoPoint, FiveBetCoinPoint and
/// FivePlayerBoxcolliderBtn, indexed by the CommonAlgo.CalcSeatId result for the local seat and the
/// other player's seat.
/// </summary>
public class GameUIControl : MonoBehaviour {

            /// <summary>
            /// The raise slider's value (0 to 1) is turned into a chip amount by
            /// OnFillingSliderChanged, and releasing its cursor sprite sends the raise straight
            /// away through OnSliderBtnPress.
            /// </summary>
            public UISlider FillingSlider;
            public UILabel FillingCoinNumLabel;
            public UILabel TimeLabel;
            public UIButton FillingButton;//加注按钮
            public UIButton SureFillingButton;//确认加注按钮
            public UIButton CoverButton;//弃牌按钮
            public UIButton FollowButton;//跟注按钮
            public UIButton CheckUpCardButton;//看牌按钮
            public UIButton AllInButton;//All in
            public UIButton LiangPaiButton;//亮牌按钮
            public UIButton ChatButton;// 聊天
            public UIButton TaskButton;// 任务
            public UIButton SupplementButton;// 补充筹码
            public UIButton HelpButton;// 游戏规则
            public UIButton ExitRoomButton;// 退出游戏
            public UIButton ChangeTableButton;// 换桌
            public UIButton ControlLeftTopButton;// 左上角显示的
            /// <summary>
            /// Shows the local player's render texture, assigned when that player sits down;
            /// clicking it asks the server for the player's own info, and it is hidden when the app
            /// is paused, on leave-room and on change-table.
            /// </summary>
            public GameObject SelfRoleImageTextureGo;
            public GameObject PopPanel;
            /// <summary>
            /// Switched on after every pop widget is opened and switched off by
            /// CheckAndCloseActivePage; CheckClickPlayer treats it being active as "a popup is
            /// open".
            /// </summary>
            public GameObject PopPanelBackGroundCollider;
            public GameSceneControl GameSceneControl;
            public GameObject TotalBetCoinSprite;//代表总注
            /// <summary>
            /// UIGrid parent of the pot sprites, named "mainpot" and "sidepot__0", "sidepot__1" and
            /// so on; UpdateGamePotUIInfo reuses them by name and settlement removes one per winner
            /// group.
            /// </summary>
            public GameObject AllInPlayerBetCoinPoint;
            /// <summary>
            /// Each collider object is renamed to the displayname of the player seated there, so
            /// OnOtherPlayerBtnClick can find the player from go.name alone.
            /// </summary>
            public List<GameObject> FivePlayerBoxcolliderBtn;
            public List<GameObject> FiveBetCoinPoint;
            public List<GameObject> FivePlayerInfoPoint;
            /// <summary>
            /// Dealer markers indexed by the CalcSeatId result for the dealer seat; GameUIOverClear
            /// hides all of them before the next hand marks one.
            /// </summary>
            public List<GameObject> SixZhuangjiaSprite;//6个庄家的位置
            public GameObject SelfPlayerInfoSprite;
            public GameObject SelfPokerWidget;
            public List<GamePlayer> GamePlayerList;//六个玩家GameObject保存
            /// <summary>
            /// Passed to PayCityGameResultPanel as the positions used for the settlement display.
            /// </summary>
            public List<GameObject> SixResultPlayerPoint;//六个玩家结算== -的位置
            public GameObject WaitGameGo;
            public GameObject SngExitButton;
            public GameObject SngPlayerSaikuangButton;
            /// <summary>
            /// Parent of the pre-action buttons; every child must have a "select_sprite" child,
            /// because both OnPrOperationButtonClick and SetSelfControlPreButtonActive look it up
            /// on each child.
            /// </summary>
            public GameObject PreOperationWidget;//2541看牌 跟注 弃牌 跟任意注
            public GameObject CheckUpPreButton;
            public GameObject FollowPreButton;
            public GameObject CoverPreButton;
            public GameObject FollowAllPreButton;
            public GameObject LiangpaiPreButton;
            public GameObject MessageBoxButton;
            public GameObject PaixingButton;
            /// <summary>
            /// Receives one poker texture per card of NotifyHandTypeNtf.typecards; the parent of
            /// these textures is the panel slid up and down by SeflNowPokerTypeAnimation.
            /// </summary>
            public List<UITexture> SelfPaixingList;
            public UILabel RoomInfoLabel;
            public GameObject HeadsupButton;//2542
            public GameObject RoomSettingButton;//游戏设置按钮

            /// <summary>
            /// The two menu widgets are found by path in InitComponents; their positions double as
            /// the open/closed state for OnControlLeftTopButtonClick and OnBackgroudSpriteClick.
            /// </summary>
            private GameObject mTopActiveWidget;
            private GameObject mLeftActiveWidget;            
            private GameObject mGlobalBackgroud;
            /// <summary>
            /// Per-table record created in InitComponents. It holds the SNG blind values and
            /// first-game flags, and UserPreOperation, the pre-action the player chose, which is
            /// read when the player's turn or the hand result arrives.
            /// </summary>
            public GameRecordData mGameData;
            /// <summary>
            /// Pot total shown on TotalBetCoinSprite. Blinds and call/raise/all-in chips are added
            /// to it, GamePotNtf.totalchips replaces it, and GameUIOverClear zeroes it.
            /// </summary>
            private long TotalBetCoinNum;//总注金额
            /// <summary>
            /// Last requestid from PlayerActiveReq; every action and step-forward request copies it
            /// so the server can match the reply to its request.
            /// </summary>
            private int RequestIDRecord;//本地记录ntf消息中的RequestID字段
            /// <summary>
            /// Total chips the raise control will send. OnFillingButtoClick sets it to the minimum
            /// raise and OnFillingSliderChanged recomputes it.
            /// </summary>
            private long AddChipsNum;
            /// <summary>
            /// Minimum raise step. It starts at the big blind, grows when a raise goes further than
            /// it, is overwritten by PlayerActiveReq.minraisechips and is reset to the room's big
            /// blind at each GamePotNtf.
            /// </summary>
            private long AddZhuNum;
            /// <summary>
            /// Highest CurrentBetChips of any player in the current betting stage, so the call
            /// amount is this minus the player's own CurrentBetChips. It is zeroed after each pot
            /// stage and after settlement.
            /// </summary>
            private long MaxChipsZhuRecord;//本地记录总共压注数,该数值只能比ntf消息中的bbchips大
            /// <summary>
            /// Starts at -1, which no real minute equals, so the first UpdateTimeLabel call always
            /// writes the label.
            /// </summary>
            private int mBackupMinute = -1;
            /// <summary>
            /// Set from game start until the blinds are posted, and from game result until
            /// settlement ends. While it is set, CheckBufferMsg does not run and sit-down and leave
            /// notices go into MsgBufferRecord.
            /// </summary>
            private bool beginRecordMsg;// 有些消息从获取到具体执行有个延时操作.再此之前,如果一些消息到达,则统一放入队列,等之前的消息执行完了;再依次执行
            /// <summary>
            /// Becomes true when the first sit-down data is applied; from then on Update stops
            /// polling GameInfoManager, and AddNetEvents has run exactly once.
            /// </summary>
            private bool hasInitPayerData;//一开始要等一秒进行所有玩家的初始化
            /// <summary>
            /// Update lowers it by the frame time. Its default of 0 lets the first frame pass the
            /// "&lt; 0" test; the stand-up handler sets it to 4 seconds.
            /// </summary>
            private float ChangeTableWaitTime;
            /// <summary>
            /// FIFO of deferred notices. Each entry is a dictionary with a single key: 11006 marks
            /// a serialized SitDownNtf and 11012 a serialized LeaveTableNtf. It is created in
            /// Start.
            /// </summary>
            private List<Dictionary<int, byte[]>> MsgBufferRecord;

            /// <summary>
            /// Cached supplement popup. CheckAndCloseActivePage destroys it with DestroyImmediate,
            /// after which Unity's overloaded null check reports it as null, so the next click
            /// builds a new one.
            /// </summary>
            private GameObject gameSupplementWidgetGo;//补充筹码widget

            /// <summary>
            /// Only CheckClickPlayer uses it, to test for a finger or mouse press in the current
            /// frame.
            /// </summary>
            private UIOperator mUIOperator;


            #region Unity 初始化
            void Awake()
            {
                // Built in Awake so it exists before Start and Update use anything that depends on
                // it.
                mUIOperator = new UIOperator();
            }

            void OnEnable()
            {
                // A message that arrived while this component was disabled is flagged on
                // MBMessageManager, so the new-message badge is restored on enable.
                if (Singleton<MBMessageManager>.Instance.hasNewMessage)
                {
                    MessageBoxButton.transform.FindChild("new_sprite").gameObject.SetActive(true);
                }
            }

            void OnDisable()
            {
            }

            void OnDestroy()
            {
                // The network singletons outlive this scene, so the handlers are detached to keep
                // them from calling into a destroyed component. Chat and table-player data kept in
                // GameInfoManager are then cleared, and the static blind notice is dropped so a
                // later InitComponents takes its blinds from table or room info.
                RemoveNetEvents();
                Singleton<GameInfoManager>.Instance.ChatDataList.Clear();
                Singleton<GameInfoManager>.Instance.GamePlayersInTable.playerlist.Clear();
                Singleton<PlayerInfoManager>.Instance.IsInGameScene = false;
                GameRecordData.NewAddBlindsByTimeNtf = null;
            }

            // 网络事件绑定
            private void AddNetEvents()
            {
                // Called only once, from the sit-down handler when hasInitPayerData first turns
                // true. C# multicast events accept duplicate subscriptions, so a second call would
                // make every handler run twice per message.
                Singleton<NetworkAccessFacade>.Instance.EvtExchangeChipsNtfRsp += Instance_EvtExchangeChipsNtf; //收到换筹码成功消息
                Singleton<NetworkAccessFacade>.Instance.EvtExchangeChipsErrRsp += Instance_EvtExchangeChipsErrRsp; //换筹码失败
                Singleton<NetworkAccessFacade>.Instance.EvtGameStartNtf += Instance_EvtGameStartNtf; //游戏开始
                Singleton<NetworkAccessFacade>.Instance.EvtPlayerActionNtf += Instance_EvtPlayerActionNtf; //接收玩家动作
                Singleton<NetworkAccessFacade>.Instance.EvtLeaveTableNtf += Instance_EvtLeaveTableNtf;
                Singleton<NetworkAccessFacade>.Instance.EvtStandUpNtf += Instance_EvtStandUpNtf; //玩家站起来的消息
                Singleton<NetworkAccessFacade>.Instance.EvtSitDownNtf += Instance_EvtSitDownNtf; //玩家坐下的消息
                Singleton<NetworkAccessFacade>.Instance.EvtShowHandCardsNtf += Instance_EvtShowHandCardsNtf; //玩家亮牌消息
                Singleton<NetworkAccessFacade>.Instance.EvtBoardCardsNtf += Instance_EvtBoardCardsNtf;
                Singleton<NetworkAccessFacade>.Instance.EvtGamePotNtf += Instance_EvtGamePotNtf; //游戏奖池信息通知消息,此消息是一个阶段
                Singleton<NetworkAccessFacade>.Instance.EvtGameResultNtf += Instance_EvtGameResultNtf; //游戏结果通知
                Singleton<NetworkAccessFacade>.Instance.EvtPlayerActiveReq += Instance_EvtPlayerActiveReq; //服务器通知客户端操作
                Singleton<NetworkAccessFacade>.Instance.EvtLeaveRoomNtf += Instance_EvtLeaveRoomNtf; //离开房间通知
                Singleton<EventBindingManager>.Instance.EvtRecvNewChatNtf += Instance_EvtRecvNewChatNtf;  //收到新的的聊天消息
                Singleton<NetworkAccessFacade>.Instance.EvtBuyItemAck += Instance_EvtBuyItemAck; //消息模块购买筹码失败
                Singleton<NetworkAccessFacade>.Instance.EvtQueryUserInfoAck += Instance_EvtQueryUserInfoAck; //查看玩家的信息
                Singleton<NetworkAccessFacade>.Instance.EvtAddBlindsByTimeNtf += Instance_EvtAddBlindsByTimeNtf;
                Singleton<NetworkAccessFacade>.Instance.EvtPlayerRankResultNtf += Instance_EvtPlayerRankResultNtf;
                Singleton<NetworkAccessFacade>.Instance.EvtSNGGameEndNtf += Instance_EvtSNGGameEndNtf;
                Singleton<NetworkAccessFacade>.Instance.EvtEmotionNtf += Instance_EvtEmotionNtf; //表情通知
                Singleton<NetworkAccessFacade>.Instance.EvtPresentChipNtf += Instance_EvtPresentChipNtf; //送筹码通知
                Singleton<NetworkAccessFacade>.Instance.EvtNotifyHandTypeNtf += Instance_EvtNotifyHandTypeNtf; //拥有牌的信息通知
                Singleton<EventBindingManager>.Instance.EvtGlobalUserInfoChanged += Instance_EvtGlobalUserInfoChanged; //代表用户UserInfo中的数据发生了改变
                Singleton<NetworkAccessFacade>.Instance.EvtChangeTableMasterNtf += Instacne_EvtChangeTableMasterNtf;
                Singleton<NetworkAccessFacade>.Instance.EvtInviteUserNtf += Instance_EvtInviteUserNtf;
                // Logs the local seat at the moment the events are bound, which ties later handler
                // logs to the seat known then.
                Singleton<CSysLog>.Instance.Write(SysLogLevel.INFO, "游戏场景完成网络事件绑定===" + Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat);
                
            }

            // 网络事件解除绑定
            private void RemoveNetEvents()
            {
                // Mirrors AddNetEvents handler for handler. Removing a delegate that is not
                // subscribed does nothing, so this is also called from the stand-up handler and
                // again from OnDestroy without harm.
                Singleton<NetworkAccessFacade>.Instance.EvtExchangeChipsNtfRsp -= Instance_EvtExchangeChipsNtf; //收到换筹码成功消息
                Singleton<NetworkAccessFacade>.Instance.EvtExchangeChipsErrRsp -= Instance_EvtExchangeChipsErrRsp; //换筹码失败	
                Singleton<NetworkAccessFacade>.Instance.EvtGameStartNtf -= Instance_EvtGameStartNtf; //游戏开始
                Singleton<NetworkAccessFacade>.Instance.EvtPlayerActionNtf -= Instance_EvtPlayerActionNtf; //接收玩家动作	
                Singleton<NetworkAccessFacade>.Instance.EvtLeaveTableNtf -= Instance_EvtLeaveTableNtf;
                Singleton<NetworkAccessFacade>.Instance.EvtStandUpNtf -= Instance_EvtStandUpNtf; //玩家站起来的消息
                Singleton<NetworkAccessFacade>.Instance.EvtSitDownNtf -= Instance_EvtSitDownNtf; //玩家坐下的消息	
                Singleton<NetworkAccessFacade>.Instance.EvtShowHandCardsNtf -= Instance_EvtShowHandCardsNtf; //玩家亮牌消息
                Singleton<NetworkAccessFacade>.Instance.EvtBoardCardsNtf -= Instance_EvtBoardCardsNtf; //一次发牌ntf中下张牌显示	
                Singleton<NetworkAccessFacade>.Instance.EvtGamePotNtf -= Instance_EvtGamePotNtf; //游戏奖池信息通知消息,此消息是一个阶段
                Singleton<NetworkAccessFacade>.Instance.EvtGameResultNtf -= Instance_EvtGameResultNtf; //游戏结果通知	
                Singleton<NetworkAccessFacade>.Instance.EvtPlayerActiveReq -= Instance_EvtPlayerActiveReq; //服务器通知客户端操作
                Singleton<NetworkAccessFacade>.Instance.EvtLeaveRoomNtf -= Instance_EvtLeaveRoomNtf; //离开房间通知
                Singleton<EventBindingManager>.Instance.EvtRecvNewChatNtf -= Instance_EvtRecvNewChatNtf;  //收到新的的聊天消息
                Singleton<NetworkAccessFacade>.Instance.EvtBuyItemAck -= Instance_EvtBuyItemAck; //消息模块购买筹码失败
                Singleton<NetworkAccessFacade>.Instance.EvtQueryUserInfoAck -= Instance_EvtQueryUserInfoAck; //查看玩家的信息
                Singleton<NetworkAccessFacade>.Instance.EvtAddBlindsByTimeNtf -= Instance_EvtAddBlindsByTimeNtf;
                Singleton<NetworkAccessFacade>.Instance.EvtPlayerRankResultNtf -= Instance_EvtPlayerRankResultNtf;
                Singleton<NetworkAccessFacade>.Instance.EvtSNGGameEndNtf -= Instance_EvtSNGGameEndNtf;
                Singleton<NetworkAccessFacade>.Instance.EvtEmotionNtf -= Instance_EvtEmotionNtf;
                Singleton<NetworkAccessFacade>.Instance.EvtPresentChipNtf -= Instance_EvtPresentChipNtf; //送筹码通知
                Singleton<NetworkAccessFacade>.Instance.EvtNotifyHandTypeNtf -= Instance_EvtNotifyHandTypeNtf; //拥有牌的信息通知
                Singleton<EventBindingManager>.Instance.EvtGlobalUserInfoChanged -= Instance_EvtGlobalUserInfoChanged;
                Singleton<NetworkAccessFacade>.Instance.EvtChangeTableMasterNtf -= Instacne_EvtChangeTableMasterNtf;
                Singleton<NetworkAccessFacade>.Instance.EvtInviteUserNtf -= Instance_EvtInviteUserNtf;
            }

            void Start()
            {
                // The buffer must exist before Update calls CheckBufferMsg and before any sit-down
                // or leave handler reads MsgBufferRecord.Count.
                MsgBufferRecord = new List<Dictionary<int, byte[]>>();
                // InitComponents finds mGlobalBackgroud, and AddBtnEvents attaches a click handler
                // to it, so the two calls must stay in this order.
                InitComponents();
                AddBtnEvents();
            }

            // Update is called once per frame
            void Update()
            {
                UpdateTimeLabel();
                // Only compared with zero below, so it keeps falling without bound once passed.
                ChangeTableWaitTime -= Time.deltaTime;
                // Until the first sit-down has been applied, each frame tries to start from data
                // left in GameInfoManager by the previous scene: a reconnect snapshot takes
                // precedence over a plain sit-down list, and nothing happens while both are
                // missing.
                if (!hasInitPayerData && ChangeTableWaitTime < 0)//换桌的等待时间
                {
                    if (Singleton<GameInfoManager>.Instance.gameSnapshotNtf != null)
                    {
                        InitGameSnapshotNtf();
                    }
                    else 
                    {
                        if (Singleton<GameInfoManager>.Instance.SitDownPlayersInTable != null)
                        {
                            InitGameData();
                        }
                    }
                }
                // At most one buffered message is replayed per frame, and only while no deal or
                // settlement animation holds beginRecordMsg.
                if (!beginRecordMsg)
                {
                    CheckBufferMsg();
                }
            }

            /// <summary>
            /// 切到后台的时候，关闭掉玩家的角色图片纹理
            /// </summary>
            /// <param name="pauseStatus"></param>
            void OnApplicationPause(bool pauseStatus)
            {
                // Only going to background is handled; coming back does not re-enable the texture
                // here.
                if (pauseStatus)
                {
                    SelfRoleImageTextureGo.SetActive(false);
                }
            }

            // 更新时间UILabel
            private void UpdateTimeLabel()
            {
                // The label is rewritten only when the minute changes, and both fields are
                // zero-padded; for example 9:05 becomes "09 : 05".
                DateTime lastTime = DateTime.Now;
                int currentminute = lastTime.Minute;
                if (currentminute != mBackupMinute)
                {
                    TimeLabel.text = string.Format("{0:D2} : {1:D2}", lastTime.Hour, currentminute);
                    mBackupMinute = currentminute;
                }
            }

            // 检查玩家是否在游戏中
            private bool CheckPlayerIsInGame()
            {
                // True only when the local seat has a GamePlayer in STATE_IN_GAMING;
                // OnExitRoomButtonClick uses it to decide whether leaving needs a confirmation.
                GamePlayer gamePlayer = GetGamePlayerBySeatID(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat);
                if (null != gamePlayer && gamePlayer.gamePlayerState == GamePlayer.GamePlayerState.STATE_IN_GAMING)
                {
                    return true;
                }
                return false;
            }

            //检查玩家是否按下点击玩家信息
            private void CheckClickPlayer()
            {
                // Stops when there is no press this frame or a popup's background collider is
                // showing; otherwise it raycasts from the main camera against the "3dplayer" layer
                // only.
                if (!mUIOperator.CheckFingerDown())
                {
                    return;
                }

                if (PopPanelBackGroundCollider.activeInHierarchy)
                {
                    return;
                }

                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, Mathf.Infinity, LayerMask.GetMask("3dplayer")))
                {
                }
            }

            /// <summary>
            /// 初始化游戏场景中所有的UI   控件,
            /// </summary>
            private void InitComponents()
            {
                // The five seat anchors are shifted before any player is attached to them, so
                // players created later appear at the adapted positions.
                AdapteFivePlayerInfoPos();
                GamePlayerList = new List<GamePlayer>();
                mGameData = new GameRecordData();
                // The hand-type panel stays hidden until NotifyHandTypeNtf arrives, and
                // GameUIOverClear hides it again after each hand.
                PaixingButton.transform.parent.gameObject.SetActive(false);
                SetTaskStateInfo();
                // Blind text source in priority order: pending SNG blinds from the static
                // GameRecordData.NewAddBlindsByTimeNtf, then the custom table's blinds, then the
                // room's base data.
                if (GameRecordData.NewAddBlindsByTimeNtf != null)
                {
                    mGameData.RefreshNewBlinds();
                    SetTableRoomInfoText(Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(mGameData.SngCurrentSbChips), Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(mGameData.SngCurrentBbChips));
                }
                else if (Singleton<PlayerInfoManager>.Instance.CustomTableInfo != null)
                {
                    SetTableRoomInfoText(Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(Singleton<PlayerInfoManager>.Instance.CustomTableInfo.sbchips), Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(Singleton<PlayerInfoManager>.Instance.CustomTableInfo.bbchips));
                }
                else
                {
                    SetTableRoomInfoText(Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(Singleton<GameInfoManager>.Instance.RoomInfo.basedata.sbchips), Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(Singleton<GameInfoManager>.Instance.RoomInfo.basedata.bbchips));
                }
                // Found here rather than assigned in the inspector; AddBtnEvents depends on it
                // being set.
                mGlobalBackgroud = transform.Find("backgroud_sprite").gameObject;
                SelfPokerWidget.SetActive(false);
                FollowButton.gameObject.SetActive(false);
                FillingButton.gameObject.SetActive(false);
                CoverButton.gameObject.SetActive(false);
                FillingSlider.gameObject.SetActive(false);
                WaitGameGo.SetActive(true);
                mTopActiveWidget = transform.Find("top_widget/top_active_widget").gameObject;
                mLeftActiveWidget = transform.Find("top_widget/left_top_sprite").gameObject;
                // SNG rooms hide the collapsible menu and show the SNG exit group. Other rooms
                // show the menu but start it retracted: the top widget is pushed up by 1000 and
                // the left one moved 700 to the left, so the first press of ControlLeftTopButton
                // sees y above 100 and slides it in.
                if (Singleton<GameInfoManager>.Instance.RoomInfo != null && Singleton<GameInfoManager>.Instance.RoomInfo.sngdata != null)
                {
                    ControlLeftTopButton.gameObject.SetActive(false);
                    mTopActiveWidget.SetActive(false);
                    mLeftActiveWidget.SetActive(false);
                    SngPlayerSaikuangButton.SetActive(false);
                    SngExitButton.transform.parent.gameObject.SetActive(true);
                }
                else
                {
                    SngExitButton.transform.parent.gameObject.SetActive(false);
                    ControlLeftTopButton.gameObject.SetActive(true);
                    mTopActiveWidget.SetActive(true);
                    mLeftActiveWidget.SetActive(true);
                    mTopActiveWidget.transform.localPosition = new Vector3(mTopActiveWidget.transform.localPosition.x, mTopActiveWidget.transform.localPosition.y + 1000, mTopActiveWidget.transform.localPosition.z);
                    mLeftActiveWidget.transform.localPosition = new Vector3(mLeftActiveWidget.transform.localPosition.x - 700, mLeftActiveWidget.transform.localPosition.y, mLeftActiveWidget.transform.localPosition.z);
                }
                // On a custom table, changing table is disabled and the settings button is shown
                // only when the table master name equals the player's own displayname.
                if (Singleton<PlayerInfoManager>.Instance.CustomTableInfo != null)
                {
                    ChangeTableButton.GetComponent<UIButton>().isEnabled = false;
                    RoomSettingButton.SetActive(Singleton<PlayerInfoManager>.Instance.CustomTableInfo.master.Equals(Singleton<PlayerInfoManager>.Instance.UserInfo.displayname));
                }
                else
                {
                    RoomSettingButton.SetActive(false);
                }

                // Each object along the chain is null-checked; the headsup button is hidden only
                // when the recorded SNG info says all videos are unlocked.
                if (Singleton<GameInfoManager>.Instance.QueryHeadsUpInfoAckRecord != null && Singleton<GameInfoManager>.Instance.QueryHeadsUpInfoAckRecord.sng != null && Singleton<GameInfoManager>.Instance.QueryHeadsUpInfoAckRecord.sng.all_video_unlocked)
                {
                    HeadsupButton.SetActive(false);
                }
            }

            /// <summary>
            /// 首次进入游戏场景，下方五个玩家的位置自适应
            /// </summary>
            private void AdapteFivePlayerInfoPos()
            {
                // percent runs from 0 at normalAspect to 1 at min4_3Aspect and scales every offset
                // below. Example: 1920×1080 gives aspect 1.7778, diffpar about 0.0009 and percent
                // about 0.002, so nearly no shift; 1024×768 gives aspect 1.3333 and diffpar 0.4453
                // over the range 0.4446, so percent is 1.0016, clamped to 1 and the full offsets
                // apply.
                float aspect = (float)Screen.width / (float)Screen.height;

                float normalAspect = 1.7786666f;

                float min4_3Aspect = 1.334f;

                float diffpar = normalAspect - aspect;

                float percent = diffpar / (normalAspect - min4_3Aspect);

                // Screens wider than normalAspect give a negative percent, clamped to 0 so the
                // layout is never pushed the other way.
                if (percent < 0)
                {
                    percent = 0;
                }
                if (percent > 1)
                {
                    percent = 1;
                }
                // Per-seat horizontal offsets at full percent; the outer seats move the most and
                // the middle seat does not move.
                float FirPos1DeltePixl = -125;
                float FirPos2DeltePixl = -70;
                float FirPos3DeltePixl = 0;
                float FirPos4DeltePixl = 60;
                float FirPos5DeltePixl = 150;

                //下方的控制头像的东西也会有差距
                float yDown = 40;

                // The info anchors move in both x and y, while the click colliders below move only
                // in x, so both stay lined up horizontally.
                FivePlayerInfoPoint[0].transform.localPosition = new Vector3(FivePlayerInfoPoint[0].transform.localPosition.x + FirPos1DeltePixl * percent, FivePlayerInfoPoint[0].transform.localPosition.y + yDown * percent, FivePlayerInfoPoint[0].transform.localPosition.z);
                FivePlayerInfoPoint[1].transform.localPosition = new Vector3(FivePlayerInfoPoint[1].transform.localPosition.x + FirPos2DeltePixl * percent, FivePlayerInfoPoint[1].transform.localPosition.y + yDown * percent, FivePlayerInfoPoint[1].transform.localPosition.z);
                FivePlayerInfoPoint[2].transform.localPosition = new Vector3(FivePlayerInfoPoint[2].transform.localPosition.x + FirPos3DeltePixl * percent, FivePlayerInfoPoint[2].transform.localPosition.y + yDown * percent, FivePlayerInfoPoint[2].transform.localPosition.z);
                FivePlayerInfoPoint[3].transform.localPosition = new Vector3(FivePlayerInfoPoint[3].transform.localPosition.x + FirPos4DeltePixl * percent, FivePlayerInfoPoint[3].transform.localPosition.y + yDown * percent, FivePlayerInfoPoint[3].transform.localPosition.z);
                FivePlayerInfoPoint[4].transform.localPosition = new Vector3(FivePlayerInfoPoint[4].transform.localPosition.x + FirPos5DeltePixl * percent, FivePlayerInfoPoint[4].transform.localPosition.y + yDown * percent, FivePlayerInfoPoint[4].transform.localPosition.z);

                FivePlayerBoxcolliderBtn[0].transform.localPosition = new Vector3(FivePlayerBoxcolliderBtn[0].transform.localPosition.x + FirPos1DeltePixl * percent, FivePlayerBoxcolliderBtn[0].transform.localPosition.y, FivePlayerBoxcolliderBtn[0].transform.localPosition.z);
                FivePlayerBoxcolliderBtn[1].transform.localPosition = new Vector3(FivePlayerBoxcolliderBtn[1].transform.localPosition.x + FirPos2DeltePixl * percent, FivePlayerBoxcolliderBtn[1].transform.localPosition.y, FivePlayerBoxcolliderBtn[1].transform.localPosition.z);
                FivePlayerBoxcolliderBtn[2].transform.localPosition = new Vector3(FivePlayerBoxcolliderBtn[2].transform.localPosition.x + FirPos3DeltePixl * percent, FivePlayerBoxcolliderBtn[2].transform.localPosition.y, FivePlayerBoxcolliderBtn[2].transform.localPosition.z);
                FivePlayerBoxcolliderBtn[3].transform.localPosition = new Vector3(FivePlayerBoxcolliderBtn[3].transform.localPosition.x + FirPos4DeltePixl * percent, FivePlayerBoxcolliderBtn[3].transform.localPosition.y, FivePlayerBoxcolliderBtn[3].transform.localPosition.z);
                FivePlayerBoxcolliderBtn[4].transform.localPosition = new Vector3(FivePlayerBoxcolliderBtn[4].transform.localPosition.x + FirPos5DeltePixl * percent, FivePlayerBoxcolliderBtn[4].transform.localPosition.y, FivePlayerBoxcolliderBtn[4].transform.localPosition.z);
            }

            /// <summary>
            /// 进入游戏场景，初始化其他玩家各种信息与几人情况一致。
            /// </summary>
            private void InitGameData()
            {
                // The stored sit-down list goes through the same handler as a live notice, then
                // the stored game start, if any, does too. Each is nulled after use so the next
                // call cannot apply it a second time.
                if (Singleton<GameInfoManager>.Instance.SitDownPlayersInTable != null)
                {
                    Instance_EvtSitDownNtf(Singleton<GameInfoManager>.Instance.SitDownPlayersInTable);
                    Singleton<GameInfoManager>.Instance.SitDownPlayersInTable = null;
                    if (Singleton<GameInfoManager>.Instance.gameStartNtf != null)
                    {
                        Instance_EvtGameStartNtf(Singleton<GameInfoManager>.Instance.gameStartNtf);
                        Singleton<GameInfoManager>.Instance.gameStartNtf = null;
                    }
                }
            }

            /// <summary>
            /// 断线重连后初始化其他游戏快照
            /// </summary>
            private void InitGameSnapshotNtf()
            {
                // InitGameData must run first: it creates the GamePlayer objects that the per-seat
                // snapshot lookups below need.
                InitGameData();
                for (int i = 0; i < Singleton<GameInfoManager>.Instance.gameSnapshotNtf.players.Count; i++)
                {
                    GamePlayer gamePlayer = GetGamePlayerBySeatID(Singleton<GameInfoManager>.Instance.gameSnapshotNtf.players[i].info.seat);
                    if (null != gamePlayer)
                    {
                        // Seats whose snapshot state is In or AllIn show their cards on the table,
                        // and every other seat has them hidden.
                        gamePlayer.UpdateGameSnapshotNtf(Singleton<GameInfoManager>.Instance.gameSnapshotNtf.players[i]);
                        //设置特定玩家手牌
                        if (Singleton<GameInfoManager>.Instance.gameSnapshotNtf.players[i].state == GameSnapshotNtf.StateType.State_In ||
                            Singleton<GameInfoManager>.Instance.gameSnapshotNtf.players[i].state == GameSnapshotNtf.StateType.State_AllIn)
                        {
                            GameSceneControl.SetPlayerHandPokerActive(gamePlayer.PlayerInfo.seat, true);
                        }
                        else
                        {
                            GameSceneControl.SetPlayerHandPokerActive(gamePlayer.PlayerInfo.seat, false);
                        }
                        // For the local seat, changing table is disabled while the player is still
                        // in the hand and enabled otherwise.
                        if (gamePlayer.PlayerInfo.seat == Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat)
                        {
                            if (Singleton<GameInfoManager>.Instance.gameSnapshotNtf.players[i].state == GameSnapshotNtf.StateType.State_In || Singleton<GameInfoManager>.Instance.gameSnapshotNtf.players[i].state == GameSnapshotNtf.StateType.State_AllIn)
                            {
                                SetChangeTableBtnActive(false);
                            }
                            else
                            {
                                SetChangeTableBtnActive(true);
                            }
                        }
                    }
                    else
                    {
                        Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, "InitGameSnapshotNtf  null seat="
                            + Singleton<GameInfoManager>.Instance.gameSnapshotNtf.players[i].info.seat);
                    }
                }
                // MaxChipsZhuRecord is taken from the snapshot's round bets before any pending
                // request is replayed, so the call amount shown on the buttons matches the current
                // round.
                SetZhuangjiaDIcon(Singleton<GameInfoManager>.Instance.gameSnapshotNtf.dealer);
                MaxChipsZhuRecord = Singleton<GameInfoManager>.Instance.gameSnapshotNtf.roundchips;
                GamePlayer conPlayer = GetGamePlayerBySeatID(Singleton<GameInfoManager>.Instance.gameSnapshotNtf.activeseat);
                // A pending turn is replayed only when the active seat is the local seat and the
                // snapshot carries the request; otherwise the buttons stay hidden.
                if (Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat == Singleton<GameInfoManager>.Instance.gameSnapshotNtf.activeseat && Singleton<GameInfoManager>.Instance.gameSnapshotNtf.req != null)
                {
                    Instance_EvtPlayerActiveReq(Singleton<GameInfoManager>.Instance.gameSnapshotNtf.req);
                }
                //设置自己手牌
                if (Singleton<GameInfoManager>.Instance.gameSnapshotNtf.handcards != null && Singleton<GameInfoManager>.Instance.gameSnapshotNtf.handcards.Count == 2)
                {
                    GamePlayer gameSelfPlayer = GetGamePlayerBySeatID(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat);
                    gameSelfPlayer.SetSelfTwoHandsPoker(Singleton<GameInfoManager>.Instance.gameSnapshotNtf.handcards);
                }
                UpdateGamePotUIInfo(Singleton<GameInfoManager>.Instance.gameSnapshotNtf.gamepot);
                //如果有公共牌，设置之
                GameSceneControl.AddGameSnapshotNtfFanPai(Singleton<GameInfoManager>.Instance.gameSnapshotNtf.boardcards);
                // Cleared so Update does not take the snapshot path again.
                Singleton<GameInfoManager>.Instance.gameSnapshotNtf = null;
                WaitGameGo.SetActive(false);
                // Board-card and result notices that arrived while the scene was loading are
                // applied after the snapshot, board first, then result, and each is nulled after
                // use.
                if (Singleton<GameInfoManager>.Instance.boardCardsNtf != null)
                {
                    Instance_EvtBoardCardsNtf(Singleton<GameInfoManager>.Instance.boardCardsNtf);
                    Singleton<GameInfoManager>.Instance.boardCardsNtf = null;
                }
                if (Singleton<GameInfoManager>.Instance.gameResultNtf != null)
                {
                    Instance_EvtGameResultNtf(Singleton<GameInfoManager>.Instance.gameResultNtf);
                    Singleton<GameInfoManager>.Instance.gameResultNtf = null;
                }
            }

            /// <summary>
            /// 添加事件绑定
            /// </summary>
            private void AddBtnEvents()
            {
                // The slider's onChange calls OnFillingSliderChanged on every value change,
                // including the changes made in code by OnFillingButtoClick and by
                // OnFillingSliderChanged itself.
                EventDelegate mOnChange = new EventDelegate(OnFillingSliderChanged);
                FillingSlider.onChange.Add(mOnChange);
                UIEventListener.Get(FillingButton.gameObject).onClick = OnFillingButtoClick;
                UIEventListener.Get(SureFillingButton.gameObject).onClick = OnSureFillingButtonClick; //确认加注
                UIEventListener.Get(FollowButton.gameObject).onClick = OnFollowButtonClick;
                UIEventListener.Get(CheckUpCardButton.gameObject).onClick = OnCheckUpCardButtonClick;
                UIEventListener.Get(AllInButton.gameObject).onClick = OnAllInButtonClick;
                UIEventListener.Get(CoverButton.gameObject).onClick = OnCoverButtonClick;
                UIEventListener.Get(ChatButton.gameObject).onClick = OnChatButtonClick;
                UIEventListener.Get(TaskButton.gameObject).onClick = OnTaskButtonClick;
                UIEventListener.Get(SupplementButton.gameObject).onClick = OnSupplementButtClick;
                UIEventListener.Get(ExitRoomButton.gameObject).onClick = OnExitRoomButtonClick;
                UIEventListener.Get(ChangeTableButton.gameObject).onClick = OnChangeTableButtonClick;
                UIEventListener.Get(HelpButton.gameObject).onClick = OnHelpButtonClick;
                UIEventListener.Get(ControlLeftTopButton.gameObject).onClick = OnControlLeftTopButtonClick;
                UIEventListener.Get(mGlobalBackgroud).onClick = OnBackgroudSpriteClick;
                UIEventListener.Get(LiangPaiButton.gameObject).onClick = OnLiangPaiButtonClick;
                UIEventListener.Get(SelfRoleImageTextureGo).onClick = OnSelfRoleImageTextureGoClick; //点击自己查看个人信息
                UIEventListener.Get(SngExitButton).onClick = OnSngExitButtonClick;  //退出SNG比赛
                UIEventListener.Get(SngPlayerSaikuangButton).onClick = OnSngPlayerSaikuangButtononClick; //SNG赛况
                // All five pre-action buttons share one handler, which tells them apart by
                // comparing object references.
                UIEventListener.Get(CheckUpPreButton).onClick = OnPrOperationButtonClick; //看牌 弃牌 预操作的按钮
                UIEventListener.Get(FollowPreButton).onClick = OnPrOperationButtonClick;
                UIEventListener.Get(CoverPreButton).onClick = OnPrOperationButtonClick;
                UIEventListener.Get(FollowAllPreButton).onClick = OnPrOperationButtonClick;
                UIEventListener.Get(LiangpaiPreButton).onClick = OnPrOperationButtonClick;
                UIEventListener.Get(PaixingButton).onClick = OnPaixingButtonClick; //牌型展示
                UIEventListener.Get(HeadsupButton).onClick = OnHeadsupButtonClick;
                UIEventListener.Get(RoomSettingButton).onClick = OnRoomSettingButtonClick;
                UIEventListener.Get(MessageBoxButton).onClick = OnMessageButtonClick;
             
                // Each collider's click handler uses the collider's name, set to the seated
                // player's displayname at sit-down.
                for (int i = 0; i < FivePlayerBoxcolliderBtn.Count; i++)
                {
                    UIEventListener.Get(FivePlayerBoxcolliderBtn[i]).onClick = OnOtherPlayerBtnClick;
                }
                // onPress on the slider cursor fires on press and on release; only the release
                // (press == false) confirms the raise.
                GameObject cursorSpriteSliderGo = FillingSlider.transform.FindChild("cursor_sprite").gameObject;
                UIEventListener.Get(cursorSpriteSliderGo).onPress = OnSliderBtnPress;

                //游戏场景没有换筹码按钮,只有快速补充筹码按钮
            }
            #endregion  

            #region 网络事件处理
            // 换筹码成功后的ntf消息,该消息会通知桌子所有玩家,做统一处理
            private void Instance_EvtExchangeChipsNtf(game.ExchangeChipsNtf ntf)
            {
                // Updates the stack of whichever player exchanged chips. Only the local player
                // also gets a tip, whose message is filled with the exchanged chips and the
                // remaining coin through the format callback.
                GamePlayer gamePlayer = GetGamePlayerByDisplayName(ntf.displayname);
                if (null != gamePlayer)
                {
                    gamePlayer.PlayerInfo.chips = ntf.totalchips;
                    gamePlayer.UpdatePlayerCoinNum();
                    if (gamePlayer.PlayerInfo.seat == Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat)
                    {
                        // 当前是领取破产筹码 还是 当前普通的换筹码
                        string ChipsStr = Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(ntf.chips);
                        string leftCoinStr = Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(ntf.leftcoin);
                        Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(RequestType.RequestType_ExChangeChips, ntf.type, null, null, (msg) =>
                        {
                            return string.Format(msg, ChipsStr, leftCoinStr);
                        });
                    }
                }
                // Sit-down notices still waiting in the buffer are rewritten with the new total,
                // so a replay does not bring back the old stack. Only playerlist[0] is compared,
                // and every buffered sit-down entry is re-serialized whether or not it changed.
                for (int i = 0; i < MsgBufferRecord.Count; i++)
                {
                    if (MsgBufferRecord[i].ContainsKey(11006))
                    {
                        int key = 11006;
                        byte[] SitDownBuffer = MsgBufferRecord[i][key];
                        SitDownNtf sitdownNtf = UtilNet.DeserializeNetMsg<SitDownNtf>(SitDownBuffer);
                        if (ntf.displayname == sitdownNtf.playerlist[0].displayname)
                        {
                            sitdownNtf.playerlist[0].chips = ntf.totalchips;
                        }
                        MsgBufferRecord[i][key] = UtilNet.SerializeNetMsg<SitDownNtf>(sitdownNtf);
                    }
                }
            }

            // 换筹码失败
            private void Instance_EvtExchangeChipsErrRsp(game.ExchangeChipsAck rsp)
            {
                // Success, Failure and Exchanged show their configured tip, NotSatisfied shows
                // nothing, and OverMax fills the message with the room's maxtakechips.
                if (rsp.result == ExchangeChipsAck.ResultType.Success)
                {
                    Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(RequestType.RequestType_ExChangeChipsAck, rsp.result, null, null);
                }
                else if (rsp.result == ExchangeChipsAck.ResultType.Failure)
                {
                    Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(RequestType.RequestType_ExChangeChipsAck, rsp.result, null, null);
                }
                else if (rsp.result == ExchangeChipsAck.ResultType.NotSatisfied)
                {
                    //请求的筹码以及用户金币不满足真实资源兑换条件
                }
                else if (rsp.result == ExchangeChipsAck.ResultType.OverMax)
                {
                    //超过单次最大领取金币数   需要bet的最大
                    Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(RequestType.RequestType_ExChangeChipsAck, rsp.result, null, null, (msg) => 
                    {
                        return string.Format(msg, Singleton<GameInfoManager>.Instance.RoomInfo.basedata.maxtakechips);
                    });
                }
                else if (rsp.result == ExchangeChipsAck.ResultType.Exchanged)
                {
                    //今日已经兑换过筹码  肯定已经绑定过了
                    Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(RequestType.RequestType_ExChangeChipsAck, rsp.result, null, null);
                }
            }

            // 游戏开始
            private void Instance_EvtGameStartNtf(game.GameStartNtf ntf)
            {
                // The previous hand's UI and scene are cleared first. beginRecordMsg is set here
                // and cleared at the end of BeginFapaiAnimation, so sit and leave notices during
                // the deal are buffered.
                GameUIOverClear();
                GameSceneControl.GameSceneOverClear();
                WaitGameGo.SetActive(false);
                beginRecordMsg = true;
                // In SNG the player-count label shows the number of seats dealt in. The first hand
                // shows the blind-keep tip and records that count; later hands refresh the blind
                // text from mGameData.
                if (Singleton<GameInfoManager>.Instance.RoomInfo.sngdata != null)
                {
                    SngPlayerSaikuangButton.SetActive(true);
                    GameObject sngPlayerSaikuangGo = SngPlayerSaikuangButton.transform.FindChild("label").gameObject;
                    UILabel sngPlayerSaikuangLabel = sngPlayerSaikuangGo.transform.GetComponent<UILabel>();
                    sngPlayerSaikuangLabel.text = String.Format("{0}", ntf.playerlist.Count);
                    if (mGameData.SngFristStartGame)
                    {
                        Singleton<ShowTipsManager>.Instance.ShowTopTipsMsgBox(Singleton<ConfigTxtManager>.Instance.getTxtById((int)TipsType.BLIND_KEEP_LEVEL));
                        mGameData.SngFristStartGame = false;
                        mGameData.SngGamingPlayerCount = ntf.playerlist.Count;
                    }
                    else
                    {
                        SetTableRoomInfoText(Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(mGameData.SngCurrentSbChips), Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(mGameData.SngCurrentBbChips));
                    }
                }

                SetZhuangjiaDIcon(ntf.dealer);

                // Builds the deal order: dealer, small blind and big blind, each added once (the
                // Contains checks cover seats that coincide), then the other seats numbered above
                // the big blind in ascending order, then those below it. Example: dealer 2, sb 3,
                // bb 4 and seats 0 to 5 give [2, 3, 4, 5, 0, 1]. SortedList keeps keys ascending,
                // and its Add throws if the same seat is listed twice.
                List<int> ActiveSeatId = new List<int>();
                ActiveSeatId.Add(ntf.dealer);
                if (!ActiveSeatId.Contains(ntf.sbseat))
                {
                    ActiveSeatId.Add(ntf.sbseat);
                }
                if (!ActiveSeatId.Contains(ntf.bbseat))
                {
                    ActiveSeatId.Add(ntf.bbseat);
                }
                SortedList<int, int> LowBuQueList = new SortedList<int, int>();
                SortedList<int, int> HighBuQueList = new SortedList<int, int>();
                for (int i = 0; i < ntf.playerlist.Count; i++)
                {
                    if (ntf.playerlist[i].seat != ntf.dealer && ntf.playerlist[i].seat != ntf.sbseat && ntf.playerlist[i].seat != ntf.bbseat)
                    {
                        if (ntf.playerlist[i].seat > ntf.bbseat)
                        {
                            LowBuQueList.Add(ntf.playerlist[i].seat, ntf.playerlist[i].seat);
                        }
                        else if (ntf.playerlist[i].seat < ntf.bbseat)
                        {
                            HighBuQueList.Add(ntf.playerlist[i].seat, ntf.playerlist[i].seat);
                        }
                       
                    }
                    // Every listed seat is marked in game, and the local player's change-table
                    // button is disabled for this hand.
                    GamePlayer haha = GetGamePlayerBySeatID(ntf.playerlist[i].seat);
                    haha.SetGamePlayerState(GamePlayer.GamePlayerState.STATE_IN_GAMING);
                    if (haha.PlayerInfo.seat == Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat)
                    {
                        SetChangeTableBtnActive(false);
                    }
                }
                foreach (KeyValuePair<int, int> pair in LowBuQueList)
                {
                    if (!ActiveSeatId.Contains(pair.Value))
                    {
                        ActiveSeatId.Add(pair.Value);
                    }
                }
                foreach (KeyValuePair<int, int> pair in HighBuQueList)
                {
                    if (!ActiveSeatId.Contains(pair.Value))
                    {
                        ActiveSeatId.Add(pair.Value);
                    }
                }
                //最大的筹码注数是大盲注
                AddZhuNum = ntf.bbchips;
                MaxChipsZhuRecord = ntf.bbchips;
                if (Singleton<GameInfoManager>.Instance.RoomInfo.sngdata != null)
                {
                    if (mGameData.SngCurrentBbChips > ntf.bbchips)
                    {
                        MaxChipsZhuRecord = mGameData.SngCurrentBbChips;
                    }
                }
                else
                {
                    if (Singleton<GameInfoManager>.Instance.RoomInfo.basedata.bbchips > ntf.bbchips)
                    {
                        MaxChipsZhuRecord = Singleton<GameInfoManager>.Instance.RoomInfo.basedata.bbchips;
                    }
                }
                // The coroutine runs the deal, posts the blinds and then sends the step-forward
                // request.
                StartCoroutine(BeginFapaiAnimation(ActiveSeatId, ntf));
            }

            // 玩家操作通知
            private void Instance_EvtPlayerActionNtf(game.PlayerActionNtf ntf)
            {
                // Only calls, raises and all-ins add to the pot total, by the notified chips;
                // checks and folds leave it unchanged.
                if (ntf.actiontype == game.PlayerActionType.PlayerAction_Call || ntf.actiontype == game.PlayerActionType.PlayerAction_Raise || ntf.actiontype == game.PlayerActionType.PlayerAction_AllIn)
                {
                    TotalBetCoinNum += ntf.chips;
                    UpdateBetTotalLabel();
                }
                GamePlayer gamePlayer = GetGamePlayerBySeatID(ntf.seat);
                gamePlayer.PlayerDoUIAction(ntf);
                // Tracks the stage high bet and the raise step, reading CurrentBetChips after
                // PlayerDoUIAction has run. Example: MaxChipsZhuRecord 100 and AddZhuNum 100; a
                // raise to 350 adds 250, at least 100, so AddZhuNum becomes 250 and the maximum
                // 350. A short all-in to 150 adds 50, under 100, so only the maximum moves to 150.
                if (gamePlayer.CurrentBetChips > MaxChipsZhuRecord)
                {
                    if (gamePlayer.CurrentBetChips - MaxChipsZhuRecord >= AddZhuNum)
                    {
                        AddZhuNum = gamePlayer.CurrentBetChips - MaxChipsZhuRecord;
                    }
                    MaxChipsZhuRecord = gamePlayer.CurrentBetChips;
                }
                // For the local player the stack comes from lefttotalchips and the action buttons
                // are hidden; a fold re-enables changing table.
                if (ntf.seat == Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat)
                {
                    Singleton<PlayerInfoManager>.Instance.PlayerInfo.chips = ntf.lefttotalchips;
                    SetSelfControlButtonActive(null);
                    if (ntf.actiontype == PlayerActionType.PlayerAction_Fold)
                    {
                        SetChangeTableBtnActive(true);
                    }
                }
                GamePlayer activePlayer = GetGamePlayerBySeatID(ntf.seat);
                string informationStr = null;
                // Each branch picks a sound and an action animation based on imagedata.modeltype.
                // UnityEngine.Random.Range(1, 3) on ints returns 1 or 2, so the follow-up
                // animation after a call plays about half the time.
                if (ntf.actiontype == game.PlayerActionType.PlayerAction_Check) //看牌通知
                {
                    MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(7);
                    if (activePlayer.PlayerInfo.imagedata.modeltype == 1)
                    {
                        informationStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(504);
                        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(8);
                    }
                    else
                    {
                        informationStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(5);
                        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(9);
                    }
                }
                else if (ntf.actiontype == game.PlayerActionType.PlayerAction_Raise) //加注通知
                {
                    MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(15);
                    if (activePlayer.PlayerInfo.imagedata.modeltype == 1)
                    {
                        informationStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(510);
                        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(13);
                    }
                    else
                    {
                        informationStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(11);
                        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(14);
                    }
                }
                else if (ntf.actiontype == game.PlayerActionType.PlayerAction_Call) //跟注通知
                {
                    MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(15);
                    if (activePlayer.PlayerInfo.imagedata.modeltype == 1)
                    {
                        informationStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(510);
                        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(5);
                    }
                    else
                    {
                        informationStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(11);
                        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(6);
                    }

                    int CheckAnimationRandomPlayid = UnityEngine.Random.Range(1, 3);
                    if (CheckAnimationRandomPlayid == 1)
                    {
                        string checkNextPlayStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(006);
                        if (activePlayer.PlayerInfo.ismale)
                        {
                            checkNextPlayStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(505);
                        }
                        activePlayer.SetCheckAnimationPlayNext(informationStr, checkNextPlayStr);
                    }

                }
                else if (ntf.actiontype == game.PlayerActionType.PlayerAction_AllIn) //allin通知
                {
                    MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(2);
                    if (activePlayer.PlayerInfo.imagedata.modeltype == 1)
                    {
                        informationStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(513);
                        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(3);
                    }
                    else
                    {
                        informationStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(14);
                        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(4);
                    }

                    // After an all-in effect, every other player plays a reaction animation with
                    // about one chance in two, the gender choosing which.
                    GameSceneControl.AddAllInEffectGo();
                    for (int i = 0; i < GamePlayerList.Count; i++)
                    {
                        if (GamePlayerList[i].PlayerInfo.seat != activePlayer.PlayerInfo.seat)
                        {
                            if (UnityEngine.Random.Range(1, 3) == 1)
                            {
                                string checkNextPlayStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(018);
                                if (GamePlayerList[i].PlayerInfo.ismale)
                                {
                                    checkNextPlayStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(516);
                                }
                                GamePlayerList[i].PlayAnimation(checkNextPlayStr);
                            }
                        }
                    }
                }
                else if (ntf.actiontype == game.PlayerActionType.PlayerAction_Fold) //弃牌通知
                {
                    // A fold hides that seat's cards on the table before the animation plays.
                    GameSceneControl.SetPlayerHandPokerActive(activePlayer.PlayerInfo.seat, false);
                    MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(10);
                    if (activePlayer.PlayerInfo.imagedata.modeltype == 1)
                    {
                        informationStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(511);
                        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(11);
                    }
                    else
                    {
                        informationStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(12);
                        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(12);
                    }
                }
                // informationStr stays null for action types not handled above, and is passed to
                // PlayAnimation as is.
                activePlayer.PlayAnimation(informationStr);
                // Runs the pre-action bookkeeping and, 0.1 seconds later, sends the step-forward
                // request for this action.
                StartCoroutine(BeginActionAnimation(ntf));
            }

            private void Instance_EvtLeaveTableNtf(table.LeaveTableNtf ntf)
            {
                // Looked up before the branch; when the leave is buffered, the player found here
                // is left in place for the replay to remove.
                GamePlayer removeGamePlayer = GetGamePlayerByDisplayName(ntf.displayname);
                // Leaving as the local player goes straight back to the main scene through the
                // loading scene.
                if (Singleton<PlayerInfoManager>.Instance.PlayerInfo.displayname == ntf.displayname)
                {
                    Singleton<ChangeSceneManager>.Instance.ChangeToScene("MainScene", "LoadingScene");
                }
                else
                {
                    // The notice is buffered while a deal or settlement is running, or while older
                    // messages are still queued, which keeps arrival order. If a leave for the
                    // same displayname is already queued it is handled at once instead;
                    // CheckBufferMsg relies on this, because the entry being replayed is still in
                    // the list and so stops itself from being queued again.
                    bool hasAddBuffer = false;
                    if (beginRecordMsg || MsgBufferRecord.Count > 0)
                    {
                        hasAddBuffer = true;
                        for (int i = 0; i < MsgBufferRecord.Count; i++)
                        {
                            foreach (KeyValuePair<int, byte[]> pair in MsgBufferRecord[i])
                            {
                                int key = pair.Key;
                                byte[] buffer = pair.Value;
                                if (key == 11012)
                                {
                                    LeaveTableNtf bufferntf = UtilNet.DeserializeNetMsg<LeaveTableNtf>(buffer);
                                    if (ntf.displayname == bufferntf.displayname)
                                    {
                                        hasAddBuffer = false;
                                    }
                                }
                            }
                        }
                    }
                    if (hasAddBuffer)
                    {
                        int a = 11012;
                        byte[] buffer = UtilNet.SerializeNetMsg<LeaveTableNtf>(ntf);
                        Dictionary<int, byte[]> dic = new Dictionary<int, byte[]>();
                        dic.Add(a, buffer);
                        MsgBufferRecord.Add(dic);
                        Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, "新缓存了一条玩家离开的消息");
                    }
                    else if (null != removeGamePlayer)
                    {
                        GameSceneControl.SetPlayerHandPokerActive(removeGamePlayer.PlayerInfo.seat, false);
                        DeleteGamePlayerBySeatId(removeGamePlayer.PlayerInfo.seat);
                    }
                }
            }

            // 玩家站起来的消息
            private void Instance_EvtStandUpNtf(table.StandUpNtf ntf)
            {
                // When the local player stands up, every handler is removed but LeaveRoomNtf is
                // re-added, so the server's leave-room notice can still move the scene. The wait
                // timer is set to 4 seconds, and every GamePlayer is cleared and destroyed before
                // the table UI and scene are reset.
                if (ntf.seat == Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat)
                {
                    Singleton<PlayerInfoManager>.Instance.IsInGameScene = false;
                    RemoveNetEvents();
                    Singleton<NetworkAccessFacade>.Instance.EvtLeaveRoomNtf += Instance_EvtLeaveRoomNtf;
                    ChangeTableWaitTime = 4;
                    for (int i = 0; i < GamePlayerList.Count; i++)
                    {
                        GamePlayerList[i].LeaveTableClearData();
                        GameSceneControl.DestoryGamePlayer(GamePlayerList[i].PlayerInfo);
                    }
                    GamePlayerList.Clear();
                    GameUIOverClear();
                    GameSceneControl.GameSceneOverClear();
                }
            }

            //有人坐下的时候
            private void Instance_EvtSitDownNtf(table.SitDownNtf ntf)
            {
                // The player's own seat is created here, before the buffering check, so that
                // GamePlayer exists even while other seats wait in the buffer. A seat that already
                // has a GamePlayer is skipped.
                for (int i = 0; i < ntf.playerlist.Count; i++)
                {
                    GamePlayer addGamePlayer = GetGamePlayerBySeatID(ntf.playerlist[i].seat);
                    if (null == addGamePlayer && ntf.playerlist[i].seat == Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat)//自己坐下
                    {
                        // PlayerInfoManager's record is replaced by the server's entry for this
                        // seat, so later seat comparisons use the seat the server assigned.
                        Singleton<PlayerInfoManager>.Instance.PlayerInfo = ntf.playerlist[i];
                        GameObject gameObjectGamPlayer = GameSceneControl.AddNewGamePlayer(ntf.playerlist[i]);
                        GamePlayer senfGamePlayer = gameObjectGamPlayer.transform.GetComponent<GamePlayer>();
                        senfGamePlayer.InitDatas(ntf.playerlist[i]);
                        senfGamePlayer.InitSelfUIComponents(SelfPlayerInfoSprite, SelfPokerWidget);
                        GamePlayerList.Add(senfGamePlayer);
                        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(36);
                        UITexture SelfRoleTexture = SelfRoleImageTextureGo.transform.GetComponent<UITexture>();
                        // The player's render texture feeds the self portrait that
                        // OnApplicationPause and the leave handlers hide.
                        SelfRoleTexture.mainTexture = senfGamePlayer.GetPlayerRenderTexture();
                        string PlayActionType = Singleton<CommonFuncManager>.Instance.GetPlayerEnterRoomAnimationName(senfGamePlayer.PlayerInfo.ismale, senfGamePlayer.PlayerInfo.vip);
                        senfGamePlayer.PlayAnimation(PlayActionType);
                        if (senfGamePlayer.PlayerInfo.vip > 0)
                        {
                            GameSceneControl.AddEnterPlayerVipEffect(senfGamePlayer.PlayerInfo.seat);
                        }
                        string ChipsStr = Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(senfGamePlayer.PlayerInfo.chips);
                        string leftCoinStr = Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.coin);

                        // Reuses the exchange-chips tip of type SitDown, filled with the chips
                        // brought to the table and the coin left.
                        Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(RequestType.RequestType_ExChangeChips, ExchangeChipsType.SitDown, null, null, (msg) =>
                        {
                            return string.Format(msg, ChipsStr, leftCoinStr);
                        });

                        Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("Instance_EvtSitDownNtf坐下玩家自己 seatid={0}", senfGamePlayer.PlayerInfo.seat));
                    }
                }             
                // Same buffering rule as the leave handler: buffer while busy or while the queue
                // is not empty, unless a sit-down with the same first displayname is already
                // queued, in which case it is applied now. This is what lets CheckBufferMsg replay
                // an entry before removing it.
                bool hasAddBuffer = false;
                if (beginRecordMsg || MsgBufferRecord.Count > 0)
                {
                    hasAddBuffer = true;
                    for (int i = 0; i < MsgBufferRecord.Count; i++)
                    {
                        foreach (KeyValuePair<int, byte[]> pair in MsgBufferRecord[i])
                        {
                            int key = pair.Key;
                            byte[] buffer = pair.Value;
                            if (key == 11006)
                            {
                                SitDownNtf bufferntf = UtilNet.DeserializeNetMsg<SitDownNtf>(buffer);
                                if (ntf.playerlist[0].displayname == bufferntf.playerlist[0].displayname)
                                {
                                    hasAddBuffer = false;
                                }
                            }
                        }
                    }
                }
                if (hasAddBuffer)
                {
                    int a = 11006;
                    byte[] buffer = UtilNet.SerializeNetMsg<SitDownNtf>(ntf);
                    Dictionary<int, byte[]> dic = new Dictionary<int, byte[]>();
                    dic.Add(a, buffer);
                    MsgBufferRecord.Add(dic);
                    Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, "新缓存了一条玩家坐下的消息");
                }
                else
                {
                    for (int i = 0; i < ntf.playerlist.Count; i++)
                    {
                        // Other players are created only for free seats. A seat already taken by
                        // someone else is only logged, and the local seat was handled above.
                        GamePlayer addGamePlayer = GetGamePlayerBySeatID(ntf.playerlist[i].seat);
                        if (null == addGamePlayer && ntf.playerlist[i].seat != Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat)//其他人坐下
                        {
                            GameObject gameObjectGamPlayer = GameSceneControl.AddNewGamePlayer(ntf.playerlist[i]);
                            GamePlayer anotherGamePlayer = gameObjectGamPlayer.transform.GetComponent<GamePlayer>();
                            anotherGamePlayer.InitDatas(ntf.playerlist[i]);
                            // The CalcSeatId result indexes the five-slot anchor and collider
                            // lists, and the collider is renamed to the player's displayname for
                            // later lookups.
                            int seatIndex = CommonAlgo.CalcSeatId(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat, ntf.playerlist[i].seat);
                            anotherGamePlayer.InitOtherPlayerUIComponents(FivePlayerInfoPoint[seatIndex], FiveBetCoinPoint[seatIndex]);
                            FivePlayerBoxcolliderBtn[seatIndex].name = anotherGamePlayer.PlayerInfo.displayname;
                            GamePlayerList.Add(anotherGamePlayer);
                            string PlayActionType = Singleton<CommonFuncManager>.Instance.GetPlayerEnterRoomAnimationName(anotherGamePlayer.PlayerInfo.ismale, anotherGamePlayer.PlayerInfo.vip);
                            anotherGamePlayer.PlayAnimation(PlayActionType);
                            if (anotherGamePlayer.PlayerInfo.vip > 0)
                            {
                                GameSceneControl.AddEnterPlayerVipEffect(anotherGamePlayer.PlayerInfo.seat);
                            }
                            Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("Instance_EvtSitDownNtf坐下其他玩家 seatid={0}", anotherGamePlayer.PlayerInfo.seat));
                        }
                        else if (null != addGamePlayer && addGamePlayer.PlayerInfo.seat != Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat)
                        {
                            Singleton<CSysLog>.Instance.Write(SysLogLevel.INFO, string.Format("Instance_EvtSitDownNtf位置[{0}]重复坐下", addGamePlayer.PlayerInfo.seat));
                        }
                    }
                }
                // The first applied sit-down, whether live, from GameInfoManager or replayed,
                // binds the network events and marks the player as in the game scene. Later calls
                // skip this.
                if (!hasInitPayerData)
                {
                    hasInitPayerData = true;
                    AddNetEvents();
                    Singleton<PlayerInfoManager>.Instance.IsInGameScene = true;
                }
            }

            private void Instacne_EvtChangeTableMasterNtf(table.ChangeTableMasterNtf ntf)
            {
                // The settings button is re-evaluated against the new master in the same way as
                // InitComponents does it.
                if (Singleton<PlayerInfoManager>.Instance.CustomTableInfo != null)
                {
                    RoomSettingButton.SetActive(Singleton<PlayerInfoManager>.Instance.CustomTableInfo.master.Equals(Singleton<PlayerInfoManager>.Instance.UserInfo.displayname));
                }
                else
                {
                    RoomSettingButton.SetActive(false);
                }

            }

            private void Instance_EvtInviteUserNtf(table.InviteUserNtf ntf)
            {
                // With invitations refused in settings nothing happens; otherwise the message
                // button shows its new-message badge.
                if (Singleton<SystemSettingManager>.Instance.RefuseInvitation)
                {
                    return;
                }
                MessageBoxButton.transform.FindChild("new_sprite").gameObject.SetActive(true);
            }

            // 通知有人亮牌
            private void Instance_EvtShowHandCardsNtf(game.ShowHandCardsNtf ntf)
            {
                // The two shown cards are wrapped in a non-winning PlayerData with TypeNull so
                // SetHandsPokerActive can display them, and the seat's own two-card widget is
                // closed. Notices without exactly two cards are ignored.
                GamePlayer gamePlayer = GetGamePlayerBySeatID(ntf.seat);
                if ((null != ntf.cards) && (ntf.cards.Count == 2))
                {
                    game.GameResultNtf.PlayerData pd = new game.GameResultNtf.PlayerData();
                    pd.handtype = game.HandType.TypeNull;
                    pd.handcards.Add(ntf.cards[0]);
                    pd.handcards.Add(ntf.cards[1]);
                    pd.iswinner = false;
                    gamePlayer.SetHandsPokerActive(pd);
                    gamePlayer.CloseSelfTwoHandsPoker(); //弃牌的时候可以不亮,弃牌玩家发牌中的手牌没有buffer数据,此时找不到pokerTexture会报错,异常中断
                }

            }

            //一个阶段显示一次
            private void Instance_EvtBoardCardsNtf(game.BoardCardsNtf ntf)
            {
                // The coroutine plays the board-card animation and sends the step-forward request
                // afterwards.
                StartCoroutine(BeginFanPaiAnimation(ntf));
            }

            //奖池信息通知消息,此消息是一个阶段
            private void Instance_EvtGamePotNtf(game.GamePotNtf ntf)
            {
                // The pot UI must be updated before BeginGamePotNtfAnimation zeroes
                // CurrentBetChips, because it animates chips into the pot only from players whose
                // CurrentBetChips is still above 0.
                UpdateGamePotUIInfo(ntf);
                for (int i = 0; i < GamePlayerList.Count; i++)
                {
                    // Each player's bet display is cleared; the name label is restored except for
                    // all-in and folded players, who keep their status label.
                    GamePlayerList[i].PlayerBetCoin(0);
                    if (GamePlayerList[i].gamePlayerState != GamePlayer.GamePlayerState.STATE_ALLIN && GamePlayerList[i].gamePlayerState != GamePlayer.GamePlayerState.STATE_FOLD)
                    {
                        GamePlayerList[i].SetNameLabelText(GamePlayerList[i].PlayerInfo.displayname);
                    }

                }
                // Each new betting stage starts with the room's base big blind as the minimum
                // raise step, even in SNG rooms.
                AddZhuNum = Singleton<GameInfoManager>.Instance.RoomInfo.basedata.bbchips;
                StartCoroutine(BeginGamePotNtfAnimation(ntf));
            }

            //找谁管理  服务器通知客户端操作...
            private void Instance_EvtPlayerActiveReq(game.PlayerActiveReq ntf)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG,string.Format("服务器通玩家最低加注筹码数minraisechips={0},  客户端记录的AddZhuNum={1}" ,ntf.minraisechips, AddZhuNum)    );
                WaitGameGo.SetActive(false);
                // The server's minimum raise replaces the locally tracked step whenever the two
                // differ.
                if (AddZhuNum != ntf.minraisechips)
                {
                    AddZhuNum = ntf.minraisechips;
                }
                RequestIDRecord = ntf.requestid;
                // Shows buttons only when the request is for the local seat, and may act at once
                // on a chosen pre-action.
                SetSelfControlButtonActive(ntf);
                GamePlayer gamePlayer = GetGamePlayerBySeatID(ntf.seat);
                if (null != gamePlayer)
                {
                    // The countdown runs 0.5 seconds shorter than the server timeout.
                    gamePlayer.BeginRunAtionTimeProgress(ntf.timeout - 0.5f);
                    string informationStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(009); //开始玩家行动动画
                    if (gamePlayer.PlayerInfo.imagedata.modeltype == 1)
                    {
                        informationStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(508);//开始玩家行动动画
                    }
                    gamePlayer.PlayAnimation(informationStr);
                    // On the player's own turn, a sound plays and open pop pages are closed so
                    // they do not cover the action buttons.
                    if (gamePlayer.PlayerInfo.seat == Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat)
                    {
                        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(27);
                        CheckAndCloseActivePage();
                    }
                }
            }

            // 离开房间通知
            private void Instance_EvtLeaveRoomNtf(lobby.LeaveRoomNtf ntf)
            {
                SelfRoleImageTextureGo.SetActive(false);
                // Reason 2 shows a prompt: confirming sets OpenRechargePanel before returning to
                // the main scene, and cancelling just returns. Every other reason returns
                // directly.
                if (ntf.leavereason == 2)
                {
                    Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(RequestType.RequestType_DebitReply, ntf.leavereason, OnLeaveRoomNotCoinConfirm, OnLeaveRoomNotCoinCancel);
                }
                else
                {
                    Singleton<ChangeSceneManager>.Instance.ChangeToScene("MainScene", "LoadingScene");
                }
            }

            private void OnLeaveRoomNotCoinConfirm()
            {
                Singleton<GameInfoManager>.Instance.OpenRechargePanel = true;
                Singleton<ChangeSceneManager>.Instance.ChangeToScene("MainScene", "LoadingScene");
            }

            private void OnLeaveRoomNotCoinCancel()
            {
                Singleton<ChangeSceneManager>.Instance.ChangeToScene("MainScene", "LoadingScene");
            }

            //收到通知后的处理, 每个人通过EBM接收这个消息
            private void Instance_EvtRecvNewChatNtf(ChatData chatData)
            {
                GamePlayer gamePlayer = GetGamePlayerByDisplayName(chatData.displayname);
                gamePlayer.PlayerChat(chatData);
                // Quick chat plays the male or female action id based on modeltype; emotional chat
                // plays the emotion's Action1.
                if (chatData.type == ChatData.ChatType.ChatType_QuikeChat)
                {
                    QuickChatData quikeData = Singleton<ConfigQuickChatManager>.Instance.GetQuickChatDataByID(chatData.QuickChatId);
                    string informationStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(quikeData.ActionIDFemale);
                    if (gamePlayer.PlayerInfo.imagedata.modeltype == 1)
                    {
                        informationStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(quikeData.ActionIDMale);
                    }
                    gamePlayer.PlayAnimation(informationStr);
                }
                else if (chatData.type == ChatData.ChatType.ChatType_Emotional)
                {
                    int emoListId = chatData.EmoChatId;
                    EmoListData emoListData = Singleton<ConfigEmoListDataManager>.Instance.GetEmoListDataById(emoListId);
                    string informationStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(emoListData.Action1);
                    gamePlayer.PlayAnimation(informationStr);
                }
            }

            //****************游戏结果通知  游戏结束时播放********************
            private void Instance_EvtGameResultNtf(game.GameResultNtf ntf)
            {
                // Stays set until BeginGameResultNtfAnimation finishes, so sit and leave notices
                // during settlement are buffered.
                beginRecordMsg = true;
                SetSelfControlPreButtonActive(false);
                // The show-hand button is offered only if the player's own cards were not among
                // those revealed and the player took part in the hand.
                bool noAddSelfPoker = true;
                for (int i = 0; i < ntf.players.Count; i++)
                {
                    GamePlayer gamePlayer = GetGamePlayerBySeatID(ntf.players[i].seat);
                    if (null != gamePlayer && null != ntf.players[i].handcards && ntf.players[i].handcards.Count == 2)
                    {
                        gamePlayer.SetHandsPokerActive(ntf.players[i]);
                        //自己不会收到
                        if (gamePlayer.PlayerInfo.seat == Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat)
                        {
                            gamePlayer.CloseSelfTwoHandsPoker();
                            noAddSelfPoker = false;
                        }
                    }
                }
                GamePlayer liangGamePlayer = GetGamePlayerBySeatID(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat);
                if (liangGamePlayer.gamePlayerState == GamePlayer.GamePlayerState.STATE_NOT_IN_GAMING)
                {
                    noAddSelfPoker = false;
                }

                LiangPaiButton.gameObject.SetActive(noAddSelfPoker);
                // When show-hand was picked as a pre-action, the request is sent at once instead
                // of waiting for a click.
                if (mGameData.UserPreOperation == GameRecordData.PreOperationType.PreOperation_Liangpai)
                {
                    OnLiangPaiButtonClick(null);
                }
                StartCoroutine(BeginGameResultNtfAnimation(ntf));
            }

            //消息模块购买筹码失败
            private void Instance_EvtBuyItemAck(lobby.BuyItemAck rsp)
            {
                // On success the coin, diamond and ticket totals are copied from the ack.
                if (rsp.result == BuyItemAck.ResultType.Success)
                {
                    Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(RequestType.RequestType_BuyItemAck, rsp.result, null, null);
                    Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.coin = rsp.successdata.currencydata.coin;
                    Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.diamond = rsp.successdata.currencydata.diamond;
                    Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.ticket = rsp.successdata.currencydata.ticket;
                }
                else
                {
                    // Failed items with reasons 15 and 16 each produce at most one message per
                    // ack, filled with the counts from GlobalTishikuangBangzu and shown only when
                    // IsNeedToShowAlert allows it. Other reasons show one tip per item, and
                    // afterwards both needed counts are reset to 0.
                    bool hasAddZuanshiTip = true;
                    bool hasAddLiquanTip = true;
                    foreach (var item in rsp.faileditems)
                    {
                        string TishiContent = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(RequestType.RequestType_BuyItemAck, item.reason).Message;
                        if (item.reason == 15)
                        {
                            if (hasAddZuanshiTip)
                            {
                                hasAddZuanshiTip = false;
                                TishiContent = string.Format(TishiContent, Singleton<GlobalTishikuangBangzu>.Instance.needZuanshiNum);
                                if (Singleton<GlobalTishikuangBangzu>.Instance.IsNeedToShowAlert())
                                {
                                    Singleton<AlertManager>.Instance.ShowAlert(TishiContent);
                                }
                            }
                        }
                        else if (item.reason == 16)
                        {
                            if (hasAddLiquanTip)
                            {
                                hasAddLiquanTip = false;
                                TishiContent = string.Format(TishiContent, Singleton<GlobalTishikuangBangzu>.Instance.needLiquanNum);
                                if (Singleton<GlobalTishikuangBangzu>.Instance.IsNeedToShowAlert())
                                {
                                    Singleton<AlertManager>.Instance.ShowAlert(TishiContent);
                                }
                            }
                        }
                        else
                        {
                            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(RequestType.RequestType_BuyItemAck, item.reason, null, null);
                        }
                    }
                    Singleton<GlobalTishikuangBangzu>.Instance.AddZuanshiAndliQuanNeedCount(0, 0);
                }
            }

            // 查看玩家的信息
            private void Instance_EvtQueryUserInfoAck(QueryUserInfoAck ntf)
            {
                // Failed queries are ignored without any message.
                if (ntf.result != QueryUserInfoAck.ResultType.Success)
                {
                    return;
                }
                // The popup is filled from the ack; the background collider is switched on last,
                // because AddPopWidgetToPopPanel switches it off.
                GameObject resultGO = AddPopWidgetToPopPanel("Prefab/PopWidget/Game/game_playerinfo_panel");
                GamePlayerInfoWidget gamePlayerInfoWidget = resultGO.transform.GetComponent<GamePlayerInfoWidget>();
                gamePlayerInfoWidget.SetQuerySelfOrOther(ntf.displayname);
                gamePlayerInfoWidget.WearItems = ntf.playerinfo.imagedata.wearitems;
                gamePlayerInfoWidget.CreateRole(ntf.playerinfo.imagedata);
                gamePlayerInfoWidget.SetUIInfo(ntf.playerinfo.displayname, ntf.playerinfo.ismale, ntf.playerinfo.vip, ntf.playerinfo.currencydata, ntf.playerinfo.gamedata, ntf.playerinfo.snggamedata);
                SetPopPanelBoxColliderWidgetActive(true);
            }

            //涨盲通知
            private void Instance_EvtAddBlindsByTimeNtf(AddBlindsByTimeNtf ntf)
            {
                // Kept in a static so InitComponents can use it after a scene reload. If the next
                // blinds are already known, a tip announces the new values; otherwise the blinds
                // are refreshed at once.
                GameRecordData.NewAddBlindsByTimeNtf = ntf;
                if (mGameData.SngNextSbChips != 0 && mGameData.SngNextBbChips != 0)
                {
                    string TopTips = string.Format(Singleton<ConfigTxtManager>.Instance.getTxtById((int)TipsType.BLIND_ADD_LEVEL), ntf.nowsbblinds, ntf.nowbbblinds);
                    Singleton<ShowTipsManager>.Instance.ShowTopTipsMsgBox(TopTips);
                }
                else
                {
                    mGameData.RefreshNewBlinds();
                }
            }

            //玩家名次变动结算
            private void Instance_EvtPlayerRankResultNtf(PlayerRankResultNtf ntf)
            {
                // The player-count label follows the number of seats still playing. Every ranked
                // seat is greyed and marked eliminated, and the local player also gets the result
                // panel.
                mGameData.SngGamingPlayerCount = ntf.gaminguserseat.Count;
                GameObject sngPlayerSaikuangGo = SngPlayerSaikuangButton.transform.FindChild("label").gameObject;
                UILabel sngPlayerSaikuangLabel = sngPlayerSaikuangGo.transform.GetComponent<UILabel>();
                sngPlayerSaikuangLabel.text = String.Format("{0}", ntf.gaminguserseat.Count);
                for (int i = 0; i < ntf.ntfuser.Count; i++)
                {
                    GamePlayer rankPlayer = GetGamePlayerBySeatID(ntf.ntfuser[i].seat);
                    rankPlayer.RoleStyleControl.ChangeRoleShaderToGrey();
                    rankPlayer.SngRankInfo = ntf.ntfuser[i];
                    rankPlayer.SngElimination = true;
                    if (rankPlayer.PlayerInfo.seat == Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat)
                    {
                        GameObject resultGO = AddPopWidgetToPopPanel("Prefab/PopWidget/Game/sng_result_Panel");
                        SngResultPanel sngResultinfoWidget = resultGO.transform.GetComponent<SngResultPanel>();
                        sngResultinfoWidget.InitResultData(ntf.ntfuser[i]);
                        SetPopPanelBoxColliderWidgetActive(true);
                    }
                }
                for (int i = 0; i < ntf.loseuser.Count; i++)
                {
                    GamePlayer losePlayer = GetGamePlayerBySeatID(ntf.loseuser[i].seat);
                    if (null != losePlayer)
                    {
                        losePlayer.RoleStyleControl.ChangeRoleShaderToGrey();
                        losePlayer.SngRankInfo = ntf.loseuser[i];
                        losePlayer.SngElimination = true;
                    }
                }
            }

            private void Instance_EvtSNGGameEndNtf(SNGGameEndNtf ntf)
            {
                // The end panel opens only when the local player has a rank recorded and that rank
                // is above 2.
                GamePlayer gamePlayer = GetGamePlayerBySeatID(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat);
                if (null != gamePlayer && gamePlayer.SngRankInfo != null && gamePlayer.SngRankInfo.rank > 2)
                {
                    GameObject resultGO = AddPopWidgetToPopPanel("Prefab/PopWidget/Game/sng_end_Panel");
                    SetPopPanelBoxColliderWidgetActive(true);
                }
            }

            //表情通知
            private void Instance_EvtEmotionNtf(EmotionNtf ntf)
            {
                // The sender plays the emotion's Action1 and the receiver plays the emotion
                // effect. When the local player is the sender, a 4-second interaction cooldown is
                // set and the coin icon flies up.
                GamePlayer senderPlayer = GetGamePlayerBySeatID(ntf.sender);
                GamePlayer recevicePlayer = GetGamePlayerBySeatID(ntf.reciver);
                EmoListData emoListData = Singleton<ConfigEmoListDataManager>.Instance.GetEmoListDataById(ntf.emotionid);
                string informationStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(emoListData.Action1);
                senderPlayer.PlayAnimation(informationStr);
                recevicePlayer.BeginBiaoqingEffects(ntf.reciver, ntf.emotionid);
                if (ntf.sender == Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat)
                {
                    senderPlayer.BaioqingHudongTime = 4;
                    StartCoroutine(EmotionFlyCoin());
                }
            }

            //送筹码通知
            private void Instance_EvtPresentChipNtf(PresentChipNtf ntf)
            {
                //如果是自己送的筹码迁走, 收到消息再扣除
                GamePlayer srcPlayer = GetGamePlayerBySeatID(ntf.srcseat);
                GamePlayer destPlayer = GetGamePlayerBySeatID(ntf.destseat);
                // Chips fly from the sender's chip label to the receiver. Only a gift sent by the
                // local player updates the sender's record for the receiver's displayname.
                GameObject srcGameObject = srcPlayer.GetPlayerChipLabelGo();
                StartCoroutine(destPlayer.BeginPresentChoumaAnimation(srcGameObject, ntf.chip));
                if (ntf.srcseat == Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat)
                {
                    srcPlayer.UpdatePresentChipsInfo(destPlayer.PlayerInfo.displayname);
                }
            }

            private void Instance_EvtNotifyHandTypeNtf(NotifyHandTypeNtf ntf)
            {
                PaixingButton.transform.parent.gameObject.SetActive(true);
                GameObject paiTitleGo = PaixingButton.transform.FindChild("pai_title_label").gameObject;
                GameObject paiNameGo = PaixingButton.transform.FindChild("pai_name_label").gameObject;
                UILabel paiTitleLabel = paiTitleGo.transform.GetComponent<UILabel>();
                UILabel paiNameLabel = paiNameGo.transform.GetComponent<UILabel>();
                paiTitleLabel.text = Singleton<ConfigTxtManager>.Instance.getTxtById((int)TipsType.MY_CARD_TYPE);
                game.HandType handType = ntf.handtype;
                // A royal straight flush is shown under the straight-flush name.
                if (handType == game.HandType.TypeRoyalStraightFlush)
                {
                    handType = game.HandType.TypeStraightFlush;
                }
                string paiName = Singleton<CommonFuncManager>.Instance.GetPokerNameByHandType(handType);
                paiNameLabel.text = paiName;
                // Each card's texture is loaded from "Textures/Poker/" plus its configured name
                // into the matching slot, so typecards must not have more entries than
                // SelfPaixingList.
                for (int i = 0; i < ntf.typecards.Count; i++)
                {
                    string TextureName = Singleton<ConfigPokerManager>.Instance.GetTextureNameByID(ntf.typecards[i]);
                    Texture temppokertexture = Resources.Load("Textures/Poker/" + TextureName) as Texture;
                    SelfPaixingList[i].mainTexture = temppokertexture;
                }
                // On the first hand at a new table the panel retracts by itself after 3 seconds.
                if (mGameData.NewTableFristGame)
                {
                    StartCoroutine(CheckActiveSelfPaixng());
                    mGameData.NewTableFristGame = false;
                }
            }

            private void Instance_EvtGlobalUserInfoChanged()
            {
                // The user's VIP level is copied into both the shared PlayerInfo and the seat's
                // GamePlayer, and the task badge is refreshed.
                GamePlayer gamePlayer = GetGamePlayerBySeatID(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat);
                Singleton<PlayerInfoManager>.Instance.PlayerInfo.vip = Singleton<PlayerInfoManager>.Instance.UserInfo.vipdata.vip;
                gamePlayer.PlayerInfo.vip = Singleton<PlayerInfoManager>.Instance.UserInfo.vipdata.vip;
                gamePlayer.UpdateSelfState();
                SetTaskStateInfo();
            }
            #endregion

            #region Button Event
            private void OnFillingSliderChanged()
            {
                GamePlayer gamePlayer = GetGamePlayerBySeatID(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat);
                // TankProtectChip is the minimum raise total, the call amount plus one step;
                // CoinNumCount is how many more steps the stack allows. Example: maximum 200, own
                // bet 50, step 100 gives 250; with 1250 chips that is 10 steps, and slider 0.5
                // gives 5 steps, so 250 + 500 = 750.
                long TankProtectChip = MaxChipsZhuRecord - gamePlayer.CurrentBetChips + AddZhuNum;
                long CoinNumCount = (gamePlayer.PlayerInfo.chips - TankProtectChip) / AddZhuNum;
                if (CoinNumCount < 100)
                {
                    long playerAddZhuCount = (long)((float)CoinNumCount * FillingSlider.value);
                    AddChipsNum = TankProtectChip + AddZhuNum * playerAddZhuCount;
                }
                else if (CoinNumCount >= 100)
                {
                    CoinNumCount = (Singleton<PlayerInfoManager>.Instance.PlayerInfo.chips - TankProtectChip) / 100;
                    long playerAddZhuCount = (long)((float)100 * FillingSlider.value);
                    long CountChipTemp = CoinNumCount * playerAddZhuCount;
                    if (CountChipTemp % AddZhuNum != 0)
                    {
                        CountChipTemp -= CountChipTemp % AddZhuNum;
                    }
                    AddChipsNum = TankProtectChip + CountChipTemp;
                }

                // When the minimum raise reaches the whole stack, the slider is forced to 1, which
                // selects the all-in branch below.
                if (TankProtectChip >= gamePlayer.PlayerInfo.chips)
                {
                    FillingSlider.value = 1;
                }
                // Above 0.99 the whole stack is chosen and the number label gives way to the
                // all-in sprite.
                if (FillingSlider.value > 0.99f)
                {
                    AddChipsNum = gamePlayer.PlayerInfo.chips;
                    FillingCoinNumLabel.gameObject.SetActive(false);
                    GameObject allInGo = FillingSlider.transform.FindChild("all_in_sprite").gameObject;
                    allInGo.SetActive(true);
                }
                else
                {
                    FillingCoinNumLabel.gameObject.SetActive(true);
                    GameObject allInGo = FillingSlider.transform.FindChild("all_in_sprite").gameObject;
                    allInGo.SetActive(false);
                }
                Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("玩家{0}滑动了加注条,此时MaxChipsZhuRecord={1}, gamePlayer.CurrentBetChips={2}, AddZhuNum={3}, AddChipsNum={4}",
                    gamePlayer.PlayerInfo.displayname, MaxChipsZhuRecord, gamePlayer.CurrentBetChips, AddZhuNum, AddChipsNum));

                FillingCoinNumLabel.text = AddChipsNum.ToString();
            }

            // 按压按钮检测是否松手
            private void OnSliderBtnPress(GameObject go, bool press)
            {
                // Releasing the cursor sends the raise at the current slider amount.
                if (!press)
                {
                    OnSureFillingButtonClick(null);
                }
            }

            private void UpdateBetTotalLabel()
            {
                // Shows the total sprite if needed and writes the configured label prefix followed
                // by TotalBetCoinNum in short coin form.
                if (!TotalBetCoinSprite.activeSelf)
                {
                    TotalBetCoinSprite.SetActive(true);
                }
                GameObject totalcoinnumGo = TotalBetCoinSprite.transform.FindChild("coin_num_label").gameObject;
                UILabel totalNumLabel = totalcoinnumGo.transform.GetComponent<UILabel>();
                totalNumLabel.text = String.Format("{0}{1}", Singleton<ConfigTxtManager>.Instance.getTxtById((int)TipsType.TOTAL_BET_COIN_NUM), Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(TotalBetCoinNum));
            }

            // 点击按钮显示下面的控件
            private void OnFillingButtoClick(GameObject go)
            {
                // Opens the slider at the minimum raise. If that is the whole stack or more, it is
                // cut to the stack and shown as all-in with the slider at 1.
                GamePlayer gamePlayer = GetGamePlayerBySeatID(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat);
                long TankProtectChip = MaxChipsZhuRecord - gamePlayer.CurrentBetChips + AddZhuNum;
                FillingSlider.value = 0;
                if (TankProtectChip >= gamePlayer.PlayerInfo.chips)
                {
                    TankProtectChip = gamePlayer.PlayerInfo.chips;
                    FillingSlider.value = 1;
                    GameObject allInGo = FillingSlider.transform.FindChild("all_in_sprite").gameObject;
                    GameObject numSprite = FillingSlider.transform.FindChild("add_coin_num_label").gameObject;
                    allInGo.SetActive(true);
                    numSprite.SetActive(false);
                    FillingCoinNumLabel.gameObject.SetActive(false);
                }
                else
                {
                    GameObject allInGo = FillingSlider.transform.FindChild("all_in_sprite").gameObject;
                    GameObject numSprite = FillingSlider.transform.FindChild("add_coin_num_label").gameObject;
                    allInGo.SetActive(false);
                    numSprite.SetActive(true);
                }
                AddChipsNum = TankProtectChip;
                Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("玩家{0}点击了加注按钮,此时MaxChipsZhuRecord={1}, gamePlayer.CurrentBetChips={2}, AddZhuNum={3}, AddChipsNum={4}",
                    gamePlayer.PlayerInfo.displayname, MaxChipsZhuRecord, gamePlayer.CurrentBetChips, AddZhuNum, AddChipsNum));

                FillingCoinNumLabel.text = TankProtectChip.ToString();
                FillingButton.gameObject.SetActive(false);
                SureFillingButton.gameObject.SetActive(true);
                FillingSlider.gameObject.SetActive(true);
            }

            // 确认加注
            private void OnSureFillingButtonClick(GameObject go)
            {
                // The slider is closed and a raise for AddChipsNum is sent; an amount equal to the
                // whole stack is sent as an all-in instead.
                FillingButton.gameObject.SetActive(true);
                SureFillingButton.gameObject.SetActive(false);
                FillingSlider.gameObject.SetActive(false);
                game.PlayerActionNtf seatAction = new game.PlayerActionNtf();
                seatAction.requestid = RequestIDRecord;
                seatAction.seat = Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat;
                seatAction.actiontype = PlayerActionType.PlayerAction_Raise;
                seatAction.chips = AddChipsNum;
                GamePlayer gamePlayer = GetGamePlayerBySeatID(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat);
                if (seatAction.chips == gamePlayer.PlayerInfo.chips)
                {
                    seatAction.actiontype = PlayerActionType.PlayerAction_AllIn;
                }
                Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("玩家{0}点击了确认加注按钮,此时MaxChipsZhuRecord={1}, gamePlayer.CurrentBetChips={2}, AddZhuNum={3}, AddChipsNum={4}",
                   gamePlayer.PlayerInfo.displayname, MaxChipsZhuRecord, gamePlayer.CurrentBetChips, AddZhuNum, AddChipsNum));
                Singleton<NetworkAccessFacade>.Instance.SendPlayerActionNtf(seatAction);
                SetSelfControlButtonActive(null);
            }

            // 跟注
            private void OnFollowButtonClick(GameObject go)
            {
                // The call amount is the stage maximum minus the player's own bet this stage.
                game.PlayerActionNtf seatAction = new PlayerActionNtf();
                seatAction.requestid = RequestIDRecord;
                seatAction.seat = Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat;
                seatAction.actiontype = game.PlayerActionType.PlayerAction_Call;
                GamePlayer gamePlayer = GetGamePlayerBySeatID(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat);
                seatAction.chips = MaxChipsZhuRecord - gamePlayer.CurrentBetChips;
                Singleton<NetworkAccessFacade>.Instance.SendPlayerActionNtf(seatAction);
                SetSelfControlButtonActive(null);
            }

            // 看牌
            private void OnCheckUpCardButtonClick(GameObject go)
            {
                game.PlayerActionNtf seatAction = new game.PlayerActionNtf();
                seatAction.requestid = RequestIDRecord;
                seatAction.seat = Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat;
                seatAction.actiontype = game.PlayerActionType.PlayerAction_Check;
                seatAction.chips = 0;
                Singleton<NetworkAccessFacade>.Instance.SendPlayerActionNtf(seatAction);
                SetSelfControlButtonActive(null);
            }

            // Allin
            private void OnAllInButtonClick(GameObject go)
            {
                // An all-in always sends the whole current stack.
                game.PlayerActionNtf seatAction = new game.PlayerActionNtf();
                seatAction.requestid = RequestIDRecord;
                seatAction.seat = Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat;
                seatAction.actiontype = game.PlayerActionType.PlayerAction_AllIn;
                GamePlayer gamePlayer = GetGamePlayerBySeatID(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat);

                seatAction.chips = gamePlayer.PlayerInfo.chips;
                Singleton<NetworkAccessFacade>.Instance.SendPlayerActionNtf(seatAction);
                SetSelfControlButtonActive(null);
            }

            // 弃牌
            private void OnCoverButtonClick(GameObject go)
            {
                game.PlayerActionNtf seatAction = new game.PlayerActionNtf();
                seatAction.requestid = RequestIDRecord;
                seatAction.seat = Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat;
                seatAction.actiontype = game.PlayerActionType.PlayerAction_Fold;
                seatAction.chips = 0;
                Singleton<NetworkAccessFacade>.Instance.SendPlayerActionNtf(seatAction);
                SetSelfControlButtonActive(null);
            }

            // 聊天
            private void OnChatButtonClick(GameObject go)
            {
                // Each of these buttons opens one popup through AddPopWidgetToPopPanel, which
                // first closes the others, and then turns the background collider on.
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
                GameObject resultGO = AddPopWidgetToPopPanel("Prefab/PopWidget/Game/game_chat_panel");
                SetPopPanelBoxColliderWidgetActive(true);
            }
            // 任务
            private void OnTaskButtonClick(GameObject go)
            {
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
                GameObject resultGO = AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/task_panel");
                SetPopPanelBoxColliderWidgetActive(true);
                ManSceneTaskPanel taskPanel = resultGO.transform.GetComponent<ManSceneTaskPanel>();
                // The task panel gets a reference back to this controller.
                taskPanel.SetGameUIControl(this);
            }
            // 补充筹码快捷购买筹码 
            private void OnSupplementButtClick(GameObject go)
            {
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
                // Built once and reused while it exists; see gameSupplementWidgetGo for how it is
                // rebuilt after being destroyed.
                if (null == gameSupplementWidgetGo)
                {
                    gameSupplementWidgetGo = AddPopWidgetToPopPanel("Prefab/PopWidget/Game/game_supplement_widget");
                }
                gameSupplementWidgetGo.SetActive(true);
                SetPopPanelBoxColliderWidgetActive(true);
            }

            private void OnExitRoomButtonClick(GameObject go)
            {
                
                // A confirmation is asked only while the player is in a hand; otherwise leaving
                // happens at once.
                if (CheckPlayerIsInGame())
                {
                    MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
                    TipBoxData ntfbox = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(RequestType.RequestType_TaskStateNtf, MessageBoxType.MessageBoxType_EnterGame);
                    Singleton<AlertManager>.Instance.ShowAlert(ntfbox.Message, ExitGameConfirm, ExitGameCancel);
                }
                else
                {
                    ExitGameConfirm();
                }
            }

            // 退出游戏确认
            private void ExitGameConfirm()
            {
                // Cached table data is cleared and the save type chosen before the scene change.
                // Then a custom table sends a leave-table request and drops its table info, and a
                // normal room sends a leave-room request and drops its room info.
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(35);
                Singleton<GameInfoManager>.Instance.SitDownPlayersInTable = null;
                Singleton<GameInfoManager>.Instance.gameSnapshotNtf = null;
                Singleton<PlayerInfoManager>.Instance.IsInGameScene = false;
                Singleton<ChangeSceneManager>.Instance.SaveType = Singleton<GameInfoManager>.Instance.GetChangeRoomSaveType(Singleton<GameInfoManager>.Instance.RoomInfo);
                MonoSingleton<GlobalContinuousMsgBox>.Instance.StopGlobalContinuousMsgBox();
                Singleton<ChangeSceneManager>.Instance.ChangeToScene("MainScene", "LoadingScene");
                if (Singleton<PlayerInfoManager>.Instance.CustomTableInfo != null)
                {
                    LeaveTableReq req = new LeaveTableReq();
                    Singleton<NetworkAccessFacade>.Instance.SendLeaveTableReq(req);
                    Singleton<PlayerInfoManager>.Instance.CustomTableInfo = null;                    
                }
                else
                {
                    LeaveRoomReq req = new LeaveRoomReq();
                    Singleton<NetworkAccessFacade>.Instance.SendLeaveRoomReq(req);
                    Singleton<GameInfoManager>.Instance.RoomInfo = null;
                }
            }

            // 退出游戏取消
            private void ExitGameCancel()
            {
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
            }

            // 点击换桌
            private void OnChangeTableButtonClick(GameObject go)
            {
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
                GamePlayer gamePlayer = GetGamePlayerBySeatID(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat);
                // Changing table is offered only when the player is not in the hand or has folded;
                // otherwise only a notice is shown.
                if (gamePlayer.gamePlayerState == GamePlayer.GamePlayerState.STATE_NOT_IN_GAMING || gamePlayer.gamePlayerState == GamePlayer.GamePlayerState.STATE_FOLD)
                {
                    Singleton<AlertManager>.Instance.ShowAlert(Singleton<ConfigTxtManager>.Instance.getTxtById((int)TipsType.CEHNAGE_TABLE), ChangeTableConfirm, ExitGameCancel);
                }
                else
                {
                    Singleton<AlertManager>.Instance.ShowAlert(Singleton<ConfigTxtManager>.Instance.getTxtById((int)TipsType.DONT_CEHNAGE_TABLE));
                }
            }

            // 确认换桌
            private void ChangeTableConfirm()
            {
                // After the request, game-result and game-start notices are no longer handled, so
                // a hand from the old table cannot start or settle here.
                ChangeTableReq req = new ChangeTableReq();
                Singleton<NetworkAccessFacade>.Instance.SendChangeTableReq(req);
                Singleton<NetworkAccessFacade>.Instance.EvtGameResultNtf -= Instance_EvtGameResultNtf;
                Singleton<NetworkAccessFacade>.Instance.EvtGameStartNtf -= Instance_EvtGameStartNtf; 
                SelfRoleImageTextureGo.SetActive(false);
            }

            // 游戏规则
            private void OnHelpButtonClick(GameObject go)
            {
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
                GameObject resultGO = AddPopWidgetToPopPanel("Prefab/PopWidget/Game/game_help_widget");
                // The help texture is loaded only when the "help_texture" child has a UITexture.
                UITexture HelpTextureSprite = resultGO.transform.Find("help_texture").GetComponent<UITexture>();
                if (HelpTextureSprite != null)
                {
                    Texture2D tempTexture = Resources.Load("Textures/GameHelp/game_backgrund_bangzhu_guize") as Texture2D;
                    HelpTextureSprite.mainTexture = tempTexture;
                }
                SetPopPanelBoxColliderWidgetActive(true);
            }

            //拉开或者缩回左上角的widget
            private void OnControlLeftTopButtonClick(GameObject go)
            {
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
                // y above 100 means retracted, since InitComponents pushed it up by 1000. Opening
                // moves the top widget to y 0 and the left one to x -1014 (-700 - 314); closing
                // moves them to 1000 and -1824. The next seat's collider is shrunk while the menu
                // is open.
                if (mTopActiveWidget.transform.localPosition.y > 100)
                {
                    ControlLeftTopButton.normalSprite = "game_btn_backa_up";
                    mTopActiveWidget.transform.DOLocalMoveY(0, 0.2f);
                    mLeftActiveWidget.transform.DOLocalMoveX(-700 - 314, 0.2f);
                    SetFristSeatPlayerBxoCollider(true);
                }
                else
                {
                    ControlLeftTopButton.normalSprite = "game_btn_back_up";
                    mTopActiveWidget.transform.DOLocalMoveY(1000, 0.2f);
                    mLeftActiveWidget.transform.DOLocalMoveX(-1824, 0.2f);
                    SetFristSeatPlayerBxoCollider(false);
                }
            }

            //在点击空白的地方缩回左上角的widget、关闭界面
            private void OnBackgroudSpriteClick(GameObject go)
            {
                // A background click only closes an open menu and never opens it.
                if (mTopActiveWidget.transform.localPosition.y <= 100)
                {
                    ControlLeftTopButton.normalSprite = "game_btn_back_up";
                    mTopActiveWidget.transform.DOLocalMoveY(1000, 0.2f);
                    mLeftActiveWidget.transform.DOLocalMoveX(-1824, 0.2f);
                    SetFristSeatPlayerBxoCollider(false);
                }
            }

            // 亮牌
            private void OnLiangPaiButtonClick(GameObject go)
            {
                game.ShowHandCardsReq req = new ShowHandCardsReq();
                Singleton<NetworkAccessFacade>.Instance.SendShowHandCardsReq(req);
                LiangPaiButton.gameObject.SetActive(false);
            }

            //查看玩家信息
            private void OnSelfRoleImageTextureGoClick(GameObject go)
            {
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
                // The request has no fields set; its ack opens the player-info popup in
                // Instance_EvtQueryUserInfoAck.
                lobby.QueryUserInfoReq req = new lobby.QueryUserInfoReq();
                Singleton<NetworkAccessFacade>.Instance.SendQueryUserInfoReq(req);
            }

            // 点击其他的玩家
            private void OnOtherPlayerBtnClick(GameObject go)
            {
                // go.name holds the displayname set at sit-down. presentTime stays -1 when the
                // player has no chip-gift record for that name.
                GamePlayer amotherPlayer = GetGamePlayerByDisplayName(go.name);
                if (null != amotherPlayer)
                {
                    GameObject resultGameObject = AddPopWidgetToPopPanel("Prefab/PopWidget/Game/biaoqing_hudong_panel");
                    SetPopPanelBoxColliderWidgetActive(true);
                    GamePlayer selfPlayer = GetGamePlayerBySeatID(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat);
                    BiaoqingHudongPanel huDongPanel = resultGameObject.transform.GetComponent<BiaoqingHudongPanel>();
                    float presentTime = -1;
                    if (selfPlayer.PresentChipTimeMap.ContainsKey(go.name))
                    {
                        presentTime = selfPlayer.PresentChipTimeMap[go.name];
                    }
                    huDongPanel.InitData(amotherPlayer.PlayerInfo, presentTime, selfPlayer.BaioqingHudongTime);
                }
            }

            // 点击了SNG退出按钮
            private void OnSngExitButtonClick(GameObject go)
            {
                // An eliminated SNG player leaves without confirmation; anyone else is asked
                // first.
                GamePlayer gamePlayer = GetGamePlayerBySeatID(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat);
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
                if (null != gamePlayer && gamePlayer.SngElimination)
                {
                    ExitGameConfirm();
                }
                else
                {
                    TipBoxData ntfbox = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(RequestType.RequestType_TaskStateNtf, MessageBoxType.MessageBoxType_EnterGame);
                    Singleton<AlertManager>.Instance.ShowAlert(ntfbox.Message, ExitGameConfirm, ExitGameCancel);
                }
            }

            // 点击了SNG赛况
            private void OnSngPlayerSaikuangButtononClick(GameObject go)
            {
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
                GameObject resultpanelGO = AddPopWidgetToPopPanel("Prefab/PopWidget/Game/sng_saikuang_panel");
                SngSaiKuangPanel sngSaiKuangPlanel = resultpanelGO.transform.GetComponent<SngSaiKuangPanel>();
                sngSaiKuangPlanel.InitSaiKuangData(mGameData);
                SetPopPanelBoxColliderWidgetActive(true);
            }

            // 点击了预操作按钮 看牌 跟注 弃牌 跟任意注
            private void OnPrOperationButtonClick(GameObject go)
            {
                // Pressing the selected button clears the choice. Pressing another one clears
                // every select sprite first, so at most one pre-action is chosen, and stores it in
                // mGameData.UserPreOperation.
                GameObject selectSpriteGo = go.transform.FindChild("select_sprite").gameObject;
                if (selectSpriteGo.activeSelf)
                {
                    selectSpriteGo.SetActive(false);
                    mGameData.UserPreOperation = GameRecordData.PreOperationType.PreOperation_None;
                }
                else
                {
                    for (int i = 0; i < PreOperationWidget.transform.childCount; i++)
                    {
                        Transform oneChild = PreOperationWidget.transform.GetChild(i);
                        oneChild.FindChild("select_sprite").gameObject.SetActive(false);
                    }
                    selectSpriteGo.SetActive(true);
                    if (go == CheckUpPreButton)
                    {
                        mGameData.UserPreOperation = GameRecordData.PreOperationType.PreOperation_CheckUp;
                    }
                    else if (go == FollowPreButton)
                    {
                        mGameData.UserPreOperation = GameRecordData.PreOperationType.PreOperation_Follow;
                    }
                    else if (go == CoverPreButton)
                    {
                        mGameData.UserPreOperation = GameRecordData.PreOperationType.PreOperation_Cover;
                    }
                    else if (go == FollowAllPreButton)
                    {
                        mGameData.UserPreOperation = GameRecordData.PreOperationType.PreOperation_FollowAll;
                    }
                    else if (go == LiangpaiPreButton)
                    {
                        mGameData.UserPreOperation = GameRecordData.PreOperationType.PreOperation_Liangpai;
                    }
                }
            }

            // 点击了牌型展示按钮
            private void OnPaixingButtonClick(GameObject go)
            {
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
                // The arrow sprite name serves as the panel state: "up" means open, so a click
                // closes it, and any other name opens it.
                GameObject JiantouSpriteGo = PaixingButton.transform.FindChild("jiantou_sprite").gameObject;
                UISprite jiantouSprite = JiantouSpriteGo.transform.GetComponent<UISprite>();
                if (jiantouSprite.spriteName == "game_btn_jiantou_up")
                {
                    jiantouSprite.spriteName = "game_btn_jiantou_down";
                    SeflNowPokerTypeAnimation(false);
                }
                else
                {
                    SelfPaixingList[0].transform.parent.gameObject.SetActive(true);
                    jiantouSprite.spriteName = "game_btn_jiantou_up";
                    SeflNowPokerTypeAnimation(true);
                }
            }

            // 点击了2542
            private void OnHeadsupButtonClick(GameObject go)
            {
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
                if (Singleton<GameInfoManager>.Instance.RoomInfo.sngdata != null)
                {
                    GameObject popPanelGo = AddPopWidgetToPopPanel("Prefab/PopWidget/Game/headsup_sng_girl_info_panel");
                }
                else
                {
                    GameObject popPanelGo = AddPopWidgetToPopPanel("Prefab/PopWidget/Game/headsup_select_girl_panel");
                }
                SetPopPanelBoxColliderWidgetActive(true);       
            }

            private void OnRoomSettingButtonClick(GameObject go)
            {
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
                GameObject popPanelGo = AddPopWidgetToPopPanel("Prefab/PopWidget/Lobby/cr_room_setting_panel");
                popPanelGo.GetComponent<CrRoomSettingPanel>().GameControl = this;
                SetPopPanelBoxColliderWidgetActive(true);     
            }

            private void OnMessageButtonClick(GameObject go)
            {
                Singleton<MBMessageManager>.Instance.hasNewMessage = false;
                MessageBoxButton.transform.FindChild("new_sprite").gameObject.SetActive(false);
                GameObject msgBoxPanel = PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/Lobby/", "msg_box_panel"), "msg_box_panel", PopPanel);
            }

            //牌型动画
            private void SeflNowPokerTypeAnimation(bool bactive)
            {
                // Sets the arrow and slides the panel to y 30 when opening or y -200 when closing,
                // over 0.2 seconds.
                GameObject JiantouSpriteGo = PaixingButton.transform.FindChild("jiantou_sprite").gameObject;
                UISprite jiantouSprite = JiantouSpriteGo.transform.GetComponent<UISprite>();
                if (bactive)
                {
                    jiantouSprite.spriteName = "game_btn_jiantou_up";
                    SelfPaixingList[0].transform.parent.DOLocalMoveY(30, 0.2f);
                }
                else
                {
                    jiantouSprite.spriteName = "game_btn_jiantou_down";
                    SelfPaixingList[0].transform.parent.DOLocalMoveY(-200, 0.2f);
                }
            }
            #endregion

            #region Other fun

            private IEnumerator CheckActiveSelfPaixng()
            {
                // Retracts the hand-type panel 3 seconds after it first appears at a new table.
                yield return new WaitForSeconds(3);
                SeflNowPokerTypeAnimation(false);
            }

            // 执行表情互动时自己飘走的筹码
            private IEnumerator EmotionFlyCoin()
            {
                // The icon is opened as a pop widget, destroyed after 0.5 seconds and moved 400
                // units up over the same 0.5 seconds.
                GameObject resultGO = AddPopWidgetToPopPanel("Prefab/PopWidget/GameItem/emotion_fly_icon");
                yield return new WaitForSeconds(0);
                DeleteSelfWithTime delSelf = resultGO.transform.GetComponent<DeleteSelfWithTime>();
                delSelf.SetDeleteSelfTime(0.5f);
                resultGO.transform.DOLocalMoveY(resultGO.transform.localPosition.y + 400, 0.5f);
            }

            ///发牌动作开始
            private IEnumerator BeginFapaiAnimation(List<int> seatIDList, game.GameStartNtf ntf)
            {
                // Waits 0.8 seconds per dealt seat, 4.8 seconds for six, before showing the
                // player's own cards, which are set only if the local seat was dealt in.
                GameSceneControl.RunFaPaiAnimation(seatIDList);
                yield return new WaitForSeconds(seatIDList.Count * 0.8f);
                if (seatIDList.Contains(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat))
                {
                    GamePlayer gamePlayer = GetGamePlayerBySeatID(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat);
                    gamePlayer.SetSelfTwoHandsPoker(ntf.startinghand);
                }
                //发牌动作完成
                GamePlayer sbPlayer = GetGamePlayerBySeatID(ntf.sbseat);
                // Posting a blind sets the seat's bet, shows it and takes it from the stack. A
                // stack at 0 or below becomes all-in; for example 50 chips against a small blind
                // of 50 leave 0.
                sbPlayer.CurrentBetChips = ntf.sbchips;
                sbPlayer.PlayerBetCoin(ntf.sbchips);
                sbPlayer.PlayerInfo.chips -= ntf.sbchips;
                sbPlayer.UpdatePlayerCoinNum();
                if (sbPlayer.PlayerInfo.chips <= 0)
                {
                    sbPlayer.SetNameLabelText("All In");
                    sbPlayer.gamePlayerState = GamePlayer.GamePlayerState.STATE_ALLIN;
                }
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(15);
                // The total label adds each blind only after a short pause, 0.3 seconds for the
                // small blind and 0.5 seconds for the big blind.
                yield return new WaitForSeconds(0.3f);
                TotalBetCoinNum += ntf.sbchips;
                UpdateBetTotalLabel();
                GamePlayer bbPlayer = GetGamePlayerBySeatID(ntf.bbseat);
                bbPlayer.CurrentBetChips = ntf.bbchips;
                bbPlayer.PlayerBetCoin(ntf.bbchips);
                bbPlayer.PlayerInfo.chips -= ntf.bbchips;
                bbPlayer.UpdatePlayerCoinNum();
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(15);
                if (bbPlayer.PlayerInfo.chips <= 0)
                {
                    bbPlayer.SetNameLabelText("All In");
                    bbPlayer.gamePlayerState = GamePlayer.GamePlayerState.STATE_ALLIN;
                }
                // The pre-action choice is cleared and the pre-action buttons are shown for the
                // new hand.
                mGameData.UserPreOperation = GameRecordData.PreOperationType.PreOperation_None;
                SetSelfControlPreButtonActive(true);
                yield return new WaitForSeconds(0.5f);
                TotalBetCoinNum += ntf.bbchips;
                UpdateBetTotalLabel();
                // After the blinds are shown the server is told to continue, and only then is
                // beginRecordMsg cleared so buffered notices start replaying.
                game.GameStepForwardReq req = new game.GameStepForwardReq();
                req.requestid = RequestIDRecord;
                req.type = GameStepForwardReq.Type.TypeGameStartNtf;
                Singleton<NetworkAccessFacade>.Instance.SendGameStepForwardReq(req);
                beginRecordMsg = false;
            }

            /// <summary>
            /// 玩家动作序列
            /// </summary>        
            private IEnumerator BeginActionAnimation(game.PlayerActionNtf ntf)
            {
                // If the local player just acted, the pre-action choice is cleared and the buttons
                // are rebuilt for the next decision. If another player raised or went all-in, a
                // chosen Follow or CheckUp no longer fits the new amount and is cleared the same
                // way.
                GamePlayer selfGamePlayer = GetGamePlayerBySeatID(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat);
                //考虑下一时刻自己就是下一个操作玩家
                if (selfGamePlayer.PlayerInfo.seat == ntf.seat)
                {
                    mGameData.UserPreOperation = GameRecordData.PreOperationType.PreOperation_None;
                    SetSelfControlPreButtonActive(true);
                }
                else if (ntf.actiontype == game.PlayerActionType.PlayerAction_Raise || ntf.actiontype == game.PlayerActionType.PlayerAction_AllIn)
                {
                    if (mGameData.UserPreOperation == GameRecordData.PreOperationType.PreOperation_Follow || mGameData.UserPreOperation == GameRecordData.PreOperationType.PreOperation_CheckUp)
                    {
                        mGameData.UserPreOperation = GameRecordData.PreOperationType.PreOperation_None;
                        SetSelfControlPreButtonActive(true);
                    }
                }
                yield return new WaitForSeconds(0.1f);
                game.GameStepForwardReq req = new game.GameStepForwardReq();
                req.requestid = RequestIDRecord;
                req.type = GameStepForwardReq.Type.TypePlayerActionNtf;
                Singleton<NetworkAccessFacade>.Instance.SendGameStepForwardReq(req);
            }

            /// <summary>
            /// 奖池变化的时候
            /// </summary>       
            private IEnumerator BeginGamePotNtfAnimation(game.GamePotNtf ntf)
            {
                // Waits 0.1 seconds only when bets were made in this stage, then zeroes the stage
                // bets before asking the server to continue.
                if (MaxChipsZhuRecord > 0)
                {
                    yield return new WaitForSeconds(0.1f);
                }
                MaxChipsZhuRecord = 0;
                for (int i = 0; i < GamePlayerList.Count; i++)
                {
                    GamePlayerList[i].CurrentBetChips = 0;
                }
                game.GameStepForwardReq req = new game.GameStepForwardReq();
                req.requestid = RequestIDRecord;
                req.type = GameStepForwardReq.Type.TypeGamePotNtf;
                Singleton<NetworkAccessFacade>.Instance.SendGameStepForwardReq(req);
            }

            /// <summary>
            /// 吹牌动画开始
            /// </summary>       	
            private IEnumerator BeginFanPaiAnimation(game.BoardCardsNtf ntf)
            {
                StartCoroutine(GameSceneControl.BeginFanpPaiAnimation(ntf.cards));
                yield return new WaitForSeconds(0.5f * ntf.cards.Count);
                //吹拍动画执行完毕,发送步骤递进消息
                game.GameStepForwardReq req = new game.GameStepForwardReq();
                req.requestid = RequestIDRecord;
                req.type = GameStepForwardReq.Type.TypeBoardCardsNtf;
                Singleton<NetworkAccessFacade>.Instance.SendGameStepForwardReq(req);
            }

            /// <summary>
            /// 玩家结算动画
            /// </summary>
            private IEnumerator BeginGameResultNtfAnimation(game.GameResultNtf ntf)
            {
                //音效
                MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(31);
                // Waits 2 seconds before settling, 3 more in SNG rooms.
                yield return new WaitForSeconds(2f);
                if (Singleton<GameInfoManager>.Instance.RoomInfo.sngdata != null)
                {
                    yield return new WaitForSeconds(3f);
                }
                // Stage bets are zeroed and every player's table cards hidden before the winner
                // groups are shown.
                MaxChipsZhuRecord = 0;
                for (int i = 0; i < GamePlayerList.Count; i++)
                {
                    GamePlayerList[i].CurrentBetChips = 0;
                    GameSceneControl.SetPlayerHandPokerActive(GamePlayerList[i].PlayerInfo.seat, false);
                }
                long totalCoinNum = 0;
                // ChipsMap keeps only seats that won chips, and the per-group lookups below read
                // it by winner seat.
                Dictionary<int, long> ChipsMap = new Dictionary<int, long>();
                for (int i = 0; i < ntf.players.Count; i++)
                {
                    if (ntf.players[i].winchips > 0)
                    {
                        ChipsMap.Add(ntf.players[i].seat, ntf.players[i].winchips);
                        totalCoinNum += ntf.players[i].winchips;
                    }
                }
                game.HandType MaxHandType = game.HandType.TypeNull;
                int finalSeat = -1;
                // Each winner group is shown in turn with its own effects and a wait of TexiaoTime
                // plus 2 seconds.
                for (int i = 0; i < ntf.winners.Count; i++)
                {
                    GameResultNtf.WinnerGroup winGroup = ntf.winners[i];
                    List<int> WinnerOpenDengguangSeatlist = new List<int>();//亮牌正面展示牌型与亮灯的玩家
                    List<GameResultNtf.PlayerData> winPlayerList = new List<GameResultNtf.PlayerData>();
                    Dictionary<int, long> ChipsMapTemp = new Dictionary<int, long>();
                    for (int j = 0; j < winGroup.playerseats.Count; j++)
                    {
                        ChipsMapTemp.Add(winGroup.playerseats[j], ChipsMap[winGroup.playerseats[j]]);
                        if (i == ntf.winners.Count - 1 && j == winGroup.playerseats.Count - 1)
                        {
                            finalSeat = winGroup.playerseats[j];
                        }
                        // MaxHandType is taken only from players of the first group who are
                        // flagged as winners, so it decides the big-win presentation for that
                        // group alone.
                        if (i == 0)
                        {
                            for (int k = 0; k < ntf.players.Count; k++)
                            {
                                if (ntf.players[k].seat == winGroup.playerseats[j] && ntf.players[k].iswinner && ntf.players[k].handtype > MaxHandType)
                                {
                                    MaxHandType = ntf.players[k].handtype;
                                }
                            }
                        }
                        WinnerOpenDengguangSeatlist.Add(winGroup.playerseats[j]);
                    }
                    bool SelfIsWinner = false;
                    // On a showdown every player animates: a winner of this group plays the win
                    // action and joins winPlayerList, and a player who neither won nor folded
                    // plays the losing action. modeltype 1 and 0 pick the action ids.
                    if (ntf.type == game.GameResultNtf.ResultType.ResultType_ShowHand)// 亮牌通知
                    {
                        for (int j = 0; j < ntf.players.Count; j++)
                        {
                            string informationStr = null;
                            GamePlayer liangPlayer = GetGamePlayerBySeatID(ntf.players[j].seat);
                            liangPlayer.SetLiangpaiPokerLiang(null);
                            bool doFailAction = false;
                            for (int w = 0; w < winGroup.playerseats.Count; w++)
                            {
                                if (winGroup.playerseats[w] == ntf.players[j].seat && ntf.players[j].iswinner)
                                {
                                    if (liangPlayer.PlayerInfo.imagedata.modeltype == 1)
                                    {
                                        informationStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(512);
                                    }
                                    else if (liangPlayer.PlayerInfo.imagedata.modeltype == 0)
                                    {
                                        informationStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(13);
                                    }
                                    if (liangPlayer.PlayerInfo.seat == Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat)
                                    {
                                        SelfIsWinner = true;
                                    }
                                    winPlayerList.Add(ntf.players[j]);
                                }
                                else if (!ntf.players[j].iswinner && !ntf.players[j].isfold)
                                {
                                    doFailAction = true;
                                }
                            }
                            if (doFailAction)
                            {
                                if (liangPlayer.PlayerInfo.imagedata.modeltype == 1)
                                {
                                    informationStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(509);
                                }
                                else if (liangPlayer.PlayerInfo.imagedata.modeltype == 0)
                                {
                                    informationStr = Singleton<ConfigPlayerActionManager>.Instance.GetPlayerActionNameByID(010);
                                }
                            }
                            liangPlayer.PlayAnimation(informationStr);
                        }
                    }
                    // The highlight from the previous group is reset before this group's winners
                    // are lit.
                    GameSceneControl.SelectFivePokerLiang(null);
                    if (WinnerOpenDengguangSeatlist.Count > 0)
                    {
                        GameSceneControl.SetWinnerSpecialEffects(WinnerOpenDengguangSeatlist);
                    }
                    List<common.PlayerInfo> ResultWinPlayerList = new List<common.PlayerInfo>();
                    for (int j = 0; j < winPlayerList.Count; j++)
                    {
                        GamePlayer resultGamePlayer = GetGamePlayerBySeatID(winPlayerList[j].seat);
                        ResultWinPlayerList.Add(resultGamePlayer.PlayerInfo);
                    }
                    float TexiaoTime = 0;
                    bool boFangBigWinVoice = false;
                    // The first group with a hand ranked above TypeFlush in HandType's declared
                    // order gets the big-win panel for 4 seconds and lit frames. Otherwise a
                    // 2-second panel opens only when the local player is among the winners, and
                    // each winner's five type cards are highlighted. Without showdown winners
                    // TexiaoTime stays 0.
                    if (i == 0 && MaxHandType > game.HandType.TypeFlush && winPlayerList.Count > 0)
                    {
                        TexiaoTime = 4f;
                        GameObject paycityResultGO = AddPopWidgetToPopPanel("Prefab/PopWidget/Game/paycity_game_result_panel");
                        PayCityGameResultPanel paycityResultPanel = paycityResultGO.transform.GetComponent<PayCityGameResultPanel>();
                        paycityResultPanel.SetWinPlayerList(winPlayerList, TexiaoTime, true, SixResultPlayerPoint, ResultWinPlayerList);
                        boFangBigWinVoice = true;

                        for (int j = 0; j < winPlayerList.Count; j++)
                        {
                            GamePlayer OneWinPlayer = GetGamePlayerBySeatID(winPlayerList[j].seat);
                            OneWinPlayer.SetWinKuangLiang();
                        }
                    }
                    else
                    {
                        if (winPlayerList.Count > 0)
                        {
                            TexiaoTime = 2f;
                            for (int j = 0; j < winPlayerList.Count; j++)
                            {
                                if (Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat == winPlayerList[j].seat)
                                {
                                    GameObject paycityResultGO = AddPopWidgetToPopPanel("Prefab/PopWidget/Game/paycity_game_result_panel");
                                    PayCityGameResultPanel paycityResultPanel = paycityResultGO.transform.GetComponent<PayCityGameResultPanel>();
                                    paycityResultPanel.SetWinPlayerList(winPlayerList, TexiaoTime, false, SixResultPlayerPoint, ResultWinPlayerList);
                                    break;
                                }
                            }
                        }

                        foreach (int seatid in WinnerOpenDengguangSeatlist)
                        {
                            GamePlayer gameplayer = GetGamePlayerBySeatID(seatid);
                            for (int j = 0; j < ntf.players.Count; j++)
                            {
                                if (gameplayer.PlayerInfo.seat == ntf.players[j].seat && ntf.players[j].typecards != null && ntf.players[j].typecards.Count == 5)
                                {
                                    gameplayer.SetLiangpaiPokerLiang(ntf.players[j].typecards);
                                    GameSceneControl.SelectFivePokerLiang(ntf.players[j].typecards);
                                }
                            }
                        }
                    }
                    yield return new WaitForSeconds(TexiaoTime);
                    // The local player's win sound depends on whether the big-win panel was shown
                    // for this group.
                    if (SelfIsWinner)
                    {
                        if (boFangBigWinVoice)
                        {
                            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(17);
                        }
                        else
                        {
                            MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(16);
                        }
                    }
                    bool BofangChipsVoice = false;
                    // Each winner's chips fly toward this controller's object, given the winnings
                    // and the new total; one chip sound plays if any animated.
                    foreach (var item in ChipsMapTemp)
                    {
                        GamePlayer gameplayer = GetGamePlayerBySeatID(item.Key);
                        for (int j = 0; j < ntf.players.Count; j++)
                        {
                            if (gameplayer.PlayerInfo.seat == ntf.players[j].seat)
                            {
                                gameplayer.StartGameResultUIChoumaAnimation(gameObject, ntf.players[j].winchips, ntf.players[j].totalchips);
                                BofangChipsVoice = true;
                                break;
                            }
                        }

                    }
                    if (BofangChipsVoice)
                    {
                        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(22);
                    }

                    // One pot sprite is removed per winner group and the grid is repositioned over
                    // the remaining ones.
                    if (AllInPlayerBetCoinPoint.transform.childCount > 0)
                    {
                        DestroyImmediate(AllInPlayerBetCoinPoint.transform.GetChild(0).gameObject);
                        UIGrid grid = AllInPlayerBetCoinPoint.transform.GetComponent<UIGrid>();
                        grid.Reposition();
                    }
                    yield return new WaitForSeconds(2);
                    GameSceneControl.SetWinnerSpecialEffects(null);   
                }
                // Once every group is shown, the table is cleared, buffered messages are released,
                // change-table is re-enabled, the wait sign is shown and SNG blinds are refreshed
                // before the server is told to continue.
                yield return new WaitForSeconds(0.5f);
                GameUIOverClear();
                GameSceneControl.GameSceneOverClear();
                beginRecordMsg = false;
                SetChangeTableBtnActive(true);
                WaitGameGo.SetActive(true);
                if (Singleton<GameInfoManager>.Instance.RoomInfo.sngdata != null)
                {
                    mGameData.RefreshNewBlinds();
                }
                game.GameStepForwardReq req = new game.GameStepForwardReq();
                req.requestid = RequestIDRecord;
                req.type = GameStepForwardReq.Type.TypeGameResultNtf;
                Singleton<NetworkAccessFacade>.Instance.SendGameStepForwardReq(req);
            }

            #endregion

            #region Other 动态添加游戏场景内的Widget
            /// <summary>
            ///  添加一个popwidget
            /// </summary>
            private GameObject AddPopWidgetToPopPanel(string addWidgetName)
            {
                // Closes other pages first, which also turns the background collider off. The name
                // is stripped of the Game or Lobby folder prefix so CheckAndCloseActivePage can
                // find it, for example "Prefab/PopWidget/Game/game_help_widget" becomes
                // "game_help_widget".
                CheckAndCloseActivePage();
                Object mTempWidgetObj = Resources.Load(addWidgetName);
                GameObject resultGO = Object.Instantiate(mTempWidgetObj) as GameObject;
                string widgetName = addWidgetName;
                if (addWidgetName.Contains("Prefab/PopWidget/Game/"))
                {
                    widgetName = addWidgetName.Replace("Prefab/PopWidget/Game/", string.Empty);
                }
                else if (addWidgetName.Contains("Prefab/PopWidget/Lobby/"))
                {
                    widgetName = addWidgetName.Replace("Prefab/PopWidget/Lobby/", string.Empty);
                }
                resultGO.name = widgetName;
                resultGO.transform.parent = PopPanel.transform;
                resultGO.transform.localPosition = Vector3.zero;
                resultGO.transform.localScale = Vector3.one;
                resultGO.transform.localEulerAngles = Vector3.zero;
                return resultGO;
            }

            /// <summary>
            ///  设置全局透明碰撞盒子是否开启
            /// </summary>
            public void SetPopPanelBoxColliderWidgetActive(bool active)
            {
                PopPanelBackGroundCollider.SetActive(active);
            }
            #endregion

            #region Get GamePlayer From SeatId Or DisPlayName

            /// <summary>
            /// Linear search of GamePlayerList; returns null when nobody sits in that seat.
            /// </summary>
            private GamePlayer GetGamePlayerBySeatID(int seatID)
            {
                GamePlayer resultPlayer = null;
                for (int i = 0; i < GamePlayerList.Count; i++)
                {
                    if (seatID == GamePlayerList[i].PlayerInfo.seat)
                    {
                        resultPlayer = GamePlayerList[i];
                        break;
                    }
                }
                return resultPlayer;
            }

            /// <summary>
            /// Returns the first player with that displayname, or null; the exchange, leave, chat
            /// and seat-click handlers rely on names being unique.
            /// </summary>
            public GamePlayer GetGamePlayerByDisplayName(string playerName)
            {
                GamePlayer resultPlayer = null;
                for (int i = 0; i < GamePlayerList.Count; i++)
                {
                    if (playerName == GamePlayerList[i].PlayerInfo.displayname)
                    {
                        resultPlayer = GamePlayerList[i];
                        break;
                    }
                }
                return resultPlayer;
            }

            #endregion

            #region Other

            /// <summary>
            /// 一局游戏结束,清空游戏界面整个游戏界面操作
            /// </summary>
            public void GameUIOverClear()
            {
                // Called at the start and end of each hand and on stand-up. Eliminated SNG players
                // keep their grey shader while everyone else is reset.
                TotalBetCoinSprite.SetActive(false);
                PaixingButton.transform.parent.gameObject.SetActive(false);
                UtilUnity.RemoveAllChild(AllInPlayerBetCoinPoint.transform);
                SetSelfControlButtonActive(null);
                for (int i = 0; i < GamePlayerList.Count; i++)
                {
                    GamePlayerList[i].GamePlayerClear();
                    if (!GamePlayerList[i].SngElimination)
                    {
                        GamePlayerList[i].RoleStyleControl.ResetRoleShader();
                    }       
                }
                for (int i = 0; i < SixZhuangjiaSprite.Count; i++)
                {
                    SixZhuangjiaSprite[i].SetActive(false);
                }
                TotalBetCoinNum = 0;
                AddChipsNum = 0;
                AddZhuNum = 0;
                MaxChipsZhuRecord = 0;
                // The cached sit-down list and snapshot are dropped as well, so Update cannot
                // replay them into a finished hand.
                Singleton<GameInfoManager>.Instance.SitDownPlayersInTable = null;
                Singleton<GameInfoManager>.Instance.gameSnapshotNtf = null;
            }

            private void SetZhuangjiaDIcon(int seat)
            {
                int xIncSeat = CommonAlgo.CalcSeatId(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat, seat);
                SixZhuangjiaSprite[xIncSeat].SetActive(true);
            }

            private void UpdateGamePotUIInfo(game.GamePotNtf ntf)
            {
                if (!TotalBetCoinSprite.activeSelf)
                {
                    TotalBetCoinSprite.SetActive(true);
                }
                GameObject totalCoinsGo = null;
                GameObject totalcoinnumGo = TotalBetCoinSprite.transform.FindChild("coin_num_label").gameObject;
                UILabel totalNumLabel = totalcoinnumGo.transform.GetComponent<UILabel>();
                // The server's total replaces the locally summed TotalBetCoinNum.
                TotalBetCoinNum = ntf.totalchips;
                totalNumLabel.text = String.Format("{0}{1}", Singleton<ConfigTxtManager>.Instance.getTxtById((int)TipsType.TOTAL_BET_COIN_NUM), Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(TotalBetCoinNum));

                // The main pot sprite and each side pot sprite are created once by name and
                // updated on later notices. totalCoinsGo ends up as the icon of the last pot
                // handled, and players still holding stage bets fly their chips toward it.
                if (ntf.mainpot > 0)
                {
                    Transform mainpotTransform = AllInPlayerBetCoinPoint.transform.FindChild("mainpot");
                    if (null != mainpotTransform)
                    {
                        GameObject mainpotNumGo = mainpotTransform.FindChild("coin_num_label").gameObject;
                        UILabel mainpotNumLabel = mainpotNumGo.transform.GetComponent<UILabel>();
                        mainpotNumLabel.text = Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(ntf.mainpot);
                        totalCoinsGo = mainpotTransform.FindChild("icon_sprite").gameObject;
                    }
                    else
                    {
                        Object totalBetCoinTempObj = Resources.Load("Prefab/PopWidget/Game/player_bet_coin_sprite");
                        GameObject resultGO = Object.Instantiate(totalBetCoinTempObj) as GameObject;
                        resultGO.name = "mainpot";
                        resultGO.transform.parent = AllInPlayerBetCoinPoint.transform;
                        resultGO.transform.localPosition = Vector3.zero;
                        resultGO.transform.localScale = Vector3.one;
                        resultGO.transform.localEulerAngles = Vector3.zero;
                        GameObject mainpotNumGo = resultGO.transform.FindChild("coin_num_label").gameObject;
                        UILabel mainpotNumLabel = mainpotNumGo.transform.GetComponent<UILabel>();
                        mainpotNumLabel.text = Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(ntf.mainpot);
                        totalCoinsGo = resultGO.transform.FindChild("icon_sprite").gameObject;
                    }
                }
                if (ntf.sidepot.Count > 0)
                {
                    AllInPlayerBetCoinPoint.gameObject.SetActive(true);
                    UIGrid allInPlayerUIGrid = AllInPlayerBetCoinPoint.transform.GetComponent<UIGrid>();
                    for (int i = 0; i < ntf.sidepot.Count; i++)
                    {
                        Transform sidepotTransform = AllInPlayerBetCoinPoint.transform.FindChild(string.Format("{0}__{1}", "sidepot", i));
                        if (null != sidepotTransform)
                        {
                            GameObject sidepotNumGo = sidepotTransform.FindChild("coin_num_label").gameObject;
                            UILabel sidepotNumLabel = sidepotNumGo.transform.GetComponent<UILabel>();
                            sidepotNumLabel.text = Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(ntf.sidepot[i]);
                            totalCoinsGo = sidepotTransform.FindChild("icon_sprite").gameObject;
                        }
                        else
                        {
                            Object totalBetCoinTempObj = Resources.Load("Prefab/PopWidget/Game/player_bet_coin_sprite");
                            GameObject resultGO = Object.Instantiate(totalBetCoinTempObj) as GameObject;
                            resultGO.name = string.Format("{0}__{1}", "sidepot", i);
                            resultGO.transform.parent = AllInPlayerBetCoinPoint.transform;
                            resultGO.transform.localPosition = Vector3.zero;
                            resultGO.transform.localScale = Vector3.one;
                            resultGO.transform.localEulerAngles = Vector3.zero;
                            GameObject sidepotNumGo = resultGO.transform.FindChild("coin_num_label").gameObject;
                            UILabel sidepotNumLabel = sidepotNumGo.transform.GetComponent<UILabel>();
                            sidepotNumLabel.text = Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(ntf.sidepot[i]);
                            totalCoinsGo = resultGO.transform.FindChild("icon_sprite").gameObject;
                        }
                    }
                    allInPlayerUIGrid.Reposition();
                }

                bool BofangJiesuanSound = false;
                for (int i = 0; i < GamePlayerList.Count; i++)
                {
                    if (GamePlayerList[i].CurrentBetChips > 0)
                    {
                        GamePlayerList[i].BeginGamePotUIChoumaAnimation(totalCoinsGo);
                        BofangJiesuanSound = true;
                    }
                }
                if (BofangJiesuanSound)
                {
                    //音效
                    MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(30);
                }
            }

            private void CheckBufferMsg()
            {
                // Replays the head entry through the normal handler and removes it afterwards; the
                // handler finds its own entry still queued, and that stops it from being buffered
                // again.
                if (MsgBufferRecord != null && MsgBufferRecord.Count > 0)
                {
                    Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("开始执行一条缓存消息"));
                    foreach (KeyValuePair<int, byte[]> pair in MsgBufferRecord[0])
                    {
                        int key = pair.Key;
                        byte[] buffer = pair.Value;
                        if (key == 11006)
                        {
                            SitDownNtf ntf = UtilNet.DeserializeNetMsg<SitDownNtf>(buffer);
                            Instance_EvtSitDownNtf(ntf);
                        }
                        else if (key == 11012)
                        {
                            LeaveTableNtf ntf = UtilNet.DeserializeNetMsg<LeaveTableNtf>(buffer);
                            Instance_EvtLeaveTableNtf(ntf);
                        }
                    }
                    MsgBufferRecord.RemoveAt(0);
                    Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("当前缓存的消息还剩下{0}条", MsgBufferRecord.Count));
                }
            }

            private void DeleteGamePlayerBySeatId(int seatID)
            {
                GamePlayer llGamePlayer = GetGamePlayerBySeatID(seatID);
                if (null != llGamePlayer)
                {
                    llGamePlayer.LeaveTableClearData();
                    GameSceneControl.SetPlayerHandPokerActive(seatID, false);
                    // The leave tip is filled with the departing player's displayname before the
                    // seat's objects are destroyed and the player is removed from the list.
                    Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(RequestType.RequestType_LeaveTableNtf, 1, null, null, (msg) =>
                    {
                        TipBoxData leaveTableTip = Singleton<ConfigTipBoxManager>.Instance.GetTipBox(RequestType.RequestType_LeaveTableNtf, 1);
                        return string.Format(leaveTableTip.Message, llGamePlayer.PlayerInfo.displayname);
                    });
                    GameSceneControl.DestoryGamePlayer(llGamePlayer.PlayerInfo);
                    for (int i = 0; i < GamePlayerList.Count; i++)
                    {
                        if (GamePlayerList[i].PlayerInfo.seat == seatID)
                        {
                            GamePlayerList.RemoveAt(i);
                            break;
                        }
                    }
                }
            }

            private void SetTaskStateInfo()
            {
                // Sums the completed daily, weekly and special task counts; the badge shows that
                // sum when it is above 0 and is hidden otherwise.
                int everydayCount = Singleton<PlayerInfoManager>.Instance.GetUserCompleteTaskCount(TaskType.TaskType_EveryDay);
                int everyWeekCount = Singleton<PlayerInfoManager>.Instance.GetUserCompleteTaskCount(TaskType.TaskType_EveryWeek);
                int specialCount = Singleton<PlayerInfoManager>.Instance.GetUserCompleteTaskCount(TaskType.TaskType_Special);
                int finalNum = everydayCount + everyWeekCount + specialCount;
                GameObject TaskNum = TaskButton.transform.Find("num_sprite/num_label").gameObject;
                if (finalNum > 0)
                {
                    TaskNum.transform.parent.gameObject.SetActive(true);
                    UILabel tasknumLabel = TaskNum.transform.GetComponent<UILabel>();
                    tasknumLabel.text = String.Format("{0}", finalNum);
                }
                else
                {
                    TaskNum.transform.parent.gameObject.SetActive(false);
                }

            }

            private void SetChangeTableBtnActive(bool active)
            {
                // Enabled means full-colour sprite and enabled button; disabled means a 0.3 grey
                // tint and a disabled button.
                if (active)
                {
                    UISprite dijuSpr = ChangeTableButton.transform.GetComponent<UISprite>();
                    dijuSpr.color = new Color(1, 1, 1);
                    ChangeTableButton.defaultColor = new Color(1, 1, 1);
                    ChangeTableButton.isEnabled = true;
                }
                else
                {
                    UISprite dijuSpr = ChangeTableButton.transform.GetComponent<UISprite>();
                    dijuSpr.color = new Color(0.3f, 0.3f, 0.3f);
                    ChangeTableButton.disabledColor = new Color(0.3f, 0.3f, 0.3f);
                    ChangeTableButton.isEnabled = false;
                }

            }

            private void CheckAndCloseActivePage()
            {
                // Destroys each known pop page by name, closes chat through its own close handler,
                // deletes alert boxes and turns the background collider off. Callers that open a
                // new page switch the collider back on afterwards.
                if (null != PopPanel.transform.FindChild("game_playerinfo_panel"))
                {
                    DestroyImmediate(PopPanel.transform.FindChild("game_playerinfo_panel").gameObject);
                }
                if (null != PopPanel.transform.FindChild("game_help_widget"))
                {
                    DestroyImmediate(PopPanel.transform.FindChild("game_help_widget").gameObject);
                }
                if (null != PopPanel.transform.FindChild("game_supplement_widget"))
                {
                    DestroyImmediate(PopPanel.transform.FindChild("game_supplement_widget").gameObject);
                }
                if (null != PopPanel.transform.FindChild("task_panel"))
                {
                    DestroyImmediate(PopPanel.transform.FindChild("task_panel").gameObject);
                }
                if (null != PopPanel.transform.FindChild("sng_saikuang_panel"))
                {
                    DestroyImmediate(PopPanel.transform.FindChild("sng_saikuang_panel").gameObject);
                }
                if (null != PopPanel.transform.FindChild("biaoqing_hudong_panel"))
                {
                    DestroyImmediate(PopPanel.transform.FindChild("biaoqing_hudong_panel").gameObject);
                }
                if (null != PopPanel.transform.Find("game_chat_panel"))
                {
                    GameObject chatGo = PopPanel.transform.Find("game_chat_panel").gameObject;
                    GameChatWidgetNew chatPanel = chatGo.transform.GetComponent<GameChatWidgetNew>();
                    chatPanel.OnGlobalCloseBtnClick(null);
                }
                Singleton<GameInfoManager>.Instance.DeleteAllAlertMsgBox();
                SetPopPanelBoxColliderWidgetActive(false);
            }

            private void SetFristSeatPlayerBxoCollider(bool small)
            {
                // Screens narrower than aspect 1.55 keep their collider unchanged.
                float aspect = (float)Screen.width / (float)Screen.height;
                if (aspect < 1.55f )
                {
                    //个人信息条是放在这里的, 到宽高比很小的时候, 出来的玩家信息位置不对,先加费事些判断,真实情况是服务器sng机器人名字不规范
                    return;
                }
                // The next seat after the local one wraps past 5 to 0; for example local seat 5
                // gives seat 0. Nothing changes if that seat is empty.
                int firstSeatID = Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat + 1;
                if (firstSeatID > 5)
                {
                    firstSeatID = 0;
                }
                GamePlayer amotherPlayer = GetGamePlayerBySeatID(firstSeatID);
                if (amotherPlayer == null)
                {
                    return;
                }
                BoxCollider bc = amotherPlayer.gameObject.transform.GetComponent<BoxCollider>();
                // The open menu shrinks the collider to 0.21 high, centred at 0.8; closed restores
                // 0.49 high, centred at 0.9.
                if (small)
                {
                    bc.center = new Vector3(0, 0.8f, 0f);
                    bc.size = new Vector3(0.3f, 0.21f, 0.2f);
                }
                else
                {
                    bc.center = new Vector3(0, 0.9f, 0f);
                    bc.size = new Vector3(0.3f, 0.49f, 0.2f);
                }
            }

            /// <summary>
            /// /设置房间最大下注、盲注、SNG表示 IDC不表示
            /// </summary>
            /// <param name="sbchips"></param>
            /// <param name="bbchips"></param>
            private void SetTableRoomInfoText(string sbchips, string bbchips)
            {
                // Custom tables show the table number zero-padded to three digits between the room
                // name and blind text, for example 7 becomes "(007)".
                string commonFuncName = Singleton<CommonFuncManager>.Instance.GetRoomInfoName();
                string zhuMangStr = string.Format("{0}/{1}", sbchips, bbchips);
                string dizhuMaxZhu = string.Format(Singleton<ConfigTxtManager>.Instance.getTxtById((int)TipsType.TABLE_BLIND), zhuMangStr);
                if (Singleton<PlayerInfoManager>.Instance.CustomTableInfo != null)
                {
                    RoomInfoLabel.text = string.Format("{0}  ({1})  {2}", commonFuncName, string.Format("{0:D3}", Singleton<PlayerInfoManager>.Instance.CustomTableInfo.tableno), dizhuMaxZhu);
                }
                else
                {
                    RoomInfoLabel.text = string.Format("{0}  {1}", commonFuncName, dizhuMaxZhu);
                }
                
            }

            /// <summary>
            /// /控制玩家自身部分按钮能否点击
            /// </summary>
            private void SetSelfControlButtonActive(PlayerActiveReq ntf)
            {
                // A null request hides every action button. A request for another seat changes
                // nothing.
                if (null == ntf)
                {
                    FillingSlider.gameObject.SetActive(false);
                    CoverButton.gameObject.SetActive(false);
                    SureFillingButton.gameObject.SetActive(false);
                    FollowButton.gameObject.SetActive(false);
                    CheckUpCardButton.gameObject.SetActive(false);
                    AllInButton.gameObject.SetActive(false);
                    LiangPaiButton.gameObject.SetActive(false);
                    FillingButton.gameObject.SetActive(false);
                }
                else if (ntf.seat == Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat)
                {
                    bool bAdd = false;
                    bool bFollow = false;
                    bool bCheck = false;
                    bool bAllIn = false;
                    for (int i = 0; i < ntf.actiontype.Count; i++)
                    {
                        if (ntf.actiontype[i] == game.PlayerActionType.PlayerAction_Call)
                        {
                            bFollow = true;
                        }
                        else if (ntf.actiontype[i] == game.PlayerActionType.PlayerAction_Raise)
                        {
                            bAdd = true;
                        }
                        else if (ntf.actiontype[i] == game.PlayerActionType.PlayerAction_Check)
                        {
                            bCheck = true;
                        }
                        else if (ntf.actiontype[i] == game.PlayerActionType.PlayerAction_AllIn)
                        {
                            bAllIn = true;
                        }
                    }
                    // Fold is always shown, plus one of check, all-in or call, with check first;
                    // the call button's label shows the call amount.
                    CoverButton.gameObject.SetActive(true);
                    if (bCheck) //允许check,不允许forllow
                    {
                        CheckUpCardButton.gameObject.SetActive(true);
                    }
                    else if (bAllIn && !bFollow) //不允许check,不允许follow。允许allin
                    {
                        AllInButton.gameObject.SetActive(true);
                    }
                    else if (bFollow)
                    {
                        FollowButton.gameObject.SetActive(true);
                        GameObject followLabelGo = FollowButton.transform.FindChild("label").gameObject;
                        UILabel followLabel = followLabelGo.transform.GetComponent<UILabel>();
                        GamePlayer selfPlayer = GetGamePlayerBySeatID(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat);
                        string followCoinNum = Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(MaxChipsZhuRecord - selfPlayer.CurrentBetChips);
                        followLabel.text = followCoinNum;
                    }
                    // Raise stays visible but is enabled only when raising is allowed or all-in is
                    // allowed together with call or check; otherwise it is greyed.
                    if (bAdd || (bFollow && bAllIn == true) || (bCheck && bAllIn == true))
                    {
                        UISprite tempSprite = FillingButton.gameObject.transform.GetComponent<UISprite>();
                        tempSprite.color = new Color(1, 1, 1, 1);
                        FillingButton.defaultColor = new Color(1, 1, 1, 1);
                        FillingButton.isEnabled = true;
                        FillingButton.gameObject.SetActive(true);
                    }
                    else
                    {
                        UISprite tempSprite = FillingButton.gameObject.transform.GetComponent<UISprite>();
                        tempSprite.color = new Color(0.3f, 0.3f, 0.3f, 1);
                        FillingButton.disabledColor = new Color(0.3f, 0.3f, 0.3f, 1);
                        FillingButton.isEnabled = false;
                        FillingButton.gameObject.SetActive(true);
                    }
                    GamePlayer gamePlayer = GetGamePlayerBySeatID(ntf.seat);
                    // A chosen pre-action is carried out at once. Follow calls if affordable,
                    // otherwise goes all-in. FollowAll checks, else calls if affordable, else goes
                    // all-in when the stack is below a positive call amount. CheckUp checks when
                    // allowed, and Cover checks when allowed, else folds.
                    if (mGameData.UserPreOperation == GameRecordData.PreOperationType.PreOperation_Follow && bFollow == true)
                    {
                        if (gamePlayer.PlayerInfo.chips > MaxChipsZhuRecord - gamePlayer.CurrentBetChips)
                        {
                            OnFollowButtonClick(null);
                        }
                        else
                        {
                            OnAllInButtonClick(null);
                        }
                    }
                    else if (mGameData.UserPreOperation == GameRecordData.PreOperationType.PreOperation_FollowAll)
                    {
                        if (bCheck)
                        {
                            OnCheckUpCardButtonClick(null);
                        }
                        else if (bFollow && gamePlayer.PlayerInfo.chips > MaxChipsZhuRecord - gamePlayer.CurrentBetChips)
                        {
                            OnFollowButtonClick(null);
                        }
                        else if (bAllIn && gamePlayer.PlayerInfo.chips < MaxChipsZhuRecord - gamePlayer.CurrentBetChips && MaxChipsZhuRecord > gamePlayer.CurrentBetChips)
                        {
                            OnAllInButtonClick(null);
                        }
                    }
                    else if (mGameData.UserPreOperation == GameRecordData.PreOperationType.PreOperation_CheckUp && bCheck == true)
                    {
                        OnCheckUpCardButtonClick(null);
                    }
                    else if (mGameData.UserPreOperation == GameRecordData.PreOperationType.PreOperation_Cover)
                    {
                        if (bCheck)
                        {
                            OnCheckUpCardButtonClick(null);
                        }
                        else
                        {
                            OnCoverButtonClick(null);
                        }
                    }
                    // Once the player's turn arrives the pre-action row is hidden.
                    SetSelfControlPreButtonActive(false);
                }
            }

            /// <summary>
            /// 控制预操作按钮激活
            /// 新的牌局开始或者 下注通知的时候 active 为false
            /// </summary>
            private void SetSelfControlPreButtonActive(bool active)
            {
                // Players not in the hand or already all-in never see pre-actions.
                GamePlayer gamePlayer = GetGamePlayerBySeatID(Singleton<PlayerInfoManager>.Instance.PlayerInfo.seat);
                if (gamePlayer.gamePlayerState == GamePlayer.GamePlayerState.STATE_NOT_IN_GAMING || gamePlayer.gamePlayerState == GamePlayer.GamePlayerState.STATE_ALLIN)
                {
                    PreOperationWidget.SetActive(false);
                    return;
                }
                PreOperationWidget.SetActive(active);
                if (active)
                {
                    // Every pre-action is hidden and unselected first, then only the ones that fit
                    // are shown.
                    for (int i = 0; i < PreOperationWidget.transform.childCount; i++)
                    {
                        GameObject oneWidget = PreOperationWidget.transform.GetChild(i).gameObject;
                        GameObject selectGo = oneWidget.transform.FindChild("select_sprite").gameObject;
                        selectGo.SetActive(false);
                        oneWidget.SetActive(false);
                    }
                    if (gamePlayer.gamePlayerState == GamePlayer.GamePlayerState.STATE_ALLIN)
                    {

                    }
                    else if (gamePlayer.gamePlayerState == GamePlayer.GamePlayerState.STATE_FOLD)
                    {
                        LiangpaiPreButton.SetActive(true);
                    }
                    else
                    {
                        CoverPreButton.SetActive(true);
                        FollowAllPreButton.SetActive(true);
                        // With the stage maximum matched, check is offered; when behind, follow is
                        // offered with its label capped at the stack. Example: maximum 400, own
                        // bet 100 and 150 chips make the label 150.
                        if (gamePlayer.CurrentBetChips == MaxChipsZhuRecord)
                        {
                            CheckUpPreButton.SetActive(true);
                        }
                        else if (gamePlayer.CurrentBetChips < MaxChipsZhuRecord)
                        {
                            FollowPreButton.SetActive(true);
                            Transform followLabelTransform = FollowPreButton.transform.FindChild("label");
                            UILabel followLabel = followLabelTransform.GetComponent<UILabel>();
                            string followCoinNum = Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(MaxChipsZhuRecord - gamePlayer.CurrentBetChips);
                            if (MaxChipsZhuRecord - gamePlayer.CurrentBetChips > gamePlayer.PlayerInfo.chips)
                            {
                                followCoinNum = Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(gamePlayer.PlayerInfo.chips);
                            }
                            followLabel.text = followCoinNum;
                        }
                    }
                }
            }
            #endregion
}
