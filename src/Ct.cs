/*
 * Cycles a girl character's outfit pieces from four buttons. Start loads the equipment config and
 * routes all four clicks to OnButtonDown. That handler tells the buttons apart by GameObject name,
 * advances the slot's id and asks RoleEquip to wear the config entry with that id.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Ct : MonoBehaviour
{

    public RoleEquipment RoleEquip;
    public UIButton ChangeClothUp;
    public UIButton ChangeClothDown;
    public UIButton ChangeHair;
    public UIButton ChangeSuit;
    private int mClothUpIndex = 1;
    private int mClothDownIndex = 5;
    private int mHairIndex = 9;
    private int mSuitIndex = 13;
    void Start()
    {
        Framework.Singleton<ConfigEquipmentManager>.Instance.LoadXml();
        UIEventListener.Get(ChangeClothUp.gameObject).onClick = OnButtonDown;
        UIEventListener.Get(ChangeClothDown.gameObject).onClick = OnButtonDown;
        UIEventListener.Get(ChangeHair.gameObject).onClick = OnButtonDown;
        UIEventListener.Get(ChangeSuit.gameObject).onClick = OnButtonDown;
    }
    void OnButtonDown(GameObject sender)
    {

      // Each id is incremented before use and wrapped after use. Upper clothes start at 1 and show
      // 2, 3, 4, then reset to 0 so the next click shows 1. Lower clothes show 6, 7, 8, 5, 6 and
      // so on, and hair shows 10, 11, 12, 9. The suit id is never incremented and stays 13 on
      // every click.
      switch(sender.name)
      {
          case "btn_cloth_up":
              mClothUpIndex++;
              RoleEquip.ChangeEquipment(EnumRoleSex.Girl, EnumWearPosition.WEAR_POS_CLOTH_UP, Framework.Singleton<ConfigEquipmentManager>.Instance.GetById(mClothUpIndex));
              if (mClothUpIndex == 4)
              {
                  mClothUpIndex = 0;
              }
              break;
          case "btn_cloth_down":
              mClothDownIndex++;
              RoleEquip.ChangeEquipment(EnumRoleSex.Girl, EnumWearPosition.WEAR_POS_CLOTH_DOWN, Framework.Singleton<ConfigEquipmentManager>.Instance.GetById(mClothDownIndex));
              if (mClothDownIndex == 8)
              {
                  mClothDownIndex = 4;
              }
              break;
          case "btn_cloth_hair":
              mHairIndex++;
              RoleEquip.ChangeEquipment(EnumRoleSex.Girl, EnumWearPosition.WEAR_POS_HAIR, Framework.Singleton<ConfigEquipmentManager>.Instance.GetById(mHairIndex));
              if (mHairIndex == 12)
              {
                  mHairIndex = 8;
              }
              break;
          case "btn_cloth_suit":
              RoleEquip.ChangeEquipment(EnumRoleSex.Girl, EnumWearPosition.WEAR_POS_SUIT, Framework.Singleton<ConfigEquipmentManager>.Instance.GetById(mSuitIndex));
              if (mSuitIndex == 13)
              {
                  mSuitIndex = 13;
              }
              break;
      }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
