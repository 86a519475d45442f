/*
 * Shows the end-of-round baccarat result: the local player's net gain, the host's coin change and
 * other players' incomes. The panel hides itself after five seconds or when the close button is
 * pressed. ShowResult fills the rows and starts the timer, and formateGold renders each amount as
 * a sign sprite plus four digit or unit sprites. Instance points at the most recently awakened
 * panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using baccarat;
using Assets.Scripts.Network.Cmd;
using Assets.Scripts.Manager.Common;

public class BaccaratResultPanel : MonoBehaviour {
	public static BaccaratResultPanel Instance;
	public GameObject CloseButton;//关闭按钮
	public Transform Player;
	public Transform Hoster;
	public Transform PlayerList;
	public GameObject root;

	public void Awake()
	{
		Instance = this;
		UIEventListener.Get(this.CloseButton).onClick = new UIEventListener.VoidDelegate(OnClickCloseButton);
	}

	private void OnClickCloseButton(GameObject go)
	{
		SystemSoundManager.Instance.PlaySoundEffect(503);
		this.root.SetActive (false);
		// Cancels the pending auto-hide coroutine that ShowResult started.
		StopAllCoroutines ();
	}

	public void ShowResult(GameResultNtf rsp,int host_vip,bool ishost)
	{
		// The host gets no betting row. Everyone else sees total income minus total bets: for
		// example, bets of 100 and 50 with income 300 show +150.
		if (ishost) {
			Player.gameObject.SetActive(false);
		}else
		{
			Player.gameObject.SetActive(true);
			int bet = 0;
			int profit = 0;
			foreach(BettingCion beayting in rsp.mybet)
			{
				bet += (int)beayting.coin;
			}
			foreach(BettingCion income in rsp.income)
			{
				profit += (int)income.coin;
			}
			initPlayerIcon(Player,(PlayerInfoManager.Instance.UserInfo.vipdata.vip),profit - bet);
		}
		initPlayerIcon(Hoster,host_vip,(int)rsp.hostcoindelta);

		int i = 0;
		// Fills slots up to the smaller of the player count and the slot count; extra players are
		// not shown, and the next loop hides any unused slots.
		for(;i < rsp.players.Count && i < PlayerList.childCount;i ++)
		{
			otherPlayer(PlayerList.GetChild(i),rsp.players[i]);
		}
		for(;i < PlayerList.childCount;i ++)
		{
			PlayerList.GetChild(i).gameObject.SetActive(false);
		}
		root.SetActive (true);
		StartCoroutine (cutdowntime ());
	}

	IEnumerator cutdowntime()
	{
		yield return new WaitForSeconds (5);
		root.SetActive (false);
	}

	private void otherPlayer(Transform item,PlayerInfo info)
	{
		item.gameObject.SetActive (true);
		item.FindChild ("name").GetComponent<UILabel> ().text = info.displayname;
		item.FindChild ("income").GetComponent<UILabel> ().text = info.coin + string.Empty;
	}

	private void initPlayerIcon(Transform playerInfo,int vip,int num)
	{
		playerInfo.FindChild ("touxiang/vip/vip").GetComponent<UISprite> ().spriteName = "store_vip"+vip;
		formateGold (playerInfo.FindChild ("add_num"), num);
	}

	private void formateGold(Transform trans,int num)
	{
		// Digit sprites are this prefix plus one digit, so 7 gives bjl_jsnum07.
		string str = "bjl_jsnum0";
		UISprite gold0 = trans.FindChild("1").GetComponent<UISprite>();
		UISprite gold1 = trans.FindChild("2").GetComponent<UISprite>();
		UISprite gold2 = trans.FindChild("3").GetComponent<UISprite>();
		UISprite gold3 = trans.FindChild("4").GetComponent<UISprite>();
		UISprite f = trans.GetComponent<UISprite> ();
		// The sign sprite is set on trans itself: suffix 14 for negative values and 10 otherwise,
		// including zero. The value is then replaced by its magnitude.
		if (num < 0) {
			f.spriteName = "bjl_jsnum" + 14;
			num = -num;
		}else
		{
			f.spriteName = "bjl_jsnum" + 10;
		}
		// Above 9999, the value is divided by 1000 until it fits in three digits, and the fourth
		// sprite shows the unit: suffix 11 after one division, 12 after two, 13 after three.
		// Example: 1,234,567 becomes 1234 and then 1, shown as 0 0 1 with suffix 12; 56,789
		// becomes 56, shown as 0 5 6 with suffix 11. Remainders are truncated, not rounded.
		if (num > 9999)//超过万
		{
			num = num / 1000;
			if(num > 999)
			{
				num = num / 1000;
				if(num > 999)
				{
					num = num/1000;
					gold0.spriteName = str + (num/100);
					gold1.spriteName = str + (num%100/10);
					gold2.spriteName = str + (num%100%10);
					gold3.spriteName = "bjl_jsnum" + 13;
				}else
				{
					gold0.spriteName = str + (num/100);
					gold1.spriteName = str + (num%100/10);
					gold2.spriteName = str + (num%100%10);
					gold3.spriteName = "bjl_jsnum" + 12;
				}
			}else
			{
				gold0.spriteName = str + (num/100);
				gold1.spriteName = str + (num%100/10);
				gold2.spriteName = str + (num%100%10);
				gold3.spriteName = "bjl_jsnum" + 11;
			}
		}else if(num > 0 && num <= 9999)
		{
			// Values from 1 to 9999 are shown as four zero-padded digits, so 305 gives 0 3 0 5.
			gold0.spriteName = str + (num/1000);
			gold1.spriteName = str + (num%1000/100);
			gold2.spriteName = str + ((num%1000%100)/10);
			gold3.spriteName = str + (num%1000%100%10);
		}else
		{
			gold0.spriteName = str + 0;
			gold1.spriteName = str + 0;
			gold2.spriteName = str + 0;
			gold3.spriteName = str + 0;
		}
	}
}
