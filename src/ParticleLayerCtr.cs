/*
 * Each frame sets this particle renderer's sorting order to 0 when the target parent holds more
 * than childcount children, and to 1 otherwise; with no target set it does nothing.
 */
using UnityEngine;

public class ParticleLayerCtr : MonoBehaviour {

    private ParticleSystemRenderer mParticleSystem;
    public Transform TargetParent;
    public int childcount;

    // Use this for initialization
    void Start () 
    {
        mParticleSystem = gameObject.GetComponent<ParticleSystemRenderer>();
    }
	
    void Update()
    {
        if (null != TargetParent)
        {
            if (TargetParent.childCount > 0 + childcount)
            {
                if (mParticleSystem.sortingOrder != 0)
                    mParticleSystem.sortingOrder = 0;
            }
            else
            {
                if (mParticleSystem.sortingOrder != 1)
                    mParticleSystem.sortingOrder = 1;
            }
        }
    }
}
