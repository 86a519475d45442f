/*
 * Drives a character's Animator through a looping idle or show routine picked by sex and mode.
 * OnEnable copies the static NextRoleSex and NextRoleActionType into the instance and starts the
 * base clip, so those statics must be set before the object is enabled. Update counts
 * IdleContinuedTime down every frame. Each time the layer-0 state passes its end, Update asks the
 * matching Play method for the next clip: the base clip while the timer is non-negative, otherwise
 * a random variant that also resets the timer. Every choice goes through PlayAnimation, which can
 * swap it for a clip queued with SetNeedDoAnimationAfterLast, and the remaining public methods
 * spawn and remove props under four parent nodes or raise the animation callback.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Manager.Config;
using System;
namespace Assets.Scripts.Scenes.Animation
{
    /// <summary>
    /// 角色动画控制类
    /// </summary>
    public class RoleAnimationControler : MonoBehaviour
    {
        /// <summary>
        /// 动画类型
        /// </summary>
        public AnimationType AnimationType;

        /// <summary>
        /// 角色性别
        /// </summary>
        public RoleSex roleSex;
        /// <summary>
        /// 角色动画播放器
        /// </summary>
        private Animator mRoleAnimator;


        /// <summary>
        /// 待机动画持续时间
        /// </summary>
        private float IdleContinuedTime = 30f;

        /// <summary>
        /// 静止动画播放完成之后的可选项
        /// </summary>
        public static AnimationType NextRoleActionType = AnimationType.ANIMATION_IDLE;

        /// <summary>
        /// Static, so one value is shared by every instance; OnEnable reads it together with
        /// NextRoleActionType, so both must be assigned before the character is activated.
        /// </summary>
        public static RoleSex NextRoleSex = RoleSex.SEX_WOMAN;

        /// <summary>
        /// 角色已经播放过的idle类型动画
        /// </summary>
        private int LastIdleAnimationIndex = 0;

        /// <summary>
        /// 上一次播放过的动画名字
        /// </summary>
        private string LastAnimationName = string.Empty;

        /// <summary>
        /// 动画集合
        /// </summary>
        private List<Dictionary<string, string>> AnimationListMap = new List<Dictionary<string, string>> { };

        /// <summary>
        /// 手机父节点
        /// </summary>
        public GameObject PhoneParent;
        /// <summary>
        /// 手雷粒子特效父节点
        /// </summary>
        public GameObject ShouLeiParent;
        /// <summary>
        /// 二级菜单表情父节点
        /// </summary>
        public GameObject ErjiParent;
        /// <summary>
        /// 炸弹父节点
        /// </summary>
        public GameObject ZhaDanParent;


        /// <summary>
        /// 动画回调委托
        /// </summary>
        public delegate void AnimationCallBack();
        /// <summary>
        /// Backing delegate for OnAnimationCallBack; it stays null until a handler is added, which
        /// is why OnAnimationCallBackMeth checks it before invoking.
        /// </summary>
        private AnimationCallBack animationCallBack;

        /// <summary>
        /// 动画回调委托
        /// </summary>
        public event AnimationCallBack OnAnimationCallBack
        {
            add
            {
                this.animationCallBack += value;
            }
            remove
            {
                this.animationCallBack -= value;
            }
        }

        private void Awake()
        {
            // The int overload of Random.Range excludes its upper bound, so the first countdown is
            // a whole number of seconds from 30 to 39.
            this.IdleContinuedTime = UnityEngine.Random.Range(30, 40);
            // The Animator must sit on this same object, because OnEnable and Update use it
            // without a null check. Awake runs before OnEnable on the same object, so it is set in
            // time for the first Play.
            mRoleAnimator = transform.GetComponent<Animator>();
        }

        private void OnEnable()
        {
            roleSex = NextRoleSex;
            this.AnimationType = RoleAnimationControler.NextRoleActionType;
            //播放秀场动画
            if (roleSex == RoleSex.SEX_WOMAN)
            {
                // Only the four sex and mode pairs below start a clip, using the same base IDs 1,
                // 23, 501 and 520 that the Play methods fall back to; any other value leaves the
                // Animator in its current state.
                if (AnimationType == AnimationType.ANIMATION_IDLE)
                {
                    mRoleAnimator.Play(ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(1));
                }
                else if (AnimationType == AnimationType.ANIMAITON_SHOW)
                {
                    mRoleAnimator.Play(ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(23));
                }
            }
            else if (roleSex == RoleSex.SEX_MAN)
            {
                if (AnimationType == AnimationType.ANIMATION_IDLE)
                {
                    mRoleAnimator.Play(ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(501));
                }
                else if (AnimationType == AnimationType.ANIMAITON_SHOW)
                {
                    mRoleAnimator.Play(ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(520));

                }
            }
        }
        private void Update()
        {
            //计算总播放时间
            this.IdleContinuedTime -= Time.deltaTime;

            // normalizedTime counts completed lengths of the current state, so a value above 1
            // means the clip has played through once. Both the next clip and the timer check
            // happen only at that point, so a variant starts at the first clip end after the
            // countdown goes negative.
            if (mRoleAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1)
            {
                if (roleSex == RoleSex.SEX_WOMAN)
                {
                    if (AnimationType == AnimationType.ANIMATION_IDLE)
                    {
                        this.PlayWoManIdle();
                    }
                    else if (AnimationType == AnimationType.ANIMAITON_SHOW)
                    {
                        this.PlayWoManShow();
                    }
                }
                else if (roleSex == RoleSex.SEX_MAN)
                {
                    if (AnimationType == AnimationType.ANIMATION_IDLE)
                    {
                        this.PlayManIdle();
                    }
                    else if (AnimationType == AnimationType.ANIMAITON_SHOW)
                    {
                        this.PlayManShow();
                    }
                }
            }
        }

        #region  播放动画方法
        /// <summary>
        /// 播放动画
        /// </summary>
        public void PlayAnimation(string animationName)
        {
            // Only the head of the queue is checked. Example: after
            // SetNeedDoAnimationAfterLast("A", "B"), the first call made while A is the last clip
            // plays B instead of the requested name; if the last clip is anything else, the entry
            // waits and later entries are not looked at.
            if (this.AnimationListMap.Count > 0)
            {
                foreach (KeyValuePair<string, string> kp in this.AnimationListMap[0])
                {
                    if (this.LastAnimationName == kp.Key)
                    {
                        animationName = kp.Value;
                        // This removes from the list, not from the dictionary being enumerated, so
                        // the foreach stays valid; each dictionary holds one pair, so at most one
                        // match can occur.
                        this.AnimationListMap.RemoveAt(0);
                    }
                }
            }
            // A null or empty name plays nothing and leaves LastAnimationName unchanged.
            if (!string.IsNullOrEmpty(animationName))
            {

                mRoleAnimator.Play(animationName);
                // Recorded so that the next call can match it against the key of the queued head
                // entry.
                this.LastAnimationName = animationName;
            }

        }
        /// <summary>
        /// 播放女晚安静止动画
        /// </summary>
        private void PlayWoManIdle()
        {
            string idleName = ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(1);
            // While the countdown is non-negative, the base idle (action 1) is replayed at each
            // clip end.
            if (this.IdleContinuedTime >= 0)
            {
                idleName = ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(1);
            }
            else
            {
                // The int range gives 1 to 4. A roll equal to the previous variant is bumped to
                // the next one, wrapping 4 to 1, so the same variant never plays twice in a row:
                // for example, last 4 and roll 4 give 1, which is action 3. LastIdleAnimationIndex
                // starts at 0 and is shared with PlayManIdle.
                int index = UnityEngine.Random.Range(1, 5);
                if (LastIdleAnimationIndex == index)
                {
                    index++;
                    if (index > 4)
                    {
                        index = 1;
                    }
                }

                if (index == 1)
                {
                    idleName = ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(3);
                }
                else if (index == 2)
                {
                    idleName = ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(7);
                }
                else if (index == 3)
                {
                    idleName = ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(8);
                }
                else if (index == 4)
                {
                    idleName = ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(27);
                }

                // These updates happen even when PlayAnimation later replaces the chosen clip with
                // a queued one.
                LastIdleAnimationIndex = index;
                // The next variant comes after another 20 to 49 seconds of base idle.
                this.IdleContinuedTime = UnityEngine.Random.Range(20, 50);

            }
            PlayAnimation(idleName);
        }

        /// <summary>
        /// 播放女秀场动画
        /// </summary>
        private void PlayWoManShow()
        {
            string idleName = ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(23);
            if (this.IdleContinuedTime >= 0)
            {
                idleName = ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(23);
            }
            else
            {

                // Show variants 24, 25 or 26 are picked uniformly; unlike the idle routines, this
                // one allows the previous variant to repeat.
                int index = UnityEngine.Random.Range(1, 4);
                if (index == 1)
                {
                    idleName = ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(24);
                }
                else if (index == 2)
                {
                    idleName = ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(25);
                }
                else if (index == 3)
                {
                    idleName = ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(26);
                }
                // The show routines reset the timer to 30 to 39 seconds, the same range used by
                // Awake and ResetIdleAnimationTime.
                this.IdleContinuedTime = UnityEngine.Random.Range(30, 40);
            }
            PlayAnimation(idleName);
        }

        /// <summary>
        /// 播放男晚安静止动画
        /// </summary>
        private void PlayManIdle()
        {
            string idleName = ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(501);
            if (this.IdleContinuedTime >= 0)
            {
                idleName = ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(501);
            }
            else
            {
                // Same scheme as PlayWoManIdle, with base action 501 and variants 502, 507, 506
                // and 522.
                int index = UnityEngine.Random.Range(1, 5);
                if (LastIdleAnimationIndex == index)
                {
                    index++;
                    if (index > 4)
                    {
                        index = 1;
                    }
                }

                if (index == 1)
                {
                    idleName = ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(502);
                }
                else if (index == 2)
                {
                    idleName = ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(507);
                }
                else if (index == 3)
                {
                    idleName = ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(506);
                }
                else if (index == 4)
                {
                    idleName = ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(522);
                }

                LastIdleAnimationIndex = index;
                this.IdleContinuedTime = UnityEngine.Random.Range(20, 50);
            }
            PlayAnimation(idleName);

        }
        /// <summary>
        /// 播放男秀场动画
        /// </summary>
        private void PlayManShow()
        {
            string idleName = ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(520);
            if (this.IdleContinuedTime >= 0)
            {
                idleName = ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(520);
            }
            else
            {
                // Random.Range(1, 2) on ints can only return 1, so the variant is always action
                // 521.
                int index = UnityEngine.Random.Range(1, 2);
                if (index == 1)
                {
                    idleName = ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(521);
                }
                this.IdleContinuedTime = UnityEngine.Random.Range(30, 40);
            }
            PlayAnimation(idleName);

        }
        #endregion

        /// <summary>
        /// 重置待机动画时间
        /// </summary>
        public void ResetIdleAnimationTime()
        {
            // Restarts the countdown, which delays the next random variant by 30 to 39 seconds
            // from now.
            this.IdleContinuedTime = UnityEngine.Random.Range(30, 40);
        }
        /// <summary>
        /// 设置动画，该方法配合点表使用
        /// </summary>
        public void SetNeedDoAnimationAfterLast(string lastAnimationName, string nextAnimationName)
        {

            // Each pair gets its own dictionary, so the list keeps insertion order and the same
            // trigger clip can be queued more than once; a null lastAnimationName makes
            // Dictionary.Add throw.
            Dictionary<string, string> mDs = new Dictionary<string, string> { };
            mDs.Add(lastAnimationName, nextAnimationName);
            this.AnimationListMap.Add(mDs);
        }

        public void PhoneAnimationEvents(GameObject obj)
        {
            // Clones the given object under PhoneParent. Assigning parent keeps the world
            // placement, so local position, rotation and scale are then reset so the clone sits
            // exactly on the parent node; the other three spawn methods use the same pattern.
            GameObject lj = Instantiate(obj) as GameObject;
            lj.transform.parent = this.PhoneParent.transform;
            lj.transform.localPosition = Vector3.zero;
            lj.transform.localEulerAngles = Vector3.zero;
            lj.transform.localScale = Vector3.one; ;
            lj.SetActive(true);
        }

        public void PhoneAnimationEventsOver()
        {
            // Removes only the first child, so each spawned copy needs its own call. Destroy is
            // deferred to the end of the frame, so two calls in the same frame both target the
            // same child.
            if (this.PhoneParent.transform.childCount > 0)
            {
                GameObject.Destroy(this.PhoneParent.transform.GetChild(0).gameObject);
            }
        }
        /// <summary>
        /// 播放手雷动画
        /// </summary>
        public void ShouLeiAnimationEvents(GameObject obj)
        {

            GameObject lj = Instantiate(obj) as GameObject;
            lj.transform.parent = ShouLeiParent.transform;
            lj.transform.localPosition = Vector3.zero;
            lj.transform.localEulerAngles = Vector3.zero;
            lj.transform.localScale = Vector3.one;
            lj.SetActive(true);

        }
        /// <summary>
        /// 销毁手雷动画
        /// </summary>
        public void ShouLeiAnimationEventsOver()
        {
            // Same single-child removal as PhoneAnimationEventsOver, applied to ShouLeiParent.
            if (this.ShouLeiParent.transform.childCount > 0)
            {
                GameObject.Destroy(this.ShouLeiParent.transform.GetChild(0).gameObject);
            }
        }
        /// <summary>
        /// 播放二级菜单动画
        /// </summary>
        public void ErjiAnimationEvents(GameObject obj)
        {

            GameObject lj = Instantiate(obj) as GameObject;
            lj.transform.parent = ErjiParent.transform;
            lj.transform.localPosition = Vector3.zero;
            lj.transform.localEulerAngles = Vector3.zero;
            lj.transform.localScale = Vector3.one;
            lj.SetActive(true);

        }
        /// <summary>
        /// 销毁二级菜单动画
        /// </summary>
        public void ErjiAnimationEventsOver()
        {
            if (this.ErjiParent.transform.childCount > 0)
            {
                GameObject.Destroy(this.ErjiParent.transform.GetChild(0).gameObject);
            }
        }
        /// <summary>
        /// 播放炸弹动画
        /// </summary>
        public void ZhaDanAnimationEvents(GameObject obj)
        {
            GameObject lj = Instantiate(obj) as GameObject;
            lj.transform.parent = ZhaDanParent.transform;
            lj.transform.localPosition = Vector3.zero;
            lj.transform.localEulerAngles = Vector3.zero;
            lj.transform.localScale = Vector3.one;
            lj.SetActive(true);

        }
        /// <summary>
        /// 销毁炸弹动画
        /// </summary>
        public void ZhaDanAnimationOver()
        {
            if (this.ZhaDanParent.transform.childCount > 0)
            {
                GameObject.Destroy(this.ZhaDanParent.transform.GetChild(0).gameObject);
            }
        }
        /// <summary>
        /// 动画回调
        /// </summary>
        public void OnAnimationCallBackMeth()
        {
            // The null check covers the case of no subscribers; when there are several, they run
            // in the order they were added.
            if (this.animationCallBack != null) 
            {
                this.animationCallBack();
            }
        }
    }
}
