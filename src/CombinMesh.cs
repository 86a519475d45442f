/*
 * Merges every mesh under a root object into one mesh on the root, like the merge in Bet_Chips.
 * Unlike that one, it keeps the root's own GameObject and reuses a MeshFilter or MeshRenderer the
 * root already has instead of adding a second one.
 */
using UnityEngine;


public class CombinMesh : MonoBehaviour
{
    private Matrix4x4 mTransformMatrix;

    /// <summary>
    /// 合并所有子对象
    /// </summary>
    private void CombineMesh(GameObject root)
    {
        mTransformMatrix = root.transform.worldToLocalMatrix;
        GameObject g = root.gameObject;
        MeshFilter[] mfs = g.GetComponentsInChildren<MeshFilter>();
        CombineInstance[] combine = new CombineInstance[mfs.Length];
        int i = 0;
        //默认是第一个的材质 或者自己赋值一个 
        Material mat = mfs[0].GetComponent<MeshRenderer>().material;
        while (i < mfs.Length)
        {
            combine[i].mesh = mfs[i].sharedMesh;
            combine[i].transform = mTransformMatrix * mfs[i].transform.localToWorldMatrix;
            // GetComponentsInChildren includes the root itself, and destroying it would remove the
            // object that receives the merged mesh.
            if (mfs[i].gameObject != g)
                Destroy(mfs[i].gameObject);
            i++;
        }
        MeshFilter rootFilter = g.GetComponent<MeshFilter>();
        if (rootFilter == null)
            rootFilter = g.AddComponent<MeshFilter>();
        rootFilter.mesh = new Mesh();
        //合并
        g.GetComponent<MeshFilter>().mesh.CombineMeshes(combine, true);
        MeshRenderer rootRenderer = g.GetComponent<MeshRenderer>();
        if (rootRenderer == null)
            rootRenderer = g.AddComponent<MeshRenderer>();
        rootRenderer.material = mat;
    }
}
