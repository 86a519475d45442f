/*
 * Reads the sound table, pairs of ID and resource name, from a text asset under Unity's Resources
 * folder, and answers lookups by ID by scanning the list. LoadXml must run before any lookup;
 * otherwise the list is empty and every lookup returns null.
 */
using System;
using System.Collections.Generic;
using Framework;
using System.Xml;
using Assets.Scripts.Datas.ConfigDatas;
using Framework.OSAbstract;
using UnityEngine;

namespace Assets.Scripts.Manager.Config
{
    class ConfigSoundsManager : Singleton<ConfigSoundsManager>
    {
        string fileAllNmae = "Configs/SoundList";

        ConfigSoundsManager()
        {
            SoundDataList = new List<SoundData>();
        }

        public List<SoundData> SoundDataList { get; private set; }

        public void LoadXml()
        {
            try
            {
                // Cleared before loading, so a failure partway leaves the entries read before the
                // error, and a missing asset leaves the list empty after content.text throws.
                SoundDataList.Clear();

                TextAsset content = Resources.Load(fileAllNmae) as TextAsset;
                XmlDocument xd = new XmlDocument();
                xd.LoadXml(content.text);

                XmlElement rootNode = xd.DocumentElement;

                XmlElement xn = UtilXmlSerializer.NextElement(rootNode.FirstChild);
                while (xn != null)
                {
                    SoundData data = new SoundData();
                    data.Id = int.Parse(xn.GetAttribute("ID"));
                    data.ResName = xn.GetAttribute("ResName");
                    SoundDataList.Add(data);

                    xn = UtilXmlSerializer.NextElement(xn.NextSibling);
                }

            }
            catch (Exception ex)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("加载xml[{0}]文件出错! {1}", fileAllNmae, ex.ToString()));
            }
        }

        /// <summary>
        /// The first match wins, so later entries with a duplicate ID are unreachable; returns null
        /// when nothing matches.
        /// </summary>
        public SoundData GetSoundDataByID(int id)
        {
            SoundData data = null;

            for (int i = 0; i < SoundDataList.Count; i++)
            {
                if (id == SoundDataList[i].Id)
                {
                    data = SoundDataList[i];
                    break;
                }
            }

            return data;
        }

        /// <summary>
        /// Same scan as GetSoundDataByID, but yields only the name, or null when the ID is unknown.
        /// </summary>
        public string GetSoundResNameByID(int id)
        {
            string data = null;

            for (int i = 0; i < SoundDataList.Count; i++)
            {
                if (id == SoundDataList[i].Id)
                {
                    data = SoundDataList[i].ResName;
                    break;
                }
            }

            return data;
        }
    }
}
