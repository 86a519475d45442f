/*
 * Runs two independent timers in Update. One moves the particle system to a random entry of
 * AllPoint and replays it every StartTime seconds. The other, every UVPanTimeDelta seconds, has a
 * one-in-three chance of playing the startbtn animation on UVPanGameObject. Each part is skipped
 * while its object is unassigned.
 */
using UnityEngine;

public class LoginScenePaticle : MonoBehaviour {

    public Transform[] AllPoint;
    public ParticleSystem ParticleSystems;
    public float StartTime;
    private float mStartTime;

    public GameObject UVPanGameObject;
    public Color HightColor;
    private Animator mUVPanAnimator;
    public float UVPanTimeDelta = 4.0f;
    private float mUVPanTimeDelta;
	// Use this for initialization
	void Start () {

        if (UVPanGameObject != null)
        {
		    mUVPanAnimator = UVPanGameObject.GetComponent<Animator>();
            mUVPanTimeDelta = UVPanTimeDelta;
		    // Renderer.material gives this renderer its own material instance, so other objects
		    // sharing the material keep their color.
		    UVPanGameObject.GetComponent<MeshRenderer>().material.SetColor("_Color", HightColor);
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (ParticleSystems != null)
        {
            // mStartTime starts at 0, so the first burst plays on the first frame.
            mStartTime -= Time.deltaTime;
            if (mStartTime <= 0)
            {
                int i = Random.Range(0, AllPoint.Length);
                ParticleSystems.gameObject.transform.position = AllPoint[i].position;

                ParticleSystems.Play();
                mStartTime = StartTime;
            }
        }

        if (UVPanGameObject != null)
        {
            mUVPanTimeDelta -= Time.deltaTime;
            if (mUVPanTimeDelta < 0)
            {
                // Random.Range with int arguments excludes the upper bound and returns 0, 1 or 2.
                // Only 0 plays the animation, so on average one cycle in three triggers it.
                int i = Random.Range(0, 3);
                if (i == 0)
                {
                   
                    mUVPanAnimator.Play("startbtn");
                }
                mUVPanTimeDelta = UVPanTimeDelta;
            }
        }
	}
}
