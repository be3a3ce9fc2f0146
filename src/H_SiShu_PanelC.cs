/*
 * Keeps two lists of indices into Mainload.Member_now for the clicked building: members who may
 * still be assigned, and members already assigned to it. OnEnable rebuilds both lists from
 * Member_now and redraws a four-column card grid of the candidates. Each add or remove moves one
 * index between the lists, writes the assignment into field 2 of that member's column 3, asks
 * PanelA to refresh, and redraws the grid. The indices stay meaningful only while Member_now keeps
 * its order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class H_SiShu_PanelC : MonoBehaviour
{
    GameObject PerStudentsA;
    List<int> S_CanSelect;  //司书可选学生     
    List<int> S_Selected;  //司书已选学生
    /// <summary>
    /// Upper bound on S_Selected.Count, taken from element 1 of the array that SiShuTSnum returns
    /// for the clicked building.
    /// </summary>
    int S_NumMax;    //人数限制
    int SceneIndex;  //目标FuDi

    void Awake()
    {
        PerStudentsA = Resources.Load("PerMemberBT") as GameObject;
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
        OnEnableData();
        OnEnableShow();
    }

    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[717][Mainload.SetData[4]];       //请选择需要进行支援
    }

    void OnEnableData()
    {
        // Field 1 of the '|'-separated SceneID is parsed here, so a missing or non-numeric field
        // throws before either list is built.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        S_NumMax = FormulaData.SiShuTSnum(Mainload.BuildIndex_click)[1];
        S_CanSelect = new List<int>();
        S_Selected = new List<int>();
        for (int a = 0; a < Mainload.Member_now.Count; a++)
        {
            // A candidate must be in this scene, have the literal "null" in field 2 (not assigned
            // anywhere), and have a column 6 value in the half-open range [OldFenjie[0],
            // OldFenjie[1]). For example, with bounds 6 and 16, 6 and 15 pass but 16 fails.
            if (Mainload.Member_now[a][3].Split('|')[0] == SceneIndex.ToString() && Mainload.Member_now[a][3].Split('|')[2] == "null" && int.Parse(Mainload.Member_now[a][6]) < Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[a][6]) >= Mainload.OldFenjie[0])
            {
                S_CanSelect.Add(a);
            }
            else if (Mainload.Member_now[a][3].Split('|')[2] == Mainload.BuildInto_m[Mainload.BuildIndex_click][0])
            {
                S_Selected.Add(a);
            }
        }
    }

    void OnEnableShow()
    {
        updateStudentsShow();
    }

    void updateStudentsShow()
    {
        // Destroy only takes effect at the end of the frame, so childCount stays fixed and
        // GetChild(a) stays valid through this loop.
        for (int a = 0; a < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; a++)
        {
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(a).gameObject);
        }
        // The height is 65 plus 115 per started row of four. For example, 5 candidates give 2 rows
        // and 295; none gives 65.
        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 65 + 115 * Mathf.CeilToInt(((float)S_CanSelect.Count) / 4));
        for (int a = 0; a < S_CanSelect.Count; a++)
        {
            GameObject G_m = Instantiate(PerStudentsA);
            G_m.name = S_CanSelect[a].ToString();
            G_m.transform.GetComponent<PerMemberBT>().ShowId = 2;
            G_m.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
            G_m.transform.localScale = new Vector3(1, 1, 1);
            // Column is a % 4 and row is a / 4. For example, a = 5 gives column 1, row 1, which is
            // (144, -180).
            G_m.transform.localPosition = new Vector3(52 + 92 * (a % 4), -65 - 115 * Mathf.FloorToInt(((float)a) / 4), 0);  //每行4个
        }
    }

    public void AddStudentsBT(int index)
    {
        // When the list is full, nothing is changed and only the tip is queued.
        if (S_Selected.Count < S_NumMax)
        {
            for (int a = 0; a < S_CanSelect.Count; a++)
            {
                if (S_CanSelect[a] == index)
                {
                    S_CanSelect.RemoveAt(a);
                    break;
                }
            }
            S_Selected.Add(index);
            // Rebuilds column 3 from fields 0, 1 and 3 and puts the building id in field 2, so a
            // value like "4|x|null|y" becomes "4|x|<id>|y". Any field after 3 is dropped.
            Mainload.Member_now[index][3] = Mainload.Member_now[index][3].Split('|')[0] + "|" + Mainload.Member_now[index][3].Split('|')[1] + "|" + Mainload.BuildInto_m[Mainload.BuildIndex_click][0] + "|" + Mainload.Member_now[index][3].Split('|')[3];
            transform.parent.Find("PanelA").GetComponent<H_SiShu_PanelA>().StudentsUpdateShow();
            updateStudentsShow();

            // Reset because the redraw has just replaced every card.
            Mainload.MemberNowIndex_Enter = -1;
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[92][Mainload.SetData[4]] });  //人数已满，不可再选
        }
    }

    /// <summary>
    /// No capacity check is needed to free a slot. This is the reverse of AddStudentsBT.
    /// </summary>
    public void RemoveStudentsBT(int index)
    {
        for (int a = 0; a < S_Selected.Count; a++)
        {
            if (S_Selected[a] == index)
            {
                S_Selected.RemoveAt(a);
                break;
            }
        }
        S_CanSelect.Add(index);
        Mainload.Member_now[index][3] = Mainload.Member_now[index][3].Split('|')[0] + "|" + Mainload.Member_now[index][3].Split('|')[1] + "|null|" + Mainload.Member_now[index][3].Split('|')[3];
        // Keeps fields 0 and 1 of column 32 and zeroes the four after them.
        Mainload.Member_now[index][32] = Mainload.Member_now[index][32].Split('|')[0] + "|" + Mainload.Member_now[index][32].Split('|')[1] + "|0|0|0|0";
        transform.parent.Find("PanelA").GetComponent<H_SiShu_PanelA>().StudentsUpdateShow();
        updateStudentsShow();

        Mainload.MemberNowIndex_Enter = -1;
    }

    void CloseBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

}
