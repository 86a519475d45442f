/*
 * Builds a pop-up panel that lists the reward for each rank from config data and removes itself
 * when its exit button is clicked. Awake finds three item grids and a tip label under fixed child
 * paths and sets the tip text; Start then fills the grids and wires the exit button. Each config
 * reward record is matched to a grid by its position in the enumeration. A reward cell is spawned
 * from the rank_award_item prefab for every item and for every non-zero coin, ticket, diamond or
 * exp amount.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Config;
using Framework;
using Framework.UI;
using UnityEngine;

namespace Assets.Scripts.Scenes.Main.PopWidget.Rank
{
    class RankAwardPanel : MonoBehaviour
    {
        private GameObject ExitButton;
        /// <summary>
        /// Grid slot i (0 top, 1 center, 2 bottom) receives the cells for the i-th reward record,
        /// which is also rank i + 1.
        /// </summary>
        private UIGrid[] mGrid;
        private UILabel mTipLabel;
        void Awake()
        {
            // Filled in Awake so the grids already exist when Start calls GetConfigAndInitData.
            mGrid = new UIGrid[3];
            mGrid[0] =
                transform.Find("rank_award_background/center_wiget/top_wiget/item_panel/item_grid").GetComponent<UIGrid>();
            mGrid[1] =
                transform.Find("rank_award_background/center_wiget/center_widget/item_panel/item_grid")
                    .GetComponent<UIGrid>();
            mGrid[2] =
                transform.Find("rank_award_background/center_wiget/bottom_widget/item_panel/item_grid")
                    .GetComponent<UIGrid>();
            ExitButton = transform.Find("exitbtn").gameObject;
            mTipLabel = transform.Find("rank_award_background/recommend_label").GetComponent<UILabel>();
            // Text 306 is shown as is, and text 307 is wrapped in an NGUI color tag that the
            // closing "[-]" ends.
            mTipLabel.text = Singleton<ConfigTxtManager>.Instance.getTxtById(306) + "[EAD705]" +
                                  Singleton<ConfigTxtManager>.Instance.getTxtById(307) + "[-]";
        }

        void Start()
        {
            // Spawns the cells before the exit handler is attached.
            GetConfigAndInitData();

            UIEventListener.Get(ExitButton).onClick = OnExitButtonClick;
        }

        private void OnExitButtonClick(GameObject go)
        {
            // Destroys the panel at once, together with every reward cell spawned under its grids.
            DestroyImmediate(gameObject);
        }

        /// <summary>
        /// 配置表获取奖励数据并加载
        /// </summary>
        private void GetConfigAndInitData()
        {
            // The position of a record in this sequence picks both the grid and the rank number
            // used for the item lookup below.
            var rankRewardData = Singleton<ConfigRewardDataManager>.Instance.GetRankRewardData();
            int index = 0;

            foreach (var data in rankRewardData)
            {
                // The per-rank item list is looked up by rank index + 1, so the first record reads
                // rank 1's items into the top grid.
                if (Singleton<ConfigRewardDataManager>.Instance.GetRankItemListByRanlk(index + 1).Count != 0)
                {
                    foreach (var itemRewardData in Singleton<ConfigRewardDataManager>.Instance.GetRankItemListByRanlk(index + 1))
                    {
                        var item =
                                    PopPanelManager.AddPopWidgetToPopPanel(
                                        string.Format("{0}{1}", "Prefab/PopWidget/LobbyItem/",
                                                      "rank_award_item"), "rank_award_item", mGrid[index].gameObject);
                        // Each entry's Value goes in as the amount and its Key as the item id; the
                        // other reward kinds pass 0 as the id.
                        item.GetComponent<RankAwardItem>().SetItemUI(lobby.TaskAward.TaskAwardObjType.ITEM, itemRewardData.Value, itemRewardData.Key);
                    }

                }
                // Zero amounts get no cell, so a record with Coin 500 and Ticket 0 adds one coin
                // cell and no ticket cell. Within a grid, cells are added in this order: items,
                // coin, ticket, diamond, exp.
                if (data.Coin != 0)
                {
                    var item =
                    PopPanelManager.AddPopWidgetToPopPanel(
                        string.Format("{0}{1}", "Prefab/PopWidget/LobbyItem/", "rank_award_item"),
                        "rank_award_item", mGrid[index].gameObject);
                    item.GetComponent<RankAwardItem>().SetItemUI(lobby.TaskAward.TaskAwardObjType.COIN, (int)data.Coin, 0);

                }
                if (data.Ticket != 0)
                {
                    var item =
                    PopPanelManager.AddPopWidgetToPopPanel(
                        string.Format("{0}{1}", "Prefab/PopWidget/LobbyItem/", "rank_award_item"),
                        "rank_award_item", mGrid[index].gameObject);
                    item.GetComponent<RankAwardItem>().SetItemUI(lobby.TaskAward.TaskAwardObjType.TICKET, data.Ticket, 0);

                }
                if (data.Diamond != 0)
                {
                    var item =
                    PopPanelManager.AddPopWidgetToPopPanel(
                        string.Format("{0}{1}", "Prefab/PopWidget/LobbyItem/", "rank_award_item"),
                        "rank_award_item", mGrid[index].gameObject);
                    item.GetComponent<RankAwardItem>().SetItemUI(lobby.TaskAward.TaskAwardObjType.DIAMOND, (int)data.Diamond, 0);

                }
                if (data.Exp != 0)
                {
                    var item =
                    PopPanelManager.AddPopWidgetToPopPanel(
                        string.Format("{0}{1}", "Prefab/PopWidget/LobbyItem/", "rank_award_item"),
                        "rank_award_item", mGrid[index].gameObject);
                    item.GetComponent<RankAwardItem>().SetItemUI(lobby.TaskAward.TaskAwardObjType.EXP, (int)data.Exp, 0);

                }


                // Moves to the next grid and rank for the next record.
                index++;
            }
        }
    }
}
