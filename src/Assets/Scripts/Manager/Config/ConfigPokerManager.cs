/*
 * Loads poker card display data from a Resources XML text asset into a dictionary keyed by the Id
 * attribute. It returns UVName, TextureName or PokerName for a given id, or null when that id was
 * not loaded.
 */
using System;
using System.Collections.Generic;

using Framework.OSAbstract;
using System.Xml;
using Assets.Scripts.Datas.ConfigDatas;
using Framework;
using UnityEngine;


namespace Assets.Scripts.Manager.Config
{
    public class ConfigPokerManager:Singleton<ConfigPokerManager>
    {
        private string fileAllNmae = "Configs/PokerConfig";
        private Dictionary<int, PokerData> mPokerDataList = new Dictionary<int, PokerData>(); 

        public void LoadXml()
        {
            try
            {
                // Cleared before each load so a reload replaces the data; failures are logged
                // rather than rethrown.
                mPokerDataList.Clear();
                TextAsset t = Resources.Load(fileAllNmae) as TextAsset;
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(t.text);
                GetPokerDataList(xmlDoc);
            }
            catch (System.Exception ex)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR,
                    string.Format("加载xml[{0}]文件出错! {1}", fileAllNmae, ex.ToString()));
            }
        }
        private void GetPokerDataList(XmlDocument xmlDoc)
        {
            XmlElement root = UtilXmlSerializer.NextElement(xmlDoc.DocumentElement.FirstChild);
            while (root != null)
            {
                int id = int.Parse(root.GetAttribute("Id"));
                PokerData data = new PokerData();
                data.UVName = root.GetAttribute("UVName");
                data.TextureName = root.GetAttribute("TextureName");
                data.PokerName = root.GetAttribute("PokerName");

                // Dictionary.Add throws on a repeated Id, which ends the load at that element and
                // keeps the entries already added.
                mPokerDataList.Add(id, data);
                root = UtilXmlSerializer.NextElement(root.NextSibling);
            }
        }

        public string GetUVNameByID(int id)
        {
            if (!mPokerDataList.ContainsKey(id))
            {
                return null;
            }
            return mPokerDataList[id].UVName;
        }

        public string GetTextureNameByID(int id)
        {
            if (!mPokerDataList.ContainsKey(id))
            {
                return null;
            }
            return mPokerDataList[id].TextureName;
        }

        public string GetPokerNameByID(int id)
        {
            if (!mPokerDataList.ContainsKey(id))
            {
                return null;
            }
            return mPokerDataList[id].PokerName;
        }
    }
}
