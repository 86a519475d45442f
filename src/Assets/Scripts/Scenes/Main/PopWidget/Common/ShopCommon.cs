/*
 * Holds shared lobby shop constants, namely the prefab folder paths and per-page item counts. It
 * also provides a helper that turns a validity value into display text and one that fills a shop
 * item-list request and sends it through NetworkAccessFacade.
 */
using DG.Tweening;
using UnityEngine;
using lobby;
using club;
using Framework;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Network.Cmd.Facade;

namespace Assets.Scripts.Scenes.Main.PopWidget.Common
{
    public  class ShopCommon
    {
        #region ---Path---
        /// <summary>
        /// 界面预制体路径
        /// </summary>
        public const string LobbyUIPrefabPath= "Prefab/PopWidget/Lobby/";
        /// <summary>
        /// 界面的item预制体路径
        /// </summary>
       public const string LobbyUIItemPrefabPath = "Prefab/PopWidget/LobbyItem/";
        #endregion
        #region ---商城一页数据计数---
        /// <summary>
        /// 推荐页面一页item数据数量
        /// </summary>
        public const int RecommendItemCountPerPage = 4;
        /// <summary>
        /// 服装页面一页item数据数量
        /// </summary>
        public const int ClothItemCountPerPage = 8;
        #endregion
       
        /// <summary>
        /// A validity of 0 returns the permanent text. Otherwise the value is integer-divided by 24
        /// and followed by a suffix text, so 72 gives "3" plus the suffix and 23 gives "0".
        /// </summary>
        public static string  GetShopValidityString(short validity)
        {
            if(validity==0) //表示永久
            {
                return ConfigTxtManager.Instance.getTxtById(110);
            }
            return (validity / 24).ToString() + ConfigTxtManager.Instance.getTxtById(114);
        }
        /// <summary>
        /// 统一发请求消息
        /// </summary>
        /// <param name="tabtype">物品、技能、表情等大类型</param>
        /// <param name="subtype">头发、上装、下装等小类型</param>
        /// <param name="beginpos">请求的起始位置</param>
        /// <param name="getitemcount">获取的数据条数</param>
        public static void SendNetMsg(lobby.ItemTabType tabtype, lobby.ItemTabSubType subtype, lobby.PageTurningType turningtype, int beginpos,int getitemcount)
        {
            // Type and subtype are sent as ints while turningtype keeps its enum type; beginpos
            // and getitemcount pass through unchanged.
            GetShopItemListReq req = new GetShopItemListReq();
            req.type = (int)tabtype;
            req.subtype = (int)subtype;
            req.turningtype = turningtype;
            req.beginpos = beginpos;
            req.getitemcount = getitemcount;
            NetworkAccessFacade.Instance.SendGetShopItemListReq(req);
        }
        
    }

}
