/*
 * Keeps the role-creation dress-up configuration in two forms. The raw list of IDs and
 * semicolon-separated DressUp strings is saved to and read from the local XML file. A map from ID
 * to CreateRoleData holds the same entries with their DressUp values parsed into integers in
 * DressUpList. Both LoadXml and LoadServerXmlWithText build the map from the list with
 * LoadCreateRoleDataToMap, and GetCreateRoleDataById reads only the map. A failed server update
 * puts back both previous objects.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Framework;
using Framework.OSAbstract;
using System;
using System.Collections.Generic;
using System.Xml;
namespace Assets.Scripts.Manager.Config
{
    /// <summary>
    /// 创建角色赠送装扮
    /// </summary>
    public class ConfigCreateRoleManager : Singleton<ConfigCreateRoleManager>
    {
        private const string LocalConfigXml = "ConfigCreateRoleListData.xml";

        public List<CreateRoleDataBase> CreateRoleDataBaseList = new List<CreateRoleDataBase>();

        /// <summary>
        /// Built from CreateRoleDataBaseList with the integer IDs as keys, so a duplicate ID makes
        /// Dictionary.Add throw.
        /// </summary>
        Dictionary<int, CreateRoleData> CreateRoleDataMap = new Dictionary<int, CreateRoleData>();

        public void LoadXml()
        {
            CreateRoleDataBaseList =
                UtilXmlSerializer.Instance.DeserializeFromFile<List<CreateRoleDataBase>>(LocalConfigXml);

            if (null == CreateRoleDataBaseList)
            {
                CreateRoleDataBaseList = new List<CreateRoleDataBase>();
            }
            else
            {
                LoadCreateRoleDataToMap();
            }
        }

        public void LoadServerXmlWithText(string xmlText)
        {
            // References kept so the catch can restore the previous state; this works because
            // GetXmlList and the lines below assign new objects instead of changing these.
            var oldList = CreateRoleDataBaseList;
            var oldMap = CreateRoleDataMap;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlText);

                this.GetXmlList(xmlDoc);
                // A fresh map is assigned before filling; clearing the existing one would also
                // empty oldMap, which refers to the same object.
                CreateRoleDataMap = new Dictionary<int, CreateRoleData>();
                LoadCreateRoleDataToMap();
                UtilXmlSerializer.Instance.SerializerXmlToFile(LocalConfigXml, CreateRoleDataBaseList);
            }
            catch (Exception ex)
            {
                CreateRoleDataBaseList = oldList;
                CreateRoleDataMap = oldMap;
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("加载服务器创建人物赠送配置xmlText=[{0}]出错! err={1}", xmlText, ex.ToString()));
                return;
            }

        }

        /// <summary>
        /// 解析xml数据
        /// </summary>
        /// <param name="xmlDoc"></param>
        private void GetXmlList(XmlDocument xmlDoc)
        {
            CreateRoleDataBaseList = new List<CreateRoleDataBase>();
            XmlElement xmlRoot = UtilXmlSerializer.NextElement(xmlDoc.DocumentElement.FirstChild);
            while (xmlRoot != null)
            {
                CreateRoleDataBase createRoleCondo = new CreateRoleDataBase();
                // int.Parse throws on a missing Id, since GetAttribute then returns an empty
                // string, or on non-numeric text, which sends control to the catch.
                createRoleCondo.ID = int.Parse(xmlRoot.GetAttribute("Id"));
                createRoleCondo.DressUp = xmlRoot.GetAttribute("DressUp");
                CreateRoleDataBaseList.Add(createRoleCondo);
                xmlRoot = UtilXmlSerializer.NextElement(xmlRoot.NextSibling);

                CSysLog.Instance.Write(SysLogLevel.DEBUG, string.Format("获取createrole配置 ID={0}, DressUp={1} "
                    , createRoleCondo.ID, createRoleCondo.DressUp));
            }
        }

        void LoadCreateRoleDataToMap()
        {
            CreateRoleDataMap.Clear();

            for (int i = 0; i < CreateRoleDataBaseList.Count; i++)
            {
                var createRole = new CreateRoleData();
                createRole.ID = CreateRoleDataBaseList[i].ID;
                createRole.DressUp = CreateRoleDataBaseList[i].DressUp;

                // Empty pieces are dropped, so "3;;7;" gives 3 and 7; any non-numeric piece makes
                // int.Parse throw.
                var dressArr = createRole.DressUp.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < dressArr.Length; j++)
                {
                    createRole.DressUpList.Add(int.Parse(dressArr[j]));
                }

                CreateRoleDataMap.Add(createRole.ID, createRole);
            }
        }

        public CreateRoleData GetCreateRoleDataById(int id)
        {
            CreateRoleData roleData = null;

            // Returns null for an unknown id.
            if (CreateRoleDataMap.ContainsKey(id))
            {
                roleData = CreateRoleDataMap[id];
            }

            return roleData;
        }
    }
}
