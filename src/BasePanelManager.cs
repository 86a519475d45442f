/*
 * Abstract base for UI panels. Each time a panel is enabled, the subclass attaches its event
 * handlers and then initializes the panel. Each time it is disabled, those handlers are removed,
 * so a panel that is hidden and shown again runs both steps again. The base also wires a close
 * button that destroys the panel at once and then unloads unused assets. It loads remote images
 * into UI textures through a coroutine and remembers which textures it downloaded, so only those
 * are destroyed when they are replaced.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Datas.GameDatas;
using Assets.Scripts.Manager.Common;
using Framework;
using UnityEngine;

/// <summary>
/// 界面基类
/// </summary>
public abstract class BasePanelManager : MonoBehaviour
{
    #region 注册事件
    /// <summary>
    /// 注册界面事件
    /// </summary>
    protected abstract void RegisterEvent();

    #endregion

    #region 移除事件
    /// <summary>
    /// 移除注册的界面事件
    /// </summary>
    protected abstract void RemoveEvent();

    #endregion

    #region 界面初始化
    /// <summary>
    /// 进行界面初始化
    /// </summary>
    protected abstract void InitPanel();
    #endregion
    #region 初始化界面按钮事件
    /// <summary>
    /// 初始化界面按钮事件
    /// </summary>
    protected void InitCloseButton(GameObject buttonObj)
    {
        UIEventListener.Get(buttonObj).onClick = OnClickCloseButton;    //关闭按钮
    }
    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    /// <param name="obj"></param>
    protected virtual void OnClickCloseButton(GameObject obj)
    {
        //改用立即销毁
        DestroyImmediate(gameObject);
        Resources.UnloadUnusedAssets();
    }
    #endregion

    #region 激活时

    public void OnEnable()
    {
        // Handlers are attached before InitPanel because subclasses send requests there, and a
        // reply can arrive synchronously, so a handler must already be listening when it does.
        RegisterEvent();
        InitPanel();
    }
    #endregion

    #region 关闭界面

    public void OnDisable()
    {
        RemoveEvent();
    }
    #endregion

    private System.Collections.Generic.List<Texture> mDownloadedTextures = new System.Collections.Generic.List<Texture>();

    public void SetTextureUrl(UITexture texture,string picUrl)
    {
         StartCoroutine( SetTextureInfoByUrl(texture,picUrl));
    }

    private System.Collections.IEnumerator SetTextureInfoByUrl(UITexture texture,string picUrl)
    {
        using (WWW www = new WWW(picUrl))
        {
            yield return www;
            // On a download error nothing changes, and the texture keeps whatever it showed
            // before.
            if (string.IsNullOrEmpty(www.error))
            {
                Texture oldTexture = texture.mainTexture;
                Texture newTexture = www.texture;
                texture.mainTexture = newTexture;
                // A texture that was not downloaded here is not in the list, so Remove returns
                // false and that texture is left alone. Only textures this component created get
                // destroyed.
                if (oldTexture != null && oldTexture != newTexture && mDownloadedTextures.Remove(oldTexture))
                {
                    Destroy(oldTexture);
                }
                mDownloadedTextures.Add(newTexture);
            }
        }
    }
}
