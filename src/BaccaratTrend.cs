/*
 * Runs the baccarat trend board, which has four parts: a full history grid of result icons, a
 * five-icon strip on the main screen, a bead grid laid out in columns of five, and win and pair
 * counters. Results arrive from the history notification, which OnEnable subscribes to and
 * OnDisable unsubscribes from, or from direct AddIcon calls. AddIcon updates every view and
 * counter, and ClearIcon resets them all. OnClickButton opens and closes the panel and switches
 * between the trend and rules tabs.
 */
using System;
using UnityEngine;
using Assets.Scripts.Manager.Common;
using Framework;
using Assets.Scripts.Network.Cmd.Facade;
using Framework.Unity;

public class BaccaratTrend : MonoBehaviour {
    private const int MaxCircleIcon = 216;
    private const int MaxIcon = 120;
    /// <summary>
    /// Player is the first member, so lastResult starts as Player before any result is added.
    /// </summary>
    public enum Result
    {
        Player,
        Guest,
        Draw
    }

    //按钮
    public GameObject OpenButton;
    public GameObject CloseButton;
    public GameObject MainTrendRoot;

    //圈圈icon
    public GameObject PlayerIconCircle;
    public GameObject GuestIconCircle;
    public GameObject DrawIconCircle;
    public GameObject IconCircleEmpty;
    public Transform IconCircleRoot;

    //单个icon
    public GameObject PlayerIcon;
    public GameObject GuestIcon;
    public GameObject DrawIcon;
    public Transform IconRoot;

    //文字
    public UILabel PlayerNum;
    public UILabel GuestNum;
    public UILabel DrawNum;
    public UILabel PlayerPair;
    public UILabel GuestPair;

    //选择按钮
    public GameObject TrendSelectButton;
    public GameObject TrendRuleSelectButton;
    public GameObject TrendRoot;
    public GameObject RulerRoot;

    /// <summary>
    /// Assigned in Start, so it is null until a board has started; after that it refers to the most
    /// recently started board.
    /// </summary>
    public static BaccaratTrend Instance;

    /// <summary>
    /// Public; addCircleIcon is its only reader here, and it clears the flag after its special
    /// case.
    /// </summary>
    public bool isFirstGame = false;
    private Result lastResult;

    /// <summary>
    /// Counters behind the labels: host counts Player results and feeds PlayerNum, hostPair feeds
    /// PlayerPair, and guestPair feeds GuestPair.
    /// </summary>
    private int host = 0;
    private int guest = 0;
    private int draw = 0;
    private int hostPair = 0;
    private int guestPair = 0;

    private void Start()
    {
        Instance = this;
        UIEventListener.Get(OpenButton).onClick = OnClickButton;
        UIEventListener.Get(CloseButton).onClick = OnClickButton;
        UIEventListener.Get(TrendSelectButton).onClick = OnClickButton;
        UIEventListener.Get(TrendRuleSelectButton).onClick = OnClickButton;
    }

    /// <summary>
    /// OnEnable runs before Start, so the board is subscribed from its first activation. Pairing
    /// this with OnDisable stops the facade singleton from calling a disabled board and avoids a
    /// second subscription when the board is re-enabled.
    /// </summary>
    public void OnEnable()
    {
        registEvent();
    }

    public void OnDisable()
    {
        removeEvent();
    }

    /// <summary>
    /// Each entry is a bit set: 1 Player, 2 Guest, 4 Draw, 8 host pair, 16 player pair. The winner
    /// bits are tested in that order, so 9 gives Player with a host pair, 6 gives Guest, and an
    /// entry with none of 1, 2 or 4 adds nothing. Entries are appended to what is already shown, so
    /// call ClearIcon first or the history appears twice.
    /// </summary>
    public void DoQueryGameResultHistoryNtf(baccarat.QueryGameResultHistoryNtf rsp)
    {
        for (int i = 0; i < rsp.gameresult.Count; i++)
        {
            if ((rsp.gameresult[i] & (1)) > 0)
            {
                AddIcon(Result.Player, (rsp.gameresult[i] & (8)) > 0, (rsp.gameresult[i] & (16)) > 0);
            }
            else if ((rsp.gameresult[i] & (2)) > 0)
            {
                AddIcon(Result.Guest, (rsp.gameresult[i] & (8)) > 0, (rsp.gameresult[i] & (16)) > 0);
            }
            else if ((rsp.gameresult[i] & (4)) > 0)
            {
                AddIcon(Result.Draw, (rsp.gameresult[i] & (8)) > 0, (rsp.gameresult[i] & (16)) > 0);
            }
        }
    }




    #region event 事件
    //增加事件
    private void registEvent()
    {
        Singleton<NetworkAccessFacade>.Instance.EvtQueryGameResultHistoryNtf += DoQueryGameResultHistoryNtf;
    }

    //移除事件
    private void removeEvent()
    {
        Singleton<NetworkAccessFacade>.Instance.EvtQueryGameResultHistoryNtf -= DoQueryGameResultHistoryNtf;
    }
    #endregion event 事件

