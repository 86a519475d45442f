/*
 * Saves objects as XML files in the local data folder (PathURL) and reads them back.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Framework.OSAbstract;
using UnityEngine;

namespace Framework
{
    public class UtilXmlSerializer : Singleton<UtilXmlSerializer>
    {
        private UtilXmlSerializer()
        {
        }

        /// <summary>
        /// 本地数据目录, 以"/"结尾
        /// </summary>
        public static string PathURL
        {
            // The trailing slash lets callers append a bare file name.
            get { return Application.persistentDataPath + "/"; }
        }

        /// <summary>
        /// 从文件读出对象, 文件不存在或读取失败时返回null
        /// </summary>
        public T DeserializeFromFile<T>(string fileName)
        {
            string path = PathURL + fileName;
            // A missing file gives default(T) without a log entry; only a failed read is logged.
            if (!File.Exists(path))
            {
                return default(T);
            }
            try
            {
                using (FileStream fs = File.OpenRead(path))
                {
                    // A file whose root element does not match T throws, and the catch below turns
                    // that into default(T).
                    return (T)new XmlSerializer(typeof(T)).Deserialize(fs);
                }
            }
            catch (Exception e)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("读取{0}失败\n {1}", path, e));
                return default(T);
            }
        }

        /// <summary>
        /// 从node起的第一个元素节点, 跳过注释等非元素节点; 没有时返回null
        /// </summary>
        public static XmlElement NextElement(XmlNode node)
        {
            // Only following siblings are walked, never children; a node that already is an
            // element is returned as is.
            while (node != null && !(node is XmlElement))
            {
                node = node.NextSibling;
            }
            return (XmlElement)node;
        }

        public void SerializerXmlToFile<T>(string fileName, T obj)
        {
            string path = PathURL + fileName;
            try
            {
                // CreateDirectory does nothing when the folder exists, and File.Create overwrites
                // any earlier file of that name.
                Directory.CreateDirectory(PathURL);
                using (FileStream fs = File.Create(path))
                {
                    new XmlSerializer(typeof(T)).Serialize(fs, obj);
                }
            }
            catch (Exception e)
            {
                // The failure is only logged; the caller gets no sign that nothing was saved.
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("保存{0}失败\n {1}", path, e));
            }
        }
    }
}
