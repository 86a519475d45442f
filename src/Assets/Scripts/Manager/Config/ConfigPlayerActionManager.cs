/*
 * Loads player action entries (ID and ActionName) from a Resources XML text asset into a private
 * list and answers lookups by ID. Lookups scan the list in order and return the first match, so
 * with duplicate IDs the later entries are never returned; on no match they return null.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using Framework.OSAbstract;
using System.Xml;
using Framework;
using Assets.Scripts.Datas.ConfigDatas;

namespace Assets.Scripts.Manager.Config
{
    class ConfigPlayerActionManager:Singleton<ConfigPlayerActionManager>
    {
        private string fileAllNmae = "Configs/PlayerActionList";
        private List<PlayerActionData> mPlayerActionList = new List<PlayerActionData>(); 

        public void LoadXml()
        {
            try
            {
                // Clearing first keeps reloads from appending; if parsing fails, the error is
                // logged and the entries added before the failing element remain.
                mPlayerActionList.Clear();
                TextAsset t = Resources.Load(fileAllNmae) as TextAsset;
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(t.text);
                GetPlayerActionList(xmlDoc);
            }
            catch (System.Exception ex)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR,
                    string.Format("加载xml[{0}]文件出错! {1}", fileAllNmae, ex.ToString()));
            }
        }
        private void GetPlayerActionList(XmlDocument xmlDoc)
        {
            XmlElement root = UtilXmlSerializer.NextElement(xmlDoc.DocumentElement.FirstChild);
            while (root != null)
            {
                PlayerActionData data = new PlayerActionData();
                // GetAttribute returns an empty string for a missing ID, which int.Parse rejects,
                // ending the load at that element.
                data.ID = int.Parse(root.GetAttribute("ID"));
                data.ActionName = root.GetAttribute("ActionName");

                mPlayerActionList.Add(data);
                root = UtilXmlSerializer.NextElement(root.NextSibling);
            }
        }

        public string GetPlayerActionNameByID(int id)
        {
            string strName = null;
            for(int i=0;i<mPlayerActionList.Count;i++)
            {
                if (mPlayerActionList[i].ID == id)
                {
                    strName = mPlayerActionList[i].ActionName;
                    break;
                }
            }
            return strName;
        }

        public PlayerActionData GetPlayerActionDataByID(int id)
        {
            PlayerActionData mdata = null;
            for (int i = 0; i < mPlayerActionList.Count; i++)
            {
                if (mPlayerActionList[i].ID == id)
                {
                    mdata = mPlayerActionList[i];
                    break;
                }
            }
            return mdata;
        }
    }
}
