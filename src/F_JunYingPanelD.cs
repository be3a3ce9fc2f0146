/*
 * Runs a Unity panel where the player picks amounts of five stock items (item IDs 31, 32, 33, 36
 * and 37) and commits them with DaZao_BT. Each commit raises two rates stored on the selected
 * JunYing_now entry: items 31 to 33 feed column 5 and items 36 and 37 feed column 6. Every time
 * the panel is enabled it re-reads the stock ceilings and rates from the shared Mainload state, so
 * the chosen amounts never carry over between openings. The plus and minus buttons work by single
 * click or by long press (polled in FixedUpdate), and the input fields are clamped to the stock.
 * An optional assigned member, found by MemberClass_GJ and MemberID_GJ, adds a skill bonus to the
 * gain and is charged TiliCost[0] after each commit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class F_JunYingPanelD : MonoBehaviour
{
    /// <summary>
    /// Step size for the plus and minus buttons, used both on a single click and on each long-press
    /// repeat.
    /// </summary>
    private int PerAdd = 100;


    /// <summary>
    /// Chooses which list GJShow searches for the assigned member: 0 for Member_now, 1 for
    /// Member_qu, 2 for MenKe_Now. Any other value (InitData sets -1) leaves the slot empty and the
    /// bonus at 0.
    /// </summary>
    public int MemberClass_GJ;

    /// <summary>
    /// Compared with column 0 of the list entries chosen by MemberClass_GJ.
    /// </summary>
    public string MemberID_GJ;




    /// <summary>
    /// Index into JunYing_now, parsed from the second '|' field of Mainload.SceneID in
    /// OnEnableData.
    /// </summary>
    private int SceneIndex;

    /// <summary>
    /// Copies of columns 6 and 5 of the selected JunYing_now entry, taken on enable and after each
    /// commit. They are only used for display in BiliShow.
    /// </summary>
    private float Bili_GaoJi;
    private float Bili_Diji;


    /// <summary>
    /// Counts FixedUpdate steps between long-press repeats. It is parked at 10000 while no button
    /// is held, so the first step of a new hold fires at once as long as ButtonLongDownCD is not
    /// above 10000.
    /// </summary>
    private int CD_Now;


    /// <summary>
    /// Amounts chosen for each item, kept between 0 and the matching Max by the input handlers and
    /// the buttons. They are reset to 0 on every enable and after every commit.
    /// </summary>
    private int KuangA_Num_Now;
    private int KuangB_Num_Now;
    private int KuangC_Num_Now;
    private int KuangD_Num_Now;
    private int KuangE_Num_Now;


    /// <summary>
    /// Stock of items 31, 32, 33, 36 and 37 read from Prop_have. A value stays 0 when the item has
    /// no entry.
    /// </summary>
    private int KuangA_Num_Max;
    private int KuangB_Num_Max;
    private int KuangC_Num_Max;
    private int KuangD_Num_Max;
    private int KuangE_Num_Max;



    /// <summary>
    /// Skill value of the assigned member. It is added as SkillNum_Gong*10 to the base factor 50 in
    /// DaZao_BT and stays 0 when no member qualifies.
    /// </summary>
    private int SkillNum_Gong;







    /// <summary>
    /// Prefab loaded once from Resources and cloned by GJShow to fill the member slot.
    /// </summary>
    private GameObject PerMemberA;
    private void Awake()
    {
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }
    /// <summary>
    /// On the first activation Unity runs OnEnable before Start, so the first OnEnableShow and
    /// GJShow happen before InitData sets MemberClass_GJ to -1. The listeners are added only once
    /// here, while data and display refresh in OnEnable.
    /// </summary>
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("DaZao_BT").GetComponent<Button>().onClick.AddListener(DaZao_BT);
        transform.Find("AllSelectBT").GetComponent<Button>().onClick.AddListener(AllSelectBT);

        transform.Find("GJAnPaiBT").GetComponent<Button>().onClick.AddListener(GJAnPaiBT);




        InitData();
        initShow();

        InitSize();
    }
    /// <summary>
    /// Runs on every activation, so reopening the panel re-reads stock, rates and the member slot.
    /// Data has to be loaded before the show calls read it.
    /// </summary>
    void OnEnable()
    {

        OnEnableData();
        OnEnableShow();
    }

    /// <summary>
    /// Long-press repeat is timed in fixed steps, so the repeat rate follows the physics step and
    /// not the frame rate.
    /// </summary>
    void FixedUpdate()
    {
        UpdateAddRemoveBT();
    }

    void InitData()
    {



        // -1 matches none of the branches in GJShow, so the member slot stays empty.
        MemberClass_GJ = -1;

        // The literal text "null" is stored here, not a null reference.
        MemberID_GJ = "null";
    }

    void initShow()
    {
        // All text tables take Mainload.SetData[4] as the column index, so the labels follow that
        // setting.
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1540][Mainload.SetData[4]];
        transform.Find("NumA").Find("TipA").GetComponent<Text>().text = AllText.Text_AllProp[31][Mainload.SetData[4]];
        transform.Find("NumB").Find("TipA").GetComponent<Text>().text = AllText.Text_AllProp[32][Mainload.SetData[4]];
        transform.Find("NumC").Find("TipA").GetComponent<Text>().text = AllText.Text_AllProp[33][Mainload.SetData[4]];
        transform.Find("NumD").Find("TipA").GetComponent<Text>().text = AllText.Text_AllProp[36][Mainload.SetData[4]];
        transform.Find("NumE").Find("TipA").GetComponent<Text>().text = AllText.Text_AllProp[37][Mainload.SetData[4]];
        transform.Find("DaZao_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1552][Mainload.SetData[4]];
        transform.Find("AllSelectBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[158][Mainload.SetData[4]];



        
        transform.Find("GJTipA").GetComponent<Text>().text = AllText.Text_UIA[1601][Mainload.SetData[4]];
        transform.Find("GJTipB").GetComponent<Text>().text = AllText.Text_UIA[1602][Mainload.SetData[4]];

    }


    void InitSize()
    {
        // Font sizes for the two tip texts depend on whether SetData[4] is 0.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("GJTipA").GetComponent<Text>().fontSize = 18;
            transform.Find("GJTipB").GetComponent<Text>().fontSize = 16;
        }
        else
        {
            transform.Find("GJTipA").GetComponent<Text>().fontSize = 14;
            transform.Find("GJTipB").GetComponent<Text>().fontSize = 15;
        }

    }









    void OnEnableData()
    {
        CD_Now = 10000;
        // Takes the part after the first '|'. For example "a|3" gives 3. int.Parse throws if there
        // is no '|' or the part is not a number.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);





        // Chosen amounts start at 0 on each enable, so a closed and reopened panel forgets the
        // previous choice.
        KuangA_Num_Now = 0;
        KuangB_Num_Now = 0;
        KuangC_Num_Now = 0;
        KuangD_Num_Now = 0;
        KuangE_Num_Now = 0;


        KuangA_Num_Max = 0;
        KuangB_Num_Max = 0;
        KuangC_Num_Max = 0;
        KuangD_Num_Max = 0;
        KuangE_Num_Max = 0;
        // If an item ID appears in more than one Prop_have entry, only the last entry's count is
        // used as the ceiling.
        for (int a = 0; a < Mainload.Prop_have.Count; a++)
        {
            if (Mainload.Prop_have[a][0] == "31")
            {
                KuangA_Num_Max = int.Parse(Mainload.Prop_have[a][1]);
            }
            else if (Mainload.Prop_have[a][0] == "32")
            {
                KuangB_Num_Max = int.Parse(Mainload.Prop_have[a][1]);
            }
            else if (Mainload.Prop_have[a][0] == "33")
            {
                KuangC_Num_Max = int.Parse(Mainload.Prop_have[a][1]);
            }
            else if (Mainload.Prop_have[a][0] == "36")
            {
                KuangD_Num_Max = int.Parse(Mainload.Prop_have[a][1]);
            }
            else if (Mainload.Prop_have[a][0] == "37")
            {
                KuangE_Num_Max = int.Parse(Mainload.Prop_have[a][1]);
            }

        }



        // Columns 5 and 6 of the JunYing_now entry selected by SceneIndex and DiXingIndex_click
        // hold the two rates. DaZao_BT adds to the same columns.
        Bili_Diji = float.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][5]);
        Bili_GaoJi = float.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][6]);



    }

    void OnEnableShow()
    {
        // Passing false redraws the member slot without charging the member.
        GJShow(false);



        BiliShow();
        KuangAshow();
        KuangBshow();
        KuangCshow();
        KuangDshow();
        KuangEshow();
    }


    /// <summary>
    /// Rebuilds the member slot. It resets the bonus and the button label, then searches the list
    /// chosen by MemberClass_GJ for MemberID_GJ. With isAct true it first deducts TiliCost[0] from
    /// the member's stamina column. The member is shown and its skill is used only if the stamina
    /// left is at least TiliCost[0]. The method returns after the first ID match in every case.
    /// </summary>
    void GJShow(bool isAct)
    {
        // Starts from no bonus. Only a qualifying member sets it again further down.
        SkillNum_Gong = 0;
        transform.Find("GJTipA").gameObject.SetActive(true);
        transform.Find("GJAnPaiBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[209][Mainload.SetData[4]];

        // Destroy is deferred to the end of the frame, so childCount does not drop during this
        // loop and every old child is removed.
        for (int i = 0; i < transform.Find("GJShow").childCount; i++)
        {
            Destroy(transform.Find("GJShow").GetChild(i).gameObject);
        }


        // The three branches share one pattern and differ only in the list and columns: stamina
        // 30, skill 33 and ShowId 15 for Member_now; 20, 23 and 7 for Member_qu; 19, 16 and 96 for
        // MenKe_Now.
        if (MemberClass_GJ == 0)
        {
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                if (MemberID_GJ == Mainload.Member_now[i][0])
                {
                    if (isAct)
                    {
                        // The charge happens only when isAct is true, and DaZao_BT passes true
                        // only after a successful commit. Each commit therefore charges the
                        // assigned member once.
                        Mainload.Member_now[i][30] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_now[i][30], (-Mainload.TiliCost[0]).ToString(), false);
                    }


                    // This checks the value after any deduction. A member who cannot afford
                    // another TiliCost[0] stays unshown and gives no bonus.
                    if (int.Parse(Mainload.Member_now[i][30]) >= Mainload.TiliCost[0])
                    {
                        SkillNum_Gong = int.Parse(Mainload.Member_now[i][33]);
                        transform.Find("GJAnPaiBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1448][Mainload.SetData[4]];
                        transform.Find("GJTipA").gameObject.SetActive(false);


                        // The clone is named after the member's index in the list, and ShowId
                        // tells PerMemberBT which list that index belongs to.
                        GameObject LotsA = Instantiate(PerMemberA);
                        LotsA.name = i.ToString();
                        LotsA.transform.GetComponent<PerMemberBT>().ShowId = 15;
                        LotsA.transform.SetParent(transform.Find("GJShow"));
                        LotsA.transform.localScale = new Vector3(1, 1, 1);
                        LotsA.transform.localPosition = new Vector3(0, 0, 0);
                        return;
                    }
                    // A matched member without enough stamina ends the search with the slot empty
                    // and SkillNum_Gong at 0.
                    return;

                }
            }
        }
        else if (MemberClass_GJ == 1)
        {
            for (int i = 0; i < Mainload.Member_qu.Count; i++)
            {
                if (MemberID_GJ == Mainload.Member_qu[i][0])
                {
                    if (isAct)
                    {
                        Mainload.Member_qu[i][20] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_qu[i][20], (-Mainload.TiliCost[0]).ToString(), false);
                    }


                    if (int.Parse(Mainload.Member_qu[i][20]) >= Mainload.TiliCost[0])
                    {
                        SkillNum_Gong = int.Parse(Mainload.Member_qu[i][23]);
                        transform.Find("GJAnPaiBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1448][Mainload.SetData[4]];
                        transform.Find("GJTipA").gameObject.SetActive(false);


                        GameObject LotsB = Instantiate(PerMemberA);
                        LotsB.name = i.ToString();
                        LotsB.transform.GetComponent<PerMemberBT>().ShowId = 7;
                        LotsB.transform.SetParent(transform.Find("GJShow"));
                        LotsB.transform.localScale = new Vector3(1, 1, 1);
                        LotsB.transform.localPosition = new Vector3(0, 0, 0);
                        return;
                    }
                    return;

                }
            }
        }
        else if (MemberClass_GJ == 2)
        {
            for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
            {
                if (MemberID_GJ == Mainload.MenKe_Now[i][0])
                {
                    if (isAct)
                    {
                        Mainload.MenKe_Now[i][19] = FormulaData.YiBaiNumChange_Zheng(Mainload.MenKe_Now[i][19], (-Mainload.TiliCost[0]).ToString(), false);
                    }


                    if (int.Parse(Mainload.MenKe_Now[i][19]) >= Mainload.TiliCost[0])
                    {
                        SkillNum_Gong = int.Parse(Mainload.MenKe_Now[i][16]);
                        transform.Find("GJAnPaiBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1448][Mainload.SetData[4]];
                        transform.Find("GJTipA").gameObject.SetActive(false);

                        GameObject LotsC = Instantiate(PerMemberA);
                        LotsC.name = i.ToString();
                        LotsC.transform.GetComponent<PerMemberBT>().ShowId = 96;
                        LotsC.transform.SetParent(transform.Find("GJShow"));
                        LotsC.transform.localScale = new Vector3(1, 1, 1);
                        LotsC.transform.localPosition = new Vector3(0, 0, 0);
                        return;
                    }
                    return;

                }
            }
        }
    }





    void BiliShow()
    {
        // Fills the "@" placeholder in each template with the rate at one decimal. For example
        // 12.345 shows as 12.3.
        transform.Find("WeaponNumA").GetComponent<Text>().text = AllText.Text_UIA[1550][Mainload.SetData[4]].Replace("@", Bili_Diji.ToString("f1"));

        transform.Find("WeaponNumB").GetComponent<Text>().text = AllText.Text_UIA[1551][Mainload.SetData[4]].Replace("@", Bili_GaoJi.ToString("f1"));

        
    }

    /// <summary>
    /// Checks the ten buttons in a fixed order and serves only the first one that is held. After a
    /// repeat fires, the counter restarts at 0, so the next repeat comes after ButtonLongDownCD
    /// further steps.
    /// </summary>
    void UpdateAddRemoveBT()
    {
        if (transform.Find("R1_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                R1_BT();
            }
        }
        else if (transform.Find("A1_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                A1_BT();
            }
        }
        else if (transform.Find("R2_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                R2_BT();
            }
        }
        else if (transform.Find("A2_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                A2_BT();
            }
        }
        else if (transform.Find("R3_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                R3_BT();
            }
        }
        else if (transform.Find("A3_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                A3_BT();
            }
        }
        else if (transform.Find("R4_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                R4_BT();
            }
        }
        else if (transform.Find("A4_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                A4_BT();
            }
        }
        else if (transform.Find("R5_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                R5_BT();
            }
        }
        else if (transform.Find("A5_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                A5_BT();
            }
        }
        else
        {
            // No button is held, so the counter is parked high and the next press fires on its
            // first step.
            CD_Now = 10000;
        }
    }




    /// <summary>
    /// Writes the amount back into the input field. Any clamping done by the handlers therefore
    /// always shows in the field.
    /// </summary>
    void KuangAshow()
    {
        transform.Find("NumA").Find("Num").GetComponent<InputField>().text = KuangA_Num_Now.ToString();
        transform.Find("NumA").Find("LastNum").GetComponent<Text>().text = "(" + FormulaData.NumShow(KuangA_Num_Max) + ")";
        // Moves the stock label right by 10 units per digit of the current amount. For example 250
        // has three digits and gives an offset of 30.
        transform.Find("NumA").Find("LastNum").localPosition = transform.Find("NumA").Find("Num").localPosition + new Vector3(KuangA_Num_Now.ToString().Length * 10, 0, 0);
    }
    void KuangBshow()
    {
        transform.Find("NumB").Find("Num").GetComponent<InputField>().text = KuangB_Num_Now.ToString();
        transform.Find("NumB").Find("LastNum").GetComponent<Text>().text = "(" + FormulaData.NumShow(KuangB_Num_Max) + ")";
        transform.Find("NumB").Find("LastNum").localPosition = transform.Find("NumB").Find("Num").localPosition + new Vector3(KuangB_Num_Now.ToString().Length * 10, 0, 0);
    }
    void KuangCshow()
    {
        transform.Find("NumC").Find("Num").GetComponent<InputField>().text = KuangC_Num_Now.ToString();
        transform.Find("NumC").Find("LastNum").GetComponent<Text>().text = "(" + FormulaData.NumShow(KuangC_Num_Max) + ")";
        transform.Find("NumC").Find("LastNum").localPosition = transform.Find("NumC").Find("Num").localPosition + new Vector3(KuangC_Num_Now.ToString().Length * 10, 0, 0);
    }
    void KuangDshow()
    {
        transform.Find("NumD").Find("Num").GetComponent<InputField>().text = KuangD_Num_Now.ToString();
        transform.Find("NumD").Find("LastNum").GetComponent<Text>().text = "(" + FormulaData.NumShow(KuangD_Num_Max) + ")";
        transform.Find("NumD").Find("LastNum").localPosition = transform.Find("NumD").Find("Num").localPosition + new Vector3(KuangD_Num_Now.ToString().Length * 10, 0, 0);
    }
    void KuangEshow()
    {
        transform.Find("NumE").Find("Num").GetComponent<InputField>().text = KuangE_Num_Now.ToString();
        transform.Find("NumE").Find("LastNum").GetComponent<Text>().text = "(" + FormulaData.NumShow(KuangE_Num_Max) + ")";
        transform.Find("NumE").Find("LastNum").localPosition = transform.Find("NumE").Find("Num").localPosition + new Vector3(KuangE_Num_Now.ToString().Length * 10, 0, 0);
    }






    public void InputA()
    {
        // Empty text counts as 0. Text that is not an integer, such as a lone minus sign or a number
        // beyond the int range, counts as negative when it starts with "-" and as above the stock
        // otherwise. Negative values fall to 0 and values above the stock are clamped to it, which
        // keeps 0 <= amount <= maximum.
        if (transform.Find("NumA").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("NumA").Find("Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= KuangA_Num_Max)
                {
                    KuangA_Num_Now = inputValue;
                }
                else
                {
                    KuangA_Num_Now = KuangA_Num_Max;
                    transform.Find("NumA").Find("Num").GetComponent<InputField>().text = KuangA_Num_Now.ToString();
                }
            }
            else
            {
                KuangA_Num_Now = 0;
            }
        }
        else
        {
            KuangA_Num_Now = 0;
        }
        KuangAshow();
    }
    /// <summary>
    /// Same clamping as InputA, for item 32 and the NumB field.
    /// </summary>
    public void InputB()
    {
        if (transform.Find("NumB").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("NumB").Find("Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= KuangB_Num_Max)
                {
                    KuangB_Num_Now = inputValue;
                }
                else
                {
                    KuangB_Num_Now = KuangB_Num_Max;
                    transform.Find("NumB").Find("Num").GetComponent<InputField>().text = KuangB_Num_Now.ToString();
                }
            }
            else
            {
                KuangB_Num_Now = 0;
            }
        }
        else
        {
            KuangB_Num_Now = 0;
        }
        KuangBshow();
    }
    /// <summary>
    /// Same clamping as InputA, for item 33 and the NumC field.
    /// </summary>
    public void InputC()
    {
        if (transform.Find("NumC").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("NumC").Find("Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= KuangC_Num_Max)
                {
                    KuangC_Num_Now = inputValue;
                }
                else
                {
                    KuangC_Num_Now = KuangC_Num_Max;
                    transform.Find("NumC").Find("Num").GetComponent<InputField>().text = KuangC_Num_Now.ToString();
                }
            }
            else
            {
                KuangC_Num_Now = 0;
            }
        }
        else
        {
            KuangC_Num_Now = 0;
        }
        KuangCshow();
    }
    /// <summary>
    /// Same clamping as InputA, for item 36 and the NumD field.
    /// </summary>
    public void InputD()
    {
        if (transform.Find("NumD").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("NumD").Find("Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= KuangD_Num_Max)
                {
                    KuangD_Num_Now = inputValue;
                }
                else
                {
                    KuangD_Num_Now = KuangD_Num_Max;
                    transform.Find("NumD").Find("Num").GetComponent<InputField>().text = KuangD_Num_Now.ToString();
                }
            }
            else
            {
                KuangD_Num_Now = 0;
            }
        }
        else
        {
            KuangD_Num_Now = 0;
        }
        KuangDshow();
    }
    /// <summary>
    /// Same clamping as InputA, for item 37. On overflow the field text is not written here;
    /// KuangEshow writes the clamped amount back.
    /// </summary>
    public void InputE()
    {
        if (transform.Find("NumE").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("NumE").Find("Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= KuangE_Num_Max)
                {
                    KuangE_Num_Now = inputValue;
                }
                else
                {
                    KuangE_Num_Now = KuangE_Num_Max;
                }
            }
            else
            {
                KuangE_Num_Now = 0;
            }
        }
        else
        {
            KuangE_Num_Now = 0;
        }
        KuangEshow();
    }





    /// <summary>
    /// Lowers the amount by PerAdd and never below 0. For example 40 becomes 0. At 0 it queues tip
    /// 4 instead of changing anything.
    /// </summary>
    void R1_BT()
    {
        if ((KuangA_Num_Now > 0))
        {
            KuangA_Num_Now -= PerAdd;
            if (KuangA_Num_Now < 0)
            {
                KuangA_Num_Now = 0;
            }
            KuangAshow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Raises the amount by PerAdd but never above the stock. With stock 250: 100 becomes 200, then
    /// 200 becomes 250 through the second branch, then a third press queues tip 15. With stock 0
    /// both conditions fail, so only the tip appears.
    /// </summary>
    void A1_BT()
    {
        if (KuangA_Num_Now < KuangA_Num_Max - PerAdd)
        {
            KuangA_Num_Now += PerAdd;

            KuangAshow();

        }
        else if ((KuangA_Num_Now >= KuangA_Num_Max - PerAdd) && (KuangA_Num_Now < KuangA_Num_Max))
        {
            KuangA_Num_Now = KuangA_Num_Max;

            KuangAshow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Same as R1_BT for item 32.
    /// </summary>
    void R2_BT()
    {
        if ((KuangB_Num_Now > 0))
        {
            KuangB_Num_Now -= PerAdd;
            if (KuangB_Num_Now < 0)
            {
                KuangB_Num_Now = 0;
            }
            KuangBshow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Same as A1_BT for item 32.
    /// </summary>
    void A2_BT()
    {
        if (KuangB_Num_Now < KuangB_Num_Max - PerAdd)
        {
            KuangB_Num_Now += PerAdd;

            KuangBshow();
        }
        else if ((KuangB_Num_Now >= KuangB_Num_Max - PerAdd) && (KuangB_Num_Now < KuangB_Num_Max))
        {
            KuangB_Num_Now = KuangB_Num_Max;

            KuangBshow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Same as R1_BT for item 33.
    /// </summary>
    void R3_BT()
    {
        if ((KuangC_Num_Now > 0))
        {
            KuangC_Num_Now -= PerAdd;
            if (KuangC_Num_Now < 0)
            {
                KuangC_Num_Now = 0;
            }
            KuangCshow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Same as A1_BT for item 33.
    /// </summary>
    void A3_BT()
    {
        if (KuangC_Num_Now < KuangC_Num_Max - PerAdd)
        {
            KuangC_Num_Now += PerAdd;

            KuangCshow();
        }
        else if ((KuangC_Num_Now >= KuangC_Num_Max - PerAdd) && (KuangC_Num_Now < KuangC_Num_Max))
        {
            KuangC_Num_Now = KuangC_Num_Max;

            KuangCshow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Same as R1_BT for item 36.
    /// </summary>
    void R4_BT()
    {
        if ((KuangD_Num_Now > 0))
        {
            KuangD_Num_Now -= PerAdd;
            if (KuangD_Num_Now < 0)
            {
                KuangD_Num_Now = 0;
            }
            KuangDshow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Same as A1_BT for item 36.
    /// </summary>
    void A4_BT()
    {
        if (KuangD_Num_Now < KuangD_Num_Max - PerAdd)
        {
            KuangD_Num_Now += PerAdd;

            KuangDshow();

        }
        else if ((KuangD_Num_Now >= KuangD_Num_Max - PerAdd) && (KuangD_Num_Now < KuangD_Num_Max))
        {
            KuangD_Num_Now = KuangD_Num_Max;

            KuangDshow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Same as R1_BT for item 37.
    /// </summary>
    void R5_BT()
    {
        if ((KuangE_Num_Now > 0))
        {
            KuangE_Num_Now -= PerAdd;
            if (KuangE_Num_Now < 0)
            {
                KuangE_Num_Now = 0;
            }
            KuangEshow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Same as A1_BT for item 37.
    /// </summary>
    void A5_BT()
    {
        if (KuangE_Num_Now < KuangE_Num_Max - PerAdd)
        {
            KuangE_Num_Now += PerAdd;

            KuangEshow();
        }
        else if ((KuangE_Num_Now >= KuangE_Num_Max - PerAdd) && (KuangE_Num_Now < KuangE_Num_Max))
        {
            KuangE_Num_Now = KuangE_Num_Max;

            KuangEshow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
        }
    }





    /// <summary>
    /// Selects the whole stock of all five items and redraws each row.
    /// </summary>
    void AllSelectBT()
    {
        KuangA_Num_Now = KuangA_Num_Max;
        KuangB_Num_Now = KuangB_Num_Max;
        KuangC_Num_Now = KuangC_Num_Max;
        KuangD_Num_Now = KuangD_Num_Max;
        KuangE_Num_Now = KuangE_Num_Max;

        KuangAshow();
        KuangBshow();
        KuangCshow();
        KuangDshow();
        KuangEshow();
    }




    /// <summary>
    /// Commits the chosen amounts. It computes both gains, takes the items out of Prop_have, adds
    /// the total amount to FamilyData[5], adds the gains to columns 5 and 6, reloads the panel,
    /// refreshes PanelA and finally charges the assigned member.
    /// </summary>
    void DaZao_BT()
    {
        // Column 2 of the entry is the divisor in both gain formulas. Requiring it to be above 0
        // also keeps the division away from zero and from negative results.
        if (float.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2]) > 0)
        {
            // Nothing is chosen, so tip 1 is queued and no state changes.
            if (KuangA_Num_Now + KuangB_Num_Now + KuangC_Num_Now + KuangD_Num_Now + KuangE_Num_Now > 0)
            {

                // Gain = amount × (50 + skill × 10) / column 2, computed in float. For example
                // items 31 + 33 = 300, skill 2 and column 2 = 1000 give 300 × 70 / 1000 = 21 for
                // column 5. Both gains use SkillNum_Gong from before this commit's charge.
                float  Bili_GaojiGet = (float)(KuangD_Num_Now + KuangE_Num_Now) * (50 +SkillNum_Gong*10) / float.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2]);
                float Bili_DijiGet = (float)(KuangA_Num_Now + KuangB_Num_Now + KuangC_Num_Now) * (50 + SkillNum_Gong * 10) / float.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2]);



                // Subtracts each chosen amount from its item's entry and removes any entry that
                // drops to 0 or below.
                for (int a = 0; a < Mainload.Prop_have.Count; a++)
                {
                    if (Mainload.Prop_have[a][0] == "31")
                    {
                        Mainload.Prop_have[a][1] = (int.Parse(Mainload.Prop_have[a][1]) - KuangA_Num_Now).ToString();

                        if (int.Parse(Mainload.Prop_have[a][1]) <= 0)
                        {
                            Mainload.Prop_have.RemoveAt(a);
                            // RemoveAt shifts later entries down one place, so the index is
                            // stepped back to check the entry that moved into this slot.
                            a--;
                        }
                    }
                    else if (Mainload.Prop_have[a][0] == "32")
                    {
                        Mainload.Prop_have[a][1] = (int.Parse(Mainload.Prop_have[a][1]) - KuangB_Num_Now).ToString();

                        if (int.Parse(Mainload.Prop_have[a][1]) <= 0)
                        {
                            Mainload.Prop_have.RemoveAt(a);
                            a--;
                        }
                    }
                    else if (Mainload.Prop_have[a][0] == "33")
                    {
                        Mainload.Prop_have[a][1] = (int.Parse(Mainload.Prop_have[a][1]) - KuangC_Num_Now).ToString();

                        if (int.Parse(Mainload.Prop_have[a][1]) <= 0)
                        {
                            Mainload.Prop_have.RemoveAt(a);
                            a--;
                        }
                    }
                    else if (Mainload.Prop_have[a][0] == "36")
                    {
                        Mainload.Prop_have[a][1] = (int.Parse(Mainload.Prop_have[a][1]) - KuangD_Num_Now).ToString();

                        if (int.Parse(Mainload.Prop_have[a][1]) <= 0)
                        {
                            Mainload.Prop_have.RemoveAt(a);
                            a--;
                        }
                    }
                    else if (Mainload.Prop_have[a][0] == "37")
                    {
                        Mainload.Prop_have[a][1] = (int.Parse(Mainload.Prop_have[a][1]) - KuangE_Num_Now).ToString();

                        if (int.Parse(Mainload.Prop_have[a][1]) <= 0)
                        {
                            Mainload.Prop_have.RemoveAt(a);
                            a--;
                        }
                    }



                }

                // Adds the total amount used across all five items to FamilyData[5].
                Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + KuangA_Num_Now + KuangB_Num_Now + KuangC_Num_Now + KuangD_Num_Now + KuangE_Num_Now).ToString();




                // A gain is written and reported only when it is positive. The tip shows it with
                // two decimals, for example 21.00.
                if (Bili_DijiGet > 0)
                {
                    Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][5] = (float.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][5]) + Bili_DijiGet).ToString();
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[341][Mainload.SetData[4]].Replace("@", Bili_DijiGet.ToString("f2")) });
                }
                if (Bili_GaojiGet > 0)
                {
                    Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][6] = (float.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][6]) + Bili_GaojiGet).ToString();
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[342][Mainload.SetData[4]].Replace("@", Bili_GaojiGet.ToString("f2")) });
                }

                // Reloading resets the chosen amounts to 0 and reads the reduced stock and updated
                // rates. OnEnableShow also redraws the slot without charging.
                OnEnableData();
                OnEnableShow();

                // Refreshes the sibling PanelA, which shows data this commit has just changed.
                transform.parent.Find("PanelA").GetComponent<F_JunYingPanelA>().UpdateShow();

                // Runs last so the member is charged only once the commit is complete. If the
                // stamina left drops below TiliCost[0], the member is taken out of the slot and
                // later commits use the base factor 50.
                GJShow(true);


            }
            else
            {
                // Shown when the sum of all five amounts is 0.
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[1][Mainload.SetData[4]] });
            }
        }
        else
        {
            // Shown when column 2 of the entry is 0 or below, and nothing is spent.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[340][Mainload.SetData[4]] });
        }
    }






    /// <summary>
    /// Swaps this panel for the sibling PanelF. When this panel is enabled again, OnEnable reloads
    /// stock and redraws the member slot from MemberClass_GJ and MemberID_GJ.
    /// </summary>
    void GJAnPaiBT()
    {
        transform.parent.Find("PanelF").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }









    /// <summary>
    /// Only hides the panel. The chosen amounts are discarded because OnEnable resets them the next
    /// time it is shown.
    /// </summary>
    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
