/*
 * Spawns a copy of the trail prefab under this object and moves it at constant speed along the
 * world positions of the waypoint transforms, destroying it when the run ends. Update starts one
 * run per activation. OnDisable kills the tween, removes the copy and re-arms the flag so the next
 * activation runs again.
 */
using UnityEngine;
using DG.Tweening;

public class GameSceneRoleSeleteEffect : MonoBehaviour 
{
    public Transform[] ALLPoint;
    public float OnceTime = 2f;
    private Vector3[] mPath;
    public GameObject Trail;
    private GameObject mLocalOBJ;
    private bool once;
    Tweener tween;

    void Start() 
    {
        // Waypoints are sampled only once here, so later moves of those transforms do not change
        // the path.
        mPath = new Vector3[ALLPoint.Length]; 
        for (int i=0;i<ALLPoint.Length;i++)
        {
            mPath[i] = ALLPoint[i].position;
        } 
    }

    void CreatNewTrail()
    {
        // Only one trail copy exists at a time, and an empty waypoint list produces none.
        if (mLocalOBJ != null) { return; }
        if (mPath.Length < 1) { return; }
        mLocalOBJ = Instantiate(Trail) as GameObject;
        mLocalOBJ.transform.parent = transform;
        mLocalOBJ.transform.localPosition = Trail.transform.localPosition;
        mLocalOBJ.transform.localEulerAngles = Vector3.zero;
        mLocalOBJ.transform.localScale = Vector3.one;
        mLocalOBJ.SetActive(true);
        tween = mLocalOBJ.transform.DOPath(mPath, OnceTime, PathType.Linear, PathMode.Sidescroller2D, 10, null).SetEase(Ease.Linear).OnComplete(() => { Destroy(mLocalOBJ); });
    }

    void Enable()
    {
        CreatNewTrail(); 
    }

    void OnDisable()
    {
        tween.Kill(false);
        Destroy(mLocalOBJ);
        once = false;
    }

    void Update()
    {
        if (gameObject.activeInHierarchy)
        {
            if(!once)
            {
                CreatNewTrail(); 
                once = true;
            }
        }
    }
}
