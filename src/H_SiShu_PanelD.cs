/*
 * Lists members whose column 6 is at least OldFenjie[1] and whose column 26 is neither "1" nor
 * "3", as a four-column grid that is rebuilt each time the panel is enabled. A picked member is
 * checked with FormulaData.isHaveHouseMemberNow. On success, the member index and this panel's
 * ShowID are handed to PanelE, which is then opened while PanelA and this panel close. On failure,
 * only a tip is queued.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class H_SiShu_PanelD : MonoBehaviour
{
    public int ShowID;  //按钮响应动作  0是比文,1是比武
    GameObject PerMemberBT;

    void Awake()
    {
        PerMemberBT = Resources.Load("PerMemberBT") as GameObject;
    }

    // Start is called before the first frame update
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() =>  //关闭
        {
            CloseBT();
        });

        initShow();
    }

    void OnEnable()
    {
        OnEnableShow();
    }

    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1484][Mainload.SetData[4]];  //选择神种
    }

    void OnEnableShow()
    {
        updateStudentsShow();
    }

    void updateStudentsShow()
    {
        // The destroyed cards stay in place until the frame ends, so the loop can index children
        // safely.
        for (int a = 0; a < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; a++)
        {
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(a).gameObject);
        }

        // shownCount counts only the shown members, so the grid packs with no gaps even though the names
        // keep the real Member_now index.
        int shownCount = 0;
        for (int a = 0; a < Mainload.Member_now.Count; a++)
        {
            // Members with column 26 equal to "1" or "3" are excluded. PanelF sets those values
            // after a match.
            if (int.Parse(Mainload.Member_now[a][6]) >= Mainload.OldFenjie[1] && Mainload.Member_now[a][26] != "1" && Mainload.Member_now[a][26] != "3")
            {
                GameObject memberCard = Instantiate(PerMemberBT);
                memberCard.name = a.ToString();
                memberCard.transform.GetComponent<PerMemberBT>().ShowId = 161;
                memberCard.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
                memberCard.transform.localScale = new Vector3(1, 1, 1);
                memberCard.transform.localPosition = new Vector3(52 + 92 * (shownCount % 4), -65 - 115 * Mathf.FloorToInt(((float)shownCount) / 4), 0);  //每行4个
                shownCount += 1;
            }
        }
        // The height is set after the loop because only shownCount knows the row count. For
        // example, 9 shown members give 3 rows and 410; none gives 65.
        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 65 + 115 * Mathf.CeilToInt(((float)shownCount) / 4));
    }

    /// <summary>
    /// MemberIndex is the Member_now index carried in the card's name.
    /// </summary>
    public void SelectMemberBT(int MemberIndex)
    {
        if (FormulaData.isHaveHouseMemberNow(MemberIndex))
        {
            transform.parent.Find("PanelE").GetComponent<H_SiShu_PanelE>().MemberIndex_Select = MemberIndex;
            transform.parent.Find("PanelE").GetComponent<H_SiShu_PanelE>().ShowID = ShowID;
            transform.parent.Find("PanelE").gameObject.SetActive(true);
            transform.parent.Find("PanelA").gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[7][Mainload.SetData[4]] }); //当前有其他任务，无法进行
        }
    }

    void CloseBT()
    {
        // Unlike the close in PanelC, this does not reopen PanelA.
        gameObject.SetActive(false);
    }

}
