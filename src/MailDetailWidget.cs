/*
 * Shows one mail's details and lets the player claim its attachments. ShowMailDetail must be
 * called before Start, because Start reads the stored mail data to choose a layout, fill the
 * labels and build the attachment grid. Claiming sends a request with the mail id. The response
 * handler is attached in Start and detached in OnDestroy. It adds the awards to the local player
 * data, notifies the attachment items through GetAttachment, swaps the claim button for the exit
 * button and marks the mail item as no longer new.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Framework;
using Framework.OSAbstract;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;

public class MailDetailWidget : MonoBehaviour
{
	/// <summary>
	/// 附件领取成功回调
	/// </summary>
	public delegate void SetGetAttachment();

	private UIGrid AttachmentGrid;
	private MailDetailData mMailDetailData;
	private MailItem mMainItem;
	private UILabel UserNameLabel;
	private UILabel TitleLabel;
	private UITextList ContentList;
	public GameObject GetAttachmentButton;
	public GameObject ExitButton;
	private SetGetAttachment GetMailAttachmentEvent;
	//有附件GameObject
	private GameObject Award_widget;
	//无附件gameObject
	private GameObject NoAward_widget;

	/// <summary>
	/// Wraps the private delegate field with explicit add and remove, so outside code can only
	/// subscribe or unsubscribe. SuccessGetAttachment invokes it.
	/// </summary>
	public event SetGetAttachment GetAttachment
	{
		add
		{
			this.GetMailAttachmentEvent += value;
		}
		remove
		{
			this.GetMailAttachmentEvent -= value;
		}
	}
	private void Start()
	{
		InitComponent();
		AddBtnEvent();
		AddNetEvent();
	}
	private void InitComponent()
	{
		Award_widget = transform.Find("mail_widget/top_award_widget").gameObject;
		NoAward_widget = transform.Find("mail_widget/top_noaward_widget").gameObject;
		// A null Attachments selects the plain layout and hides the claim button. Otherwise the
		// award layout is shown and its grid is filled.
		if (mMailDetailData.Attachments != null)
		{
			NoAward_widget.SetActive(false);
			Award_widget.SetActive(true);
			UserNameLabel = Award_widget.transform.Find("top_widget/sendername_label").GetComponent<UILabel>();
			TitleLabel = Award_widget.transform.Find("top_widget/top_title_background/mail_title_label").GetComponent<UILabel>();
			ContentList = Award_widget.transform.Find("top_widget/award_context_label").GetComponent<UITextList>();
			AttachmentGrid = Award_widget.transform.Find("down_widget/award_scrollview/mail_attch_grid").GetComponent<UIGrid>();
			ShowAttachment();
		}
		else
		{
			NoAward_widget.SetActive(true);
			Award_widget.SetActive(false);
			UserNameLabel = NoAward_widget.transform.Find("sendername_label").GetComponent<UILabel>();
			TitleLabel = NoAward_widget.transform.Find("top_title_background/mail_title_label").GetComponent<UILabel>();
			ContentList = NoAward_widget.transform.Find("award_context_label").GetComponent<UITextList>();
			GetAttachmentButton.SetActive(false);
		}
		UserNameLabel.text = mMailDetailData.UserName;
		string sentTime = string.Format("{0}-{1}-{2}", mMailDetailData.SendTime.Year, mMailDetailData.SendTime.Month, mMailDetailData.SendTime.Day);
		TitleLabel.text = mMailDetailData.Title;
		// The content is appended to the UITextList rather than assigned.
		ContentList.Add(mMailDetailData.Content);
	}
	private void AddBtnEvent()
	{
		UIEventListener.Get(GetAttachmentButton).onClick = OnGetAttachmentButtonClick;
		UIEventListener.Get(ExitButton).onClick = OnExitButtonClick;
	}
	private void OnExitButtonClick(GameObject go)
	{
		//播放按钮声音
		MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
		DestroyImmediate(gameObject);
	}
	private void AddNetEvent()
	{
		NetworkAccessFacade.Instance.EvtMailGetAttachmentsAck += Instance_EvtMailGetAttachmentsAck;
	}

	private void OnDestroy()
	{
		NetworkAccessFacade.Instance.EvtMailGetAttachmentsAck -= Instance_EvtMailGetAttachmentsAck;
	}

	private void OnGetAttachmentButtonClick(GameObject sender)
	{
		//播放按钮声音
		MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

		lobby.MailGetAttachmentsReq req = new lobby.MailGetAttachmentsReq();
		// Instance_EvtMailGetAttachmentsAck uses this id to match the response to this mail.
		req.ID = mMailDetailData.Id; ;
		NetworkAccessFacade.Instance.SendMailGetAttachmentsReq(req);
	}
	private void SuccessGetAttachment()
	{
		// The null check skips the call when no attachment item has subscribed.
		if (GetMailAttachmentEvent != null)
		{
			GetMailAttachmentEvent();
		}
		SetAttachmentButtonDisable(true);
		mMainItem.SetItemNewToOld();
	}

	/// <summary>
	/// 设置是否显示获取附件按钮
	/// </summary>
	/// <param name="isDisable"></param>
	private void SetAttachmentButtonDisable(bool isDisable)
	{
		// The claim and exit buttons are never shown together. True hides claim and shows exit;
		// false does the opposite.
		GetAttachmentButton.SetActive(!isDisable);
		ExitButton.SetActive(isDisable);
	}

	/// <summary>
	/// 显示邮件详细信息
	/// </summary>
	/// <param name="data"></param>
	public void ShowMailDetail(MailItem data)
	{
		if (null == data)
		{
			CSysLog.Instance.Write(SysLogLevel.ERR, "邮件详细信息为空!");
			// Logs and then throws, so a null mail item stops the caller before any state is
			// stored.
			throw new Exception("邮件详细信息为空!");
		}
		mMainItem = data;
		//保存详细信息并解析
		mMailDetailData = data.MailData;
	}

	/// <summary>
	/// 展示附件
	/// </summary>
	private void ShowAttachment()
	{
		ClearAttachment();
		List<ParticularAttachmentItemType> attachmentList = new List<ParticularAttachmentItemType>();
		// Only positive amounts become entries, in the order coin, diamond, exp, ticket.
		if (mMailDetailData.Attachments.coins > 0)
		{
			ParticularAttachmentItemType item = new ParticularAttachmentItemType();
			item.type = ParticularAttachmentItemType.Type.COIN;
			item.count = mMailDetailData.Attachments.coins;
			attachmentList.Add(item);
		}
		if (mMailDetailData.Attachments.diamond > 0)
		{
			ParticularAttachmentItemType item = new ParticularAttachmentItemType();
			item.type = ParticularAttachmentItemType.Type.DIAMOND;
			item.count = mMailDetailData.Attachments.diamond;
			attachmentList.Add(item);
		}
		if (mMailDetailData.Attachments.exps > 0)
		{
			ParticularAttachmentItemType item = new ParticularAttachmentItemType();
			item.type = ParticularAttachmentItemType.Type.EXP;
			item.count = mMailDetailData.Attachments.exps;
			attachmentList.Add(item);
		}
		if (mMailDetailData.Attachments.ticket > 0)
		{
			ParticularAttachmentItemType item = new ParticularAttachmentItemType();
			item.type = ParticularAttachmentItemType.Type.TICKET;
			item.count = mMailDetailData.Attachments.ticket;
			attachmentList.Add(item);
		}
		//检查该邮件是否已领取附件
		if (mMainItem.MailData.Attachments.isdraw == true)
		{
			SetAttachmentButtonDisable(true);
		}
		else
		{
			SetAttachmentButtonDisable(false);
		}

		// Config items are created in the grid before the currency entries below, and Reposition
		// then lays out all the children.
		if (mMailDetailData.Attachments.item.Count > 0)
		{
			CreateAttachment(mMailDetailData);
		}


		foreach (ParticularAttachmentItemType data in attachmentList)
		{
			var tmpObj = Framework.UI.PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/LobbyItem/", "mail_attachment_item"), "mail_attachment_item", AttachmentGrid.gameObject);
			MailAttachmentItem item = tmpObj.GetComponent<MailAttachmentItem>();
			item.SetItem(data, mMailDetailData.Attachments.isdraw, this);
		}
		AttachmentGrid.Reposition();
	}

	/// <summary>
	/// 创建附件
	/// </summary>
	private void CreateAttachment(MailDetailData mailData)
	{
		foreach (var item in mailData.Attachments.item)
		{
			var tmpObj = Framework.UI.PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}", "Prefab/PopWidget/LobbyItem/", "mail_attachment_item"), "mail_attachment_item", AttachmentGrid.gameObject);
			MailAttachmentItem mailAttachmentItem = tmpObj.GetComponent<MailAttachmentItem>();
			mailAttachmentItem.SetItem(item, mailData.Attachments.isdraw, this);
		}
	}

	/// <summary>
	/// 清除附件
	/// </summary>
	private void ClearAttachment()
	{
		// DestroyImmediate removes each child at once, so childCount falls on each pass. A
		// deferred destroy would leave childCount unchanged, and the loop would not end.
		while (AttachmentGrid.transform.childCount != 0)
		{
			DestroyImmediate(AttachmentGrid.transform.GetChild(0).gameObject);
		}
	}

	private void Instance_EvtMailGetAttachmentsAck(lobby.MailGetAttachmentsAck rsp)
	{
		// A nonzero result shows tip box 10049 with the code and leaves the claim button as it is.
		if (rsp.result != 0)
		{
			Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10049, rsp.result, null, null, null);
			return;
		}
		// The handler listens to a global network event, so a reply for a different mail id is
		// logged and ignored.
		if (rsp.ID != mMailDetailData.Id)
		{
			CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("领取附件的时候，邮件id不一致! 原始id[{0}] 消息中的id[{1}]", mMailDetailData.Id, rsp.ID));
			return;
		}
		//加钱
		Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.diamond += rsp.award.awardiamond;
		Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.coin += rsp.award.awardcoin;
		Singleton<PlayerInfoManager>.Instance.UserInfo.gamedata.exp += rsp.award.awardexps;
		Singleton<PlayerInfoManager>.Instance.UserInfo.currencydata.ticket += rsp.award.awardticket;
		//调用金币增加特效
		if (rsp.award.awardcoin > 0)
		{
			Framework.MonoSingleton<GlobalEffectTootManager>.Instance.BeginIconEffect();
		}
		//刷新顶部信息
		lobby.NewmailNumReq req = new lobby.NewmailNumReq();
		NetworkAccessFacade.Instance.SendQueryNewMailNum(req);
		Singleton<EventBindingManager>.Instance.DoGlobalUserInfoChanged();
		SuccessGetAttachment();
	}

}
