/*
 * Loops the second object along the waypoint positions, two seconds per lap with a huge loop
 * count. Meanwhile this sprite's alpha pulses 0→1→0 every 0.4 s.
 */
using UnityEngine;
using DG.Tweening;
public class particle_all_in:MonoBehaviour 
{
	public Transform[] Trans;
    private Vector3[] Paths;
    public GameObject All_in2;
    UISprite sprite_all_in;

    void Start()
    {
        sprite_all_in = gameObject.GetComponent<UISprite>();
        Paths = new Vector3[Trans.Length];
        for (int i = 0; i < Trans.Length; i++)
        {
            Paths[i] = Trans[i].position;
        }

        All_in2.transform.DOPath(Paths, 2, PathType.Linear, PathMode.Sidescroller2D, 10, null).SetLoops(1000000000).SetEase(Ease.Linear);
    }

    void Update()
    {
        sprite_all_in.color = new Color(1, 1, 1, Mathf.PingPong(Time.time * 5, 1)); 
    }
}
