/*
 * Shows a received-award popup: a grid of icon-and-amount entries, built from either a club sign
 * reward or a list of award data, with a confirm button that closes it. Start plays a sound, looks
 * up the MainScene and any enclosing SignPanel among the parents, and then wires the button. The
 * task panel fills the list right after creating the popup, before Start has run. Entries are
 * Instantiate copies of AwardItem placed under FristGridParent and laid out with one Reposition.
 * When the popup sits inside a SignPanel, confirming also destroys that panel and returns to the
 * main panel.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network.Cmd.Facade;
using club;
using Framework;
using lobby;
using System.Collections.Generic;
using UnityEngine;

public class ReceiveAwardPanel : MonoBehaviour 
{
    public GameObject SureButton;

    /// <summary>
    /// Every entry is parented here; GetNewItemParentGrid hands out this grid.
    /// </summary>
    public UIGrid FristGridParent ;
    /// <summary>
    /// Cloned for each award; it needs direct children wupin_icon_sprite with a UISprite and
    /// wupin_label with a UILabel.
    /// </summary>
    public GameObject AwardItem;
    public UIScrollView awardScrollView;

    /// <summary>
    /// Atlas for the built-in currency icons; item awards may replace it with their own atlas.
    /// </summary>
    public UIAtlas PublicAtlas= null;


    bool getIcon = false;
    /// <summary>
    /// Enclosing SignPanel object, if any; when it is non-null, confirming also closes that panel.
    /// </summary>
    GameObject SignGameObj = null;
    private MainScene mMainScene = null;
   
    void OnEnable()
	{
		
	}
	
	void Awake () 
	{
		
	}

    void Start()
    {
        InitComponent();
        AddBtnEvents();
    }
	// Update is called once per frame
	void Update () 
    {
		
	}

    void OnDisable()
    {

    }

    #region 初始化和添加控件事件
    void InitComponent()
    {
        Framework.MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(510);
        mMainScene = NGUITools.FindInParents<MainScene>(this.gameObject);
        SignPanel signPanel = NGUITools.FindInParents<SignPanel>(this.gameObject);
        // Unity object truth test: false when no SignPanel was found.
        if (signPanel)
        {
            SignGameObj = signPanel.gameObject;
        }
    }

    void AddBtnEvents()
    {
        UIEventListener.Get(SureButton).onClick = OnSureButtonClick;
    }
    #endregion

    #region 点击事件
    void OnSureButtonClick(GameObject go)
    {
        Framework.MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(506);
        // The popup is destroyed first; its fields stay readable for the rest of this handler
        // because the C# object still exists.
        DestroyImmediate(this.gameObject);
        if (SignGameObj != null)
        {
            DestroyImmediate(SignGameObj);
            // mMainScene is used only when a SignPanel was found.
            mMainScene.FromSignPanelSwitchToMainPanel();
        }
    }
    #endregion


    public void InitWithClubSignAwardItem(ClubSignAck.AwardItem item)
    {
        // A null item adds nothing and skips the grid reposition.
        if (null != item) {

            string backgroundIcon = null;
            string amount = null;
            GameObject parentGrid = GetNewItemParentGrid();
           
            UIGrid gridparent = parentGrid.transform.GetComponent<UIGrid>();

            // Four fixed slots in order coin, ticket, exp, diamond; a slot with an amount of 0 or
            // less is skipped. For example, coin 100, ticket 0, exp 20 and diamond 0 give two
            // entries, "x100" and "x20".
            for (int i = 0; i < 4; i++)
            {
                if (i == 0)
                {
                 
                    if (item.coin > 0)
                    {
                        getIcon = true;
                        backgroundIcon = "public_icon_jinbia";
                        amount = string.Format("{0}{1}", "x", item.coin);
                    }
                    else
                    {
                        continue;
                    }
                }
                else if (i == 1)
                {
                    if (item.ticket > 0)
                    {
                        getIcon = true;
                        backgroundIcon = "ec_icon_q";
                        amount = string.Format("{0}{1}", "x", item.ticket);
                    }
                    else
                    {
                        continue;
                    }
                }
                else if (i == 2)
                {
                    if (item.exp > 0)
                    {
                        getIcon = true;
                        backgroundIcon = "public_icon_exp";
                        amount = string.Format("{0}{1}", "x", item.exp);
                    }
                    else
                    {
                        continue;
                    }
                   
                }
                else if (i == 3)
                {
                    if (item.diamond > 0)
                    {
                        getIcon = true;
                        backgroundIcon = "public_icon_zuanshi";
                        amount = string.Format("{0}{1}", "x", item.diamond);
                    }
                    else
                    {
                        continue;
                    }
                    
                }
                else
                {
                    getIcon = true;
                    backgroundIcon = "public_icon_jinbia";
                    amount = string.Format("{0}{1}", "x", item.coin);
                }
                GameObject awardItem = GameObject.Instantiate(AwardItem) as GameObject;
                awardItem.name = "award_item";
                // Parenting goes through the transform and is followed by a reset of position,
                // scale and rotation so each clone sits at the grid origin.
                awardItem.transform.parent = parentGrid.transform;
                awardItem.transform.localPosition = Vector3.zero;
                awardItem.transform.localScale = Vector3.one;
                awardItem.transform.localEulerAngles = Vector3.zero;
                awardItem.SetActive(true);
                GameObject iconBGP=awardItem.transform.FindChild("wupin_icon_sprite").gameObject;
                GameObject labelP=awardItem.transform.FindChild("wupin_label").gameObject;
                UISprite iconSprite = iconBGP.transform.GetComponent<UISprite>();
                UILabel label = labelP.transform.GetComponent<UILabel>();

                iconSprite.atlas = PublicAtlas;
                label.text = amount;
                iconSprite.spriteName = backgroundIcon;
            }
            // One layout pass after all entries are added.
            gridparent.Reposition();
        }
    }

    public void InitAwardItemListData(List<Assets.Scripts.Datas.GameDatas.AwardData> awardDataList)
    {
        int count= awardDataList != null ? awardDataList.Count : 0;

        // A null list adds nothing.
        if (awardDataList != null)
        {
            GameObject parentGrid=GetNewItemParentGrid();
            UIGrid frist_grid = parentGrid.transform.GetComponent<UIGrid>();
            for (int i = 0; i < awardDataList.Count; i++)
            {

                GameObject awardItem = GameObject.Instantiate(AwardItem) as GameObject;
                awardItem.name = "award_item";
                awardItem.transform.parent = parentGrid.transform;
                awardItem.transform.localPosition = Vector3.zero;
                awardItem.transform.localScale = Vector3.one;
                awardItem.transform.localEulerAngles = Vector3.zero;
                awardItem.SetActive(true);

                GameObject iconBGP = awardItem.transform.FindChild("wupin_icon_sprite").gameObject;
                GameObject labelP = awardItem.transform.FindChild("wupin_label").gameObject;
                UISprite iconSprite = iconBGP.transform.GetComponent<UISprite>();
                UILabel label = labelP.transform.GetComponent<UILabel>();

                iconSprite.atlas = PublicAtlas;

                // The award type picks a sprite in PublicAtlas.
                if (awardDataList[i].AwardType == TaskAward.TaskAwardObjType.COIN)
                {
                    getIcon = true;
                    iconSprite.spriteName = "public_icon_jinbia";
                }
                else if (awardDataList[i].AwardType == TaskAward.TaskAwardObjType.TICKET)
                {
                    iconSprite.spriteName = "public_icon_quan";
                }
                else if (awardDataList[i].AwardType == TaskAward.TaskAwardObjType.EXP)
                {
                    iconSprite.spriteName = "public_icon_exp";
                }
                else if (awardDataList[i].AwardType == TaskAward.TaskAwardObjType.DIAMOND)
                {
                    iconSprite.spriteName = "public_icon_zuanshi";
                }
                else if (awardDataList[i].AwardType == TaskAward.TaskAwardObjType.ITEM)
                {                 
                    //道具列表奖励
                    Assets.Scripts.Datas.ConfigDatas.ItemListData itemdata= Framework.Singleton<ConfigItemListManager>.Instance.GetItem(awardDataList[i].ItemId);
                    // ITEM awards look up the item config and its atlas by ItemId; if either
                    // lookup is null, the clone keeps the template's sprite.
                    UIAtlas atlas = Framework.Singleton<ConfigItemListManager>.Instance.GetUIAtlasById(awardDataList[i].ItemId);
                    if (itemdata != null)
                    {
                        if (null != atlas)
                        {
                            iconSprite.atlas = atlas;
                            iconSprite.spriteName = itemdata.Icon;
                        }
                    }
                }
                else
                {
                    // Any other type falls back to this sprite.
                    iconSprite.spriteName = "public_icon_jinbib";
                }

                // Every entry shows "x" followed by its count, so 250 becomes "x250".
                label.text = string.Format("{0}{1}", "x", awardDataList[i].AwardCount);
            }
            frist_grid.Reposition();
        }
    }

    public void InitAwardItem(int itemId)
    {
    }


    /// <summary>
    /// Always returns the one serialized grid, so repeated init calls keep adding entries to the
    /// same grid.
    /// </summary>
    GameObject GetNewItemParentGrid()
    {
        return FristGridParent.gameObject;
    }

}
