using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using DG.Tweening;
using Framework;

public class MainSceneEffect : MonoBehaviour
{
    /// <summary>
    /// backgroung hightlight color
    /// </summary>
    public Color HightLightColor;

    /// <summary>
    /// animataion effect
    /// </summary>
    private Animator mAnimator;
    /// <summary>
    /// startbutton effect time
    /// </summary>
    private float mDetaTime;

    public ParticleSystem particle;

    public ParticleSystem OtherParticle;

    int GetRamdon()
    {
        int baifen = UnityEngine.Random.Range(0, 4);
        return baifen;
    }

    /// <summary>
    /// particle playback delay
    /// </summary>
    public float Dely = 0.0f;

    /// <summary>
    /// judge the PopPanel layer and effect layer
    /// </summary>
    public Transform Pop_Panel;

    /// <summary>
    /// particle path transfrom
    /// </summary>
    public Transform[] PathTrans;

    /// <summary>
    /// particle path
    /// </summary>
    Vector3[] mPath;

    // Use this for initialization
    void Start()
    {
        //base diseffect HightEffect change _color
        mAnimator = this.gameObject.GetComponent<Animator>();
        this.gameObject.GetComponent<MeshRenderer>().material.SetColor("_Color", HightLightColor);

        if (this.PathTrans != null)
        {
            mPath = new Vector3[this.PathTrans.Length];
            for (int i = 0; i < this.PathTrans.Length; i++)
            {
                mPath[i] = this.PathTrans[i].position;
            }

            //load particle animation
            this.PlayPathAnimation();
        }
    }

    // Update is called once per frame
    void Update()
    {
        //start button effect mAnimator
        mDetaTime -= UnityEngine.Time.deltaTime;
        if (mDetaTime < 0)
        {
            int baifen = GetRamdon();
            if (baifen == 1)
            {
                mAnimator.Play("startbtn");
            }
            mDetaTime = UnityEngine.Random.Range(2.0f, 4.0f);
        }

        //loop read popallwindow and lobbyplayerdisplay and main effect
        if (Pop_Panel.childCount > 0)
        {
            if (particle.gameObject.GetComponent<ParticleSystemRenderer>().sortingOrder != 0)
            {
                mAnimator.enabled = false;
                if (null != OtherParticle)
                {
                    OtherParticle.gameObject.GetComponent<ParticleSystemRenderer>().sortingOrder = 0;
                }
                particle.gameObject.GetComponent<ParticleSystemRenderer>().sortingOrder = 0;
            }


        }
        else
        {
            if (particle.gameObject.GetComponent<ParticleSystemRenderer>().sortingOrder != 1)
            {
                mAnimator.enabled = true;
                if (null != OtherParticle)
                {
                    OtherParticle.gameObject.GetComponent<ParticleSystemRenderer>().sortingOrder = 1;
                }
                particle.gameObject.GetComponent<ParticleSystemRenderer>().sortingOrder = 1;
            }

        }


    }

    void PlayPathAnimation()
    {
        particle.gameObject.transform.DOPath(mPath, 5f, PathType.Linear, PathMode.Full3D, 10, null).SetLoops(1000000000).SetEase(Ease.Linear).SetDelay(this.Dely);

    }
}
