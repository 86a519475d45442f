/*
 * Loads a name list from a Resources text asset into three lists (male first names, female first
 * names and last names) and builds random names from them. LoadXml must run before GetRandomName,
 * because the lists start empty.
 */
using System;
using System.Collections.Generic;

using Framework;
using Framework.OSAbstract;
using System.Xml;
using UnityEngine;

namespace Assets.Scripts.Manager.Config
{
    public class ConfigNameManager:Framework.Singleton<ConfigNameManager>
    {
        private string fileAllNmae = "Configs/NameList";
        public ConfigNameManager()
        {
            FirstManNameList = new List<string>();
            FirstWoManNameList = new List<string>();
            LastNameList = new List<string>(); 
        }

        public List<string> FirstManNameList
        {
            get; private set;
        }

        public List<string> FirstWoManNameList
        {
            get; private set;
        }
        
        public List<string> LastNameList
        {
            get; private set;
        }


        public void LoadXml()
        {
            try
            {
                // Clearing first means a reload does not append duplicates; on an error the lists
                // keep whatever was added before the failing element.
                FirstManNameList.Clear();
                FirstWoManNameList.Clear();
                LastNameList.Clear();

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
                string strFirstName = root.GetAttribute("FirstName");
                string strLastName = root.GetAttribute("LastName");

                // FirstName holds a male and a female name separated by ';', so "A;B" adds A to
                // the male list and B to the female list. A value without ';' throws at index 1
                // after the male name has been added.
                FirstManNameList.Add(strFirstName.Split(';')[0]);
                FirstWoManNameList.Add(strFirstName.Split(';')[1]);
                LastNameList.Add(strLastName);
                root = UtilXmlSerializer.NextElement(root.NextSibling);
            }
        }

        public string GetRandomName(bool ismale)
        {
            string returnname = string.Empty;
            // The integer Random.Range excludes its upper bound, so the index runs from 0 to Count
            // - 1. For a male name the female index is replaced, and the chosen first name is
            // joined to a random last name with no separator.
            int firstnameIndex = UnityEngine.Random.Range(0, FirstWoManNameList.Count);
            if (ismale)
            {
                firstnameIndex = UnityEngine.Random.Range(0, FirstManNameList.Count);
            }

            returnname += ismale ? FirstManNameList[firstnameIndex] : FirstWoManNameList[firstnameIndex];

            int lastnamIndex = UnityEngine.Random.Range(0, LastNameList.Count);
            returnname += LastNameList[lastnamIndex];
            return returnname;
        }
    }
}
