/*
 * Runs a building panel with five child sections, "0" to "4", and shows one at a time based on the
 * state string in Mainload.BuildInto_c[Mainload.BuildIndex_click][5]. The sections are: buy,
 * post-purchase choices, member list with work assignment, and two more. OnEnable loads the
 * clicked building's price, capacity and ids into fields, then OnEnableShow picks the section.
 * Button handlers change the shared Mainload data and call OnEnableShow or MemberShow to redraw. A
 * member's work choice adds its stats into a four-part total in the city record, and switching or
 * removing the member subtracts them again. While the sibling PanelB is active, SelectMenke
 * removes members instead of selecting them.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class H_MinJuPanelA : MonoBehaviour
{
    /// <summary>
    /// Set by MemberShow: true once the number of members shown for this building reaches
    /// CanAddMenkeNumMax.
    /// </summary>
    public bool isFull_menke;
    /// <summary>
    /// Member capacity of the building type, read in OnEnableData from the first '|' part of field
    /// 3 of its AllBuilddata entry.
    /// </summary>
    private int CanAddMenkeNumMax;
    /// <summary>
    /// MenkelastNum is the MenKe_Now count last seen, which Update polls for changes. BuyMunjuCost
    /// is the buy price after the city percentage is applied, and SelectB refunds the same amount.
    /// </summary>
    private int MenkelastNum, BuyMunjuCost;
    string BuildName;
    private int SceneIndex;
    private string BuildC_ID;
    /// <summary>
    /// SelectMenkeIndex is a position in Mainload.MenKe_Now, not a member id; -1 means no member is
    /// selected, and SetWork then only shows a tip. MinJuPrice_BaiFenBi is the percentage that
    /// scales the base price.
    /// </summary>
    private int SelectMenkeIndex, MinJuPrice_BaiFenBi;
    GameObject PerMemberA;
    private void Awake()
    {
        // Prefab for one member entry; MemberShow instantiates one copy per member of this
        // building.
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }

    private void Start()
    {
        // Button lookups go by child name, so renaming the "0" to "4" sections or their buttons in
        // the hierarchy breaks these bindings.
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("0").Find("BuyBT").GetComponent<Button>().onClick.AddListener(BuyBT);

        transform.Find("1").Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        transform.Find("1").Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
        transform.Find("1").Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectC);

        transform.Find("2").Find("AddBT").GetComponent<Button>().onClick.AddListener(AddBT);

        // The four work buttons pass the same string that names their AllWork child, and SetWork
        // uses it both to find the button and to pick the work code.
        transform.Find("2").Find("AllWork").Find("0").Find("SelectBT").GetComponent<Button>().onClick.AddListener(() => { SetWork("0"); });
        transform.Find("2").Find("AllWork").Find("1").Find("SelectBT").GetComponent<Button>().onClick.AddListener(() => { SetWork("1"); });
        transform.Find("2").Find("AllWork").Find("2").Find("SelectBT").GetComponent<Button>().onClick.AddListener(() => { SetWork("2"); });
        transform.Find("2").Find("AllWork").Find("3").Find("SelectBT").GetComponent<Button>().onClick.AddListener(() => { SetWork("3"); });

        transform.Find("4").Find("SelectA").GetComponent<Button>().onClick.AddListener(Select4_A);
        transform.Find("4").Find("SelectB").GetComponent<Button>().onClick.AddListener(Select4_B);
        // Static labels are filled once here. On first activation OnEnable has already run before
        // Start, so only the dynamic texts come from OnEnableShow.
        InitShow();
        initSize();
    }

    private void OnEnable()
    {
        // The panel starts off to the right at x 500 and slides to x 0 in 0.3 s. Ease.OutBack
        // overshoots slightly before settling.
        transform.localPosition = new Vector3(500f, -460f, 0);
        // The data must be loaded before the view, because OnEnableShow reads BuyMunjuCost,
        // BuildName and BuildC_ID from the fields OnEnableData fills.
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    /// <summary>
    /// Public full refresh: reloads the building data and redraws the current section, the same as
    /// OnEnable does without the slide animation.
    /// </summary>
    public void UpdteShow()
    {
        OnEnableData(); OnEnableShow();
    }


    private void Update()
    {
        // Polls the member list size each frame, so adding or removing any member elsewhere
        // rebuilds this list. Changes that keep the count the same are not picked up here.
        if (MenkelastNum != Mainload.MenKe_Now.Count)
        {
            MenkelastNum = Mainload.MenKe_Now.Count;
            MemberShow();
            // While PanelB is open no default member is selected, so the selection stays cleared
            // as SelectMenke's PanelB branch leaves it.
            if (!transform.parent.Find("PanelB").gameObject.activeSelf)
            {
                // The selection is delayed because Destroy in MemberShow only takes effect after
                // the current frame. An immediate call would still find the old child at index 0.
                Invoke("SelectMemberdeffut", 0.1f);
            }
        }

    }



    private void initSize()
    {
        // SetData[4] is the column index used into every AllText table. Column 0 keeps the tips
        // centred and the columns at x -140 and 30; every other value shifts each tip 40 left and
        // the columns to x -120 and 50.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("2").Find("AllWork").Find("0").Find("Tip").localPosition = new Vector3(0, 0, 0);
            transform.Find("2").Find("AllWork").Find("1").Find("Tip").localPosition = new Vector3(0, 0, 0);
            transform.Find("2").Find("AllWork").Find("2").Find("Tip").localPosition = new Vector3(0, 0, 0);
            transform.Find("2").Find("AllWork").Find("3").Find("Tip").localPosition = new Vector3(0, 0, 0);

            transform.Find("2").Find("AllWork").Find("0").localPosition = new Vector3(-140f, 22.5f, 0);
            transform.Find("2").Find("AllWork").Find("1").localPosition = new Vector3(-140f, -22.5f, 0);
            transform.Find("2").Find("AllWork").Find("2").localPosition = new Vector3(30f, 22.5f, 0);
            transform.Find("2").Find("AllWork").Find("3").localPosition = new Vector3(30f, -22.5f, 0);
        }
        else
        {
            transform.Find("2").Find("AllWork").Find("0").Find("Tip").localPosition = new Vector3(-40, 0, 0);
            transform.Find("2").Find("AllWork").Find("1").Find("Tip").localPosition = new Vector3(-40, 0, 0);
            transform.Find("2").Find("AllWork").Find("2").Find("Tip").localPosition = new Vector3(-40, 0, 0);
            transform.Find("2").Find("AllWork").Find("3").Find("Tip").localPosition = new Vector3(-40, 0, 0);

            transform.Find("2").Find("AllWork").Find("0").localPosition = new Vector3(-120f, 22.5f, 0);
            transform.Find("2").Find("AllWork").Find("1").localPosition = new Vector3(-120f, -22.5f, 0);
            transform.Find("2").Find("AllWork").Find("2").localPosition = new Vector3(50f, 22.5f, 0);
            transform.Find("2").Find("AllWork").Find("3").localPosition = new Vector3(50f, -22.5f, 0);
        }

    }
    private void InitShow()
    {
        // Each text is taken from AllText.Text_UIA by row, using column SetData[4]. The "（" prefix
        // on the coins tip pairs with the "）" that OnEnableShow appends after the price.
        transform.Find("0").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[719][Mainload.SetData[4]];
        transform.Find("0").Find("BuyBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[226][Mainload.SetData[4]];

        transform.Find("1").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[720][Mainload.SetData[4]];
        transform.Find("1").Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[721][Mainload.SetData[4]];
        transform.Find("1").Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[285][Mainload.SetData[4]];
        transform.Find("1").Find("SelectB").Find("Coins").Find("Tip").GetComponent<Text>().text = "（" + AllText.Text_UIA[251][Mainload.SetData[4]];
        transform.Find("1").Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1313][Mainload.SetData[4]];

        transform.Find("2").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[723][Mainload.SetData[4]];
        transform.Find("2").Find("AddBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[724][Mainload.SetData[4]];
        transform.Find("2").Find("AllWork").Find("0").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[725][Mainload.SetData[4]];
        transform.Find("2").Find("AllWork").Find("1").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[726][Mainload.SetData[4]];
        transform.Find("2").Find("AllWork").Find("2").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[727][Mainload.SetData[4]];
        transform.Find("2").Find("AllWork").Find("3").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[728][Mainload.SetData[4]];

        transform.Find("4").Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1325][Mainload.SetData[4]];
        transform.Find("4").Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1326][Mainload.SetData[4]];
    }


    private void OnEnableData()
    {
        // Syncing the count here stops Update from rebuilding the list again right after the panel
        // opens.
        MenkelastNum = Mainload.MenKe_Now.Count;
        // SceneID has at least two '|' parts, and the second is the index into
        // Mainload.CityData_now used by every city read and write in this panel.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        BuildC_ID = Mainload.BuildInto_c[Mainload.BuildIndex_click][0];
        // Selection is cleared on every open. SelectMenke and NewSelectMenke set it again from
        // field 0 of the chosen member.
        Mainload.MemberID_Select = "null";
        // Field 1 of the building entry is the building-type index into AllText.Text_AllBuild and
        // Mainload.AllBuilddata; the title is the first '|' part of that type's text.
        BuildName = AllText.Text_AllBuild[int.Parse(Mainload.BuildInto_c[Mainload.BuildIndex_click][1])][Mainload.SetData[4]].Split('|')[0];
        MinJuPrice_BaiFenBi = FormulaData.FangziPrice(SceneIndex);
        // The price is the first '|' part of field 1 of the type data, scaled by the percentage
        // and rounded up. For example, base 333 at 90 percent gives 299.7, so the cost is 300.
        BuyMunjuCost = Mathf.CeilToInt(float.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_c[Mainload.BuildIndex_click][1])][1].Split('|')[0]) * (MinJuPrice_BaiFenBi / 100f));
        CanAddMenkeNumMax = int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_c[Mainload.BuildIndex_click][1])][3].Split('|')[0]);
    }

    private void OnEnableShow()
    {
        transform.Find("Title").GetComponent<Text>().text = BuildName;
        transform.parent.Find("ShowTip").gameObject.SetActive(false);
        // State "0": not bought, so the buy section is shown with a fresh icon and the cost.
        if (Mainload.BuildInto_c[Mainload.BuildIndex_click][5] == "0")
        {//未购买
            // Destroy is deferred, so childCount stays fixed during the loop and every old icon is
            // removed.
            for (int i = 0; i < transform.Find("0").Find("IconShow").childCount; i++)
            {
                Destroy(transform.Find("0").Find("IconShow").GetChild(i).gameObject);
            }
            // The icon prefab is loaded from the path AllBuild/<field 6>/Icon/<type index>, shown
            // at double scale and centred in IconShow.
            GameObject Bt = Instantiate((GameObject)Resources.Load("AllBuild/" + Mainload.BuildInto_c[Mainload.BuildIndex_click][6] + "/Icon/" + Mainload.BuildInto_c[Mainload.BuildIndex_click][1]));
            Bt.transform.SetParent(transform.Find("0").Find("IconShow"));
            Bt.transform.localScale = new Vector3(2, 2, 1);
            Bt.transform.localPosition = new Vector3(0, 0, 0);
            transform.Find("0").Find("BuyBT").Find("Coins").Find("Num").GetComponent<Text>().text = BuyMunjuCost.ToString();
            transform.Find("0").gameObject.SetActive(true);
            transform.Find("1").gameObject.SetActive(false);
            transform.Find("2").gameObject.SetActive(false);
            transform.Find("3").gameObject.SetActive(false);
            transform.Find("4").gameObject.SetActive(false);
        }
        else if (Mainload.BuildInto_c[Mainload.BuildIndex_click][5] == "1")
        {//已购买未雇佣管理
            for (int i = 0; i < transform.Find("1").Find("IconShow").childCount; i++)
            {
                Destroy(transform.Find("1").Find("IconShow").GetChild(i).gameObject);
            }
            GameObject Bt = Instantiate((GameObject)Resources.Load("AllBuild/" + Mainload.BuildInto_c[Mainload.BuildIndex_click][6] + "/Icon/" + Mainload.BuildInto_c[Mainload.BuildIndex_click][1]));
            Bt.transform.SetParent(transform.Find("1").Find("IconShow"));
            Bt.transform.localScale = new Vector3(2, 2, 1);
            Bt.transform.localPosition = new Vector3(0, 0, 0);
            transform.Find("1").Find("SelectB").Find("Coins").Find("Num").GetComponent<Text>().text = BuyMunjuCost.ToString() + "）";
            transform.Find("0").gameObject.SetActive(false);
            transform.Find("1").gameObject.SetActive(true);
            transform.Find("2").gameObject.SetActive(false);
            transform.Find("3").gameObject.SetActive(false);
            transform.Find("4").gameObject.SetActive(false);
        }
        else if (Mainload.BuildInto_c[Mainload.BuildIndex_click][5] == "2")
        {//已管理
            transform.Find("0").gameObject.SetActive(false);
            transform.Find("1").gameObject.SetActive(false);
            transform.Find("2").gameObject.SetActive(true);
            transform.Find("3").gameObject.SetActive(false);
            transform.Find("4").gameObject.SetActive(false);
            MemberShow();
            Invoke("SelectMemberdeffut", 0.1f);
        }
        else if (Mainload.BuildInto_c[Mainload.BuildIndex_click][5] == "3")
        {//升级
            transform.Find("0").gameObject.SetActive(false);
            transform.Find("1").gameObject.SetActive(false);
            transform.Find("2").gameObject.SetActive(false);
            transform.Find("3").gameObject.SetActive(true);
            transform.Find("4").gameObject.SetActive(false);
        }
        else if (Mainload.BuildInto_c[Mainload.BuildIndex_click][5] == "4")
        {//拆除
            transform.Find("0").gameObject.SetActive(false);
            transform.Find("1").gameObject.SetActive(false);
            transform.Find("2").gameObject.SetActive(false);
            transform.Find("3").gameObject.SetActive(false);
            transform.Find("4").gameObject.SetActive(true);
        }
    }




    /// <summary>
    /// Rebuilds the member grid for this building and also rewrites the building state. State
    /// becomes "2" when at least one member is assigned and "1" otherwise, so clearing the last
    /// member falls back to the "1" section on the next OnEnableShow.
    /// </summary>
    public void MemberShow()
    {
        isFull_menke = false;
        for (int i = 0; i < transform.Find("2").Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("2").Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        int index = 0;
        for (int j = 0; j < Mainload.MenKe_Now.Count; j++)
        {
            // A member belongs here when the second '|' part of its field 9 equals BuildC_ID.
            // SelectMenke writes "0|null|null" there to detach it.
            if (Mainload.MenKe_Now[j][9].Split('|')[1] == BuildC_ID)
            {
                GameObject Bt = Instantiate(PerMemberA);
                // The entry name keeps the member's index in MenKe_Now; SelectMemberdeffut parses
                // it back to an index.
                Bt.name = j.ToString();
                Bt.transform.GetComponent<PerMemberBT>().ShowId = 106;
                Bt.transform.SetParent(transform.Find("2").Find("AllMember").Find("Viewport").Find("Content"));
                Bt.transform.localScale = new Vector3(1, 1, 1);
                // The grid has four columns 90 apart and rows 115 apart. For example, the sixth
                // member (index 5) lands at x 55 + 90 = 145, y -65 - 115 = -180.
                Bt.transform.localPosition = new Vector3(55 + 90 * (index % 4), -65 - 115 * Mathf.FloorToInt(index / 4f), 0);
                index++;
            }
        }

        if (index > 0)
        {
            Mainload.BuildInto_c[Mainload.BuildIndex_click][5] = "2";
        }
        else
        {
            Mainload.BuildInto_c[Mainload.BuildIndex_click][5] = "1";
        }
        // The scroll content height is 70 plus 115 per started row. Five members need two rows,
        // giving 300; no members gives 70.
        transform.Find("2").Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 70 + 115 * Mathf.CeilToInt(index / 4f));
        // In the row-729 text, "@" becomes the current member count and "$" becomes the capacity.
        transform.Find("2").Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[729][Mainload.SetData[4]].Replace("@", index.ToString()).Replace("$", CanAddMenkeNumMax.ToString());
        if (index >= CanAddMenkeNumMax)
        {
            isFull_menke = true;
        }
    }

    /// <summary>
    /// Selects the first grid entry or clears the selection when the grid is empty. It runs through
    /// Invoke so the previous entries are already destroyed.
    /// </summary>
    private void SelectMemberdeffut()
    {
        if (transform.Find("2").Find("AllMember").Find("Viewport").Find("Content").childCount > 0)
        {
            SelectMenke(int.Parse(transform.Find("2").Find("AllMember").Find("Viewport").Find("Content").GetChild(0).gameObject.name));
        }
        else
        {
            SelectMenke(-1);
        }
    }

    /// <summary>
    /// Reassigns the selected member's work: the contribution of the current work code is first
    /// removed from the city's four-part total in field 16, then the new code's contribution is
    /// added. Without the subtraction, every switch would count the member twice.
    /// </summary>
    private void SetWork(string workIndex)
    {
        if (SelectMenkeIndex >= 0)
        {
            transform.Find("2").Find("AllWork").Find("0").Find("SelectBT").GetComponent<Button>().interactable = true;
            transform.Find("2").Find("AllWork").Find("1").Find("SelectBT").GetComponent<Button>().interactable = true;
            transform.Find("2").Find("AllWork").Find("2").Find("SelectBT").GetComponent<Button>().interactable = true;
            transform.Find("2").Find("AllWork").Find("3").Find("SelectBT").GetComponent<Button>().interactable = true;

            // The current work's button stays disabled, so the same work cannot be reassigned on
            // top of itself.
            transform.Find("2").Find("AllWork").Find(workIndex).Find("SelectBT").GetComponent<Button>().interactable = false;


            // Codes "17" to "20" map to parts 0 to 3 of the total. Code 17 uses member fields 4
            // plus 5, code 18 uses field 6, and codes 19 and 20 use field 15. For example, total
            // "10|5|3|2" with fields 4 = 2 and 5 = 1 becomes "7|5|3|2".
            if (Mainload.MenKe_Now[SelectMenkeIndex][10] == "17")
            {//找矿
                string[] nNum = Mainload.CityData_now[SceneIndex][0][16].Split('|');
                nNum[0] = (float.Parse(nNum[0]) - float.Parse(Mainload.MenKe_Now[SelectMenkeIndex][4]) - float.Parse(Mainload.MenKe_Now[SelectMenkeIndex][5])).ToString();
                Mainload.CityData_now[SceneIndex][0][16] = nNum[0] + "|" + nNum[1] + "|" + nNum[2] + "|" + nNum[3];
            }
            else if (Mainload.MenKe_Now[SelectMenkeIndex][10] == "18")
            {//伐木
                string[] nNum = Mainload.CityData_now[SceneIndex][0][16].Split('|');
                nNum[1] = (float.Parse(nNum[1]) - float.Parse(Mainload.MenKe_Now[SelectMenkeIndex][6])).ToString();
                Mainload.CityData_now[SceneIndex][0][16] = nNum[0] + "|" + nNum[1] + "|" + nNum[2] + "|" + nNum[3];
            }
            else if (Mainload.MenKe_Now[SelectMenkeIndex][10] == "19")
            {//务农
                string[] nNum = Mainload.CityData_now[SceneIndex][0][16].Split('|');
                nNum[2] = (float.Parse(nNum[2]) - float.Parse(Mainload.MenKe_Now[SelectMenkeIndex][15])).ToString();
                Mainload.CityData_now[SceneIndex][0][16] = nNum[0] + "|" + nNum[1] + "|" + nNum[2] + "|" + nNum[3];
            }
            else if (Mainload.MenKe_Now[SelectMenkeIndex][10] == "20")
            {//挖野菜
                string[] nNum = Mainload.CityData_now[SceneIndex][0][16].Split('|');
                nNum[3] = (float.Parse(nNum[3]) - float.Parse(Mainload.MenKe_Now[SelectMenkeIndex][15])).ToString();
                Mainload.CityData_now[SceneIndex][0][16] = nNum[0] + "|" + nNum[1] + "|" + nNum[2] + "|" + nNum[3];
            }



            if (workIndex == "0")
            {
                // Field 12 is set to "1" on every assignment. Continuing the example, choosing
                // work "1" for a member with field 6 = 4 would then make part 1 go from 5 to 9.
                Mainload.MenKe_Now[SelectMenkeIndex][10] = "17";
                Mainload.MenKe_Now[SelectMenkeIndex][12] = "1";
                string[] nNum = Mainload.CityData_now[SceneIndex][0][16].Split('|');
                nNum[0] = (float.Parse(nNum[0]) + float.Parse(Mainload.MenKe_Now[SelectMenkeIndex][4]) + float.Parse(Mainload.MenKe_Now[SelectMenkeIndex][5])).ToString();
                Mainload.CityData_now[SceneIndex][0][16] = nNum[0] + "|" + nNum[1] + "|" + nNum[2] + "|" + nNum[3];
            }
            else if (workIndex == "1")
            {
                Mainload.MenKe_Now[SelectMenkeIndex][10] = "18";
                Mainload.MenKe_Now[SelectMenkeIndex][12] = "1";
                string[] nNum = Mainload.CityData_now[SceneIndex][0][16].Split('|');
                nNum[1] = (float.Parse(nNum[1]) + float.Parse(Mainload.MenKe_Now[SelectMenkeIndex][6])).ToString();
                Mainload.CityData_now[SceneIndex][0][16] = nNum[0] + "|" + nNum[1] + "|" + nNum[2] + "|" + nNum[3];
            }
            else if (workIndex == "2")
            {
                Mainload.MenKe_Now[SelectMenkeIndex][10] = "19";
                Mainload.MenKe_Now[SelectMenkeIndex][12] = "1";
                string[] nNum = Mainload.CityData_now[SceneIndex][0][16].Split('|');
                nNum[2] = (float.Parse(nNum[2]) + float.Parse(Mainload.MenKe_Now[SelectMenkeIndex][15])).ToString();
                Mainload.CityData_now[SceneIndex][0][16] = nNum[0] + "|" + nNum[1] + "|" + nNum[2] + "|" + nNum[3];
            }
            else if (workIndex == "3")
            {
                Mainload.MenKe_Now[SelectMenkeIndex][10] = "20";
                Mainload.MenKe_Now[SelectMenkeIndex][12] = "1";
                string[] nNum = Mainload.CityData_now[SceneIndex][0][16].Split('|');
                nNum[3] = (float.Parse(nNum[3]) + float.Parse(Mainload.MenKe_Now[SelectMenkeIndex][15])).ToString();
                Mainload.CityData_now[SceneIndex][0][16] = nNum[0] + "|" + nNum[1] + "|" + nNum[2] + "|" + nNum[3];
            }
        }
        else
        {
            // Without a selected member nothing changes and a type-"1" tip entry from row 93 is
            // queued.
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[93][Mainload.SetData[4]] });
        }
    }




    /// <summary>
    /// This method has two modes. While PanelB is active it detaches the member at MemberIndex from
    /// this building: it takes its work contribution off the city total, clears fields 9 and 10,
    /// and redraws both panels' lists. Otherwise it selects that member and disables the button of
    /// its current work.
    /// </summary>
    public void SelectMenke(int MemberIndex)
    {
        if (transform.parent.Find("PanelB").gameObject.activeSelf)
        {
            Mainload.MemberID_Select = "null";
            // Selection is cleared in both sub-cases, so after a removal SetWork shows the
            // no-member tip until another member is selected.
            SelectMenkeIndex = -1;
            if (MemberIndex >= 0)
            {
                if (Mainload.MenKe_Now[MemberIndex][10] == "17")
                {//找矿
                    string[] nNum = Mainload.CityData_now[SceneIndex][0][16].Split('|');
                    nNum[0] = (float.Parse(nNum[0]) - float.Parse(Mainload.MenKe_Now[MemberIndex][4]) - float.Parse(Mainload.MenKe_Now[MemberIndex][5])).ToString();
                    Mainload.CityData_now[SceneIndex][0][16] = nNum[0] + "|" + nNum[1] + "|" + nNum[2] + "|" + nNum[3];
                }
                else if (Mainload.MenKe_Now[MemberIndex][10] == "18")
                {//伐木
                    string[] nNum = Mainload.CityData_now[SceneIndex][0][16].Split('|');
                    nNum[1] = (float.Parse(nNum[1]) - float.Parse(Mainload.MenKe_Now[MemberIndex][6])).ToString();
                    Mainload.CityData_now[SceneIndex][0][16] = nNum[0] + "|" + nNum[1] + "|" + nNum[2] + "|" + nNum[3];
                }
                else if (Mainload.MenKe_Now[MemberIndex][10] == "19")
                {//务农
                    string[] nNum = Mainload.CityData_now[SceneIndex][0][16].Split('|');
                    nNum[2] = (float.Parse(nNum[2]) - float.Parse(Mainload.MenKe_Now[MemberIndex][15])).ToString();
                    Mainload.CityData_now[SceneIndex][0][16] = nNum[0] + "|" + nNum[1] + "|" + nNum[2] + "|" + nNum[3];
                }
                else if (Mainload.MenKe_Now[MemberIndex][10] == "20")
                {//挖野菜
                    string[] nNum = Mainload.CityData_now[SceneIndex][0][16].Split('|');
                    nNum[3] = (float.Parse(nNum[3]) - float.Parse(Mainload.MenKe_Now[MemberIndex][15])).ToString();
                    Mainload.CityData_now[SceneIndex][0][16] = nNum[0] + "|" + nNum[1] + "|" + nNum[2] + "|" + nNum[3];
                }

                // After this the member no longer matches BuildC_ID, so the MemberShow call drops
                // it and may change the building state back to "1".
                Mainload.MenKe_Now[MemberIndex][9] = "0|" + "null" + "|" + "null";
                Mainload.MenKe_Now[MemberIndex][10] = "0";
                MemberShow();
                transform.parent.Find("PanelB").GetComponent<H_MinJuPanelB>().MemberShow();
            }
        }
        else
        {
            // An index of -1 enables all four buttons and leaves MemberID_Select unchanged.
            SelectMenkeIndex = MemberIndex;
            transform.Find("2").Find("AllWork").Find("0").Find("SelectBT").GetComponent<Button>().interactable = true;
            transform.Find("2").Find("AllWork").Find("1").Find("SelectBT").GetComponent<Button>().interactable = true;
            transform.Find("2").Find("AllWork").Find("2").Find("SelectBT").GetComponent<Button>().interactable = true;
            transform.Find("2").Find("AllWork").Find("3").Find("SelectBT").GetComponent<Button>().interactable = true;
            if (SelectMenkeIndex >= 0)
            {
                Mainload.MemberID_Select = Mainload.MenKe_Now[SelectMenkeIndex][0];
                if (Mainload.MenKe_Now[SelectMenkeIndex][10] == "17")
                {//找矿
                    transform.Find("2").Find("AllWork").Find("0").Find("SelectBT").GetComponent<Button>().interactable = false;
                }
                else if (Mainload.MenKe_Now[SelectMenkeIndex][10] == "18")
                {//伐木
                    transform.Find("2").Find("AllWork").Find("1").Find("SelectBT").GetComponent<Button>().interactable = false;
                }
                else if (Mainload.MenKe_Now[SelectMenkeIndex][10] == "19")
                {//务农
                    transform.Find("2").Find("AllWork").Find("2").Find("SelectBT").GetComponent<Button>().interactable = false;
                }
                else if (Mainload.MenKe_Now[SelectMenkeIndex][10] == "20")
                {//挖野菜
                    transform.Find("2").Find("AllWork").Find("3").Find("SelectBT").GetComponent<Button>().interactable = false;
                }
            }
        }
    }

    /// <summary>
    /// Same selection step as SelectMenke's normal branch but without the PanelB check, so it never
    /// removes a member.
    /// </summary>
    public void NewSelectMenke(int MemberIndex)
    {
        SelectMenkeIndex = MemberIndex;
        transform.Find("2").Find("AllWork").Find("0").Find("SelectBT").GetComponent<Button>().interactable = true;
        transform.Find("2").Find("AllWork").Find("1").Find("SelectBT").GetComponent<Button>().interactable = true;
        transform.Find("2").Find("AllWork").Find("2").Find("SelectBT").GetComponent<Button>().interactable = true;
        transform.Find("2").Find("AllWork").Find("3").Find("SelectBT").GetComponent<Button>().interactable = true;
        if (SelectMenkeIndex >= 0)
        {
            Mainload.MemberID_Select = Mainload.MenKe_Now[SelectMenkeIndex][0];
            if (Mainload.MenKe_Now[SelectMenkeIndex][10] == "17")
            {//找矿
                transform.Find("2").Find("AllWork").Find("0").Find("SelectBT").GetComponent<Button>().interactable = false;
            }
            else if (Mainload.MenKe_Now[SelectMenkeIndex][10] == "18")
            {//伐木
                transform.Find("2").Find("AllWork").Find("1").Find("SelectBT").GetComponent<Button>().interactable = false;
            }
            else if (Mainload.MenKe_Now[SelectMenkeIndex][10] == "19")
            {//务农
                transform.Find("2").Find("AllWork").Find("2").Find("SelectBT").GetComponent<Button>().interactable = false;
            }
            else if (Mainload.MenKe_Now[SelectMenkeIndex][10] == "20")
            {//挖野菜
                transform.Find("2").Find("AllWork").Find("3").Find("SelectBT").GetComponent<Button>().interactable = false;
            }
        }
    }




    private void BuyBT()
    {
        // Field 17 of the city record counts purchases of this kind; it must stay below the
        // per-city maximum before coins are checked.
        if (int.Parse(Mainload.CityData_now[SceneIndex][0][17]) < FormulaData.MinjuNumMaxPerCity())
        {
            if (FormulaData.GetCoinsNum() >= BuyMunjuCost)
            {
                // The purchase passes part 11 of the type's field 7 to FamilyLvSW, and SelectB
                // passes the negated value, so a buy followed by that option cancels out.
                FormulaData.FamilyLvSW(int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_c[Mainload.BuildIndex_click][1])][7].Split('|')[11]));
                Mainload.CityData_now[SceneIndex][0][17] = (int.Parse(Mainload.CityData_now[SceneIndex][0][17]) + 1).ToString();
                FormulaData.ChangeCoins(-BuyMunjuCost);
                Mainload.BuildInto_c[Mainload.BuildIndex_click][5] = "1";
                // With the state now "1", the redraw switches straight to the post-purchase
                // section.
                OnEnableShow();
            }
            else
            {
                // Row 8 is the tip for too few coins; row 94 below is the one for the per-city
                // limit. In both cases nothing is spent.
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[94][Mainload.SetData[4]] });
        }
    }

    private void AddBT()
    {
        // Clears the selection before PanelB opens. While PanelB stays open, SelectMenke calls
        // remove members instead of selecting them.
        SelectMenke(-1);
        transform.parent.Find("PanelB").gameObject.SetActive(true);
    }


    private void SelectA()
    {
        // Shows the member section without touching the state; MemberShow then sets it to "2" or
        // "1" from the actual members.
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.Find("0").gameObject.SetActive(false);
        transform.Find("1").gameObject.SetActive(false);
        transform.Find("2").gameObject.SetActive(true);
        transform.Find("3").gameObject.SetActive(false);
        transform.Find("4").gameObject.SetActive(false);
        MemberShow();
        Invoke("SelectMemberdeffut", 0.1f);
    }
    /// <summary>
    /// Reverses BuyBT: it undoes the FamilyLvSW change, lowers the city count, refunds the current
    /// BuyMunjuCost, sets the state back to "0" and queues tip 13 with the amount in place of "@".
    /// </summary>
    private void SelectB()
    {
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        FormulaData.FamilyLvSW(-int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_c[Mainload.BuildIndex_click][1])][7].Split('|')[11]));
        Mainload.CityData_now[SceneIndex][0][17] = (int.Parse(Mainload.CityData_now[SceneIndex][0][17]) - 1).ToString();
        FormulaData.ChangeCoins(BuyMunjuCost);
        Mainload.BuildInto_c[Mainload.BuildIndex_click][5] = "0";
        Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@", BuyMunjuCost.ToString()) });
        transform.Find("0").gameObject.SetActive(true);
        transform.Find("1").gameObject.SetActive(false);
        transform.Find("2").gameObject.SetActive(false);
        transform.Find("3").gameObject.SetActive(false);
        transform.Find("4").gameObject.SetActive(false);
        Mainload.isHMinJuPanelOpen = false;
        OnEnableShow();
    }

    private void Select4_A()
    {
        // Takes the value stored in the building's field 7 off the city's field 21, then zeroes
        // field 7. A second call would therefore subtract nothing.
        Mainload.CityData_now[SceneIndex][0][21] = (int.Parse(Mainload.CityData_now[SceneIndex][0][21]) - int.Parse(Mainload.BuildInto_c[Mainload.BuildIndex_click][7])).ToString();
        Mainload.BuildInto_c[Mainload.BuildIndex_click][5] = "1";
        Mainload.BuildInto_c[Mainload.BuildIndex_click][7] = "0";
        Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[269][Mainload.SetData[4]] });
        transform.Find("0").gameObject.SetActive(false);
        transform.Find("1").gameObject.SetActive(true);
        transform.Find("2").gameObject.SetActive(false);
        transform.Find("3").gameObject.SetActive(false);
        transform.Find("4").gameObject.SetActive(false);
        // With the state at "1", this redraw also rebuilds the icon in section "1".
        OnEnableShow();
    }

    private void Select4_B()
    {
        // PanelC gets ShowID 1 here and 0 from SelectC; the ID is set before activation so it is
        // already in place when PanelC enables.
        transform.parent.Find("PanelC").GetComponent<H_MinJuPanelC>().ShowID = 1;
        transform.parent.Find("PanelC").gameObject.SetActive(true);
    }

    private void SelectC()
    {
        transform.parent.Find("PanelC").GetComponent<H_MinJuPanelC>().ShowID = 0;
        transform.parent.Find("PanelC").gameObject.SetActive(true);
    }


    /// <summary>
    /// Only PanelB is hidden and the open flag cleared; this panel's own active state is not
    /// changed here.
    /// </summary>
    private void CloseBT()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        Mainload.isHMinJuPanelOpen = false;
    }

}
