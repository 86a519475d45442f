/*
 * Takes string callbacks from the native side. The login callbacks copy the credentials into
 * SystemSettingManager and then send a LoginReq. The Google pay callback forwards the purchase
 * result in a BuyDiamondReq; the rewarded-video callback raises the watched event with its type. The Facebook share
 * callback reports the share as a share success.
 * FacebookName keeps the third field of the last Facebook login in a public field.
 */
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Network.Cmd.Facade;
using Framework;
using Framework.OSAbstract;
using LitJson;
using lobby;
using System;
using UnityEngine;
public class AndroidCallBack : MonoSingleton<AndroidCallBack>
{
	public string FacebookName = string.Empty;
	public void onAndroidSystemLog(string log)
	{
		Framework.Singleton<CSysLog>.Instance.Write(Framework.OSAbstract.SysLogLevel.INFO, "安卓内部日志: " + log);
	}
	public void OnFacebookLoginSuccess(string bakMsgInfo)
	{
		Framework.Singleton<CSysLog>.Instance.Write(Framework.OSAbstract.SysLogLevel.INFO, "登陆facebook成功: " + bakMsgInfo.Split(new char[]
		{
			','
		})[0]);
		// bakMsgInfo is split on commas into login name, password and name. Fewer than three
		// fields throw IndexOutOfRangeException, and any fields past the third are ignored.
		string[] array = bakMsgInfo.Split(new char[]
		{
			','
		});
		string loginName = array[0];
		string passwd = array[1];
		this.FacebookName = array[2];
		Framework.Singleton<SystemSettingManager>.Instance.LoginName = loginName;
		Framework.Singleton<SystemSettingManager>.Instance.LoginType = "facebook.user";
		Framework.Singleton<SystemSettingManager>.Instance.Passwd = passwd;
		Framework.Singleton<SystemSettingManager>.Instance.LoginCertType = 2;
		// The LoginReq is sent with no field set. The name, type, password and LoginCertType are
		// stored on SystemSettingManager just before it is sent.
		LoginReq loginMsg = new LoginReq();
		Framework.Singleton<NetMsgManager>.Instance.SendLoginReq(loginMsg);
	}
	public void OnFacebookShareSuccess(string bakMsgInfo)
	{
		// bakMsgInfo is the shared picture's type, as ShareManager.ShareToFacebook handed it over.
		Framework.Singleton<EventBindingManager>.Instance.DoShareSuccess(int.Parse(bakMsgInfo));
	}
	public void OnGooglePaySuccess(string bakMsgInfo)
	{
		BuyDiamondReq buyDiamondMsg = new BuyDiamondReq();
		buyDiamondMsg.paychannel = 3;
		// The native payload string is passed unchanged as payresult.
		buyDiamondMsg.payresult = bakMsgInfo;
		Framework.Singleton<NetworkAccessFacade>.Instance.SendBuyDiamondReq(buyDiamondMsg);
	}
	public void OnShowRewardVideoSuccess(string type)
	{
		Framework.Singleton<EventBindingManager>.Instance.DoShowRewardVideoSuccess(int.Parse(type));
	}
	public void onJunmengLoginSuccess(string bakMsgInfo)
	{
		// bakMsgInfo must be a JSON object whose unid and token are strings, or the casts below
		// throw.
		JsonData jsonMsg = JsonMapper.ToObject(bakMsgInfo);
		string inUnid = (string)jsonMsg["unid"];
		string inToken = (string)jsonMsg["token"];
		Framework.Singleton<CSysLog>.Instance.Write(Framework.OSAbstract.SysLogLevel.INFO, string.Format("登陆俊梦成功: unid={0}", inUnid));
		Framework.Singleton<SystemSettingManager>.Instance.LoginName = inUnid;
		Framework.Singleton<SystemSettingManager>.Instance.LoginType = "DREAMSKY.user";
		Framework.Singleton<SystemSettingManager>.Instance.Passwd = inToken;
		Framework.Singleton<SystemSettingManager>.Instance.LoginCertType = 7;
		LoginReq loginMsg = new LoginReq();
		Framework.Singleton<NetMsgManager>.Instance.SendLoginReq(loginMsg);
	}
	public void onJunmengPaySuccess(string bakMsgInfo)
	{
		BuyDiamondReq buyDiamondMsg = new BuyDiamondReq();
		buyDiamondMsg.paychannel = 3;
	}
}
