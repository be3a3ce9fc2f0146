/*
 * Drives the panel for the building selected by Mainload.BuildIndex_click. It shows that
 * building's title, level, upgrade cost, seat counts and four bonus values, and lists its teachers
 * from Mainload.MenKe_Now and its students from Mainload.Member_now as cards built from the
 * PerMemberBT prefab. Each enable slides the panel in and rebuilds everything, and Update rebuilds
 * again whenever the MenKe_Now count changes. TeacherShow must run before StudentsShow, because it
 * fills MemberdataAdd, which StudentsShow writes into each student's record. The buttons toggle
 * the sibling panels PanelB, PanelC and PanelD under the same parent, and PanelB calls back into
 * TeacherUpdateShow after an assignment changes.
 */
using System.Collections.Generic;
using System.Numerics;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Vector3 = UnityEngine.Vector3;

public class H_SiShu_PanelA : MonoBehaviour
{
    /// <summary>
    /// Four bonus values for the current building. TeacherShow sets them and StudentsShow copies
    /// them into student records; the list is null until TeacherShow first runs.
    /// </summary>
    private List<float> MemberdataAdd;
    /// <summary>
    /// Card counts for the teacher and student rows, used both to place each card and to size the
    /// scroll content.
    /// </summary>
    private int numshowT, numshowS;
    /// <summary>
    /// Last seen MenKe_Now count; Update compares against it to detect added or removed entries.
    /// </summary>
    private int MenkeNumLast;

    private GameObject PerMemberA;

    /// <summary>
    /// Scene number parsed from the second '|' segment of Mainload.SceneID, passed to
    /// BuildM_AddData when upgrading.
    /// </summary>
    private int SceneIndex;

    private void Awake()
    {
        // Loaded once here and instantiated for every teacher and student card.
        PerMemberA = (GameObject) Resources.Load("PerMemberBT");
    }

