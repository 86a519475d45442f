/*
 * Offsets the render queue of this object's skinned or plain mesh material by Depth once at start,
 * e.g. queue 3000 with Depth 5 becomes 3005.
 */
using UnityEngine;

/// <summary>
/// 渲染队列设定.
/// </summary>
public class DepthCtr : MonoBehaviour {

	private UnityEngine.Material mat;
	public int Depth;
	private int StartQueue = 3000;
	// Use this for initialization
	void Start () {

		SkinnedMeshRenderer smr = this.gameObject.GetComponent<SkinnedMeshRenderer>();

		if (smr == null)
		{
			MeshRenderer goMeshR = this.gameObject.GetComponent<MeshRenderer>();
			mat = goMeshR.material;
		}
		else
		{
			mat = smr.material;
		}



		mat.renderQueue = mat.renderQueue + Depth;

	}
}
