/*
 * Starts a Facebook share of a saved picture by calling a static Java method on Android. It also
 * defines the screenshot config file name and the cap on how many screenshots are kept.
 */
using UnityEngine;
using Framework.OSAbstract;
using Framework;
using Framework.Unity;
using Assets.Scripts.Datas.ConfigDatas;

public class ShareManager : Singleton<ShareManager>
{
    public const string LocalConfigXml = "ConfigScreenShot.xml";

    public ShareManager()
    {
    }

    //最大允许保存5张截屏
    const int MaxScreenShotNum = 5;

    /// <summary>
    /// 分享到facebook上
    /// </summary>
    public void ShareToFacebook(string path, LocalScreenshotData.PictrueTypeDefine shareType)
    {
        // The device answers through AndroidCallBack.OnFacebookShareSuccess with the picture's type.
        AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.lanralia.texaspoker.util.SelectActivityUtil");
        // The path is passed as given and shareType as its underlying int. AndroidJavaClass only
        // works when running on Android.
        androidJavaClass.CallStatic("StartFacebookShare", new object[] { path, (int)shareType });
    }
}
