/*
 * Keeps named UV sets copied from child meshes and applies one of them to a target mesh. It also
 * tints a child card renderer. Editor context-menu commands fill the list from MeshParent's
 * children (Add), drop the last entry (DEL), empty it (Clear), and copy the entry matching
 * CurrentFlow onto TargetMesh (SetValue).
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PokerFlow : MonoBehaviour 
{
    public MeshFilter TargetMesh;

    /// <summary>
    /// UVItem is serializable, so this list is saved with the component and survives between editor
    /// sessions.
    /// </summary>
    public List<UVItem> AllFlow=new List<UVItem>();
    public List<MeshFilter> mMesh;
    public Transform MeshParent;
    public enum EnumPokerFlow
    {
        HOT1,//尖
        HOT2,//1
        HOT3,//2
        HOT4,//3
        HET1,
        HET2,
        HET3
    }

    public EnumPokerFlow CurrentFlow;

    private Material mMaterial;
    [ContextMenu("SetValue")]
    void SetUV()
    {
        // Only HET1, HET2 and HET3 have cases, so the HOT values change nothing. Entries are
        // matched by name text, and when several share a name the last one wins. The copied UV
        // array must have one entry per vertex of TargetMesh.
        switch (CurrentFlow)
        {
            case EnumPokerFlow.HET1:
                {
                    foreach (UVItem item in AllFlow)
                    {
                        if (item.MeshName == "HET1")
                        {
                            TargetMesh.mesh.uv = item.CurrentUV;
                        }
                    }
                 
                    break;
                }
            case EnumPokerFlow.HET2:
                {
                    foreach (UVItem item in AllFlow)
                    {
                        if (item.MeshName == "HET2")
                        {
                            TargetMesh.mesh.uv = item.CurrentUV;
                        }
                    }
                    break;
                }
            case EnumPokerFlow.HET3:
                {
                    foreach (UVItem item in AllFlow)
                    {
                        if (item.MeshName == "HET3")
                        {
                            TargetMesh.mesh.uv = item.CurrentUV;
                        }
                    }
                    break;
                }
        }
    }

    [ContextMenu("Add")]
    void AddUV()
    {
        // Appends without clearing, so running Add twice duplicates every entry. Each child needs
        // a MeshFilter.
        for (int i = 0; i < MeshParent.childCount; i++)
        {
            UVItem uvitem = new UVItem();
            uvitem.MeshName = MeshParent.GetChild(i).gameObject.name;
            uvitem.CurrentUV = MeshParent.GetChild(i).gameObject.GetComponent<MeshFilter>().mesh.uv;
            AllFlow.Add(uvitem);
        }
    }

    [ContextMenu("DEL")]
    void DelLasetItem()
    {
        // On an empty list this is RemoveAt(-1), which throws ArgumentOutOfRangeException.
        AllFlow.RemoveAt(AllFlow.Count-1);
    }

    [ContextMenu("Clear")]
    void ClearItem()
    {
        AllFlow.Clear();
    }
	// Use this for initialization
	void Start () 
    {
	   
	}

    public void PokerZhiHui(bool active)
    {
        // Renderer.material gives this renderer its own material instance, so the tint stays on
        // this card only. Active sets full white, and inactive halves each color channel to 0.5.
        mMaterial = transform.FindChild("poker_flow").gameObject.GetComponent<MeshRenderer>().material;

        if (active)
        {
            mMaterial.SetColor("_Color", new Color(1, 1, 1, 1));
        }
        else
        {
            mMaterial.SetColor("_Color", new Color(0.5f, 0.5f, 0.5f, 1));
        }
    }
}
[Serializable]
public class UVItem
{
    public string MeshName;
    public Vector2[] CurrentUV;
}
