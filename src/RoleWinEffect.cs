/*
 * Gathers the material arrays of every skinned mesh renderer under this object at start, so
 * SetNewQuaue can later set all of them to the single RenderQueue value. SetNewQuaue called before
 * Start finds an empty list and changes nothing.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 赢得游戏 人物身上的遮罩层
/// </summary>
public class RoleWinEffect : MonoBehaviour
{
    //人物身上的材质个数
    private List<Material[]> mOriginalMaterial = new List<Material[]>();

    //3500渲染队列结果 会穿帮.
    public int RenderQueue = 3500;

    // Use this for initialization
    void Start()
    {
        SkinnedMeshRenderer[] allSkinRenderer = transform.GetComponentsInChildren<SkinnedMeshRenderer>();

        foreach (SkinnedMeshRenderer renderer in allSkinRenderer)
        {
            // Renderer.materials returns instances for this renderer, so queue changes stay on
            // this character; renderers added after Start are never collected.
            mOriginalMaterial.Add(renderer.materials);
        }


        foreach (Material[] materials in mOriginalMaterial)
        {
            int[] oldQueue = new int[materials.Length];
            //遍历人物身上的材质（每个材质是一个Shader）
            for (int i = 0; i < materials.Length; i++)
            {
                //保存原始渲染队列序号
                oldQueue[i] = materials[i].renderQueue;
            }
        }
    }

	public void SetNewQuaue(){
		foreach (Material[] materials in mOriginalMaterial)
		{
			foreach(Material mater in materials){
				
				//渲染队列升序执行
				mater.renderQueue = RenderQueue;
			}
		}
	}


    // Update is called once per frame
    void Update()
    {
    }
}
