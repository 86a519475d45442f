/*
 * Holds custom room entries read from a local XML file, each with ID, Blinds, MaxChips and
 * MinChips kept as strings. LoadServerXmlWithText rebuilds the list from server XML through
 * GetXmlList and saves it to that file. On failure it logs the raw text and restores the previous
 * list. GetCustomRoomDataByID searches by string ID.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Framework;
using Framework.OSAbstract;
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class ConfigCustomRoomManager : Singleton<ConfigCustomRoomManager>
{
	const string LocalConfigXml = "ConfigCustomRoomListData.xml";

	public List<CustomRoomData> CustomRoomDataList = new List<CustomRoomData>();


	public void LoadXml()
	{
		CustomRoomDataList = UtilXmlSerializer.Instance.DeserializeFromFile<List<CustomRoomData>>(LocalConfigXml);
		if (null == CustomRoomDataList)
		{
			CustomRoomDataList = new List<CustomRoomData>();
		}
	}


	public void LoadServerXmlWithText(string xmlText)
	{
		// GetXmlList assigns a new list, so this reference keeps the earlier entries intact for
		// the catch.
		List<CustomRoomData> previousList = CustomRoomDataList;
		try
		{
			XmlDocument xmlDoc = new XmlDocument();
			// Null resolver: the parser does not fetch external resources the text refers to.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(xmlText);

			this.GetXmlList(xmlDoc);
			UtilXmlSerializer.Instance.SerializerXmlToFile(LocalConfigXml, CustomRoomDataList);
		}
		catch (Exception ex)
		{
			CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("加载服务器自定义房间筹码配置xmlText=[{0}]出错! err={1}", xmlText, ex.ToString()));
			CustomRoomDataList = previousList;
			return;
		}

	}

	/// <summary>
	/// 解析xml数据
	/// </summary>
	/// <param name="xmlDoc"></param>
	private void GetXmlList(XmlDocument xmlDoc)
	{
		CustomRoomDataList = new List<CustomRoomData>();
		// All four fields are stored as the raw attribute strings, so no numeric check happens
		// here; a missing attribute gives an empty string.
		XmlElement xmlRoot = UtilXmlSerializer.NextElement(xmlDoc.DocumentElement.FirstChild);
		while (xmlRoot != null)
		{
			var customRoomData = new CustomRoomData();
			customRoomData.ID = xmlRoot.GetAttribute("Id");
			customRoomData.Blinds = xmlRoot.GetAttribute("Blinds");
			customRoomData.MaxChips = xmlRoot.GetAttribute("MaxChips");
			customRoomData.MinChips = xmlRoot.GetAttribute("MinChips");
			CustomRoomDataList.Add(customRoomData);
			xmlRoot = UtilXmlSerializer.NextElement(xmlRoot.NextSibling);

			CSysLog.Instance.Write(SysLogLevel.DEBUG, string.Format("获取活动配置 ID={0}, Blinds={1}, MaxChips={2}, MinChips={3} "
				, customRoomData.ID, customRoomData.Blinds, customRoomData.MaxChips, customRoomData.MinChips));
		}
	}

	public CustomRoomData GetCustomRoomDataByID(string id)
	{
		CustomRoomData customRoomData = null;
		// Returns the first entry with an equal ID, or null.
		for (int i = 0; i < CustomRoomDataList.Count; i++)
		{
			if (CustomRoomDataList[i].ID == id)
			{
				customRoomData = CustomRoomDataList[i];
				break;
			}
		}
		return customRoomData;
	}
}
