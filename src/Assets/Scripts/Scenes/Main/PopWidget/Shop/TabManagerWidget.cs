/*
 * Handles paging for a shop tab. It shows the current page as "now/max" and turns pages either
 * locally through the PageDataManager or by asking the server for a window of items via
 * ShopCommon.SendNetMsg. Every page handler returns without doing anything until
 * PageDataManagerControler is assigned.
 */
using Framework.UI;

using UnityEngine;

using lobby;
using Assets.Scripts.Scenes.Main.PopWidget.Common;
using Assets.Scripts.Scenes.Main.PopWidget;
using Assets.Scripts.Network.Cmd.Facade;

namespace Assets.Scripts.Scenes.Main.PopWidget.Shop
{
    public class TabManagerWidget : MonoBehaviour
    {
        #region UI属性
        public UILabel PageIndexData;
        #endregion

        #region 其他属性
        public PageDataManager<GetShopItemListAck.Item> PageDataManagerControler { get; set; }
        public ItemTabType ItemTabType { get; set; }
        public ItemTabSubType ItemTabSubType { get; set; }
        public int ItemCountPerPage { get; set; }
        #endregion

        #region MonoBehaviour方法
        private void Start()
        {
            InitComponent();
            AddEvent();
        }

        private void OnDestroy()
        {

        }
        #endregion

        #region 公共方法
        public void SetPageIndexData(int nowPageIndex, int maxPageIndex)
        {
            // 2/3。
            PageIndexData.text = string.Format("{0}/{1}", nowPageIndex, maxPageIndex);
        }
        #endregion

        #region 内部方法
        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitComponent()
        {

        }

        /// <summary>
        /// 添加事件
        /// </summary>
        private void AddEvent()
        {

        }

        private void OnFirstPageButtonClick(GameObject sender)
        {
            if (null == PageDataManagerControler)
                return;

            // Jumping to the first page requests two pages' worth of items starting at offset 0.
            ShopCommon.SendNetMsg(ItemTabType, ItemTabSubType, PageTurningType.PageTurningType_First,0, (int)(ItemCountPerPage * 2));
        }

        private void OnPreviousButtonClick(GameObject sender)
        {
            if (null == PageDataManagerControler)
                return;

            // Previous and next pages are turned by the page data manager itself, without a direct
            // request here.
            PageDataManagerControler.TurningPage(false);
        }

        private void OnNextButtonClick(GameObject sender)
        {
            if (null == PageDataManagerControler)
                return;

            PageDataManagerControler.TurningPage(true);
        }

        private void OnLastPageButtonClick(GameObject sender)
        {
            if (null == PageDataManagerControler)
                return;

            // Requests the final partial page plus the full page before it. Example: with 23 items
            // and 10 per page, the remainder is 3, the count 13 and the start 10; with 20 items,
            // the count is 20 and the start 0. Mathf.Max keeps the start at 0 when fewer items
            // exist than the count. An ItemCountPerPage of 0 throws DivideByZeroException.
            int count = 0;
            int remainder = PageDataManagerControler.ServerDataCollectionTotalCount % ItemCountPerPage;
            if (remainder == 0)
            {
                count = (int)(ItemCountPerPage * 2);
            }
            else
            {
                count = remainder + ItemCountPerPage;
            }
            ShopCommon.SendNetMsg(ItemTabType, ItemTabSubType, PageTurningType.PageTurningType_Last, Mathf.Max(0, PageDataManagerControler.ServerDataCollectionTotalCount - count), count);
        }
        #endregion
    }
}
