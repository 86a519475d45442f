/*
 * Shows one mail attachment as an icon, a name, an amount and a claimed mark.
 * ParticularAttachmentItemType carries a currency attachment (coin, diamond, exp or ticket) and
 * its amount. The first SetItem overload maps that to a fixed icon in PublicAtlas and a config
 * text name. The second overload reads the atlas, icon and name for an item id from
 * ConfigItemListManager. Both overloads subscribe to the owning MailDetailWidget's GetAttachment
 * event, so a successful claim shows the claimed mark, and OnDisable removes that subscription.
 */
using System;
using UnityEngine;
using Assets.Scripts.Datas.ConfigDatas;
using Framework;
using Framework.OSAbstract;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;

public class ParticularAttachmentItemType
{
	public enum Type
	{
		COIN,
		DIAMOND,
		EXP,
		TICKET
	}

	public Type type { get; set; }
	public long count { get; set; }
	public ParticularAttachmentItemType() { }
}

public class MailAttachmentItem : MonoBehaviour
{
	/// <summary>
	/// Set by each SetItem call. RemoveEvent uses it to unsubscribe.
	/// </summary>
	private MailDetailWidget mMailDetailWidget;
	public GameObject getAttachment;
	public UISprite IconSprite;
	public UILabel ItemCounts;
	//图片来源
	public UIAtlas PublicAtlas;
	public UILabel attachmentName;

	private void Awake()
	{
	}
	private void OnEnable()
	{

	}
	private void OnDisable()
	{
		RemoveEvent();
	}
	private void AddEvent()
	{
	}
	private void InitComponent(MailDetailWidget mailDetailWidget)
	{
		mMailDetailWidget = mailDetailWidget;
		mMailDetailWidget.GetAttachment += SetGetAttachment;
	}

	private void RemoveEvent()
	{
		if (mMailDetailWidget != null)
		{
			mMailDetailWidget.GetAttachment -= SetGetAttachment;
		}
	}
	/// <summary>
	/// 设置item
	/// </summary>
	/// <param name="data"></param>
	/// <param name="isGetAttach">根据邮件是否已领取附件来确定是否已领取附件</param>
	public void SetItem(ParticularAttachmentItemType data, bool isGetAttach, MailDetailWidget mailDetailWidget)
	{
		InitComponent(mailDetailWidget);
		string iconName = string.Empty;
		if (data.type.Equals(ParticularAttachmentItemType.Type.COIN))
		{
			iconName = "public_icon_jinbib";
			attachmentName.text = ConfigTxtManager.Instance.getTxtById(201);
		}
		else if (data.type.Equals(ParticularAttachmentItemType.Type.DIAMOND))
		{
			iconName = "public_icon_zuanshi";
			attachmentName.text = ConfigTxtManager.Instance.getTxtById(204);
		}
		else if (data.type.Equals(ParticularAttachmentItemType.Type.EXP))
		{
			iconName = "public_icon_exp";
			attachmentName.text = ConfigTxtManager.Instance.getTxtById(203);
		}
		else if (data.type.Equals(ParticularAttachmentItemType.Type.TICKET))
		{
			iconName = "ec_icon_q";
			attachmentName.text = ConfigTxtManager.Instance.getTxtById(202);
		}
		IconSprite.atlas = PublicAtlas;
		IconSprite.spriteName = iconName;
		ItemCounts.text = "x" + data.count.ToString();
		SetItemIsGetAttackSprite(isGetAttach);
	}



	public void SetItem(lobby.MailAck.Attachments.Item item, bool isGetAttach, MailDetailWidget mailDetailWidget)
	{
		InitComponent(mailDetailWidget);

		IconSprite.atlas = ConfigItemListManager.Instance.GetUIAtlasById(item.itemid);
		ItemListData itemListData = ConfigItemListManager.Instance.GetItem(item.itemid);

		string iconName = ConfigItemListManager.Instance.GetItem(item.itemid).Icon;
		if (iconName == null)
		{
			CSysLog.Instance.Write(SysLogLevel.DEBUG, string.Format("没有找到附件的ID:itemId={0}", item.itemid));
			DestroyImmediate(gameObject);
		}
		IconSprite.spriteName = iconName;
		ItemCounts.text = "X" + item.count.ToString();

		// Items of config type 1 show a rounded-up count of 24-unit blocks instead of the raw
		// count. For example, 50 gives 50/24 = 2 with remainder 2, so it shows 3 followed by
		// config text 114. A count below 1 shows config text 110 alone.
		if (itemListData.Type == 1)
		{
			if (item.count >= 1)
			{
				int Counts = item.count / 24;
				if (item.count % 24 != 0)
				{
					Counts++;
				}
				ItemCounts.text = "X" + Counts + ConfigTxtManager.Instance.getTxtById(114);//张
			}
			else
			{
				ItemCounts.text = ConfigTxtManager.Instance.getTxtById(110);
			}
		}

		attachmentName.text = ConfigItemListManager.Instance.GetItem(item.itemid).ItemName;

		SetItemIsGetAttackSprite(isGetAttach);
	}

	private void SetItemIsGetAttackSprite(bool isGetAttach)
	{
		IconSprite.color = new UnityEngine.Color(255, 255, 255);
		// The claimed mark follows the claimed flag of the mail, passed in by the detail widget.
		getAttachment.SetActive(isGetAttach);
		
	}
	/// <summary>
	/// 设置该附件已领取
	/// </summary>
	public void SetGetAttachment()
	{
		// Subscribed to MailDetailWidget.GetAttachment, which fires after the server confirms the
		// claim.
		getAttachment.SetActive(true);
	}
}
