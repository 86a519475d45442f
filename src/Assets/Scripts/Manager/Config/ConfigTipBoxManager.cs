// Tip-box texts keyed by (message id, result code), and showing them (server config UseType 5).
using System;
using System.Collections.Generic;
using System.Xml;
using Assets.Scripts.Datas.ConfigDatas;
using Framework;
using Framework.OSAbstract;
using Framework.Unity;

namespace Assets.Scripts.Manager.Config
{
    /// <summary>
    /// Every load path ends in LoadDataToMap, so the lookup map used by GetTipBox and DisplayTipBox
    /// always follows the newest list, whether it came from the saved file or from server text.
    /// </summary>
    public class ConfigTipBoxManager : Singleton<ConfigTipBoxManager>
    {
        const string LocalConfigXml = "ConfigTipBoxListData.xml";
        public List<TipBoxData> TipBoxDataList = new List<TipBoxData>();
        /// <summary>
        /// Keyed by each row's TipId and TipCode, not by its Id, so two rows with the same pair
        /// collapse into one entry.
        /// </summary>
        Dictionary<TMsgIdKey, TipBoxData> mTipBoxMap = new Dictionary<TMsgIdKey, TipBoxData>();

        public void LoadXml()
        {
            // When no saved file can be read this yields null; the empty list then makes every
            // GetTipBox call return null.
            TipBoxDataList = Singleton<UtilXmlSerializer>.Instance.DeserializeFromFile<List<TipBoxData>>(LocalConfigXml);
            if (TipBoxDataList == null)
            {
                TipBoxDataList = new List<TipBoxData>();
            }
            LoadDataToMap();
        }

        public void LoadServerXmlWithText(string xmlText)
        {
            try
            {
                XmlDocument xd = new XmlDocument();
                // With no resolver, the parser does not fetch external resources such as a DTD
                // that the server text names.
                xd.XmlResolver = null;
                xd.LoadXml(xmlText);
                TipBoxDataList = new List<TipBoxData>();
                // Walks the root's child elements in document order; the loop ends when
                // NextElement returns null.
                XmlElement xn = UtilXmlSerializer.NextElement(xd.DocumentElement.FirstChild);
                while (xn != null)
                {
                    TipBoxData data = new TipBoxData();
                    // GetAttribute gives an empty string for a missing attribute, so a missing or
                    // non-numeric Id, Type, TipId or TipCode makes Parse throw and jumps to the
                    // catch below before the map is rebuilt or the file saved.
                    data.Id = int.Parse(xn.GetAttribute("Id"));
                    data.Type = short.Parse(xn.GetAttribute("Type"));
                    data.Message = xn.GetAttribute("Message");
                    data.TipId = int.Parse(xn.GetAttribute("TipId"));
                    data.TipCode = int.Parse(xn.GetAttribute("TipCode"));
                    TipBoxDataList.Add(data);
                    xn = UtilXmlSerializer.NextElement(xn.NextSibling);
                }
                LoadDataToMap();
                // Saving the parsed list lets the next start's LoadXml read it instead of the
                // shipped copy.
                Singleton<UtilXmlSerializer>.Instance.SerializerXmlToFile(LocalConfigXml, TipBoxDataList);
            }
            catch (Exception ex)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("加载服务器TipBox配置xmlText=[{0}]出错! err={1}", xmlText, ex.ToString()));
            }
        }

        void LoadDataToMap()
        {
            mTipBoxMap.Clear();
            for (int i = 0; i < TipBoxDataList.Count; i++)
            {
                TipBoxData data = TipBoxDataList[i];
                // The indexer overwrites rather than throwing, so for a repeated pair the later
                // row wins.
                mTipBoxMap[new TMsgIdKey { Msgid = data.TipId, Errorid = data.TipCode }] = data;
            }
        }

        public TipBoxData GetTipBox(int msgid, int code)
        {
            TipBoxData data;
            // TryGetValue leaves data null when the pair is unknown, which the caller sees as "no
            // tip box".
            mTipBoxMap.TryGetValue(new TMsgIdKey { Msgid = msgid, Errorid = code }, out data);
            return data;
        }

        /// <summary>
        /// 按配置的类型显示提示框; getMsg 收到配置的文本, 返回要显示的文本
        /// </summary>
        public void DisplayTipBox(int msgid, int code, Action onOk = null, Action onCancel = null, Func<string, string> getMsg = null)
        {
            TipBoxData data = GetTipBox(msgid, code);
            if (data == null)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("没有找到msgid={0}, code={1}的TipBox", msgid, code));
                return;
            }
            // getMsg lets the caller rewrite the configured text before it is shown, for example
            // to insert numbers.
            string msg = getMsg != null ? getMsg(data.Message) : data.Message;
            // Type 1 and 2 map to the two alert kinds; any other value, including an unknown one,
            // shows a top tip that takes no callbacks, so onOk and onCancel never run.
            switch ((TipBoxType)data.Type)
            {
                case TipBoxType.CONFIRM_ONLY_TIP_BOX:
                    Singleton<AlertManager>.Instance.ShowAlert(msg, onOk, null);
                    break;
                case TipBoxType.CONFIRM_CANCEL_TIP_BOX:
                    Singleton<AlertManager>.Instance.ShowAlert(msg, onOk, onCancel);
                    break;
                default:
                    Singleton<ShowTipsManager>.Instance.ShowTopTipsMsgBox(msg);
                    break;
            }
        }
    }
}
