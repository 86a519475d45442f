/*
 * Keeps the list of downloadable asset bundles in a local XML file, writing a one-entry default
 * list when the file is missing, and indexes the entries by ID. A lookup by ID first checks a
 * cache of loaded prefabs. On a miss it starts a coroutine that downloads the bundle or reads it
 * from cache, loads the prefab named after the file and stores it in that cache.
 * InitAssetBundleDatas must run before any lookup, since the ID map starts empty. The NGUI atlas
 * lookup uses the same prefab cache.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

using System.IO;

using System;

using System.Text.RegularExpressions;

namespace Framework
{
	namespace Unity
	{

        public class AssetBundleManager : MonoSingletonAsGameObject<AssetBundleManager>
        {

            public string AssetBundlesXml = "aseet_bundle_config_xml.xml";

            /// <summary>
            /// Entries as read from the XML; the whole list is replaced on each reload.
            /// </summary>
            public List<AssetBundleData> assetBundleDataList = new List<AssetBundleData>() { };

            /// <summary>
            /// Index of entries by ID, rebuilt from the list; when IDs repeat, the first entry in
            /// the list wins.
            /// </summary>
            public Dictionary<string, AssetBundleData> assetBundleDataMap = new Dictionary<string, AssetBundleData>() { };

            /// <summary>
            /// Prefabs already loaded from bundles, keyed by entry ID; only the load coroutine
            /// fills it.
            /// </summary>
            public Dictionary<string, GameObject> AssetBundleGameObjectMap = new Dictionary<string, GameObject>() { };

            void Awake()
            {
                singleton.name = "AssetBundleManager";
                // Keeps the manager's object across scene loads, so the prefab cache and ID map
                // survive scene changes.
                DontDestroyOnLoad(this);
            }

            public void InitAssetBundleDatas()
            {
                // Writes the default file only when none exists, so an existing list is never
                // overwritten; the default has ID "0", version 0 and the file
                // activity_item.assetbundle.
                if (!File.Exists(UtilXmlSerializer.PathURL + MonoSingletonAsGameObject<AssetBundleManager>.Instance.AssetBundlesXml))
                {
                    AssetBundleData data1 = new AssetBundleData();
                    data1.ID = "0";
                    data1.FileName = "activity_item.assetbundle";
                    data1.Version = 0;
                    data1.Type = 1;
                    data1.UseType = 0;
                    data1.ServerUrl = "http://203.0.113.10:8080/TexasPoker/v2/";
                    data1.ExtendedData = string.Empty;
                    data1.Explain = string.Empty;

                    List<AssetBundleData> activityList = new List<AssetBundleData>() { };
                    activityList.Add(data1);

                    UtilXmlSerializer.Instance.SerializerXmlToFile<List<AssetBundleData>>(AssetBundlesXml, activityList);
                }

                InitResourceDataList();
            }

            public void InitResourceDataList()
            {
                assetBundleDataList.Clear();
                // The deserialized list replaces the one just cleared; a null result falls back to
                // an empty list below, so the loop and later lookups never see null.
                assetBundleDataList = UtilXmlSerializer.Instance.DeserializeFromFile<List<AssetBundleData>>(AssetBundlesXml);

                if (null == assetBundleDataList)
                {
                    assetBundleDataList = new List<AssetBundleData>() { };
                }

                assetBundleDataMap.Clear();

                for (int i = 0; i < assetBundleDataList.Count; i++)
                {
                    if (!assetBundleDataMap.ContainsKey(assetBundleDataList[i].ID))
                    {
                        assetBundleDataMap.Add(assetBundleDataList[i].ID, assetBundleDataList[i]);
                    }
                }
            }

            public AssetBundleData GetDownLoadResDataByID(string resID)
            {
                AssetBundleData resData = null;

                if (assetBundleDataMap.ContainsKey(resID))
                {
                    resData = assetBundleDataMap[resID];
                }

                return resData;
            }


            public GameObject GetGameObjectDataByID(string resID)
            {
                GameObject obj = null;

                // The coroutine started below runs up to its first yield and finishes on a later
                // frame. So for an uncached ID this call normally returns null and logs, and a
                // call after the download completes gets the cached prefab.
                if (AssetBundleGameObjectMap.ContainsKey(resID))
                {
                    obj = AssetBundleGameObjectMap[resID];
                }
                else
                {
                    if (assetBundleDataMap.ContainsKey(resID))
                    {
                        LoacAssetBundleGo(resID);
                    }
                }


                if (AssetBundleGameObjectMap.ContainsKey(resID))
                {
                    obj = AssetBundleGameObjectMap[resID];
                }


                if (null == obj)
                {
                    OSAbstract.CSysLog.Instance.Write(OSAbstract.SysLogLevel.ERR, string.Format("获取AssetBundle的GameObject失败,resID={0}", resID));
                }
                return obj;
            }



            public void LoacAssetBundleGo(string resID)
            {
                StartCoroutine(LoadAssetBundleToGameObject(resID));
            }


            IEnumerator LoadAssetBundleToGameObject(string resID)
            {
                if (assetBundleDataMap.ContainsKey(resID))
                {
                    AssetBundleData data = assetBundleDataMap[resID];
                    //加载其 AssetBundle 对应的url
                    string resUrl = data.ServerUrl + data.FileName;
                    // Version is the cache key for the URL: the same version reuses the cached
                    // bundle, and a higher one downloads it again.
                    WWW www = WWW.LoadFromCacheOrDownload(resUrl, data.Version);

                    //等待其下载完成
                    yield return www;

                    if (string.IsNullOrEmpty(www.error))
                    {
                        AssetBundle bundle = www.assetBundle;

                        // The asset name is the file name without its extension; for example
                        // activity_item.assetbundle gives activity_item.
                        string prefabeName = Regex.Replace(data.FileName, ".assetbundle", string.Empty);

                        GameObject obj = bundle.LoadAsset(prefabeName) as GameObject;

                        // Overwrites instead of adding, because two loads of the same ID can be in
                        // flight and both finish.
                        if (AssetBundleGameObjectMap.ContainsKey(data.ID))
                        {
                            AssetBundleGameObjectMap[data.ID] = obj;
                        }
                        else
                        {
                            AssetBundleGameObjectMap.Add(data.ID, obj);
                        }

                        // Unloading with false frees the bundle but keeps the loaded prefab, so
                        // the cached reference stays usable.
                        bundle.Unload(false);

                    }
                    else
                    {
                        OSAbstract.CSysLog.Instance.Write(OSAbstract.SysLogLevel.ERR, string.Format("获取AssetBundleGameObject失败,error={0}", www.error.ToString()));

                    }

                    www.Dispose();
                }
            }


            /// <summary>
            /// Returns null when the prefab is not yet cached or carries no UIAtlas component.
            /// </summary>
            public UIAtlas GetUIAtlasByID(string resID)
            {
                UIAtlas atlas = null;

                GameObject atlasGameObject = GetGameObjectDataByID(resID);

                if (null != atlasGameObject)
                {
                    atlas = atlasGameObject.transform.GetComponent<UIAtlas>();
                }

                return atlas;
            }




        }

	}
}
