/*
 * Swaps the look of every skinned mesh under this object and restores it. Start caches each
 * SkinnedMeshRenderer's material array and, in a parallel list, the shader of each material.
 * ChangeMaterial and RestMaterial replace and restore whole material arrays. ChangeMaterialShader
 * and RestMaterialShader change the shader and _Color of the cached materials in place. The
 * restore methods rely on the lists keeping the renderer and slot order they had when filled,
 * which is how the context-menu test methods call them.
 */
using UnityEngine;

using System.Collections.Generic;

public class ChangeShader : MonoBehaviour
{
    private SkinnedMeshRenderer[] smr;
    private Material mMaterial;
    private Shader mShader;
    private List<Material[]> OraginMaterial=new List<Material[]>();
    private List<Shader[]> OraginShader = new List<Shader[]>();
    public Color cols;
    // Use this for initialization
    void Start()
    {
        mShader = Shader.Find("Custom/ZhiHui");
        mMaterial = new Material(Shader.Find("Custom/BlackOutColor"));
        mMaterial.SetColor("_Color", new Color(0,0,0,1));
        smr = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (SkinnedMeshRenderer s in smr)
        {
            // Renderer.materials returns this renderer's own material instances, so later shader
            // edits on these entries affect this object rather than shared material assets.
            OraginMaterial.Add(s.materials);
        }
        foreach (Material[] m in OraginMaterial)
        {
            Shader[] ss = new Shader[m.Length];
            for (int i = 0; i < m.Length; i++) 
            {
                ss[i] = m[i].shader;
            }
            OraginShader.Add(ss);
        }
    }
    /// <summary>
    /// 改变贴图材质
    /// </summary>
    /// <param name="smrs"></param>
    /// <param name="mat"></param>
    public void ChangeMaterial(SkinnedMeshRenderer[] smrs,Material mat)
    {
        for (int i = 0; i < smrs.Length; i++)
        {
            // Keeps each renderer's slot count but fills every slot with the same material.
            Material[] mats = new Material[smrs[i].materials.Length];
            for (int j = 0; j < mats.Length; j++)
            {
                mats[j] = mat;
            }
            smrs[i].materials = mats;
        }
    }
    /// <summary>
    /// 还原上一次贴图材质
    /// </summary>
    /// <param name="smrs"></param>
    /// <param name="mat"></param>
    public void RestMaterial(SkinnedMeshRenderer[] smrs, List<Material[]> mat)
    {
        for (int i = 0; i < smrs.Length; i++)
        {
            // Entry i of the list must belong to renderer i; a list shorter than the renderer
            // array throws.
            smrs[i].materials = mat[i];
        }
    }
    /// <summary>
    /// 改变贴图材质的Shader
    /// </summary>
    /// <param name="Mat"></param>
    /// <param name="sd"></param>
    public static void ChangeMaterialShader(List<Material[]> Mat,Shader sd)
    {
        // Mutates the material objects themselves, so every renderer currently using them changes
        // at once, with _Color set to mid grey.
        foreach (Material[] m in Mat)
        {
            foreach (Material mt in m)
            {
                mt.shader = sd;
                mt.SetColor("_Color", new Color(0.5f, 0.5f, 0.5f, 1));
            }
        }
    }
    /// <summary>
    /// 还原上一次Shader材质
    /// </summary>
    /// <param name="Mat"></param>
    /// <param name="sd"></param>
    public void RestMaterialShader(List<Material[]> Mat, List<Shader[]> sd)
    {
        for (int i = 0; i < Mat.Count; i++)
        {
            for (int j = 0; j < Mat[i].Length; j++)
            {
                // sd[i][j] must be the shader recorded for Mat[i][j]. _Color is reset to white,
                // not to whatever it held before.
                Mat[i][j].shader = sd[i][j];
                Mat[i][j].SetColor("_Color", new Color(1, 1, 1, 1));
            }
        }
    }
    #region 测试方法
    [ContextMenu("ChangerMaterial")]
    private void test1()
    {
        ChangeMaterial(smr, mMaterial);
    }
    [ContextMenu("RestMaterial")]
    private void test2()
    {
        RestMaterial(smr, OraginMaterial);
    }
    [ContextMenu("ChangeMaterialShader")]
    private void test3()
    {
        ChangeMaterialShader(OraginMaterial, mShader);
    }
    [ContextMenu("RestMaterialShader")]
    private void test4()
    {
        RestMaterialShader(OraginMaterial, OraginShader);
    }
    #endregion
}