    #region UI事件传递
    public void OnClickButton(GameObject obj)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);//音效调用
        // Open and close only toggle the child named root; the grids and counters keep their
        // contents.
        if (obj.Equals(OpenButton))
        {
            transform.FindChild("root").gameObject.SetActive(true);
        }
        else if (obj.Equals(CloseButton))
        {
            transform.FindChild("root").gameObject.SetActive(false);
        }
        else if (obj.Equals(TrendSelectButton))
        {
            // Each tab button shows its own select marker and hides the other's, and the pair
            // swaps which of TrendRoot and RulerRoot is visible.
            TrendRuleSelectButton.transform.FindChild("select").gameObject.SetActive(false);
            obj.transform.FindChild("select").gameObject.SetActive(true);
            TrendRoot.SetActive(true);
            RulerRoot.SetActive(false);
        }
        else if (obj.Equals(TrendRuleSelectButton))
        {
            TrendSelectButton.transform.FindChild("select").gameObject.SetActive(false);
            obj.transform.FindChild("select").gameObject.SetActive(true);
            TrendRoot.SetActive(false);
            RulerRoot.SetActive(true);
        }
    }
    #endregion

    /// <summary>
    /// host_pair is counted in hostPair and player_pair in guestPair. Both also appear as markers
    /// on the history icon and on the main-screen icon.
    /// </summary>
    public void AddIcon(Result result, bool host_pair, bool player_pair)
    {
        GameObject iconObj = null;
        if (result == Result.Draw)
        {
            iconObj = DrawIcon;
            draw++;
        }
        else if (result == Result.Guest)
        {
            iconObj = GuestIcon;
            guest++;
        }
        else
        {
            iconObj = PlayerIcon;
            host++;
        }
        // The history grid under IconRoot keeps every icon until ClearIcon.
        GameObject ibject=UIHelper.GenerateObjToParent(IconRoot, iconObj);
        if (host_pair)
        {
            ibject.transform.FindChild("host_pair").gameObject.SetActive(true);
            hostPair++;
        }
        if (player_pair)
        {
            ibject.transform.FindChild("player_pair").gameObject.SetActive(true);
            guestPair++;
        }
        IconRoot.GetComponent<UIGrid>().Reposition();

        //创建主界面的小图icon
        GameObject obj = UIHelper.GenerateObjToParent(MainTrendRoot.transform, iconObj);
        addCircleIcon(result);
        if (host_pair)
        {
            obj.transform.FindChild("host_pair").gameObject.SetActive(true);
        }
        if (player_pair)
        {
            obj.transform.FindChild("player_pair").gameObject.SetActive(true);
        }
        // Keeps the newest five: adding a sixth removes child 0, the oldest. DestroyImmediate
        // detaches it at once, so the Reposition below lays out only five; Destroy would leave it
        // in place until the end of the frame.
        if (MainTrendRoot.transform.childCount > 5)
        {
            GameObject destObj = MainTrendRoot.transform.GetChild(0).gameObject;
            DestroyImmediate(destObj);
        }
        MainTrendRoot.GetComponent<UIGrid>().Reposition();

        PlayerNum.text = host.ToString();
        GuestNum.text = guest.ToString();
        DrawNum.text = draw.ToString();
        PlayerPair.text = hostPair.ToString();
        GuestPair.text = guestPair.ToString();
    }

    /// <summary>
    /// Fills the bead grid column by column in runs of five. Draws and repeats of the previous
    /// result stack in the current column. Any other result first pads the column with empty icons
    /// so that it starts a new column.
    /// </summary>
    private void addCircleIcon(Result result)
    {
        GameObject iconObj = null;
        if (result == Result.Draw)
        {
            iconObj = DrawIconCircle;
        }
        else if (result == Result.Guest)
        {
            iconObj = GuestIconCircle;
        }
        else
        {
            iconObj = PlayerIconCircle;
        }

        // When isFirstGame is set and the previous bead was a draw, the result is stacked straight
        // after the draw without padding, and the flag is cleared.
        if (isFirstGame && lastResult == Result.Draw)
        {
            //第一把为平局
            UIHelper.GenerateObjToParent(IconCircleRoot, iconObj);
            isFirstGame = false;
        }

        else if (result == Result.Draw || result == lastResult)
        {
            UIHelper.GenerateObjToParent(IconCircleRoot, iconObj);
        }
        else
        {
            // Example: with 7 beads, 7 % 5 = 2, so 3 empties are added to reach 10 and the new
            // result starts the third column; with 10 beads nothing is padded.
            int num = IconCircleRoot.childCount % 5;
            if (num != 0)
            {
                num = 5 - num;
                UIHelper.GenerateObjToParent(IconCircleRoot, IconCircleEmpty, num);
            }

            UIHelper.GenerateObjToParent(IconCircleRoot, iconObj);
        }

        IconCircleRoot.GetComponent<UIGrid>().Reposition();

        // Draws are recorded here too, so after a draw any non-draw result takes the padding
        // branch unless the first-game case applies.
        lastResult = result;
    }

    //清除路子
    public void ClearIcon()
    {
        // Resets the counters, the labels and all three grids; lastResult and isFirstGame keep
        // their values.
        PlayerNum.text = "0";
        GuestNum.text = "0";
        DrawNum.text = "0";
        PlayerPair.text = "0";
        GuestPair.text = "0";
        draw = 0;
        host = 0;
        guest = 0;
        hostPair = 0;
        guestPair = 0;
        // Walks from the last child down because DestroyImmediate removes each child at once,
        // which would shift the indices in a forward loop.
        for (int i = IconCircleRoot.childCount - 1; i >= 0; i--)
        {
            GameObject go=IconCircleRoot.GetChild(i).gameObject;
            go.SetActive(false);
            DestroyImmediate(go);
        }
        for (int i = IconRoot.childCount - 1; i >= 0; i--)
        {
            GameObject go = IconRoot.GetChild(i).gameObject;
            go.SetActive(false);
            DestroyImmediate(go);
        }
        for (int i = MainTrendRoot.transform.childCount - 1; i >= 0; i--)
        {
            GameObject go =MainTrendRoot.transform.GetChild(i).gameObject;
            go.SetActive(false);
            DestroyImmediate(go);
        }
    }
}
