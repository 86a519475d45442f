/*
 * Keeps the list of login server entries, loaded from a locally serialized XML file or from
 * server-supplied XML text, and picks the entry to connect to in getServerAddress. Each load also
 * calls GetUdpLogServer, which fills UdpLogServer with fixed values regardless of the list. A
 * server text that parses cleanly is saved to the local file, so the next LoadXml reuses it.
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
    public class ConfigServerIPManager : Singleton<ConfigServerIPManager>
    {
        const string LocalConfigXml = "ConfigServerIPData.xml";

        string ResourceFileNmae = "Configs/ConfigServerIP";
        List<LoginServerData> mServerList = new List<LoginServerData>();

        ConfigServerIPManager()
        {
            UdpLogServer = new UdpLogServerData();
        }

        public UdpLogServerData UdpLogServer { get; private set; }

        public void LoadXml()
        {
            mServerList = Singleton<UtilXmlSerializer>.Instance.DeserializeFromFile<List<LoginServerData>>(LocalConfigXml);
            if (mServerList == null)
            {
                mServerList = new List<LoginServerData>();
            }
            GetUdpLogServer();
        }

        /// <summary>
        /// 从服务器端无压缩的纯文本中，加载登录服务器配置
        /// </summary>
        /// <param name="xmlText"></param>
        public void LoadServerXmlWithText(string xmlText)
        {
            // A copy is needed, not just the reference: GetXmlList clears mServerList in place,
            // which would also empty a kept reference.
            List<LoginServerData> backupList = new List<LoginServerData>(mServerList);
            try
            {
                XmlDocument xd = new XmlDocument();
                xd.XmlResolver = null;
                xd.LoadXml(xmlText);
                GetXmlList(xd);
                GetUdpLogServer();
                // Reached only after every entry has parsed, so a failing text is never written to
                // disk.
                Singleton<UtilXmlSerializer>.Instance.SerializerXmlToFile(LocalConfigXml, mServerList);
            }
            catch (Exception ex)
            {
                // Restores the entries from before the call; UdpLogServer needs no rollback since
                // it only ever gets fixed values.
                mServerList = backupList;
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("加载服务器任务配置xmlText=[{0}]出错! err={1}", xmlText, ex.ToString()));
            }
        }

        private void GetXmlList(XmlDocument xmlDoc)
        {
            mServerList.Clear();

            XmlElement rootNode = xmlDoc.DocumentElement;

            XmlElement xn = UtilXmlSerializer.NextElement(rootNode.FirstChild);
            while (xn != null)
            {
                LoginServerData data = new LoginServerData();
                data.Id = int.Parse(xn.GetAttribute("Id"));
                data.Name = xn.GetAttribute("Name");
                data.IP = xn.GetAttribute("IP");
                // ushort.Parse throws for ports below 0 or above 65535, as int.Parse does for
                // missing attributes; either one aborts the whole load into the rollback path.
                data.Port = ushort.Parse(xn.GetAttribute("Port"));
                data.Valid = int.Parse(xn.GetAttribute("Valid"));
                data.Default = int.Parse(xn.GetAttribute("Default"));

                mServerList.Add(data);
                xn = UtilXmlSerializer.NextElement(xn.NextSibling);
                CSysLog.Instance.Write(SysLogLevel.DEBUG, string.Format("获取登录服务器地址 id={0}, ip={1}, port={2}, name={3}, Valid={4}, Default={5}", data.Id, data.IP, data.Port, data.Name, data.Valid, data.Default));
            }
        }

        private void LoadLocalResourceConfigXml()
        {
            try
            {
                // Resources.Load returns null when the asset is missing, so content.text then
                // throws and the error is only logged.
                TextAsset content = Resources.Load(ResourceFileNmae) as TextAsset;
                XmlDocument xd = new XmlDocument();
                xd.LoadXml(content.text);
                GetXmlList(xd);
            }
            catch (Exception ex)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("加载本地配置的xml[{0}]文件出错! {1}", ResourceFileNmae, ex.ToString()));
            }
        }

        /// <summary>
        /// Ignores the loaded list and assigns the same fixed IP and port on every call.
        /// </summary>
        private void GetUdpLogServer()
        {
            UdpLogServer.IP = "192.168.0.137";
            UdpLogServer.Port = 8899;
            CSysLog.Instance.Write(SysLogLevel.DEBUG, string.Format("获取UDP LOG服务器地址 ip={0}, port={1}", UdpLogServer.IP, UdpLogServer.Port));
        }

        /// <summary>
        /// Returns the first entry with Valid and Default both equal to 1, or null when none
        /// qualifies, which includes an empty list.
        /// </summary>
        public LoginServerData getServerAddress()
        {
            LoginServerData data = null;

            for (int i = 0; i < mServerList.Count; i++)
            {
                if (mServerList[i].Valid == 1 && mServerList[i].Default == 1)
                {
                    data = mServerList[i];
                    break;
                }
            }
            return data;
        }
    }
}
