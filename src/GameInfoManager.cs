/*
 * Keeps client-side table, lobby and chat state in one singleton: the current room, the
 * seated-player list, the latest game notifications, chat history and public scene flags. Network
 * handlers feed it through the Update* methods, which patch SitDownPlayersInTable in place by seat
 * or display name. HandleChatNtf decodes each chat type and buffers voice chunks in VoiceTempMap
 * until the final one arrives. It then passes finished messages to EventBindingManager. The
 * constructor seeds a default RoomInfo so one exists from construction. GetChangeRoomSaveType maps
 * a room's type to a scene-exit kind, and RankItemChoose relays rank-item selections to
 * subscribers.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Datas.GameDatas;
using Framework;
using Framework.OSAbstract;
using Framework.Unity;
using UnityEngine;
using common;
using game;
using Assets.Scripts.Manager.Common;



public class GameInfoManager : Singleton<GameInfoManager> {
    #region ranksetting

    public delegate void SetSelectItem(RankItem Item);
    /// <summary>
    /// Raised by RankItemChoose and stays null until a handler subscribes.
    /// </summary>
    public event SetSelectItem OnRankItemChangeState;

    #endregion
    public RoomInfo RoomInfo { get; set; }

    public table.AssignSeat assignSeat { get; set; }
    public bool OpenSngConfirmPanel = false;
    public bool OpenRechargePanel = false;
    public table.SitDownNtf SitDownPlayersInTable { get; set; }
    public table.SitDownNtf GamePlayersInTable { get; set; }
    public game.GameSnapshotNtf gameSnapshotNtf { get; set; }
    public game.GameStartNtf gameStartNtf { get; set; }
    public game.BoardCardsNtf boardCardsNtf { get; set; }
    public game.GameResultNtf gameResultNtf { get; set; }
    public bool LoginOpenChangeUserName = false;
    public game.HeadsUpResultNtf HeadsUpResultNtfRecord = null;
    public int NextUnlockHeadsupGirlId = -1;
    public QueryHeadsUpInfoAck QueryHeadsUpInfoAckRecord = null;
    public bool EnterMainSceneOpenShowGirl = false;
    public bool EnterBaccaratScene = false;
    public List<RoomInfo> RoomInfoList { get; set; }
    public List<RoomInfo> SngRoomInfoList { get; set; }
    /// <summary>
    /// 房间内的聊天记录
    /// </summary>
    public List<ChatData> ChatDataList = new List<ChatData>();
    /// <summary>
    /// 聊天语音包服务器返回临时池
    /// </summary>
    public Dictionary<string, List<ChatNtf.VoiceChat>> VoiceTempMap { get; private set; }
    /// <summary>
    /// 已经回充、购买的钻石
    /// </summary>
    public List<lobby.QueryDiamondToCoinInfoAck.DiamondToCoinInfo> DiamondToCoinInfoList = new List<lobby.QueryDiamondToCoinInfoAck.DiamondToCoinInfo>();

    /// <summary>
    /// 游戏重连次数
    /// </summary>
    public int ReConnectCount = 0;

    public GameInfoManager()
    {
        // Seeds a default room so RoomInfo and its basedata are set before any server room is
        // assigned; roomtype 1 falls in the 1–3 range that GetChangeRoomSaveType maps to
        // EasyLobbyGameExit.
        this.RoomInfo = new RoomInfo();
        this.RoomInfo.basedata = new RoomInfo.BaseData();
        this.RoomInfo.basedata.roomtype = 1;
        this.RoomInfo.basedata.roomlevel = 1;
        this.RoomInfo.basedata.roomname = "初级馆";
        this.RoomInfo.basedata.servicefee = 500;
        this.RoomInfo.basedata.sbchips = 10;
        this.RoomInfo.basedata.bbchips = 20;
        this.RoomInfo.basedata.mintakechips = 380;
        this.RoomInfo.basedata.maxtakechips = 10000;

        // Created here because the property has a private setter, and HandleChatNtf indexes into
        // it without a null check.
        VoiceTempMap = new Dictionary<string, List<ChatNtf.VoiceChat>>();
    }


    /// <summary>
    /// Matches by seat only, not by player identity; requires SitDownPlayersInTable to be non-null,
    /// which UpdateSitDownNtf ensures before calling it.
    /// </summary>
    private bool CheckSitDownNtfHasSamePlayer(PlayerInfo playerInfo)
    {
        bool result = false;
        for (int i = 0; i < SitDownPlayersInTable.playerlist.Count; i++)
        {
            if (playerInfo.seat == SitDownPlayersInTable.playerlist[i].seat)
            {
                result = true;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Merges the notification into SitDownPlayersInTable rather than replacing the list.
    /// </summary>
    public void UpdateSitDownNtf(table.SitDownNtf ntf)
    {
        if (SitDownPlayersInTable == null)
        {
            SitDownPlayersInTable = new table.SitDownNtf();
        }

        for (int i = 0; i < ntf.playerlist.Count; i++)
        {
            // The entry at the local player's seat always wins: PlayerInfoManager's record is
            // replaced, and any older entry at that seat is dropped before the new one is
            // appended, leaving one entry for that seat.
            if (ntf.playerlist[i].seat == PlayerInfoManager.Instance.PlayerInfo.seat)
            {
                PlayerInfoManager.Instance.PlayerInfo = ntf.playerlist[i];
                int localSeat = ntf.playerlist[i].seat;
                SitDownPlayersInTable.playerlist.RemoveAll(p => p.seat == localSeat);
                SitDownPlayersInTable.playerlist.Add(ntf.playerlist[i]);
            }
            else if (!CheckSitDownNtfHasSamePlayer(ntf.playerlist[i]))
            {
                // Other players are added only to empty seats; an entry already at that seat is
                // kept as is, so its fields are not refreshed here.
                SitDownPlayersInTable.playerlist.Add(ntf.playerlist[i]);
            }
        }
    }

    /// <summary>
    /// Sets chips to the notified total on each seated entry with a matching seat, and does nothing
    /// while the list is still null.
    /// </summary>
    public void UpdateExchangeChipsNtf(ExchangeChipsNtf ntf)
    {
        if (SitDownPlayersInTable != null)
        {
            for (int i = 0; i < SitDownPlayersInTable.playerlist.Count; i++)
            {
                if (ntf.seat == SitDownPlayersInTable.playerlist[i].seat)
                {
                    SitDownPlayersInTable.playerlist[i].chips = ntf.totalchips;
                }
            }
        }
    }

    /// <summary>
    /// Removes only the first entry whose displayname matches; the break stops the loop right after
    /// the removal shifts later indices.
    /// </summary>
    public void UpdateSitDownPlayerLeaveTableNtf(table.LeaveTableNtf ntf)
    {
        if (SitDownPlayersInTable != null)
        {
            for (int i = 0; i < SitDownPlayersInTable.playerlist.Count; i++)
            {
                if (ntf.displayname == SitDownPlayersInTable.playerlist[i].displayname)
                {
                    SitDownPlayersInTable.playerlist.RemoveAt(i);
                    break;
                }
            }
        }
    }

    public void DeleteAllAlertMsgBox()
    {
        // Each pass targets index 0, so the loop ends only if DestoryAlert takes that GameObject
        // out of AlertMsgBox.
        while (this.AlertMsgBox.Count > 0)
        {
            Alert a = this.AlertMsgBox[0].transform.GetComponent<Alert>();
            a.DestoryAlert();
        }
    }

    public bool NewEnterLobby = true;

    public List<GameObject> AlertMsgBox = new List<GameObject>();

    /// <summary>
    /// 客户端要切换到哪个场景中
    /// </summary>
    public int RecordGameScene = 1;

    public string SwitchGameSceneName = "aomen";

    /// <summary>
    /// 处理新的文字聊天
    /// </summary>
    public void HandleChatNtf(game.ChatNtf ntf)
    {
        // Trims at most one oldest entry per call: with 21 stored it drops to 20, and a stored
        // chat brings it back to 21. Quick and emotion chats trim the list but are only
        // dispatched, never stored.
        if (ChatDataList.Count > 20)
        {
            ChatDataList.RemoveAt(0);
        }

        ChatData newChatData = new ChatData();
        newChatData.displayname = ntf.displayname;
        newChatData.type = ntf.type;
        newChatData.ismale = ntf.ismale;
        if (ntf.type == 1)//快速聊天
        {
            ChatNtf.QuickChat q = UtilNet.DeserializeNetMsg<ChatNtf.QuickChat>(ntf.chat);
            newChatData.QuickChatId = q.id;

            EventBindingManager.Instance.DoRecvNewChatNtf(newChatData);
        }
        else if (ntf.type == 4)// 心情聊天
        {
            ChatNtf.EmotionChat emo = UtilNet.DeserializeNetMsg<ChatNtf.EmotionChat>(ntf.chat);
            newChatData.EmoChatId = emo.id;

            EventBindingManager.Instance.DoRecvNewChatNtf(newChatData);
        }
        else if (ntf.type == 2)// 语音聊天
        {
            Framework.Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("语音包消息, chat长度={0}", ntf.chat.Length));
            ChatNtf.VoiceChat voice = UtilNet.DeserializeNetMsg<ChatNtf.VoiceChat>(ntf.chat);

            // Chunks of one message are grouped under the display name joined with the message id;
            // for example, displayname "abc" and id 7 give "abc7".
            string key = ntf.displayname + ntf.id;
            if (!VoiceTempMap.ContainsKey(key))
            {
                VoiceTempMap.Add(key, new List<ChatNtf.VoiceChat>());
            }
            else if (VoiceTempMap[key].Count > voice.totalpackage)
            {
                // If more chunks are buffered than the message's total, the buffer is reset and
                // this chunk starts it afresh.
                VoiceTempMap[key].Clear();
            }

            VoiceTempMap[key].Add(voice);
            Framework.Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("packageindex={0}， totalPackage={1}", voice.packageindex, voice.totalpackage));
            // 收到最后一个包了
            if (voice.packageindex == voice.totalpackage)
            {
                // The voice length is taken from the first buffered chunk.
                newChatData.voicelength = VoiceTempMap[key][0].chatlength;
                // 总包长度
                int l = 0;
                // The first pass sums chunk sizes to size the output array; for example, chunks of
                // 100, 100 and 50 bytes give l = 250.
                for (int i = 0; i < VoiceTempMap[key].Count; i++)
                {
                    l += VoiceTempMap[key][i].voicedata.Length;
                    Framework.Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("第{0}个语音数据包长度={1}", i + 1, VoiceTempMap[key][i].voicedata.Length));
                }

                Framework.Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("开始组装接收到的语音包, 语音包总长度为{0}, ", l));
                int s = 0;
                byte[] newVoiceData=new byte[l];
                for (int i = 0; i < VoiceTempMap[key].Count; i++)
                {
                    // Chunks are copied at the running offset s in buffered order, not sorted by
                    // packageindex; in the example above the offsets are 0, 100, then 200.
                    Array.Copy(VoiceTempMap[key][i].voicedata, 0, newVoiceData, s, VoiceTempMap[key][i].voicedata.Length);
                    s += VoiceTempMap[key][i].voicedata.Length;
                    Framework.Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("第{0}个语音包总长度为{1}, 语音包ID={2}", i+1, VoiceTempMap[key][i].voicedata.Length, ntf.id));
                }

                // Removing the key means a later message with the same key starts with an empty
                // buffer.
                VoiceTempMap.Remove(key);

                newChatData.VoiceData = newVoiceData;
                ChatDataList.Add(newChatData);
                Framework.Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("组装后的语音包长度{0}", newChatData.VoiceData.Length));


                Framework.Singleton<EventBindingManager>.Instance.DoRecvNewChatNtf(newChatData);
            }
        }
        else if (ntf.type == 3)//打字聊天
        {
            ChatNtf.TypingChat t = UtilNet.DeserializeNetMsg<ChatNtf.TypingChat>(ntf.chat);
            newChatData.TypingChatText = t.text;
            // Typed chats need no buffering and are stored and dispatched at once.
            ChatDataList.Add(newChatData);
            EventBindingManager.Instance.DoRecvNewChatNtf(newChatData);

            Debug.Log("文字聊天内容为" + t.text);

        }
    }

    /// <summary>
    /// 根据房间类型获取场景切换类型（用于UI处理)
    /// </summary>
    public SceneChangeInfoSaveType GetChangeRoomSaveType(RoomInfo info)
    {
        if (info == null)
        {
            // A null room is treated as leaving a custom room.
            return SceneChangeInfoSaveType.CustomRoomExit;
        }
        int roomType = info.basedata.roomtype;
        SceneChangeInfoSaveType changeType = SceneChangeInfoSaveType.None;
        // Ranges are 1–3 for easy lobby, 10–19 for SNG and 31 for custom; any other type, such as
        // 5 or 20, returns None.
        if (roomType <= 3 && roomType >= 1)
        {
            changeType = SceneChangeInfoSaveType.EasyLobbyGameExit;
        }
        else if (roomType <= 19 && roomType >= 10)
        {
            changeType = SceneChangeInfoSaveType.SNGGameExit;
        }
        else if (roomType == 31)
        {
            changeType = SceneChangeInfoSaveType.CustomRoomExit;
        }

        return changeType;
    }

    public void RankItemChoose(RankItem item)
    {
        // The null check skips the call when no handler is subscribed, since invoking a null event
        // would throw.
        if (OnRankItemChangeState != null)
        {
            OnRankItemChangeState(item);
        }
    }
}
