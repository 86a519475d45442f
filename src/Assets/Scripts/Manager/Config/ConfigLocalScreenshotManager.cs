/*
 * Manages a fixed set of screenshot slots stored under Application.persistentDataPath. Slot
 * metadata is kept in an XML file, and the images are loaded into TextureMap keyed by PicName.
 * LoadXml creates the default slots when no file exists, saves the list and starts one
 * texture-load coroutine per slot. TackScreenShot runs a coroutine that takes the slot of the
 * requested type with the oldest CreateTime and captures the screen into it as a PNG. It then
 * stamps the slot with the current time, reloads its texture, saves the list and raises the
 * screenshot-success event with the file path. Because each capture makes its slot the newest,
 * repeated captures of one type cycle through that type's slots.
 */
using System.IO;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Datas.ConfigDatas;
using Framework;
using Assets.Scripts.Manager.Common;

namespace Assets.Scripts.Manager.Config
{
	public class ConfigLocalScreenshotManager:MonoSingletonAsGameObject<ConfigLocalScreenshotManager>
    {
        private const string LocalConfigXml = "ConfigLocalScreenshotListData.xml";

        public List<LocalScreenshotData> LocalScreenshotDataList = new List<LocalScreenshotData>();

        /// <summary>
        /// Keyed by PicName; when a slot is reloaded, the texture it replaces is destroyed in
        /// BeginLoadLocalTextureInfo.
        /// </summary>
        public Dictionary<string, Texture2D> TextureMap = new Dictionary<string, Texture2D>(); 

        /// <summary>
        /// Names the singleton object and keeps this component alive across scene loads, so
        /// TextureMap and running coroutines survive scene changes.
        /// </summary>
        void Awake()
        {
            singleton.name = "LocalScreenshotManager";
            DontDestroyOnLoad(this);
        }

        public void LoadXml()
        {
            LocalScreenshotDataList = Singleton<UtilXmlSerializer>.Instance.DeserializeFromFile<List<LocalScreenshotData>>(LocalConfigXml);
            if (null == LocalScreenshotDataList)
            {
                LocalScreenshotDataList = new List<LocalScreenshotData>();
                // Default slots: five SNG slots (indices 0 to 4), five Game slots, and one slot
                // each for UserInfo and HeadsUpWin, twelve in all.
                for(int i=0;i<5;i++)
                {
                    AddNewLocalScreenData(i, LocalScreenshotData.PictrueTypeDefine.PicType_SNG);
                }
                for (int i = 0; i < 5; i++)
                {
                    AddNewLocalScreenData(i, LocalScreenshotData.PictrueTypeDefine.PicType_Game);
                }
                AddNewLocalScreenData(0, LocalScreenshotData.PictrueTypeDefine.PicType_UserInfo);
			    AddNewLocalScreenData(0, LocalScreenshotData.PictrueTypeDefine.PicType_HeadsUpWin);
            }
            // The list is written in both cases, so a freshly created default set is saved
            // immediately.
            Singleton<UtilXmlSerializer>.Instance.SerializerXmlToFile<List<LocalScreenshotData>>(LocalConfigXml, LocalScreenshotDataList);
            //开始加载图片
            for (int i = 0; i < LocalScreenshotDataList.Count; i++)
            {
                LocalScreenshotData itemData = LocalScreenshotDataList[i];
                StartCoroutine(BeginLoadLocalTextureInfo(itemData));
            }
        }
        
        void AddNewLocalScreenData(int index,LocalScreenshotData.PictrueTypeDefine picType)
        {
            LocalScreenshotData localScreenshotData = new LocalScreenshotData();
            if (picType == LocalScreenshotData.PictrueTypeDefine.PicType_SNG)
            {
                localScreenshotData.PicName = string.Format("local_sng_pic{0}.png", index);
                localScreenshotData.PictrueType = LocalScreenshotData.PictrueTypeDefine.PicType_SNG;
            }
            else if (picType == LocalScreenshotData.PictrueTypeDefine.PicType_Game)
            {
                localScreenshotData.PicName = string.Format("local_game_pic{0}.png", index);
                localScreenshotData.PictrueType = LocalScreenshotData.PictrueTypeDefine.PicType_Game;
            }
            else if (picType == LocalScreenshotData.PictrueTypeDefine.PicType_UserInfo)
            {
                localScreenshotData.PicName = string.Format("local_userinfo_pic{0}.png", index);
                localScreenshotData.PictrueType = LocalScreenshotData.PictrueTypeDefine.PicType_UserInfo;
            }
            else if (picType == LocalScreenshotData.PictrueTypeDefine.PicType_HeadsUpWin)
            {
                localScreenshotData.PicName = string.Format("local_headsup_win_pic{0}.png", index);
                localScreenshotData.PictrueType = LocalScreenshotData.PictrueTypeDefine.PicType_HeadsUpWin;
            }
            //资源本地路径。
            localScreenshotData.GamePicPath = "file://" + Application.persistentDataPath + "/" + localScreenshotData.PicName;
            localScreenshotData.PhonePicPath = Application.persistentDataPath + "/" + localScreenshotData.PicName;
            // CreateTime is the parsed GetTimeStamp value; slots created in the same LoadXml call
            // can share a timestamp.
            long curTimeStamp = long.Parse(Singleton<CommonFuncManager>.Instance.GetTimeStamp());
            localScreenshotData.CreateTime = curTimeStamp;
            localScreenshotData.HasPic = false;
            LocalScreenshotDataList.Add(localScreenshotData);
        }

