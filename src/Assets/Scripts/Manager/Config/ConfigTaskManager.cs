/*
 * Keeps task configuration rows, loaded from a locally serialized XML file or from server-supplied
 * XML text, together with AwardDataMap, which holds each task's parsed reward list by task ID.
 * LoadAwardDataInfo must run after every change to TaskDataList, since the map is derived from the
 * Reward text of each row; both load paths do so. Lookups by ID go through either the list scan or
 * the map.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Assets.Scripts.Datas.ConfigDatas;
using Framework;
using Framework.OSAbstract;
using Assets.Scripts.Datas.GameDatas;

namespace Assets.Scripts.Manager.Config
{
    public class ConfigTaskManager : Singleton<ConfigTaskManager>
    {
        const string LocalConfigXml = "ConfigTaskListData.xml";
        public List<TaskListData> TaskDataList = new List<TaskListData>();
        public Dictionary<int, List<AwardData>> AwardDataMap = new Dictionary<int, List<AwardData>>();

        public ConfigTaskManager()
        {

        }

        public void LoadXml()
        {
            TaskDataList = Singleton<UtilXmlSerializer>.Instance.DeserializeFromFile<List<TaskListData>>(LocalConfigXml);
            if (TaskDataList == null)
            {
                TaskDataList = new List<TaskListData>();
            }
            LoadAwardDataInfo();
        }

        private void LoadAwardDataInfo()
        {
            // A new dictionary rather than Clear, so the reference kept by LoadServerXmlWithText
            // still points to the previous map for rollback.
            AwardDataMap = new Dictionary<int, List<AwardData>>();
            for (int i = 0; i < TaskDataList.Count; i++)
            {
                string reward = TaskDataList[i].Reward;
                // Parsing the Reward text is left to CommonFuncManager; its result is stored as
                // returned.
                List<AwardData> rewards = Singleton<CommonFuncManager>.Instance.GetAwardDataBySplitText(reward);
                // Add throws when two tasks share the same ID; in LoadXml that exception reaches
                // the caller, since there is no catch there.
                AwardDataMap.Add(TaskDataList[i].ID, rewards);
            }
        }
        /// <summary>
        /// 从服务器端无压缩的纯文本中，加载任务配置
        /// </summary>
        /// <param name="xmlText"></param>
        public void LoadServerXmlWithText(string xmlText)
        {
            List<TaskListData> oldTaskDataList = TaskDataList;
            Dictionary<int, List<AwardData>> oldAwardDataMap = AwardDataMap;
            try
            {
                XmlDocument xd = new XmlDocument();
                xd.XmlResolver = null;
                xd.LoadXml(xmlText);
                GetXmlList(xd);
                // Saved before the award map is built, so if LoadAwardDataInfo then throws, the
                // file already holds the new rows while memory returns to the old ones.
                Singleton<UtilXmlSerializer>.Instance.SerializerXmlToFile(LocalConfigXml, TaskDataList);
                LoadAwardDataInfo();
            }
            catch (Exception ex)
            {
                // Restores both references together, keeping the list and the map consistent with
                // each other.
                TaskDataList = oldTaskDataList;
                AwardDataMap = oldAwardDataMap;
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("加载服务器任务配置xmlText=[{0}]出错! err={1}", xmlText, ex.ToString()));
            }
        }

        private void GetXmlList(XmlDocument xmlDoc)
        {
            TaskDataList = new List<TaskListData>();
            XmlElement rootNode = xmlDoc.DocumentElement;

            XmlElement xn = UtilXmlSerializer.NextElement(rootNode.FirstChild);
            while (xn != null)
            {
                TaskListData data = new TaskListData();
                data.ID = int.Parse(xn.GetAttribute("Id"));
                data.TaskType = int.Parse(xn.GetAttribute("TaskType"));
                data.TaskDetail = xn.GetAttribute("TaskDetail");
                data.Goal = int.Parse(xn.GetAttribute("Goal"));
                data.Reward = xn.GetAttribute("Reward");

                TaskDataList.Add(data);
                xn = UtilXmlSerializer.NextElement(xn.NextSibling);
                CSysLog.Instance.Write(SysLogLevel.DEBUG, string.Format("获取任务配置 ID={0}, TaskType={1}, TaskDetail={2}, Goal={3}, Reward={4} ", data.ID, data.TaskType, data.TaskDetail, data.Goal, data.Reward));
            }
        }

        /// <summary>
        /// Linear scan returning the first matching ID, or null.
        /// </summary>
        public TaskListData GetTaskListDataById(int id)
        {
            TaskListData data = null;
            for(int i = 0; i < TaskDataList.Count; i ++ )
            {
                if(TaskDataList[i].ID == id)
                {
                    data = TaskDataList[i];
                    break;
                }
            }

            return data;
        }

        /// <summary>
        /// Returns null, not an empty list, when the id has no entry.
        /// </summary>
        public List<AwardData> GetAwardDataListById(int id)
        {
            List<AwardData> lists = null;
            if(AwardDataMap.ContainsKey(id))
            {
                lists = AwardDataMap[id];
            }

            return lists;
        }
    }
}
