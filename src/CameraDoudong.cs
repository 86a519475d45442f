/*
 * Shakes the camera named camera_3d once a delay runs out. After Delay drops below zero, the next
 * Count frames each offset the camera from its rest position by one random value in -0.1..0.1,
 * after which the camera is restored. The GameObject destroys itself once Delay passes -2.5.
 */
using Framework.Unity;
using System;
using UnityEngine;

public class CameraDoudong : MonoBehaviour 
{
    private Camera TexiaoCamera;
    private Vector3 mCurPos;
    public float Delay;
    public int Count=50;
    // Use this for initialization
    void Start () 
    {
        TexiaoCamera = GameObject.Find("camera_3d").GetComponent<Camera>();
        AdaptationCamera3DPos posa = TexiaoCamera.transform.GetComponent<AdaptationCamera3DPos>();
        // The rest position is the adapter's FixedPosition, not wherever the camera happens to be
        // now.
        mCurPos = posa.FixedPosition;
    }
    void OnDisable()
    {
        TexiaoCamera.transform.position = mCurPos;
    }
    // Update is called once per frame
    void Update() 
    {
        if (Delay < -2.5f)
        {
            Destroy(gameObject);
        }
        // Unity's bool conversion is false for a missing or destroyed camera; this fallback takes
        // the camera's current position as rest instead.
        if (TexiaoCamera == false)
        {
            TexiaoCamera = GameObject.Find("camera_3d").GetComponent<Camera>();
            mCurPos = TexiaoCamera.transform.position;
        }
        Delay -= Time.deltaTime;

        if (Delay < 0)
        {
            if (Count > 0)
            {
                Count--;
                float X = UnityEngine.Random.Range(-0.1f, 0.1f);
                // Vector3.one * X moves x, y and z by the same amount; X = 0.05 shifts the camera
                // by (0.05, 0.05, 0.05).
                TexiaoCamera.transform.position = mCurPos + Vector3.one*X ;
            }
            if (Count == 0)
            {
                TexiaoCamera.transform.position = mCurPos;
            }



        }
    }
}
