/*
 * Builds a popup for creating a custom table: the player picks a room scene, a player count, a
 * blinds level and a minimum buy-in, then confirms to send a create-table request. Each left/right
 * button pair moves one index with wrap-around and refreshes its label. The blinds index is a
 * 1-based config id read through ConfigCustomRoomManager, and the min-chips index points into that
 * entry's semicolon-separated list, so changing blinds may reset it. Confirm reads labels and
 * indexes back into the request and starts a waiting indicator. The ack handler stops the
 * indicator, shows a tip box and closes the panel only on result 0.
 */
using System;
using Framework;
using Assets.Scripts.Datas.ConfigDatas;
using UnityEngine;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Global;

public class CrCreateRoomPanel : MonoBehaviour {
    public UISprite RoomPicSprite;
    public UILabel RoomSceneNameLabel;
    public UILabel RoomCountIndexLabel;
    public GameObject LeftSelectRoomButton;
    public GameObject RightSelectRoomButton;

    public UILabel RoomNameLabel;
    public GameObject RoomPasswdButton;
    public UILabel RoomPasswdLabel;

    public UILabel PlayerCountLabel;
    public GameObject LeftSelectPlayersButton;
    public GameObject RightSelectPlayersButton;

    public UILabel BlindsMaxChipsLabel;
    public GameObject LeftSelectBlindsMaxChipsButton;
    public GameObject RightSelectBlindsMaxChipsButton;

    public UILabel MinChipsLabel;
    /// <summary>
    /// Zero-based position in the MinChips list of the current blinds entry; it must stay below
    /// that list's length or the label lookups throw.
    /// </summary>
    int MinChipsIndex = 0;
    public GameObject LeftSelectMinChipsButton;
    public GameObject RightSelectMinChipsButton;

    public GameObject CancelButton;
    public GameObject ConfirmButton;
    /// <summary>
    /// One-based scene index, sent as the request's sence value and cycled over
    /// 1..DefaultRoomMaxIndex.
    /// </summary>
    int DefaultRoomIndex = 1;
    int DefaultRoomMaxIndex = 2;


    /// <summary>
    /// Starts at 1, but the handlers cycle over 2..DefaultPlayerMaxCount: from 1, a right click
    /// gives 2 and a left click gives 0, which is below 2 and wraps to 6.
    /// </summary>
    int DefaultPlayersCount = 1;
    int DefaultPlayerMaxCount = 6;

    /// <summary>
    /// One-based config id passed as a string to GetCustomRoomDataByID; the handlers cycle it over
    /// 1..CustomRoomDataList.Count.
    /// </summary>
    int BlindsMaxChipsIndex = 1;

    // Use this for initialization
    void OnEnable() {
        // Handlers are assigned with = rather than +=, so enabling the panel again replaces them
        // instead of stacking duplicates.
        UIEventListener.Get(CancelButton).onClick = OnCancelButtonClick;
        UIEventListener.Get(ConfirmButton).onClick = OnConfirmButtonClick;

        UIEventListener.Get(LeftSelectRoomButton).onClick = OnLeftSelectRoomButtonClick;
        UIEventListener.Get(RightSelectRoomButton).onClick = OnRightSelectRoomButtonClick;

        UIEventListener.Get(LeftSelectPlayersButton).onClick = OnLeftSelectPlayerButtonClick;
        UIEventListener.Get(RightSelectPlayersButton).onClick = OnRightSelectPlayerButtonClick;

        UIEventListener.Get(LeftSelectBlindsMaxChipsButton).onClick = OnLeftSelectBlindsMaxChipsButtonClick;
        UIEventListener.Get(RightSelectBlindsMaxChipsButton).onClick = OnRightSelectBlindsMaxChipsButtonClick;

        UIEventListener.Get(LeftSelectMinChipsButton).onClick = OnLeftSelectMinChipsButtonClick;
        UIEventListener.Get(RightSelectMinChipsButton).onClick = OnRightSelectMinChipsButtonClick;

        // The ack subscription is paired with RemoveEvents in OnDisable, so a disabled or
        // destroyed panel stops receiving create-table acks.
        AddEvents();
        InitComponets();
    }

    void OnDisable() {
        RemoveEvents();
    }

    void AddEvents() {
        NetworkAccessFacade.Instance.EvtCreateCustomTableAck += EvtCreatCustomTableAck;
    }

    void InitComponets() {
        BlindsMaxChipsLabel.text = this.GetBlindsByID(BlindsMaxChipsIndex);
        // Shows the raw config string here, while the button handlers pass the same value through
        // GetChipsString.
        MinChipsLabel.text = this.GetMinChipsByID(BlindsMaxChipsIndex)[MinChipsIndex];
        RoomNameLabel.text = PlayerInfoManager.Instance.UserInfo.displayname;
        // The "\n" argument fills the {0} placeholder of config text 401, splitting the scene name
        // over two lines.
        RoomSceneNameLabel.text = string.Format(ConfigTxtManager.Instance.getTxtById(401), "\n");
    }

