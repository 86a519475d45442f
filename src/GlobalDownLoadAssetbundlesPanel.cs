/*
 * Resource-update progress panel shown in the login scene. Start finds the parent LoginScene and
 * asks a shared downloader to fetch an asset-bundle config file from a language-specific folder.
 * Update then polls the downloader every frame and shows one of three states: downloading,
 * finished without error, or failed with a message. On finishing or failing it records the result
 * on the login scene, disables itself so polling stops, and starts a coroutine. That coroutine
 * queues create-role assets, waits half a second, notifies the login scene and destroys the panel.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Framework;
using Framework.OSAbstract;
using Framework.Unity;
using UnityEngine;

public class GlobalDownLoadAssetbundlesPanel : MonoBehaviour
{
    public UIProgressBar mProgressBar;
    public UILabel mLabelDownLoadTips;

    private LoginScene mLoginScene;

    // Use this for initialization
    void OnEnable()
    {
       
    }

    // Update is called once per frame
    void OnDisable()
    {
       
    }

    void Awake()
    {
       
    }

    void Start()
    {
        mLoginScene = NGUITools.FindInParents<LoginScene>(gameObject);
        StartDownLoad();
    }


    void Update()
    {
        DownLoadAssetBundleInfo();
    }

    public void StartDownLoad()
    {
        string mDownLoadUrl = string.Empty;
        // The folder is picked from the current language. Any other language leaves it empty, so
        // no folder segment is added to the path.
        if (Localization.language == "Chinese")
        {
            mDownLoadUrl = "TexasPokerResServer";
        }
        else if (Localization.language == "Traditional")
        {
            mDownLoadUrl = "TexasPokerResServer_FAN";
        }
        else if (Localization.language == "English")
        {
            mDownLoadUrl = "TexasPokerResServerEN";
        }
        
        string mCoreDownLoadAssetBundlesUrl;
        string mCoreDownLoadConfigFileName = null;

        mCoreDownLoadConfigFileName = "aseet_bundle_config_xml.xml";
        // The base path joins the server root, the language folder and fixed platform and version
        // folders. The config file name is appended when the download starts.
        mCoreDownLoadAssetBundlesUrl =  "http://texas.res.example:8080/" + mDownLoadUrl+"/android/v1/";

        MonoSingletonAsGameObject<UtilWWWDownLoad>.Instance.startDownLoad(
            mCoreDownLoadAssetBundlesUrl + mCoreDownLoadConfigFileName);
    }

    private void DownLoadAssetBundleInfo()
    {
        if (MonoSingletonAsGameObject<UtilWWWDownLoad>.Instance.isDownLoading 
            && !MonoSingletonAsGameObject<UtilWWWDownLoad>.Instance.DownLoadWithError)
        {
            int mCurrentDownLoad = MonoSingletonAsGameObject<UtilWWWDownLoad>.Instance.CurrentTotalDownLoad;
            int mNeedDownLoadTotal = MonoSingletonAsGameObject<UtilWWWDownLoad>.Instance.NeedTotalDownLoad;
            string mCurrentDownLoadFileName = MonoSingletonAsGameObject<UtilWWWDownLoad>.Instance.CurrentDownLoadFileName;

            // The zero check avoids dividing by zero: 30 of 120 gives 0.25, so the bar shows 0.25
            // and the text 25%.
            double mRateValue = mNeedDownLoadTotal == 0 ? 0.0 : (double)mCurrentDownLoad/(double)mNeedDownLoadTotal;
            mProgressBar.value = (float)mRateValue;
            string mShowInfo = string.Empty;
            if (Localization.language == "Chinese")
            {
                mShowInfo = "正在更新资源，已载入{0}%";
            }
            else if (Localization.language == "Traditional")
            {
                mShowInfo = "正在更新資源，已載入{0}%";
            }
            else if (Localization.language == "English")
            {
                mShowInfo = "Preparing for updating now..{0}%";
            }
            // The file name is an extra argument, and string.Format ignores it because the
            // templates use only {0}.
            mShowInfo = string.Format(mShowInfo, (int)(mRateValue * 100), mCurrentDownLoadFileName);
            //Int漏窗有会造成除零情况
            if (mNeedDownLoadTotal == 0)
            {

                //检查更新，开始
                if (Localization.language == "Chinese")
                {
                    mShowInfo = "开始检查更新，请稍等......";
                }
                else if (Localization.language == "Traditional")
                {
                    mShowInfo = "開始檢查更新，請稍等……";
                }
                else if (Localization.language == "English")
                {
                    mShowInfo = "Checking res now..Please wait..";
                }
            }
            // Logs only when the text changes, so each new percentage is written once rather than
            // every frame.
            if (mLabelDownLoadTips.text != mShowInfo)
            {
                
                Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG,mShowInfo);
            }
            mLabelDownLoadTips.text = mShowInfo;
        }


        // Not downloading and no error counts as success.
        if (!MonoSingletonAsGameObject<UtilWWWDownLoad>.Instance.isDownLoading
            && !MonoSingletonAsGameObject<UtilWWWDownLoad>.Instance.DownLoadWithError)
        {
            string mShowInfo = string.Empty;
            if (Localization.language == "Chinese")
            {
                mShowInfo = "更新游戏资源完成！";
            }
            else if (Localization.language == "Traditional")
            {
                mShowInfo = "更新遊戲資源完成！";
            }
            else if (Localization.language == "English")
            {
                mShowInfo = "Updating completes..";
            }
            mLabelDownLoadTips.text = mShowInfo;
            mProgressBar.value = 1.0f;

            mLoginScene.CheckDownLoadResSuccess = true;

            // Disabling stops Update from running either end branch again. The coroutine keeps
            // running because it belongs to this still-active object.
            enabled = false;
            StartCoroutine(DownLoadComplete());
        }


        // The error branch also needs non-empty error text. With the error flag set but no text,
        // neither end branch acts and polling continues.
        if (MonoSingletonAsGameObject<UtilWWWDownLoad>.Instance.DownLoadWithError 
            && !string.IsNullOrEmpty(MonoSingletonAsGameObject<UtilWWWDownLoad>.Instance.DownLoadErrorInfo))
        {
            string mErrorInfo = MonoSingletonAsGameObject<UtilWWWDownLoad>.Instance.DownLoadErrorInfo;
            mLabelDownLoadTips.text = mErrorInfo;
            mLoginScene.CheckDownLoadResSuccess = false;
            enabled = false;
            StartCoroutine(DownLoadComplete());
        }


    }

    /// <summary>
    /// 下载完成，销毁自身，并进入主场景
    /// </summary>
    /// <returns></returns>
    private IEnumerator DownLoadComplete()
    {
        // Loading is started before the half-second pause, and the login scene is told only after
        // that pause.
        DownLoadCreateRoleRes();
        yield return new WaitForSeconds(0.5f);
        mLoginScene.CheckDownLoadResOver();
        DestroyImmediate(gameObject);
    }


    /// <summary>
    /// 创建角色之前，读取头身素材
    /// </summary>
    private void DownLoadCreateRoleRes()
    {
        // Gathers the mesh resource ids for every dress-up item of create-role entries 1 and 2.
        List<string> CreateRoleMateria = new List<string>();
        CreateRoleData BoyData = Singleton<ConfigCreateRoleManager>.Instance.GetCreateRoleDataById(1);
        CreateRoleData GirlData = Singleton<ConfigCreateRoleManager>.Instance.GetCreateRoleDataById(2);
        foreach (var item in BoyData.DressUpList)
        {
            ItemListData array = Singleton<ConfigItemListManager>.Instance.GetItem(item);
            string materia = array.MeshServerResID;
            CreateRoleMateria.Add(materia);
        }
        foreach (var item in GirlData.DressUpList)
        {
            ItemListData array = Singleton<ConfigItemListManager>.Instance.GetItem(item);
            string materia = array.MeshServerResID;
            CreateRoleMateria.Add(materia);
        }
        // If any id is missing from the loaded map, every id is requested again, including ones
        // already loaded.
        if (!CreateRoleMateria.TrueForAll(MonoSingletonAsGameObject<AssetBundleManager>.Instance.AssetBundleGameObjectMap.ContainsKey))
        {
            for (int i = 0; i < CreateRoleMateria.Count; i++)
            {
                MonoSingletonAsGameObject<AssetBundleManager>.Instance.LoacAssetBundleGo(CreateRoleMateria[i]);
            }
        }
    }
}
