/*
 * Builds the coin shop panel on Start: it wires the exit button and adds one BuyCoinItem row to
 * the grid for each entry in GameInfoManager's DiamondToCoinInfoList. Each row gets its list
 * index, which picks the row's icon and title. The exit button plays sound 506 and destroys the
 * panel immediately.
 */
using UnityEngine;
using Framework;
using Assets.Scripts.Manager.Common;

public class BuyCoinsPanel : MonoBehaviour {

    public GameObject ExitButton;
    public UIGrid BuyZuanshiGrid;


	// Use this for initialization
	void Start () {
        UIEventListener.Get(this.ExitButton).onClick = this.OnExitButtonClick;

        this.InitCoponments();
	}

    void OnDisable()
    {

    }
	
	// Update is called once per frame
	void Update () {
	}

    void OnExitButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(506);
        DestroyImmediate(gameObject);
    }

    void InitCoponments()
    {
        for (int i = 0; i < GameInfoManager.Instance.DiamondToCoinInfoList.Count; ++i)
        {
            this.AddNewDiamondsItem(GameInfoManager.Instance.DiamondToCoinInfoList[i], i);
        }
    }

    private void AddNewDiamondsItem(lobby.QueryDiamondToCoinInfoAck.DiamondToCoinInfo diamondToCoinInfo, int index)
    {
        Object itemObject = Resources.Load("Prefab/PopWidget/LobbyItem/buy_coin_item");
        GameObject itemRoot = Object.Instantiate(itemObject) as GameObject;
        // Each row is parented to the grid with its local transform reset, and the grid is
        // repositioned after every addition.
        itemRoot.transform.parent = this.BuyZuanshiGrid.transform;
        itemRoot.transform.localPosition = Vector3.zero;
        itemRoot.transform.localScale = Vector3.one;
        itemRoot.transform.localEulerAngles = Vector3.zero;
        this.BuyZuanshiGrid.Reposition();

        BuyCoinItem item = itemRoot.transform.GetComponent<BuyCoinItem>();
        item.SetItemData(diamondToCoinInfo, index);
        Transform title3=itemRoot.transform.FindChild("item_bg/title_spite/title_bg3");
        // The title sprite name is built from index + 1 by string concatenation: index 0 gives
        // "huiyuan_newtab01" and index 9 gives "huiyuan_newtab010".
        title3.GetComponent< UISprite>().spriteName = "huiyuan_newtab0" + (index + 1);
        title3.gameObject.SetActive(true);

    }
}
