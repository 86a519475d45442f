/*
 * A clickable thumbnail in a share list. It shows a texture and, when clicked, raises
 * OnShareItemClick with its TextureURL and share type.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Config;
using UnityEngine;

public class ShareItem : MonoBehaviour
{   
    private UITexture shareTexture;

    //the type of share 
    public LocalScreenshotData.PictrueTypeDefine ShareType;

    //the url of the texture path
    public string TextureURL;


    public delegate void ShareItemClick(string url,LocalScreenshotData.PictrueTypeDefine shareType);

    public event ShareItemClick OnShareItemClick;

    void Start()
    {
    
    }

    void OnEnable()
    {
        // This runs on every enable. The click handler is assigned rather than added, so repeated
        // enables do not stack handlers.
        InitComponents();
        AddEvents();
    }
    void OnDisable()
    {

    }


    void InitComponents()
    {
        shareTexture = transform.FindChild("share_texture").GetComponent<UITexture>();
    }
    void AddEvents()
    {
        UIEventListener.Get(this.gameObject).onClick = OnClickShareItem;
    }


    void OnClickShareItem(GameObject obj)
    {
        // With no subscribers, a click does nothing.
        if (OnShareItemClick != null)
        {
            OnShareItemClick(TextureURL,ShareType);
        }
    }

    /// <summary>
    /// OnEnable must have run first so that shareTexture is found. TextureURL is left unchanged
    /// here.
    /// </summary>
    public void SetTextureWithPath(Texture2D textrue,LocalScreenshotData.PictrueTypeDefine type)
    {
        ShareType = type;

        shareTexture.mainTexture = textrue;
    }

}
