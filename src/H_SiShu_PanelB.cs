/*
 * Assigns and removes teachers for the building selected by Mainload.BuildIndex_click. ClassSelect
 * sorts the members returned by FormulaData.GetMenkeOrder for the chosen dropdown filter into two
 * groups. Free entries are shown as a four-column grid of cards, and entries already assigned here
 * are counted against T_NumMax. AddTeacherBT and RemoveTeacherBT rewrite a member's fields 9, 10
 * and 12, refresh PanelA through TeacherUpdateShow and rebuild the list, which is also rebuilt on
 * each enable and whenever the MenKe_Now count changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class H_SiShu_PanelB : MonoBehaviour
{
    /// <summary>
    /// MenKe_Now indexes of free members and of members assigned here, rebuilt by every
    /// ClassSelect.
    /// </summary>
    private List<int> T_CanSelect;
    private List<int> T_Selected;
    /// <summary>
    /// Teacher cap taken from SiShuTSnum[0] and refreshed on each enable.
    /// </summary>
    private int T_NumMax;
    private int MenKeNumLast;
    private string sceneIndex;
    /// <summary>
    /// Selected dropdown filter, kept across enables and restored into the dropdown.
    /// </summary>
    private int SaiXuanID;

    private GameObject PerMemberA;


    private void Awake()
    {
        PerMemberA = (GameObject) Resources.Load("PerMemberBT");
        // Twelve options are appended, six from each text range; an option's position (0 to 11) is
        // the value later passed to GetMenkeOrder.
        for (int i = 0; i < 6; i++)
        {
            var gb = new Dropdown.OptionData();
            gb.text = AllText.Text_UIA[1409 + i][Mainload.SetData[4]];
            transform.Find("AllClass").GetComponent<Dropdown>().options.Add(gb);
        }

        for (int i = 0; i < 6; i++)
        {
            var gb = new Dropdown.OptionData();
            gb.text = AllText.Text_UIA[1645 + i][Mainload.SetData[4]];
            transform.Find("AllClass").GetComponent<Dropdown>().options.Add(gb);
        }

        SaiXuanID = 0;
    }

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        initShow();
    }

    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    private void Update()
    {
        if (MenKeNumLast != Mainload.MenKe_Now.Count)
        {
            MenKeNumLast = Mainload.MenKe_Now.Count;
            OnEnableData();
            OnEnableShow();
        }
    }

    private void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[716][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        sceneIndex = Mainload.SceneID.Split('|')[1];
        MenKeNumLast = Mainload.MenKe_Now.Count;
        T_NumMax = FormulaData.SiShuTSnum(Mainload.BuildIndex_click)[0];
        // SetValueWithoutNotify restores the remembered filter without firing the dropdown's
        // onValueChanged.
        transform.Find("AllClass").GetComponent<Dropdown>().SetValueWithoutNotify(SaiXuanID);
    }

    private void OnEnableShow()
    {
        ClassSelect();
    }

    public void AddTeacherBT(int teacherIndex)
    {
        // The cap uses T_Selected from the last ClassSelect, which each enable runs.
        if (T_Selected.Count < T_NumMax)
        {
            // Field 9 becomes scene|building identifier|unchanged third segment. Types other than
            // "5" and "6" leave field 10 as it was.
            Mainload.MenKe_Now[teacherIndex][9] =
                sceneIndex + "|" + Mainload.BuildInto_m[Mainload.BuildIndex_click][0] + "|" +
                Mainload.MenKe_Now[teacherIndex][9].Split('|')[2];
            if (Mainload.BuildInto_m[Mainload.BuildIndex_click][1] == "5")
            {
                Mainload.MenKe_Now[teacherIndex][10] = "23";
            }
            else if (Mainload.BuildInto_m[Mainload.BuildIndex_click][1] == "6")
            {
                Mainload.MenKe_Now[teacherIndex][10] = "24";
            }

            Mainload.MenKe_Now[teacherIndex][12] = "1";
            transform.parent.Find("PanelA").GetComponent<H_SiShu_PanelA>().TeacherUpdateShow();
            Mainload.MenkeIndex_Enter = -1;
            // Rebuilt so the member leaves the free list.
            ClassSelect();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() {"1", AllText.Text_TipShow[91][Mainload.SetData[4]]});
        }
    }

    public void RemoveTeacherBT(int teacherIndex)
    {
        // The member shows as free again only if its third segment is "null" and field 10 is "0",
        // the test ClassSelect applies.
        Mainload.MenKe_Now[teacherIndex][9] =
            "0|null|" + Mainload.MenKe_Now[teacherIndex][9].Split('|')[2];
        Mainload.MenKe_Now[teacherIndex][10] = "0";
        Mainload.MenKe_Now[teacherIndex][12] = "1";
        transform.parent.Find("PanelA").GetComponent<H_SiShu_PanelA>().TeacherUpdateShow();
        Mainload.MenkeIndex_Enter = -1;
        ClassSelect();
    }

    private void CloseBT()
    {
        gameObject.SetActive(false);
    }

    public void ClassSelect()
    {
        SaiXuanID = transform.Find("AllClass").GetComponent<Dropdown>().value;
        List<int> Order = FormulaData.GetMenkeOrder(SaiXuanID);
        T_CanSelect = new List<int>();
        T_Selected = new List<int>();
        for (int i = 0; i < Order.Count; i++)
        {
            // A member that is neither free nor assigned here, such as one assigned elsewhere, is
            // left out of both lists.
            if (Mainload.MenKe_Now[Order[i]][9].Split('|')[1] == "null" &&
                Mainload.MenKe_Now[Order[i]][9].Split('|')[2] == "null" &&
                Mainload.MenKe_Now[Order[i]][10] == "0")
            {
                T_CanSelect.Add(Order[i]);
            }
            else if (Mainload.MenKe_Now[Order[i]][9].Split('|')[1] ==
                     Mainload.BuildInto_m[Mainload.BuildIndex_click][0])
            {
                T_Selected.Add(Order[i]);
            }
        }

        for (int i = 0; i < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // Height allows 115 per row of four. For example, 9 free members give ceil(2.25) = 3 rows,
        // so the height is 65 + 345 = 410.
        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>()
            .SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 65 + 115 * Mathf.CeilToInt(T_CanSelect.Count / 4f));
        for (int i = 0; i < T_CanSelect.Count; i++)
        {
            GameObject gb = Instantiate(PerMemberA);
            gb.name = T_CanSelect[i].ToString();
            gb.transform.GetComponent<PerMemberBT>().ShowId = 33;
            gb.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport")
                .Find("Content"));
            gb.transform.localScale = new Vector3(1, 1, 1);
            // Index 5 falls in column 1, row 1, so x = 52 + 92 = 144 and y = -65 - 115 = -180.
            gb.transform.localPosition = new Vector3(52 + 92 * (i % 4),
                -65 - 115 * Mathf.FloorToInt((float) i / 4),
                0);
        }
    }
}
