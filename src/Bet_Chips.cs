/*
 * Turns an integer amount into a stack of 3D chip models and animates it. Creat3DMoneyByInt
 * creates a fresh tray prefab and records its children as drop points. It then greedily splits the
 * amount into counts of 500000, 10000, 250 and 5, and spawns one chip prefab per unit under the
 * tray child named for that denomination. The tray and its chips are merged into one mesh, which
 * drops and fades in with DOTween. PushAnimation1 and PushAnimation2 later fade that merged mesh
 * out while sliding it to a push point, so they need an earlier call that produced at least one
 * chip.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;




public class Bet_Chips : MonoBehaviour
{
    /// <summary>
    /// Vertical gap between chips in one column. A column holds MaxLine chips before a new column
    /// starts 0.135 units further along local X.
    /// </summary>
    private const float mMoneyY = 0.012f;
    public int CurrentMoney;
    private int m50wNum;
    private int m1wNum;
    private int m5Num;
    private int m250Num;
    //当前的钱
    private List<GameObject> mCurrentMoney = new List<GameObject>();
    /// <summary>
    /// Every chip created by any call is appended here and is not removed in this class, while
    /// mCurrentMoney is cleared and refilled on each call.
    /// </summary>
    public List<GameObject> AllMoney = new List<GameObject>();

    private List<Transform> mAllPoint = new List<Transform>();
    public Transform PushPoint;
    public Transform PushPoint1;
    //筹码托盘
    public GameObject Bet_Grunp;

    //加注动作
    public Animator RoleAnimator;
    private GameObject mGrunpMesh;
    public int MaxLine = 20;
    public float AnimationTime = 0.3f;
    private Matrix4x4 mTransformMatrix;
    void Start()
    {
    }

    /// <summary>
    /// The order of the three calls matters: the tray must exist before Create3DMoney looks up its
    /// drop points, and the split must fill the denomination counts first. Afterwards CurrentMoney
    /// holds only the remainder below 5, which no chip can show.
    /// </summary>
    public void Creat3DMoneyByInt(int moneyNum)
    {
        CurrentMoney = moneyNum;
        m50wNum = 0;
        m1wNum = 0;
        m250Num = 0;
        m5Num = 0;
        CreatBetGrunp();
        SplitCurrentMoney();
        Create3DMoney();
    }
    /// <summary>
    /// 生成筹码托盘
    /// </summary>
    private void CreatBetGrunp()
    {
        // Drop points from an earlier tray are discarded, so lookups only see the children of the
        // new instance.
        mAllPoint.Clear();
        GameObject Grunp = Instantiate(Bet_Grunp);
        Grunp.transform.parent = gameObject.transform;
        Grunp.transform.localPosition = Vector3.zero;
        Grunp.transform.localEulerAngles = Vector3.zero;
        for (int i = 0; i < Grunp.transform.childCount; i++)
        {
            mAllPoint.Add(Grunp.transform.GetChild(i));
        }
    }
    /// <summary>
    /// 分割筹码数量
    /// </summary>
    private void SplitCurrentMoney()
    {
        // Greedy split from the largest denomination to the smallest; each branch takes as many
        // chips as fit and recurses on the remainder. Example: 523457 gives one 500000 chip, then
        // 2 of 10000 (remainder 3457), 13 of 250 (remainder 207) and 41 of 5, leaving CurrentMoney
        // at 2. Amounts under 5 end the recursion without a chip.
        if (CurrentMoney >= 500000)
        {
            m50wNum = CurrentMoney / 500000;
            CurrentMoney -= 500000 * m50wNum;
            SplitCurrentMoney();
        }
        else if (10000 <= CurrentMoney && CurrentMoney < 500000)
        {
            m1wNum = CurrentMoney / 10000;
            CurrentMoney -= 10000 * m1wNum;
            SplitCurrentMoney();
        }
        else if (250 <= CurrentMoney && CurrentMoney < 10000)
        {
            m250Num = CurrentMoney / 250;
            CurrentMoney -= 250 * m250Num;
            SplitCurrentMoney();
        }
        else if (5 <= CurrentMoney && CurrentMoney < 250)
        {
            m5Num = CurrentMoney / 5;
            CurrentMoney -= 5 * m5Num;
            SplitCurrentMoney();
        }
    }
    /// <summary>
    /// 生成筹码模型
    /// </summary>
    private void Create3DMoney()
    {
        mCurrentMoney.Clear();
        Transform TargetPoint = null;
        if (m50wNum > 0)
        {
            // If several tray children carry the denomination's name, the last one found becomes
            // the drop point.
            foreach (Transform point in mAllPoint)
            {
                if (point.name == "50w")
                {
                    TargetPoint = point;
                }
            }
            for (int i = 0; i < m50wNum; i++)
            {
                // The slot comes from how many chips the point already holds. With MaxLine 20, the
                // 25th chip sees childCount 24, so childitem is 4 and maxrow is 1, placing it at
                // (0.135, 0.048, 0).
                int childitem = TargetPoint.childCount%(MaxLine);
                int maxrow = TargetPoint.childCount/(MaxLine);
                GameObject money = (GameObject)Instantiate(Resources.Load("Prefab/money50w"));
                money.transform.parent = TargetPoint;
                money.transform.localPosition = Vector3.zero + new Vector3(maxrow * 0.135f, childitem * mMoneyY, 0);
                money.transform.localScale = Vector3.one;
                mCurrentMoney.Add(money);
                AllMoney.Add(money);
            }

        }
        if (m1wNum > 0)
        {
            foreach (Transform point in mAllPoint)
            {
                if (point.name == "1w")
                {
                    TargetPoint = point;
                }
            }
            for (int i = 0; i < m1wNum; i++)
            {
                int childitem = TargetPoint.childCount % (MaxLine);
                int maxrow = TargetPoint.childCount / (MaxLine);
                GameObject money = (GameObject)Instantiate(Resources.Load("Prefab/money1w"));
                money.transform.parent = TargetPoint;
                money.transform.localPosition = Vector3.zero + new Vector3(maxrow * 0.135f, childitem * mMoneyY, 0);
                money.transform.localScale = Vector3.one;
                mCurrentMoney.Add(money);
                AllMoney.Add(money);
            }
        }
        if (m250Num > 0)
        {
            foreach (Transform point in mAllPoint)
            {
                if (point.name == "250")
                {
                    TargetPoint = point;
                }
            }
            for (int i = 0; i < m250Num; i++)
            {
                int childitem = TargetPoint.childCount % (MaxLine);
                int maxrow = TargetPoint.childCount / (MaxLine);
                GameObject money = (GameObject)Instantiate(Resources.Load("Prefab/money250"));
                money.transform.parent = TargetPoint;
                money.transform.localPosition = Vector3.zero + new Vector3(maxrow * 0.135f, childitem * mMoneyY, 0);
                money.transform.localScale = Vector3.one;
                mCurrentMoney.Add(money);
                AllMoney.Add(money);
            }
        }
        if (m5Num > 0)
        {
            foreach (Transform point in mAllPoint)
            {
                if (point.name == "5")
                {
                    TargetPoint = point;
                }
            }
            for (int i = 0; i < m5Num; i++)
            {
                int childitem = TargetPoint.childCount % (MaxLine);
                int maxrow = TargetPoint.childCount / (MaxLine);
                GameObject money = (GameObject)Instantiate(Resources.Load("Prefab/money5"));
                money.transform.parent = TargetPoint;
                money.transform.localPosition = Vector3.zero + new Vector3(maxrow * 0.135f, childitem * mMoneyY, 0);
                money.transform.localScale = Vector3.one;
                mCurrentMoney.Add(money);
                AllMoney.Add(money);
            }
        }

        // With no chips there is nothing to merge, and mGrunpMesh keeps whatever it held before.
        if (mCurrentMoney.Count == 0)
        {
            return;
        }
        // Each chip's parent is a drop point whose parent is the tray, so the whole tray, chips
        // included, is merged into one mesh on the tray object.
        mGrunpMesh = CombineMesh(mCurrentMoney[0].transform.parent.parent.gameObject);
        // The mesh starts 0.5 units above its rest height and eases down to local Y 0 over one
        // second, while its alpha rises from 0 to 1 over AnimationTime.
        mGrunpMesh.transform.localPosition += new Vector3(0, 0.5f,0);
        mGrunpMesh.transform.DOLocalMoveY(0, 1).SetEase(Ease.OutCubic);
        mGrunpMesh.GetComponent<MeshRenderer>().material.color = new Color(1, 1, 1, 0);
        mGrunpMesh.GetComponent<MeshRenderer>().material.DOColor(new Color(1, 1, 1, 1), AnimationTime).SetEase(Ease.OutCubic);
    }
    /// <summary>
    /// 动作表现一下筹码移动
    /// </summary>
    [ContextMenu("PushAnimation1")]
    public void PushAnimation1(float Delay)
    {
        PushAnimation(PushPoint1, Delay);
    }
    [ContextMenu("PushAnimation2")]
    public void PushAnimation2()
    {
        PushAnimation(PushPoint,0);
    }

    /// <summary>
    /// The fade-out starts at once but the move waits Delay seconds. With a delay at least as long
    /// as AnimationTime, the mesh is fully transparent before it starts moving. PushAnimationOver
    /// runs when the move finishes.
    /// </summary>
    private void PushAnimation(Transform TargetPoint, float Delay)
    {
        mGrunpMesh.GetComponent<MeshRenderer>().material.DOColor(new Color(1, 1, 1, 0), AnimationTime).SetEase(Ease.InQuart);
        mGrunpMesh.transform.DOMove(TargetPoint.position, AnimationTime).SetEase(Ease.OutCubic).SetDelay(Delay).OnComplete(() =>
        {
            PushAnimationOver();
        });
    }
    /// <summary>
    /// 合并托盘子物体
    /// </summary>
    /// <param name="root"></param>
    private GameObject CombineMesh(GameObject root)
    {
        // Each child mesh is brought into root-local space by multiplying the root's
        // world-to-local matrix by the child's local-to-world matrix, so the merged mesh lines up
        // once it is attached to the root.
        mTransformMatrix = root.transform.worldToLocalMatrix;
        GameObject g = root.gameObject;
        MeshFilter[] mfs = g.GetComponentsInChildren<MeshFilter>();
        CombineInstance[] combine = new CombineInstance[mfs.Length];
        // The merged mesh gets a single material, taken from the first MeshFilter found; the
        // materials of the other parts are not kept.
        int i = 0;
        //默认是第一个的材质 或者自己赋值一个 
        Material mat = mfs[0].GetComponent<MeshRenderer>().material;
        while (i < mfs.Length)
        {
            combine[i].mesh = mfs[i].sharedMesh;
            combine[i].transform = mTransformMatrix * mfs[i].transform.localToWorldMatrix;
            // Unity defers Destroy until after the current update, so the child objects still
            // exist while the combine below runs.
            Destroy(mfs[i].gameObject);
            i++;
        }
        // CombineMeshes is called with true, which merges all parts into one submesh to match the
        // single material assigned next.
        g.AddComponent<MeshFilter>().mesh = new Mesh();
        //合并
        g.GetComponent<MeshFilter>().mesh.CombineMeshes(combine, true);
        g.AddComponent<MeshRenderer>().material = mat;
        return g;
    }
    private void PushAnimationOver()
    {
    }

}