    private void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() => { CloseBT(); });
        transform.Find("UpBT").GetComponent<Button>().onClick.AddListener(() => { UpBT(); });
        transform.Find("TeacherAddBT").GetComponent<Button>().onClick.AddListener(() => { TeacherAddBT(); });
        transform.Find("StudentsAddBT").GetComponent<Button>().onClick.AddListener(() => { StudentsAddBT(); });
        transform.Find("ZhaoQinBT").GetComponent<Button>().onClick.AddListener(ZhaoQinBT);
        // Start runs after the first OnEnable, so on first activation the data is already shown
        // before these layout and label settings are applied.
        initSize();
        initShow();
    }

    private void OnEnable()
    {
        // Starts offset right and down, then tweens only X to 0 over 0.3 s with an overshoot ease,
        // so Y stays at -460.
        transform.localPosition = new Vector3(500, -460, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveX(0, 0.3f, false).SetEase(Ease.OutBack, 1f);
    }

    private void Update()
    {
        // Polling the count catches members added or removed elsewhere; changes that leave the
        // count the same are not picked up here.
        if (MenkeNumLast != Mainload.MenKe_Now.Count)
        {
            MenkeNumLast = Mainload.MenKe_Now.Count;
            UpShow();
            TeacherShow();
            StudentsShow();
        }
    }

    private void initShow()
    {
        // Mainload.SetData[4] selects the column of every AllText row used in this panel.
        transform.Find("UpBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[130][Mainload.SetData[4]];
        transform.Find("TeacherAddBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[72][Mainload.SetData[4]];
        transform.Find("StudentsAddBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[72][Mainload.SetData[4]];
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[140][Mainload.SetData[4]];
    }

    private void initSize()
    {
        // Setting value 0 gives the four bonus labels a wider indent and larger font (30, 18) than
        // any other value (10, 15).
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("DataA").Find("Text").localPosition = new Vector3(30, 0, 0);
            transform.Find("DataB").Find("Text").localPosition = new Vector3(30, 0, 0);
            transform.Find("DataC").Find("Text").localPosition = new Vector3(30, 0, 0);
            transform.Find("DataD").Find("Text").localPosition = new Vector3(30, 0, 0);
            transform.Find("DataA").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("DataB").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("DataC").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("DataD").Find("Text").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("DataA").Find("Text").localPosition = new Vector3(10, 0, 0);
            transform.Find("DataB").Find("Text").localPosition = new Vector3(10, 0, 0);
            transform.Find("DataC").Find("Text").localPosition = new Vector3(10, 0, 0);
            transform.Find("DataD").Find("Text").localPosition = new Vector3(10, 0, 0);
            transform.Find("DataA").Find("Text").GetComponent<Text>().fontSize = 15;
            transform.Find("DataB").Find("Text").GetComponent<Text>().fontSize = 15;
            transform.Find("DataC").Find("Text").GetComponent<Text>().fontSize = 15;
            transform.Find("DataD").Find("Text").GetComponent<Text>().fontSize = 15;
        }
    }

    private void OnEnableData()
    {
        // Resynced here so Update does not trigger a second rebuild right after OnEnableShow.
        MenkeNumLast = Mainload.MenKe_Now.Count;
        // Throws if SceneID has no second '|' segment or that segment is not an integer.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
    }

    private void OnEnableShow()
    {
        TitleShow();
        UpShow();
        TeacherShow();
        StudentsShow();
    }

    private void TitleShow()
    {
        // In a BuildInto_m row, [0] is the identifier matched against member records, [1] the type
        // code and [2] the level; the title is the first '|' segment of the type's text.
        transform.Find("Title").GetComponent<Text>().text =
            AllText.Text_AllBuild[int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1])][Mainload.SetData[4]].Split(
                '|')[0];
        // Type "5" gets a different ZhaoQinBT label than every other type.
        if (Mainload.BuildInto_m[Mainload.BuildIndex_click][1] == "5")
        {
            transform.Find("ZhaoQinBT").Find("Text")
                .GetComponent<Text>().text = AllText.Text_UIA[1479][Mainload.SetData[4]];
        }
        else
        {
            transform.Find("ZhaoQinBT").Find("Text")
                .GetComponent<Text>().text = AllText.Text_UIA[1478][Mainload.SetData[4]];
        }
    }

    private void UpShow()
    {
        // At or above BuildLvMax the upgrade button is swapped for ZhaoQinBT, so exactly one of
        // the two is visible.
        if (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) >= Mainload.BuildLvMax)
        {
            transform.Find("UpBT").gameObject.SetActive(false);
            transform.Find("ZhaoQinBT").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("UpBT").gameObject.SetActive(true);
            transform.Find("ZhaoQinBT").gameObject.SetActive(false);
        }

        transform.Find("Lv").GetComponent<Text>().text =
            AllText.Text_UIA[28][Mainload.SetData[4]].Replace("@", Mainload.BuildInto_m[Mainload.BuildIndex_click][2]);
        // Cost comes from the type and current level, so it updates after each upgrade when UpBT
        // calls this method again.
        transform.Find("UpBT").Find("Coins").Find("Num").GetComponent<Text>().text =
            FormulaData.NumShow(FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]),
                int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2])));
        TeacherNum();
        StudentsNum();
    }

    private void TeacherNum()
    {
        var seatCounts = FormulaData.SiShuTSnum(Mainload.BuildIndex_click);
        // "$" takes seatCounts[0], the same value PanelB uses as the teacher cap.
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[141][Mainload.SetData[4]].Replace("@", seatCounts[2].ToString())
            .Replace("$", seatCounts[0].ToString());
    }

    private void StudentsNum()
    {
        // Students read indexes 3 and 1 of the same array that the teacher line reads at 2 and 0.
        var seatCounts = FormulaData.SiShuTSnum(Mainload.BuildIndex_click);
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[142][Mainload.SetData[4]].Replace("@", seatCounts[3].ToString())
            .Replace("$", seatCounts[1].ToString());
    }

    private void TeacherShow()
    {
        // Types other than "5" and "6" keep four zeros, which dims all four labels.
        MemberdataAdd = new List<float>() {0, 0, 0, 0};
        if (Mainload.BuildInto_m[Mainload.BuildIndex_click][1] == "5")
        {
            MemberdataAdd = FormulaData.SchoolDataAdd(Mainload.BuildIndex_click, "0");
        }
        else if (Mainload.BuildInto_m[Mainload.BuildIndex_click][1] == "6")
        {
            MemberdataAdd = FormulaData.SchoolDataAdd(Mainload.BuildIndex_click, "2");
        }


        // A zero-duration DOFade sets alpha directly: full for a positive bonus, 0.4 for zero or
        // negative.
        if (MemberdataAdd[0] > 0)
        {
            transform.Find("DataA").Find("Text").GetComponent<Text>().DOFade(1, 0);
        }
        else
        {
            transform.Find("DataA").Find("Text").GetComponent<Text>().DOFade(0.4f, 0);
        }

        if (MemberdataAdd[1] > 0)
        {
            transform.Find("DataB").Find("Text").GetComponent<Text>().DOFade(1, 0);
        }
        else
        {
            transform.Find("DataB").Find("Text").GetComponent<Text>().DOFade(0.4f, 0);
        }

        if (MemberdataAdd[2] > 0)
        {
            transform.Find("DataC").Find("Text").GetComponent<Text>().DOFade(1, 0);
        }
        else
        {
            transform.Find("DataC").Find("Text").GetComponent<Text>().DOFade(0.4f, 0);
        }

        if (MemberdataAdd[3] > 0)
        {
            transform.Find("DataD").Find("Text").GetComponent<Text>().DOFade(1, 0);
        }
        else
        {
            transform.Find("DataD").Find("Text").GetComponent<Text>().DOFade(0.4f, 0);
        }

        // Each value is shown with two decimals, so 0.5 becomes "0.50".
        transform.Find("DataA").Find("Text").GetComponent<Text>().text =
            AllText.Text_UIA[143][Mainload.SetData[4]].Replace("@", MemberdataAdd[0].ToString("f2"));
        transform.Find("DataB").Find("Text").GetComponent<Text>().text =
            AllText.Text_UIA[144][Mainload.SetData[4]].Replace("@", MemberdataAdd[1].ToString("f2"));
        transform.Find("DataC").Find("Text").GetComponent<Text>().text =
            AllText.Text_UIA[145][Mainload.SetData[4]].Replace("@", MemberdataAdd[2].ToString("f2"));
        transform.Find("DataD").Find("Text").GetComponent<Text>().text =
            AllText.Text_UIA[146][Mainload.SetData[4]].Replace("@", MemberdataAdd[3].ToString("f2"));

        // Destroy is deferred to the end of the frame, so childCount stays fixed during this loop
        // and every old card is removed; the old cards still exist while the new ones are added
        // below.
        for (int i = 0; i < transform.Find("AllTeacher").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllTeacher").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        numshowT = 0;
        for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
        {
            // A teacher belongs here when the second '|' segment of field 9 equals this building's
            // identifier; the card is named after its MenKe_Now index.
            if (Mainload.BuildInto_m[Mainload.BuildIndex_click][0] == Mainload.MenKe_Now[i][9].Split('|')[1])
            {
                GameObject teacherCard = Instantiate(PerMemberA);
                teacherCard.name = i.ToString();
                teacherCard.transform.GetComponent<PerMemberBT>().ShowId = 34;
                teacherCard.transform.SetParent(transform.Find("AllTeacher").Find("Viewport").Find("Content"));
                teacherCard.transform.localScale = new Vector3(1, 1, 1);
                // Cards sit 90 units apart from x=50. With 3 teachers they land at 50, 140 and
                // 230, and the content width becomes 50 + 90*3 = 320.
                teacherCard.transform.localPosition = new Vector3(50 + 90 * (numshowT), 0, 0);
                numshowT += 1;
            }
        }

        transform.Find("AllTeacher").Find("Viewport").Find("Content").GetComponent<RectTransform>()
            .SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 50 + 90 * numshowT);
    }

    private void StudentsShow()
    {
        for (int i = 0; i < transform.Find("AllStudents").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllStudents").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        numshowS = 0;
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            // Students are matched on the third '|' segment of field 3 instead.
            if (Mainload.BuildInto_m[Mainload.BuildIndex_click][0] == Mainload.Member_now[i][3].Split('|')[2])
            {
                // Keeps the first two segments of field 32 and replaces the rest with the four
                // current bonuses, in default float text rather than two decimals. This is why
                // StudentsShow needs TeacherShow to have run first.
                Mainload.Member_now[i][32] = Mainload.Member_now[i][32].Split('|')[0] + '|' +
                                             Mainload.Member_now[i][32].Split('|')[1] + "|" + MemberdataAdd[0] + "|" +
                                             MemberdataAdd[1]
                                             + "|" + MemberdataAdd[2] + "|" + MemberdataAdd[3];
                GameObject studentCard = Instantiate(PerMemberA);
                studentCard.name = i.ToString();
                studentCard.transform.GetComponent<PerMemberBT>().ShowId = 4;
                studentCard.transform.SetParent(transform.Find("AllStudents").Find("Viewport").Find("Content"));
                studentCard.transform.localScale = new Vector3(1, 1, 1);
                studentCard.transform.localPosition = new Vector3(50 + 90 * (numshowS), 0, 0);
                numshowS += 1;
            }
        }

        transform.Find("AllStudents").Find("Viewport").Find("Content").GetComponent<RectTransform>()
            .SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 50 + 90 * numshowS);
    }

    /// <summary>
    /// Students are rebuilt too, because TeacherShow recomputes the bonuses that StudentsShow
    /// writes into their records.
    /// </summary>
    public void TeacherUpdateShow()
    {
        TeacherShow();
        TeacherNum();
        StudentsShow();
    }

    /// <summary>
    /// Reuses the MemberdataAdd from the last TeacherShow, because teacher data is not recomputed
    /// here.
    /// </summary>
    public void StudentsUpdateShow()
    {
        StudentsNum();
        StudentsShow();
    }

    private void UpBT()
    {
        var currentprice =
            FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]),
                int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]));
        // Level and coins are checked before deducting, so a failed attempt leaves coins and level
        // unchanged and only queues a tip.
        if (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) <
            Mainload.BuildLvMax)
        {
            if (FormulaData.GetCoinsNum() >= currentprice)
            {
                FormulaData.ChangeCoins(-currentprice);
                // The level is stored as text, so it is parsed, incremented and written back as a
                // string.
                Mainload.BuildInto_m[Mainload.BuildIndex_click][2] =
                    (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) + 1).ToString();
                FormulaData.BuildM_AddData(SceneIndex, Mainload.BuildIndex_click, 2, true, false);
                UpShow();
            }
            else
            {
                // Tip_Show entries are two-string lists: "1" followed by the message text.
                Mainload.Tip_Show.Add(new List<string>() {"1", AllText.Text_TipShow[8][Mainload.SetData[4]]});
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() {"1", AllText.Text_TipShow[85][Mainload.SetData[4]]});
        }

        // Runs on every outcome, so any open side panel closes after an upgrade attempt.
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelD").gameObject.SetActive(false);
    }

    private void TeacherAddBT()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(true);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelD").gameObject.SetActive(false);
    }

    private void StudentsAddBT()
    {
        // During a first game, each press also advances Mainload.PreOrderIndex.
        if (Mainload.isFirstGame)
        {
            Mainload.PreOrderIndex++;
        }
        
        transform.parent.Find("PanelC").gameObject.SetActive(true);
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelD").gameObject.SetActive(false);
    }

    private void ZhaoQinBT()
    {
        if (Mainload.BuildInto_m[Mainload.BuildIndex_click][1] == "5")
        {
            // ShowID is assigned before the panel is activated, so it is already in place when
            // that panel's OnEnable runs.
            transform.parent.Find("PanelD").GetComponent<H_SiShu_PanelD>().ShowID = 0;
        }
        else
        {
            transform.parent.Find("PanelD").GetComponent<H_SiShu_PanelD>().ShowID = 1;
        }

        transform.parent.Find("PanelD").gameObject.SetActive(true);
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
    }

    public void CloseBT()
    {
        transform.parent.Find("PanelD").gameObject.SetActive(false);
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        // Records this building's identifier and the number of student cards, for example "12|3",
        // then clears isH_SiShu_PanelOpen.
        Mainload.BuildMemberChangeForShow = (Mainload.BuildInto_m[Mainload.BuildIndex_click][0] + "|" +
                                             transform.Find("AllStudents").Find("Viewport").Find("Content")
                                                 .childCount).ToString();
        Mainload.isH_SiShu_PanelOpen = false;
    }
}
