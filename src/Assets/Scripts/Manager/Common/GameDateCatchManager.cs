/*
 * Keeps the server's exchange shop reply on a single game object that Awake renames and marks to
 * survive scene loads, so the data stays available across scene changes.
 */
using Assets.Scripts.Datas.GameDatas;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Scenes.Animation;
using common;
using Framework;
using lobby;
using UnityEngine;
namespace Assets.Scripts.Manager.Common
{
    /// <summary>
    /// 游戏数据的获取，不作为网络连接的业务逻辑处理，以减少数据依赖
    /// </summary>
    public class GameDateCatchManager :MonoSingletonAsGameObject<GameDateCatchManager>
    {

        #region 商城
        /// <summary>
        /// 服务器下发的兑换商城物品数据
        /// </summary>
        public QueryExchangePrizeAck ExchangeShopData;
        #endregion

        void Awake()
        {
            singleton.name = "GameDataCatchManager";
            DontDestroyOnLoad(this);
        }
    }
}
