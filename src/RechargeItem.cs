/*
 * Shows one diamond pack in the recharge list and starts a purchase for it. The panel instantiates
 * the item, which runs OnEnable to find its child widgets and subscribe to the ad-count reply. The
 * panel then calls InitItemData and after that assigns extraDiamond, which rewrites the bonus
 * labels from the stored diamond count. Packs of type 0 also ask the server how many shop ad views
 * are left, and the reply can disable their buy button. A click builds the recharge string, stores
 * it in SelectRechargePanel.rechargexml and opens the Google payment flow.
 */
using UnityEngine;
using Framework;
using System.Collections.Generic;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Scenes;
using Assets.Scripts.Manager.Common;
using LitJson;
using Framework.Unity;
using Assets.Scripts.Manager.Android;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Manager;

public class RechargeItem : MonoBehaviour
{
    
    public UISprite IconSprite;
    public UILabel ZuanshiNumLabel;
    public GameObject BuyButton;
    public UILabel PriceLabel;

    /// <summary>
    /// Kept as text. InitItemData, the extraDiamond setter and the click handler parse or format
    /// it, so it must hold an integer before extraDiamond is set.
    /// </summary>
    public string DiamondNum = "";
    private string RMBNum = "";

    private string goodsId = "";
    private string GetDiamodType = "";

    private UILabel   mDiamondPriceLabel;
    private GameObject mClubAbatement;
    private UILabel   mExtraDiamondLabel;
    private UILabel   mOffPercentLabel;
    private UILabel   mDiamondLabel;

    private RechargePanel mRechargePanel;

    /// <summary>
    /// Write-only: assigning it recomputes the bonus labels at once. It must come after
    /// InitItemData has stored DiamondNum, or int.Parse sees the empty default and throws.
    /// </summary>
    public int extraDiamond
    {
        set { refreshItemWithExtraDiamond(value); }
    }

    void OnEnable()
    {
        // This runs in OnEnable because Instantiate triggers OnEnable before the panel calls
        // InitItemData, which already uses mDiamondPriceLabel and the corner labels.
        InitComponents();
        AddButtonEvents();


        // Every enabled item subscribes, so one ad-count reply reaches all items and each filters
        // by its own type. The matching removal in OnDisable keeps re-enables from stacking
        // handlers.
        NetworkAccessFacade.Instance.EvtQueryWatchADCountAck += OnWatchAdCountAck;
    }

    void Start()
    {
        mRechargePanel = NGUITools.FindInParents<RechargePanel>(gameObject);
    }

    void OnDisable()
    {
        NetworkAccessFacade.Instance.EvtQueryWatchADCountAck -= OnWatchAdCountAck;
    }
	
    void Awake()
    {

    }

    private void InitComponents()
    {

        mDiamondLabel = transform.Find("item_bg/title_spite/title_bg1/zuanshi_label").GetComponent<UILabel>();
        mDiamondLabel.text = ConfigTxtManager.Instance.getTxtById(204);
        

        mClubAbatement = transform.FindChild("buy_right_up_corner").gameObject;
        mExtraDiamondLabel = transform.FindChild("buy_right_up_corner/extra_number_label").GetComponent<UILabel>();
        mOffPercentLabel = transform.FindChild("buy_right_up_corner/off_percent_label").GetComponent<UILabel>();
        mDiamondPriceLabel = BuyButton.transform.FindChild("label").gameObject.GetComponent<UILabel>();
    }

    private void AddButtonEvents()
    {
        UIEventListener.Get(BuyButton).onClick = OnBuyButtonClick;
    }

    public void InitItemData(string ID,string diamonds, string rmb , string type)
    {
        // IDs 1 to 3 get their own icon; 4 and any other ID share the fourth icon.
        if(ID == "1")
        {
            IconSprite.spriteName = "shop_icon_zuanshi";
        }
        else if(ID == "2")
        {
            IconSprite.spriteName = "shop_icon_zuanshi2";
        }
        else if (ID == "3")
        {
            IconSprite.spriteName = "shop_icon_zuanshi3";
        }
        else if (ID == "4")
        {
            IconSprite.spriteName = "shop_icon_zuanshi4";
        }
        else
        {
            IconSprite.spriteName = "shop_icon_zuanshi4";
        }
        IconSprite.MakePixelPerfect();
        DiamondNum = diamonds;
        RMBNum = rmb;
        goodsId = ID;
        GetDiamodType = type;
        // type must parse as an integer, or this throws. Type 0 packs get a larger, shifted price
        // label and ask the server for the remaining ad count.
        if (int.Parse(type) == 0)
        {
            mDiamondPriceLabel.fontSize = 50;
            mDiamondPriceLabel.transform.localPosition = new Vector3(1.5f, 9f, 0);
            NetworkAccessFacade.Instance.SendQueryWatchADCountReq(new lobby.QueryWatchADCountReq());
        }
        PriceLabel.text = RMBNum;
        ZuanshiNumLabel.text = DiamondNum;

        // Default 10% bonus, e.g. 500 diamonds shows "+50"; the panel overwrites it right after
        // through extraDiamond.
        mExtraDiamondLabel.text = "+" + int.Parse(DiamondNum) * 0.1f;
        mOffPercentLabel.text   = "+ 10%";
    }

    //刷新钻石数量
    private void refreshItemWithExtraDiamond( int extra )
    {
        // The integer product is taken before dividing by 100.0f and then truncated: 500 diamonds
        // with extra 20 gives 500*20/100 = 100, shown as "+100" and "+ 20%". With extra 0 it shows
        // "+0".
        mExtraDiamondLabel.text = "+" + (int)(int.Parse(DiamondNum) * extra/100.0f);
        mOffPercentLabel.text   = "+ " + extra + "%";
    }

    #region Ack
    private void OnWatchAdCountAck(lobby.QueryWatchADCountAck ack)
    {
        // Only a successful reply with no ad views left disables the button, and only on type 0
        // items; nothing here re-enables it.
        if (ack.result == 0 && ack.left_shop_ad_count == 0 && GetDiamodType.Equals("0"))
        {
            BuyButton.GetComponent<UIButton>().isEnabled = false;
        }
    }
    #endregion

    private void OnBuyButtonClick(GameObject go){


        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);

        //生成交易数据，并且开始进入交易
        float rmb = float.Parse(RMBNum);
        // Price in hundredths, truncated: "1.5" gives 150, and the format below appends two zeros,
        // so the sent price is "15000".
        int new_price = (int)(rmb * 100);

        string userid = string.Format("{0}", PlayerInfoManager.Instance.UserInfo.userid);
        string price = string.Format("{0}00", new_price);
        string buy_diamond = string.Format("{0}", DiamondNum);

        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("userid", userid);
        dic.Add("price", price);
        dic.Add("buydiamond", buy_diamond);
        string new_recharge_xml = CommonFuncManager.Instance.AssembleRechargeInfo(dic);

        // Stored in the static field so SelectRechargePanel can pass the same string to its other
        // payment buttons.
        SelectRechargePanel.rechargexml = new_recharge_xml;
        MonoSingleton<AndroidManager>.Instance.OpenGooglePay(new_recharge_xml);

    }
}
