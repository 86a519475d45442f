/*
 * Fills a UIGrid with one cloned row per award record, setting each row's issue and player labels.
 * It then sets a TweenPosition to run over a span that grows with the number of rows.
 */
using UnityEngine;
using Assets.Scripts.Manager.Config;

public class AwardWidget : MonoBehaviour {
    public UIGrid ParentRoot;
    public GameObject ItemGo;
    public TweenPosition TweenWidget;
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < ConfigAwardManager.Instance.AwardPlayerList.Count; i++)
        {
            string issue = ConfigAwardManager.Instance.AwardPlayerList[i].Issue;
            string name = ConfigAwardManager.Instance.AwardPlayerList[i].PlayerName;
            GameObject go = GameObject.Instantiate(ItemGo) as GameObject;
            go.name = name;
            go.transform.parent = ParentRoot.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            go.transform.localEulerAngles = Vector3.zero;
            // Each clone is activated on its own, so the template ItemGo can stay inactive.
            go.SetActive(true);
            // The row template must have children named issue_label and player_label carrying
            // UILabels.
            UILabel label1 = go.transform.FindChild("issue_label").GetComponent<UILabel>();
            UILabel label2 = go.transform.FindChild("player_label").GetComponent<UILabel>();
            label1.text = issue;
            label2.text = name;
        }
        ParentRoot.Reposition();
        // The span is symmetric about zero. For example, 3 records give from (0, -156, 0) to (0,
        // 156, 0), and no records give zero for both.
        TweenWidget.from = new Vector3(0, -52 * ConfigAwardManager.Instance.AwardPlayerList.Count, 0);
        TweenWidget.to = new Vector3(0, 52 * ConfigAwardManager.Instance.AwardPlayerList.Count, 0);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
