using UnityEngine;
using Assets.Scripts.Datas.ConfigDatas;

public class MemberInfoItem : MonoBehaviour {
	/// <summary>
	/// 属性条目UILabel 向量  名称  铜牌 银牌 金牌 白金 VIP
	/// </summary>
    public UILabel title_info_label,tongpai_info_label,yingpai_info_label,jinpai_info_label,baijin_info_label,vip_info_label;
	// Use this for initialization

	public void  SetMemberItemLabel(VIPPowersData des){
        title_info_label.text = des.PowerDescript;
        tongpai_info_label.text = des.Bronze;
        yingpai_info_label.text = des.Silver;
        jinpai_info_label.text = des.Gold;
        baijin_info_label.text = des.Platinum;
        vip_info_label.text = des.VIP;
	}

	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
