/*
 * Serializable record pairing a wear slot and direction with its attach objects and skinned
 * renderer.
 */
using UnityEngine;

[System.Serializable]
public class EquipmentPoint
{
	public string m_WearName;
	public GameObject m_OwnEquipmentPoint;
	public GameObject m_Bones;
	public EnumWearPosition m_WearPos;
	public EnumWearPosDirection m_Direction;
	public SkinnedMeshRenderer m_SkinnedMeshRender;
}