    void RemoveEvents() {
        NetworkAccessFacade.Instance.EvtCreateCustomTableAck -= EvtCreatCustomTableAck;
    }

    string GetMaxChips(int id) {
        CustomRoomData data = ConfigCustomRoomManager.Instance.GetCustomRoomDataByID(id.ToString());
        return data.MaxChips;
    }

    string GetBigBlinds(int id) {
        CustomRoomData data = ConfigCustomRoomManager.Instance.GetCustomRoomDataByID(id.ToString());
        // Blinds is stored as "small/big"; for "50/100" parts[1] is "100", and GetSmallBlinds
        // takes parts[0], "50".
        string[] parts = data.Blinds.Split('/');
        string stmp = parts[1];
        return stmp;
    }

    string GetSmallBlinds(int id) {
        CustomRoomData data = ConfigCustomRoomManager.Instance.GetCustomRoomDataByID(id.ToString());
        string[] parts = data.Blinds.Split('/');
        string stmp = parts[0];
        return stmp;
    }

    string GetBlindsByID(int id) {
        // Produces "small/big(max)", each part formatted by GetChipsString; for blinds "50/100"
        // and max "10000" it joins three formatted values in that shape.
        return this.GetChipsString(this.GetSmallBlinds(id)) + "/" + GetChipsString(GetBigBlinds(id)) + "(" + GetChipsString(GetMaxChips(id)) + ")";
    }

    string[] GetMinChipsByID(int id) {
        CustomRoomData data = ConfigCustomRoomManager.Instance.GetCustomRoomDataByID(id.ToString());
        // For "1000;2000;5000" this gives three entries, so MinChipsIndex ranges over 0..2.
        return data.MinChips.Split(';');
    }

    string GetChipsString(string chips) {
        // int.Parse throws a FormatException if the config text is not an integer.
        return CommonFuncManager.Instance.GetSimpleCoinString(int.Parse(chips));
    }

    void OnConfirmButtonClick(GameObject go) {
        // Name, password and player count come from label text; chip values are reparsed from
        // config by the current indexes rather than from labels.
        table.CreateCustomTableReq data = new table.CreateCustomTableReq();
        data.tablename = RoomNameLabel.text;
        data.password = RoomPasswdLabel.text;
        // Relies on PlayerCountLabel holding a number; the label is only written by the
        // player-count buttons.
        data.maxuser = int.Parse(PlayerCountLabel.text);
        data.sbchips = int.Parse(GetSmallBlinds(BlindsMaxChipsIndex));
        data.bbchips = int.Parse(GetBigBlinds(BlindsMaxChipsIndex));
        data.maxhold = int.Parse(GetMaxChips(BlindsMaxChipsIndex));
        data.minhold = int.Parse(GetMinChipsByID(BlindsMaxChipsIndex)[MinChipsIndex]);
        data.sence = DefaultRoomIndex;
        NetworkAccessFacade.Instance.SendCreateCustomTableReq(data);

        // Waiting indicator with id 11017 and a 10 second timeout; EvtCreatCustomTableAck stops
        // it.
        GlobalWaitingNetwork.Instance.StartWaiting(11017, 10f);
    }

    void OnLeftSelectRoomButtonClick(GameObject go) {
        DefaultRoomIndex--;
        // Wrap-around: stepping left from 1 gives 0, which becomes DefaultRoomMaxIndex, 2.
        if(DefaultRoomIndex <= 0) {
            DefaultRoomIndex = DefaultRoomMaxIndex;
        }

        RoomCountIndexLabel.text = DefaultRoomIndex + "/" + DefaultRoomMaxIndex;
        // Scene 1 and 2 each have a background sprite; any other index leaves the sprite
        // unchanged.
        switch (DefaultRoomIndex) {
            case 1:
                RoomPicSprite.spriteName = "room_background_aomen";
                break;
            case 2:
                RoomPicSprite.spriteName = "room_background_Vegas";
                break;
            default:
                break;
        }
        // Scene name text comes from config id 401 or 402, matching the scene index.
        switch (DefaultRoomIndex) {
            case 1:
                RoomSceneNameLabel.text = string.Format(ConfigTxtManager.Instance.getTxtById(401), "\n");
                break;
            case 2:
                RoomSceneNameLabel.text = string.Format(ConfigTxtManager.Instance.getTxtById(402), "\n");
                break;
            default:
                break;
        }
    }

