/*
 * Level-up popup effects. One method spawns two copies of the particle prefab, one under each wing
 * transform, resets their local placement and plays the particle system on each copy's
 * "LevelUpParticle" child. The other fades this object from opaque to transparent and destroys it
 * when the fade finishes.
 */
using UnityEngine;

public class LevelUp : MonoBehaviour {

    public GameObject LevelUpParticle;
    public GameObject leftchibang;
    public GameObject rightchibang;

    public void PlayChiBangParticleAnimation()
    {
        GameObject leftparticle = GameObject.Instantiate(LevelUpParticle) as GameObject;
        GameObject rightparticle = GameObject.Instantiate(LevelUpParticle) as GameObject;
        leftparticle.transform.parent = leftchibang.transform;
        rightparticle.transform.parent = rightchibang.transform;
        leftparticle.transform.localPosition = Vector3.zero;
        rightparticle.transform.localPosition = Vector3.zero;
        leftparticle.transform.localEulerAngles = Vector3.zero;
        rightparticle.transform.localEulerAngles = Vector3.zero;
        leftparticle.transform.localScale = Vector3.one;
        rightparticle.transform.localScale = Vector3.one;

        ParticleSystem left = leftparticle.transform.FindChild("LevelUpParticle").gameObject.GetComponent<ParticleSystem>();
        ParticleSystem right = rightparticle.transform.FindChild("LevelUpParticle").gameObject.GetComponent<ParticleSystem>();
        left.Play();
        right.Play();
    }

    public void LevelUpAnimationOver()
    {
        TweenAlpha aplha = gameObject.AddComponent<TweenAlpha>();
        aplha.from = 1;
        aplha.to = 0;
        aplha.AddOnFinished(delegate ()
        {
            // The finish callback removes the whole popup, so nothing may use this object after
            // the fade.
            Destroy(gameObject);
        });
        aplha.PlayForward();
    }
}
