/*
 * Moves up to two particle systems along Catmull-Rom paths through the world positions of their
 * point transforms when the component starts, then kills each system's tweens and stops its
 * emission once its path ends. Separately, Update counts ParticleTotalTime down by frame time and
 * destroys the whole object at zero, so a path is cut short if AnimationTime exceeds
 * ParticleTotalTime.
 */
using UnityEngine;
using DG.Tweening;

public class ParticleSystem_TuoWei : MonoBehaviour {

    public ParticleSystem TuoWeiParticle;
	public ParticleSystem TuoWeiParticle2;
	[SerializeField] public UnityEngine.Transform[] PointTransform;
	[SerializeField] public UnityEngine.Transform[] PointTransform2;
	private Vector3[] mPath;
	private Vector3[] mPath2;
	public Ease EaseMode;
	public float AnimationTime = 0.5f;

	public float ParticleTotalTime = 5.0f;
    
    void Start()
    {
		//如果轨迹对象1存在
		if (PointTransform != null) {
			//轨迹点数组初始化
			mPath = new Vector3[PointTransform.Length];
			//循环置点
			for (int i = 0; i < PointTransform.Length; i++) {
				// Positions are read once, in world space, so moving the points after start leaves
				// the path unchanged.
				mPath [i] = PointTransform [i].position;
			}
			// Resolution 10 sets how finely each curved segment is sampled; EaseMode shapes timing
			// across the whole path, not per segment.
			TuoWeiParticle.gameObject.transform.DOPath (mPath, AnimationTime, PathType.CatmullRom, PathMode.Full3D, 10, null).SetEase (EaseMode).OnComplete (() => {
				AnimationOver (TuoWeiParticle);
			});
		}

		if (PointTransform2 != null) {
			mPath2 = new Vector3[PointTransform2.Length];
			for (int i = 0; i < PointTransform2.Length; i++) {
				mPath2 [i] = PointTransform2 [i].position;
			}
			TuoWeiParticle2.gameObject.transform.DOPath (mPath2, AnimationTime, PathType.CatmullRom, PathMode.Full3D, 10, null).SetEase (EaseMode).OnComplete (() => {
				AnimationOver (TuoWeiParticle2);
			});
		}
    }

	/// <summary>
	/// 动画结束时
	/// </summary>
	/// <param name="ps">Ps.</param>
	private void AnimationOver(ParticleSystem ps){
        //DoTween库 关闭销毁
        ps.transform.DOKill ();
		//发射器停止播放器粒子发射
		ps.Stop();
	}
    // Update is called once per frame
    void Update()
    {
		//决定整段粒子效果动画什么时候销毁
		if (ParticleTotalTime > 0) {
			ParticleTotalTime -= Time.deltaTime;
		}

		if (ParticleTotalTime <= 0) {
			Destroy (this.gameObject);
		}
    }
}
