/*
 * Shows one club's record as a list row. RefreshClubItem stores the owning widget and the data,
 * sets the row's toggle, finds the child labels and writes the data into them. The child lookups
 * also run each time the object is enabled.
 */
using UnityEngine;

using Assets.Scripts.Scenes.Main.PopWidget.Club;

public class ClubItem : MonoBehaviour
{

    private UILabel mClubNameLabel;
    private UILabel mFounderLabel;
    private UILabel mClubMemberNumLabel;
    private UILabel mClubFoundTimeLabel;
    private ClubWidget mClubWidget;
    private UISprite mClubItemSprite;

    public club.ClubData data;

    void Awake()
    {

    }

    void OnEnable()
    {
        initComponent();
    }

    void Start()
    {

    }

    void initComponent()
    {
        // Child names must match the prefab exactly; a missing child makes Find return null and
        // the GetComponent call throw.
        mClubItemSprite = transform.Find("club_item_bg_sprite").GetComponent<UISprite>();
        mClubNameLabel = transform.Find("club_name_label").GetComponent<UILabel>();
        mFounderLabel = transform.Find("club_founder_label").GetComponent<UILabel>();
        mClubMemberNumLabel = transform.Find("club_member_num_label").GetComponent<UILabel>();
        mClubFoundTimeLabel = transform.Find("club_found_time_label").GetComponent<UILabel>();

        mClubItemSprite.spriteName = "julebu_guanli_background_diban_two";
    }
    void refreshItem()
    {
        mClubNameLabel.text = data.name;
        mFounderLabel.text = data.mastername;
        // Shown as count over capacity, e.g. membercount 12 and maxmember 50 give "12/50".
        mClubMemberNumLabel.text = data.membercount + "/" + data.maxmember;
        mClubFoundTimeLabel.text = data.createtime;
        Debug.Log(mClubNameLabel.text + mFounderLabel.text);
    }

    void Update()
    {

    }

    public void RefreshClubItem(ClubWidget clubWidget, club.ClubData data, bool shouldSelect)
    {
        mClubWidget = clubWidget;
        this.data = data;
        ShouldSelectItem(shouldSelect);

        // Looking the children up again here lets the labels be filled even when this runs before
        // OnEnable has.
        initComponent();
        refreshItem();
    }

    public void ShouldSelectItem(bool shouldSelect)
    {
        // Expects a UIToggle on this same GameObject; without one GetComponent returns null and
        // the Set call throws.
        gameObject.GetComponent<UIToggle>().Set(shouldSelect);
    }
}
