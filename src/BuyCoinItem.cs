/*
 * Shows one diamond-to-coin offer in the coin shop. SetItemData stores the offer, fills the coin
 * and diamond labels and picks an icon. Clicking the buy button opens an alert built from the
 * stored offer; confirming sends a ConvertDiamondIntoCoinReq for its diamond amount, while
 * cancelling does nothing.
 */
using UnityEngine;
using Framework;
using Framework.Unity;
using Assets.Scripts.Network.Cmd.Facade;

public class BuyCoinItem : MonoBehaviour {
    public UISprite CoinIconSprite;
    public UILabel CoinNeedLabel;
    public UILabel DiamondNeedLabel;
    public GameObject BuyButton;

    /// <summary>
    /// Set only by SetItemData, which must run before the buy button is clicked since both the
    /// alert text and the request read it.
    /// </summary>
    private lobby.QueryDiamondToCoinInfoAck.DiamondToCoinInfo mDiamondToCoinInfo;

	// Use this for initialization
    void Start()
    {
		UIEventListener.Get (BuyButton).onClick = OnBuyButtonClick;
	}
	
	// Update is called once per frame
    void Update()
    {
	}

    public void OnBuyButtonClick(GameObject go)
    {
        string showMsg = string.Format(
            "Are you sure to spend {0} diamonds to buy {1} gold coins",
            this.mDiamondToCoinInfo.diamond,
            Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(this.mDiamondToCoinInfo.coin)
            );

        Singleton<AlertManager>.Instance.ShowAlert(showMsg, this.OnConfirm, this.OnCancel);
    }

    private void OnConfirm()
    {
        lobby.ConvertDiamondIntoCoinReq req = new lobby.ConvertDiamondIntoCoinReq();
        // Only the diamond amount is sent; the coin amount shown is not part of the request.
        req.diamond = this.mDiamondToCoinInfo.diamond;
        Singleton<NetworkAccessFacade>.Instance.SendConvertDiamondIntoCoinReq(req);
			
    }

    private void OnCancel()
    {

    }

    public void SetItemData(lobby.QueryDiamondToCoinInfoAck.DiamondToCoinInfo diamondToCoinInfo, int index)
    {
        this.mDiamondToCoinInfo = diamondToCoinInfo;

        this.CoinNeedLabel.text = Singleton<CommonFuncManager>.Instance.GetSimpleCoinString(mDiamondToCoinInfo.coin);
        this.DiamondNeedLabel.text = mDiamondToCoinInfo.diamond + "";

        // Row index picks the coin icon: 0 to 4 map to the five icons in order, and any other
        // index, such as 7, reuses the fifth.
        switch (index)
        {
            case 0:
                this.CoinIconSprite.spriteName = "shop_icon_jb01";
                break;
            case 1:
                this.CoinIconSprite.spriteName = "shop_icon_jb02";
                break;
            case 2:
                this.CoinIconSprite.spriteName = "shop_icon_jb03";
                break;
            case 3:
                this.CoinIconSprite.spriteName = "shop_icon_jb04";
                break;
            case 4:
                this.CoinIconSprite.spriteName = "shop_icon_jb05";
                break;
            default:
                this.CoinIconSprite.spriteName = "shop_icon_jb05";
                break;
        }
    }
}
