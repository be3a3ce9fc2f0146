/*
 * Lists household members who can be picked for an event as buttons in a four-column grid, and
 * passes a valid pick to the first event on PanelA. Each activation resets the counter, clears the
 * old buttons and rebuilds the list from Member_now.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MinJuEventPanelF : MonoBehaviour
{
    public int MemberIndexSelected;
    /// <summary>
    /// PerMemberA holds the PerMemberBT prefab, which is loaded once in Awake and instantiated for
    /// each listed member.
    /// </summary>
    private GameObject PerMemberA;
    private int AddNum;
    private void Awake()
    {
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        initShow();
    }

    private void OnEnable()
    {
        OnEnabledata();
        OnEnableShow();
    }
    //加载文字
    private void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1242][Mainload.SetData[4]];
    }
    private void OnEnabledata()
    {
        // AddNum must be reset before OnEnableShow, because it drives both the grid position and
        // the content height.
        AddNum = 0;
    }
    private void OnEnableShow()
    {
        //清空列表
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            // Unity's Destroy takes effect at the end of the frame, so childCount stays fixed
            // while this loop runs.
            Object.Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        //生成成员
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            // A member is listed when column 6 is at least OldFenjie[1], column 26 is neither "1"
            // nor "3", and the member is not the already selected index.
            if (int.Parse(Mainload.Member_now[i][6])>=Mainload.OldFenjie[1] && Mainload.Member_now[i][26]!="1" && Mainload.Member_now[i][26] != "3" && MemberIndexSelected!=i)
            {
                GameObject newObj = GameObject.Instantiate(PerMemberA);
                newObj.name = i.ToString();
                newObj.transform.GetComponent<PerMemberBT>().ShowId = 130;
                newObj.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                newObj.transform.localScale = new Vector3(1, 1, 1);
                // The fifth button (AddNum 4) sits at x 52 and y -175, because 4 % 4 = 0 and
                // floor(4 / 4) = 1.
                newObj.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt(AddNum / 4.0f), 0);
                AddNum++;
            }
        }
        // Five buttons need ceil(5 / 4) = 2 rows, giving a height of 60 + 230 = 290.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(AddNum / 4.0f));
    }
    //选中组员
    public void SelectBT(int Memberindex)
    {
        // If the check fails, the panel stays open and warning tip 7 is queued instead.
        if (FormulaData.isHaveHouseMemberNow(Memberindex))
        {
            transform.parent.Find("PanelA").Find("AllEvent").Find("1").GetComponent<MinJuEven_1>().SelectBT(Memberindex);
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[7][Mainload.SetData[4]] });
        }
    }
    //关闭
    private void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
