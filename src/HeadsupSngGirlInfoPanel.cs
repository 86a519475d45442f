/*
 * Displays the girl stored in GameInfoManager.NextUnlockHeadsupGirlId together with the sng rank
 * rewards, and closes on its button. Start wires the close button, finds GameUIControl up the
 * hierarchy and fills the name, age, country, description and photo once. Update writes the rank
 * reward labels from the cached heads-up info every frame.
 */
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Framework;
using Framework.Unity;
using UnityEngine;

/// <summary>
/// 展示sng滩头女郎信息
/// </summary>
public class HeadsupSngGirlInfoPanel : MonoBehaviour
{
    public UITexture GirlInfoTexture;

    public UILabel GirlNameLabel;
    public UILabel GirlAgeLabel;
    public UILabel GirlCountryLabel;
    public UILabel GirlInfoLabel;

    /// <summary>
    /// 1-6名的奖励数
    /// </summary>
    public UILabel RankAwardLabel1;
    public UILabel RankAwardLabel2;
    public UILabel RankAwardLabel3;
    public UILabel RankAwardLabel4;
    public UILabel RankAwardLabel5;
    public UILabel RankAwardLabel6;

    public UILabel ExplainLabel;

    public GameObject CloseButton;

    private GameUIControl mGameUIControl;

    void Start()
    {
        UIEventListener.Get(CloseButton).onClick = OnCloseButtonClick;
        mGameUIControl = NGUITools.FindInParents<GameUIControl>(gameObject);

        GirlInfoTexture.mainTexture = null;
        // The explanation comes from configured text, not from the server record.
        ExplainLabel.text = Singleton<ConfigTxtManager>.Instance.getTxtById(710);
        ShowCurrentGirlInfo();

    }


    // Update is called once per frame
    void Update()
    {
        //sng 的奖励赋值
        if (GameInfoManager.Instance.QueryHeadsUpInfoAckRecord.sng.ranks != null &&
            GameInfoManager.Instance.QueryHeadsUpInfoAckRecord.sng.ranks.Count >= 4)
        {
            // Labels 3 to 5 take the coins of ranks 1 to 3, and the check for at least 4 ranks
            // keeps index 3 in range; each label's current text serves as its format string.
            RankAwardLabel3.text = string.Format(RankAwardLabel3.text, GameInfoManager.Instance.QueryHeadsUpInfoAckRecord.sng.ranks[1].coins);
            RankAwardLabel4.text = string.Format(RankAwardLabel4.text, GameInfoManager.Instance.QueryHeadsUpInfoAckRecord.sng.ranks[2].coins);
            RankAwardLabel5.text = string.Format(RankAwardLabel5.text, GameInfoManager.Instance.QueryHeadsUpInfoAckRecord.sng.ranks[3].coins);

        }

    }

    void OnDestroy()
    {

    }

    void OnCloseButtonClick(GameObject go)
    {
        // Turns off the pop panel collider before destroying, because this panel's OnDestroy does
        // nothing.
        mGameUIControl.SetPopPanelBoxColliderWidgetActive(false);
        DestroyImmediate(gameObject);
    }

    void ShowCurrentGirlInfo()
    {
       

        // Only the list is checked for null; the girl comes from a lookup by id, not by index.
        if (MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.GirlList != null)
        {
            lobby.QueryShowGirlIDAck.GirlData girlData =
                MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.GetGirlDataByGirlId(
                GameInfoManager.Instance.NextUnlockHeadsupGirlId);


            GirlNameLabel.text = girlData.name;
            GirlAgeLabel.text = girlData.age;
            GirlCountryLabel.text = girlData.nationality;
            GirlInfoLabel.text = girlData.description;

            MonoSingletonAsGameObject<ShowGirlTextureManager>.Instance.SetTextureUrl(GirlInfoTexture, girlData.photo_url);
        }
    }
}