    void OnRightSelectRoomButtonClick(GameObject go) {
        DefaultRoomIndex++;
        // Stepping right from 2 gives 3, which is above the maximum and wraps to 1.
        if(DefaultRoomIndex > DefaultRoomMaxIndex) {
            DefaultRoomIndex = 1;
        }

        RoomCountIndexLabel.text = DefaultRoomIndex + "/" + DefaultRoomMaxIndex;

        switch (DefaultRoomIndex) {
            case 1:
                RoomPicSprite.spriteName = "room_background_aomen";
                break;
            case 2:
                RoomPicSprite.spriteName = "room_background_Vegas";
                break;
            default:
                break;
        }
        switch (DefaultRoomIndex) {
            case 1:
                RoomSceneNameLabel.text = string.Format(ConfigTxtManager.Instance.getTxtById(401), "\n");
                break;
            case 2:
                RoomSceneNameLabel.text = string.Format(ConfigTxtManager.Instance.getTxtById(402), "\n");
                break;
            default:
                break;
        }
    }

    void OnLeftSelectPlayerButtonClick(GameObject go) {
        DefaultPlayersCount--;
        // The lower bound is 2, not 1, so the count never drops below two players.
        if(DefaultPlayersCount < 2) {
            DefaultPlayersCount = DefaultPlayerMaxCount;
        }

        PlayerCountLabel.text = DefaultPlayersCount.ToString();
    }

    void OnRightSelectPlayerButtonClick(GameObject go) {
        DefaultPlayersCount++;
        if(DefaultPlayersCount > DefaultPlayerMaxCount) {
            DefaultPlayersCount = 2;
        }

        PlayerCountLabel.text = DefaultPlayersCount.ToString();
    }

    void OnLeftSelectBlindsMaxChipsButtonClick(GameObject go) {
        BlindsMaxChipsIndex--;
        if (BlindsMaxChipsIndex < 1) {
            // Wrapping to Count assumes config ids run contiguously from 1 to Count.
            BlindsMaxChipsIndex = ConfigCustomRoomManager.Instance.CustomRoomDataList.Count ;
        }

        // Keeps the chosen min-chips position when the new list is long enough; with index 2 and a
        // new two-entry list it resets to 0.
        if (MinChipsIndex >= GetMinChipsByID(BlindsMaxChipsIndex).Length) {
            MinChipsIndex = 0;
        }

        BlindsMaxChipsLabel.text = this.GetBlindsByID(BlindsMaxChipsIndex);
        MinChipsLabel.text = this.GetChipsString(GetMinChipsByID(BlindsMaxChipsIndex)[MinChipsIndex]);
    }

    void OnRightSelectBlindsMaxChipsButtonClick(GameObject go) {
        BlindsMaxChipsIndex++;
        if (BlindsMaxChipsIndex > ConfigCustomRoomManager.Instance.CustomRoomDataList.Count) {
            BlindsMaxChipsIndex = 1;
        }

        if (MinChipsIndex >= GetMinChipsByID(BlindsMaxChipsIndex).Length) {
            MinChipsIndex = 0;
        }

        BlindsMaxChipsLabel.text = this.GetBlindsByID(BlindsMaxChipsIndex);
        MinChipsLabel.text = this.GetChipsString(GetMinChipsByID(BlindsMaxChipsIndex)[MinChipsIndex]);
    }

    void OnLeftSelectMinChipsButtonClick(GameObject go) {
        MinChipsIndex--;
        if(MinChipsIndex < 0) {
            // Wraps to the last entry; for a three-entry list, 0 steps left to 2.
            MinChipsIndex = GetMinChipsByID(BlindsMaxChipsIndex).Length - 1;
        }

        MinChipsLabel.text = this.GetChipsString(GetMinChipsByID(BlindsMaxChipsIndex)[MinChipsIndex]);
    }

    void OnRightSelectMinChipsButtonClick(GameObject go) {
        MinChipsIndex++;
        if(MinChipsIndex >= GetMinChipsByID(BlindsMaxChipsIndex).Length) {
            MinChipsIndex = 0;
        }

        MinChipsLabel.text = this.GetChipsString(GetMinChipsByID(BlindsMaxChipsIndex)[MinChipsIndex]);
    }

    void OnCancelButtonClick(GameObject go) {
        // DestroyImmediate runs OnDisable at once, which removes the ack subscription.
        GameObject.DestroyImmediate(gameObject);
    }

    void EvtCreatCustomTableAck(table.CreateCustomTableAck ack) {
        GlobalWaitingNetwork.Instance.StopWaiting();

        // Tip box 11018 is looked up by ack.result, and the callback returns that entry's
        // configured message.
        ConfigTipBoxManager.Instance.DisplayTipBox(11018, ack.result, null, null, (string msg) => {
            TipBoxData data = ConfigTipBoxManager.Instance.GetTipBox(11018, ack.result);
            return string.Format(data.Message);
        });


        // Only result 0 closes the panel; on other results it stays open so the player can change
        // the settings.
        if (ack.result ==0) { //success
            GameObject.DestroyImmediate(this.gameObject);
        }
    }
}
