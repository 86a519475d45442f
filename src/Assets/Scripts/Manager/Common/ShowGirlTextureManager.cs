/*
 * Loads and keeps pictures for the lobby: one downloaded texture held in texture2d, and a cache
 * keyed by URL that fills UITexture widgets. Downloads run as coroutines on this persistent
 * object, so results arrive only in a later frame. It also holds a public girl list, which this
 * class reads but never fills, and looks up its entries by id.
 */
using UnityEngine;
using System.Collections;
using Framework;
using System.Collections.Generic;
using Framework.OSAbstract;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Manager.Common;
namespace Assets.Scripts.Manager.Common
{
    public class ShowGirlTextureManager : MonoSingletonAsGameObject<ShowGirlTextureManager>
    {
        public lobby.QueryShowGirlIDAck GirlRankInfo;

        public List<lobby.QueryShowGirlIDAck.GirlData> GirlList;

        //用来保存排位赛要显示得 girl;
        Texture2D texture2d;

        /// <summary>
        /// 用来保存排位赛,德州俱乐部显示得 girl图片信息;
        /// </summary>
        public Dictionary<string, Texture2D> TextureRecordMap = new Dictionary<string, Texture2D>();

        void Awake()
        {
            gameObject.name = "ShowGirlTextureManager";
            // Keeps the object alive across scene loads, so the cache and the downloaded texture
            // survive.
            DontDestroyOnLoad(this);
        }

        public void UpdateNewShorGirlTexture()
        {
            string showGirlUrl1 = "http://127.0.0.1:8080/TexasPokerResServer/android/v1/showgirl/girl_1.png";
            StartCoroutine(DownLoadShowGirlTexture(showGirlUrl1));
        }

        /// <summary>
        /// 根据girlid 取出girl信息;
        /// </summary>
        public lobby.QueryShowGirlIDAck.GirlData GetGirlDataByGirlId(int girlid)
        {
            lobby.QueryShowGirlIDAck.GirlData data = null;

            // GirlList must be assigned first. The loop returns the first entry with the id, or
            // null when none matches.
            for (int i = 0; i < GirlList.Count; i++)
            {
                if (girlid == GirlList[i].girl_id)
                {
                    data = GirlList[i];
                    break;
                }
            }
            return data;
        }


        private IEnumerator DownLoadShowGirlTexture(string showgirlPicUrl)
        {
            WWW www = new WWW(showgirlPicUrl);
            // Yielding the WWW resumes the coroutine only once the download has finished or
            // failed.
            yield return www;

            // On failure texture2d keeps its previous value.
            if (string.IsNullOrEmpty(www.error))
            {
                texture2d = www.texture;
            }
            www.Dispose();
        }

        /// <summary>
        /// 获得当前girl图片资源;
        /// </summary>
        public Texture2D GetShorGirlTexture()
        {
            // The download started here finishes later, so this call still returns null. Later
            // calls return the texture once it has arrived. Each call made while it is still null
            // starts another download.
            if (null == this.texture2d)
            {
                this.UpdateNewShorGirlTexture();
            }

            return texture2d;
        }


        /// <summary>
        /// 请求girl信息列表
        /// </summary>
        public void QueryShowGirlInfoList()
        {
            lobby.QueryShowGirlIDReq req = new lobby.QueryShowGirlIDReq();
            NetworkAccessFacade.Instance.SendQueryShowGirlIDReq(req);
        }


        /// <summary>
        /// 通过url 设置 texture;
        /// </summary>
        public void SetTextureUrl(UITexture texture, string picUrl)
        {
            StartCoroutine(SetTextureInfoByUrl(texture, picUrl));
        }

        private IEnumerator SetTextureInfoByUrl(UITexture texture, string picUrl)
        {
            // A cached URL is applied at once, with no yield.
            if (TextureRecordMap.ContainsKey(picUrl))
            {
                texture.mainTexture = TextureRecordMap[picUrl];
            }
            else
            {
                WWW www = new WWW(picUrl);
                yield return www;
                // On failure the widget keeps its texture and nothing is cached.
                if (string.IsNullOrEmpty(www.error))
                {
                    texture.mainTexture = www.texture;

                    // Checked again because another coroutine for the same URL may have added it
                    // while this one waited.
                    if (!TextureRecordMap.ContainsKey(picUrl))
                    {
                        TextureRecordMap.Add(picUrl, www.texture);
                    }

                    // Frees assets that are no longer referenced after a new texture has loaded.
                    Resources.UnloadUnusedAssets();
                }
                www.Dispose();
            }
        }
    }
}