        public IEnumerator BeginLoadLocalTextureInfo(LocalScreenshotData itemData)
        {
            WWW www = new WWW(itemData.GamePicPath);
            yield return www;
            if (string.IsNullOrEmpty(www.error))
            {
                if (!TextureMap.ContainsKey(itemData.PicName))
                {
                    TextureMap.Add(itemData.PicName, www.texture);
                }
                else
                {
                    // The old texture is destroyed before its entry is overwritten, so the
                    // replaced texture is released rather than left loaded.
                    Destroy(TextureMap[itemData.PicName]);
                    TextureMap[itemData.PicName] = www.texture;
                }
            }
            www.Dispose();
        }


        /// <summary>
        /// Picks the slot of this type with the smallest CreateTime, and the strict comparison
        /// keeps the earlier slot on ties. For example, SNG times 100, 50, 50 select the second
        /// slot.
        /// </summary>
        public string GetNewLocalScreenshotName(LocalScreenshotData.PictrueTypeDefine picType)
        {
            LocalScreenshotData retData = null;
            for (int i = 0; i < LocalScreenshotDataList.Count; i++)
            {
                if (LocalScreenshotDataList[i].PictrueType == picType)
                {
                    if (null == retData)
                    {
                        retData = LocalScreenshotDataList[i];
                    }
                    else
                    {
                        if (retData.CreateTime > LocalScreenshotDataList[i].CreateTime)
                        {
                            retData = LocalScreenshotDataList[i];
                        }
                    }
                }
            }
            return retData.PicName;
        }

        /// <summary>
        /// The reverse of GetNewLocalScreenshotName: it returns the slot of this type with the
        /// largest CreateTime, keeping the earlier slot on ties, or null if the type has no slot.
        /// </summary>
        public LocalScreenshotData GetNewLocalScreenshotData(LocalScreenshotData.PictrueTypeDefine picType)
        {
            LocalScreenshotData retData = null;
            for (int i = 0; i < LocalScreenshotDataList.Count; i++)
            {
                if (null == retData && LocalScreenshotDataList[i].PictrueType == picType)
                {
                    retData = LocalScreenshotDataList[i];
                }
                else
                {
                    if (null != retData && retData.CreateTime < LocalScreenshotDataList[i].CreateTime && LocalScreenshotDataList[i].PictrueType == picType)
                    {
                        retData = LocalScreenshotDataList[i];
                    }
                }
            }
            return retData;
        }

        public void TackScreenShot(LocalScreenshotData.PictrueTypeDefine picType, List<GameObject> goListToHide)
        {
            StartCoroutine(ScreenshotLocalPic(picType, goListToHide));
        }

		private IEnumerator ScreenshotLocalPic(LocalScreenshotData.PictrueTypeDefine picType,List<GameObject> goList)
        {
            // Waiting for the end of the frame lets ReadPixels read the fully rendered frame.
            yield return new WaitForEndOfFrame();

            string picName = GetNewLocalScreenshotName(picType);
            Application.CaptureScreenshot(picName);
			int width = Screen.width;
			int height = Screen.height;
			
			Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
			
			// Copies the whole screen into the texture. The PNG bytes are encoded before the
			// texture is destroyed and are written to the same plain path that the slot's
			// PhonePicPath holds.
			tex.ReadPixels(new Rect(0, 0, width, height),
				               0, 0, true);
			byte[] imagebytes = tex.EncodeToPNG();
			tex.Compress(false);
			Destroy(tex);
			string url = Application.persistentDataPath + "/" + picName;
			File.WriteAllBytes(url, imagebytes);

			Debug.Log(Application.persistentDataPath);


			// Waits one more frame before updating the slot metadata.
			yield return null;
            long curTimeStamp = long.Parse(Singleton<CommonFuncManager>.Instance.GetTimeStamp());
            // The captured slot gets the current time, which makes it the newest of its type so
            // the next capture picks a different slot. It is also marked HasPic, and its texture
            // is reloaded from the new file.
            for (int i = 0; i < LocalScreenshotDataList.Count; i++)
            {
                if (LocalScreenshotDataList[i].PicName == picName)
                {
                    LocalScreenshotDataList[i].CreateTime = curTimeStamp;
                    LocalScreenshotDataList[i].HasPic = true;
                    StartCoroutine(BeginLoadLocalTextureInfo(LocalScreenshotDataList[i]));
                    break;
                }
            }
            Singleton<UtilXmlSerializer>.Instance.SerializerXmlToFile<List<LocalScreenshotData>>(LocalConfigXml, LocalScreenshotDataList);
            // The objects passed in are deactivated only after the capture and save have finished.
            if (null != goList)
            {
                for (int i = 0; i < goList.Count; i++)
                {
                    GameObject go = goList[i];
                    go.SetActive(false);
                }
            }
            //发布截屏完成事件
            Singleton<EventBindingManager>.Instance.DoScreenshotSuccess(url);
        }

    }
}
