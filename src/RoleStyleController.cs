/*
 * Switches every renderer under this object between its own look and two other looks. Black
 * replaces every material slot with SelfMaterial. Grey changes the stored materials' shader to
 * GreyShader and sets their _Color to mid grey. InitShaderData, run in Start, stores each
 * renderer's materials array and each material's shader in lists kept in the same order as the
 * renderer arrays, and both reset methods restore from those lists by index. Black and grey work
 * in different ways, so each reset undoes only its own change.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class RoleStyleController : MonoBehaviour {


    SkinnedMeshRenderer[] SelfMeshRenders;
    MeshRenderer[] SelfMeshRender;
    public Material SelfMaterial;

    public Shader GreyShader;

    private List<Material[]> OriginalMaterial = new List<Material[]>();
    private List<Shader[]> OraginlShader = new List<Shader[]>();

    private  List<Material[]> OraginalMeshRenderMat = new List<Material[]>();
    private List<Shader[]> OraginalMeshShader = new List<Shader[]>();
	// Use this for initialization
	void Start () 
    {
        InitShaderData();
	}
	
	// Update is called once per frame
	void Update () 
    {
        
	}

    /// <summary>
    /// 初始化变黑材质需要用到的数据
    /// </summary>
    void InitShaderData()
    {
        //黑化的设置需要在它进入的时候就设置好
        SelfMaterial.SetColor("_Color", new Color(0.0f, 0.0f, 0.0f, 1));

        // The skinned and plain renderer arrays are gathered once here. The stored lists below
        // follow their order, and the reset methods depend on index j matching.
        SelfMeshRenders = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();

        
        SelfMeshRender = gameObject.GetComponentsInChildren<MeshRenderer>(); 
        foreach (SkinnedMeshRenderer smr in SelfMeshRenders)
        {
            // Reading .materials gives each renderer its own material instances, so later shader
            // changes affect only this object.
            OriginalMaterial.Add(smr.materials);
        }


        foreach (Material[] material in OriginalMaterial)
        {
            Shader[] shs = new Shader[material.Length];
            for (int i = 0; i < material.Length; i++)
            {
                shs[i]= material[i].shader;
            }
            OraginlShader.Add(shs);
        }



        foreach (MeshRenderer smr in SelfMeshRender)
        {
            OraginalMeshRenderMat.Add(smr.materials);
        }

        foreach (Material[] material in OraginalMeshRenderMat)
        {
            Shader[] shs = new Shader[material.Length];
            for (int i = 0; i < material.Length; i++)
            {
                shs[i] = material[i].shader;
            }
            OraginalMeshShader.Add(shs);
        }


    }
    //变黑的特效
    public void ChangeRoleMaterialToBlack()
    {
        ChangeMaterial(SelfMeshRenders, SelfMaterial);
        ChangeMaterial(SelfMeshRender, SelfMaterial);
        
    }

    //发黑特效回复
    /// <summary>
    /// 恢复衣服的样式
    /// </summary>
    public void ResetRoleMaterial()
    {
        RestMaterial(SelfMeshRenders, OriginalMaterial);
        RestMaterial(SelfMeshRender, OraginalMeshRenderMat);
    }

    //变成灰色的特效
    public void ChangeRoleShaderToGrey()
    {
        //为了防止第二次更改人物状态的时候不出现发灰效果。所以这里重新初始化一次数据。
        if (OriginalMaterial.Count<=0)
        {
            
            // Builds the stored lists here if nothing has been recorded yet, so the grey change
            // has materials to act on.
            InitShaderData();
        }
        // Edits the stored material instances in place. Renderers show these instances unless the
        // black swap has replaced them.
        ChangeMaterialShader(OriginalMaterial, GreyShader);
        ChangeMaterialShader(OraginalMeshRenderMat, GreyShader); 
    }

    //发灰特效回复
    /// <summary>
    /// 恢复衣服的样式
    /// </summary>
    public void ResetRoleShader()
    {
        RestMaterialShader(OriginalMaterial, OraginlShader);
        RestMaterialShader(OraginalMeshRenderMat, OraginalMeshShader);
        
    }

    void ChangeMaterial(SkinnedMeshRenderer[] roleOldMaterials, Material newMaterial)
    {
        for (int j = 0; j < roleOldMaterials.Length; j++)
        {
            // Builds a new array of the same length with SelfMaterial in every slot, so the
            // renderer keeps its number of slots.
            Material[] newMaterials = new Material[roleOldMaterials[j].materials.Length];
            for (int i = 0; i < newMaterials.Length; i++)
            {
                newMaterials[i] = newMaterial;
            }
            roleOldMaterials[j].materials = newMaterials;
        }
    }
    void RestMaterial(SkinnedMeshRenderer[] roleOldMaterials, List<Material[]> newMaterial)
    {
        for (int j = 0; j < roleOldMaterials.Length; j++)
        {
            // Entry j of the stored list is the materials array captured from renderer j in
            // InitShaderData.
            roleOldMaterials[j].materials = newMaterial[j];
        }
    }


    void ChangeMaterial(MeshRenderer[] roleOldMaterials, Material newMaterial)
    {
        for (int j = 0; j < roleOldMaterials.Length; j++)
        {
            Material[] newMaterials = new Material[roleOldMaterials[j].materials.Length];
            for (int i = 0; i < newMaterials.Length; i++)
            {
                newMaterials[i] = newMaterial;
            }
            roleOldMaterials[j].materials = newMaterials;
        }
    }
    void RestMaterial(MeshRenderer[] roleOldMaterials, List<Material[]> newMaterial)
    {
        for (int j = 0; j < roleOldMaterials.Length; j++)
        {
            roleOldMaterials[j].materials = newMaterial[j];
        }
    }

    static void ChangeMaterialShader(List<Material[]> Mat, Shader sd)
    {

        foreach (Material[] mat in Mat)
        {
            foreach (Material mt in mat)
            {
                mt.shader = sd;
                // Sets every grey material's _Color to 0.5 grey at full alpha.
                mt.SetColor("_Color", new Color(0.5f, 0.5f, 0.5f, 1));
            }

        }
    }
    void RestMaterialShader(List<Material[]> Mat, List<Shader[]> sd)
    {
        for (int i = 0; i < Mat.Count; i++)
        {
            for (int j = 0; j < Mat[i].Length; j++)
            {
                Mat[i][j].shader = sd[i][j];
                // Resets _Color to opaque white whatever value it had before the grey change.
                Mat[i][j].SetColor("_Color", new Color(1, 1, 1, 1));
            }
            
        }
    }

}
