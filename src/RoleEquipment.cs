// The avatar's worn equipment, one item per wear slot (the meshes themselves are not loaded here).
using System.Collections.Generic;
using UnityEngine;

public class RoleEquipment : MonoBehaviour
{
    public Dictionary<EnumWearPosition, EquipmentData> WearEquipments = new Dictionary<EnumWearPosition, EquipmentData>();

    public void ChangeEquipment(EnumRoleSex sex, EnumWearPosition pos, EquipmentData data)
    {
        if (data == null)
        {
            WearEquipments.Remove(pos);
        }
        else
        {
            WearEquipments[pos] = data;
        }
    }
}
