/*
 * Holds one page of a paged view: setting PageIndex renames the GameObject, and InitComponent must
 * run before ChildList is read, collecting the direct children ordered row by row.
 */
using UnityEngine;
using System.Collections.Generic;

public class PageControl : MonoBehaviour
{

    public bool HasInitial { get; set; }

    private int mPageIndex = 0;
    public int PageIndex
    {
        get { return mPageIndex; }
        set
        {
            mPageIndex = value;
            // D3 pads to three digits, so index 7 names the object page_007.
            this.name = "page_" + mPageIndex.ToString("D3");
        }
    }

    public List<GameObject> ChildList { get; private set; }

    void Awake()
    {

    }

    public void InitComponent()
    {
        ChildList = new List<GameObject>();
        InitChildList();
    }

    void InitChildList()
    {
        for (int i = 0, cnt = this.transform.childCount; i < cnt; i++)
        {
            GameObject child = this.transform.GetChild(i).gameObject;
            ChildList.Add(child);
        }
        //按上下左右排序
        ChildList.Sort((a, b) =>
        {
            // Children at nearly equal y form a row ordered by x ascending; otherwise the higher y
            // sorts first, so rows run top to bottom.
            if (Mathf.Approximately(a.transform.localPosition.y, b.transform.localPosition.y))
                return a.transform.localPosition.x.CompareTo(b.transform.localPosition.x);
            else
                return -a.transform.localPosition.y.CompareTo(b.transform.localPosition.y);
        });
    }

	void Start ()
    {

    }

	void Update ()
    {
	}
}
