/*
 * Lets the player choose who fills the office described by GuanData_RenMing, an '@'-separated
 * record whose fields 1 and 2 choose the header text and decide which candidates qualify. Three
 * tabs list candidates from Mainload.Member_now, from the other clans (added one clan per frame by
 * a coroutine) or from Mainload.Member_Hanmen, and place each one as a PerMemberBT card in a
 * four-column grid. Picking someone through SelectMemberNow or SelectMemberOther may add a buff,
 * releases any office the person already holds, grants this one, refreshes the sibling PanelA and
 * hides the panel. GuanData_RenMing must be set before the panel is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CityDataPanelF : MonoBehaviour
{
    /// <summary>
    /// Read with Split('@'): fields 1 and 2 set the header and filter candidates, and fields 1–4 go
    /// to FormulaData.GuanZhi_Get, so it needs at least five fields.
    /// </summary>
    public string GuanData_RenMing;

    /// <summary>
    /// Number of cards placed in the current list; it fixes each card's grid cell and the final
    /// content height.
    /// </summary>
    private int AddNum;

    private GameObject PerMemberA;
    private void Awake()
    {
        // Loaded once and cloned for every candidate card.
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }
    // Start is called before the first frame update
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectABT);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectBBT);
        transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectCBT);

        InitShow();
    }
    private void OnEnable()
    {
        // Runs on every activation, so the header and list are rebuilt from current data each time
        // the panel opens.
        OnEnableShow();
    }

    /// <summary>
    /// 初始化显示
    /// </summary>
    private void InitShow()
    {
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[191][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1005][Mainload.SetData[4]];
        transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[192][Mainload.SetData[4]];

    }

    /// <summary>
    /// 开启时显示
    /// </summary>
    private void OnEnableShow()
    {
        // Only four combinations of fields 1 and 2 have header text; any other combination leaves
        // TipA showing its previous text.
        if (GuanData_RenMing.Split('@')[1] == "3" && GuanData_RenMing.Split('@')[2] == "1")
        {
            transform.Find("TipA").GetComponent<Text>().text =AllText.Text_UIA[914][Mainload.SetData[4]];
        }
        else if (GuanData_RenMing.Split('@')[1] == "2" && GuanData_RenMing.Split('@')[2] == "1")
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[915][Mainload.SetData[4]];
        }
        else if (GuanData_RenMing.Split('@')[1] == "2" && GuanData_RenMing.Split('@')[2] == "2")
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[916][Mainload.SetData[4]];
        }
        else if (GuanData_RenMing.Split('@')[1] == "2" && GuanData_RenMing.Split('@')[2] == "3")
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[917][Mainload.SetData[4]];
        }
        // The Mainload.Member_now tab is the default each time the panel opens.
        SelectABT();
    }

    private void SelectABT()
    {
        transform.Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("SelectC").GetComponent<Button>().interactable = true;

        // Stopping the other-clan coroutine keeps clan cards that arrive late from being added to
        // this list.
        StopCoroutine("ShowOtherClan");
        AddNum = 0;

        // Destroy takes effect at the end of the frame, so childCount does not shrink during this
        // loop and every old card is removed.
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            // Only members whose office record (the first '|' segment of field 12, split on '@')
            // starts with "5" qualify.
            if (Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5")
            {
                // With a target field 1 of 2, this admits a record whose field 1 is 2, a field 1
                // above 2 with field 2 of "0", or a field 1 of 1 with a field 2 other than "0".
                // int.Parse throws if either field is not numeric.
                if (
                    Mainload.Member_now[i][12].Split('|')[0].Split('@')[1] == GuanData_RenMing.Split('@')[1]
                    ||
                    (int.Parse(Mainload.Member_now[i][12].Split('|')[0].Split('@')[1]) > int.Parse(GuanData_RenMing.Split('@')[1]) && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] == "0")
                    ||
                    (int.Parse(Mainload.Member_now[i][12].Split('|')[0].Split('@')[1]) == int.Parse(GuanData_RenMing.Split('@')[1]) - 1 && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0")
                )
                {
                    // Members whose field 15 is "10" are left out of the list.
                    if(Mainload.Member_now[i][15]!= "10")
                    {
                        GameObject GO = Instantiate(PerMemberA);
                        // The card's name carries the member's index in Mainload.Member_now.
                        GO.name = i.ToString();
                        GO.transform.GetComponent<PerMemberBT>().ShowId = 119;
                        GO.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        GO.transform.localScale = new Vector3(1f, 1f, 1f);//缩放
                        // Cards sit in four columns 92 apart and rows 115 apart: the sixth card
                        // (AddNum 5) lands at x 52+92=144, y -60-115=-175.
                        GO.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0);//生成位置
                        AddNum++;
                    }
                }
            }
        }

        // The height is 60 plus 115 for each started row: 5 cards give 60+115*2=290, and no cards
        // give 60.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(AddNum / 4f));

    }
    private void SelectBBT()
    {
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = false;
        transform.Find("SelectC").GetComponent<Button>().interactable = true;

        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        AddNum = 0;
        // ShowOtherClan adds the clan cards and sets the content height when it finishes.
        StartCoroutine("ShowOtherClan");
    }
    private void SelectCBT()
    {
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("SelectC").GetComponent<Button>().interactable = false;
        StopCoroutine("ShowOtherClan");
        AddNum = 0;
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Uses the same layout as the first tab, but the office record is field 9 and the
        // exclusion flag is field 16.
        for (int i = 0; i < Mainload.Member_Hanmen.Count; i++)
        {
            if(Mainload.Member_Hanmen[i][9].Split('|')[0].Split('@')[0] == "5")
            {
                // Unlike the Member_now filter, a higher field 1 with field 2 of "0" does not
                // qualify here.
                if(
                    Mainload.Member_Hanmen[i][9].Split('|')[0].Split('@')[1] == GuanData_RenMing.Split('@')[1]
                    ||
                    (int.Parse(Mainload.Member_Hanmen[i][9].Split('|')[0].Split('@')[1]) == int.Parse(GuanData_RenMing.Split('@')[1])-1 && Mainload.Member_Hanmen[i][9].Split('|')[0].Split('@')[2]!= "0")
                )
                {
                    if (Mainload.Member_Hanmen[i][16] != "10")
                    {
                        GameObject GO = Instantiate(PerMemberA);
                        GO.name = i.ToString();
                        GO.transform.GetComponent<PerMemberBT>().ShowId = 139;
                        GO.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        GO.transform.localScale = new Vector3(1f, 1f, 1f);//缩放
                        GO.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0);//生成位置
                        AddNum++;
                    }
                }
            }
        }
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(AddNum/4f));
    }


    /// <summary>
    /// The yield after each clan spreads card creation across frames, one clan per frame.
    /// Member_other must have an entry for every index of ShiJia_Now.
    /// </summary>
    private IEnumerator ShowOtherClan()
    {
        for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
        {
            for (int f = 0; f < Mainload.Member_other[i].Count; f++)
            {
                
                if(Mainload.Member_other[i][f][9].Split('|')[0].Split('@')[0] == "5")
                {
                    if(
                        Mainload.Member_other[i][f][9].Split('|')[0].Split('@')[1] == GuanData_RenMing.Split('@')[1]
                        || (int.Parse(Mainload.Member_other[i][f][9].Split('|')[0].Split('@')[1]) == int.Parse(GuanData_RenMing.Split('@')[1])-1 && Mainload.Member_other[i][f][9].Split('|')[0].Split('@')[2] != "0")
                    )
                    {
                        if (Mainload.Member_other[i][f][16] != "10")
                        {
                            GameObject GO = Instantiate(PerMemberA);
                            // Here the name is the index within the clan, and ShijiaIndex records
                            // which clan the member belongs to.
                            GO.name = f.ToString();
                            GO.transform.GetComponent<PerMemberBT>().ShowId = 120;
                            GO.transform.GetComponent<PerMemberBT>().ShijiaIndex = i;
                            GO.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                            GO.transform.localScale = new Vector3(1f, 1f, 1f);//缩放
                            GO.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0);//生成位置
                            AddNum++;
                        }
                    }
                }
            }
            // The content height is set after the last clan; with no clans the loop never runs and
            // the height keeps its previous value.
            if (i >= Mainload.ShiJia_Now.Count - 1)
            {
                StopCoroutine("ShowOtherClan");
                transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(AddNum / 4f));
            }
            yield return null;
        }
    }


    public void SelectMemberNow(int index)
    {
        // The member qualifies when their field 1 is below the target's, or not above it while
        // their field 2 is "0". Only then can a buff be added, through two random draws compared
        // with 80: passing both adds kind 11, and passing only the first adds kind 14.
        if(int.Parse(Mainload.Member_now[index][12].Split('|')[0].Split('@')[1]) < int.Parse(GuanData_RenMing.Split('@')[1]) || (int.Parse(Mainload.Member_now[index][12].Split('|')[0].Split('@')[1]) <= int.Parse(GuanData_RenMing.Split('@')[1]) && Mainload.Member_now[index][12].Split('|')[0].Split('@')[2] == "0"))
        {
            if (TrueRandom.GetRanom(100) < 80)
            {
                if (TrueRandom.GetRanom(100) < 80)
                {
                    FormulaData.CreatMemberBuff_HouTian(-1, 0, index, 11);
                }
                else
                {
                    FormulaData.CreatMemberBuff_HouTian(-1, 0, index, 14);
                }
            }
        }
        // A field 2 other than "0" means the member already holds an office, which GuanZhi_Null
        // releases using fields 1–4 and the name from field 4 before the new office is granted.
        if(Mainload.Member_now[index][12].Split('|')[0].Split('@')[2] != "0")
        {
            string[] Data = Mainload.Member_now[index][12].Split('|')[0].Split('@');
            FormulaData.GuanZhi_Null(int.Parse(Data[1]), int.Parse(Data[2]), int.Parse(Data[3]), int.Parse(Data[4]), Mainload.Member_now[index][4].Split('|')[0], 2, index);
        }

        // -1 is the clan argument used for Mainload.Member_now members, matching the buff call
        // above.
        FormulaData.GuanZhi_Get(int.Parse(GuanData_RenMing.Split('@')[1]), int.Parse(GuanData_RenMing.Split('@')[2]), int.Parse(GuanData_RenMing.Split('@')[3]), int.Parse(GuanData_RenMing.Split('@')[4]), -1, index, true);

        // PanelA is a sibling under the same parent; NewShow refreshes it so it reflects the
        // appointment.
        transform.parent.Find("PanelA").GetComponent<CityDataPanelA>().NewShow();
        gameObject.SetActive(false);

        FormulaData.TaskOrder_AddNum(65, 1);

    }
    

    /// <summary>
    /// shijiaIndex picks the source list: 0 or more indexes Mainload.Member_other, -100 means
    /// Mainload.Member_Hanmen, and any other value skips both branches and goes straight to
    /// GuanZhi_Get.
    /// </summary>
    public void SelectMemberOther(int shijiaIndex, int Memberindex)
    {
        if(shijiaIndex>= 0)
        {
            if (int.Parse(Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@')[1]) < int.Parse(GuanData_RenMing.Split('@')[1]) || (int.Parse(Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@')[1]) <= int.Parse(GuanData_RenMing.Split('@')[1]) && Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@')[2] == "0"))
            {
                if (TrueRandom.GetRanom(100) < 80)
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, Memberindex, 11);
                    }
                    else
                    {
                        FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, Memberindex, 14);
                    }
                }
                // The factor is (GetRanom(40)+80)/100, so a draw of 25 gives 1.05; the value that
                // RelaxChangeShiJia returns is shown in the tip.
                float Num = FormulaData.RelaxChangeShiJia(Memberindex, (((TrueRandom.GetRanom(40) + 80))) / 100f, shijiaIndex, 0);
                // In the tip template, '@' is replaced by the name (first segment of field 2) and
                // '$' by the number with two decimals.
                Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_other[shijiaIndex][Memberindex][2].Split('|')[0]).Replace("$", Num.ToString("f2")) });
            }
            if (Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@')[2] != "0")
            {
                string[] Data = Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@');
                FormulaData.GuanZhi_Null(int.Parse(Data[1]), int.Parse(Data[2]), int.Parse(Data[3]), int.Parse(Data[4]), Mainload.Member_other[shijiaIndex][Memberindex][2].Split('|')[0], 2, Memberindex);
            }
        }
        else if (shijiaIndex == -100)
        {
            if (int.Parse(Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@')[1]) < int.Parse(GuanData_RenMing.Split('@')[1]) || (int.Parse(Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@')[1]) <= int.Parse(GuanData_RenMing.Split('@')[1]) && Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@')[2] == "0"))
            {
                if (TrueRandom.GetRanom(100) < 80)
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, Memberindex, 11);
                    }
                    else
                    {
                        FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, Memberindex, 14);
                    }
                }
                // A draw of 5 gives 25, which YiBaiNumChange applies to field 15 and the tip shows
                // as 25.00.
                float ChangeNum = TrueRandom.GetRanom(10) + 20;
                Mainload.Member_Hanmen[Memberindex][15] = FormulaData.YiBaiNumChange(Mainload.Member_Hanmen[Memberindex][15], ChangeNum.ToString(), true);
                Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_Hanmen[Memberindex][2].Split('|')[0]).Replace("$", ChangeNum.ToString("f2")) });
            }
            if (Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@')[2] != "0")
            {
                string[] Data = Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@');
                FormulaData.GuanZhi_Null(int.Parse(Data[1]), int.Parse(Data[2]), int.Parse(Data[3]), int.Parse(Data[4]), Mainload.Member_Hanmen[Memberindex][2].Split('|')[0], 2, Memberindex);
            }
        }

        // Runs for every shijiaIndex, including values that matched neither branch.
        FormulaData.GuanZhi_Get(int.Parse(GuanData_RenMing.Split('@')[1]), int.Parse(GuanData_RenMing.Split('@')[2]), int.Parse(GuanData_RenMing.Split('@')[3]), int.Parse(GuanData_RenMing.Split('@')[4]), shijiaIndex, Memberindex, true);

        transform.parent.Find("PanelA").GetComponent<CityDataPanelA>().NewShow();

        FormulaData.TaskOrder_AddNum(65, 1);

        gameObject.SetActive(false);

    }


    /// <summary>
    /// Closes without appointing anyone; a running ShowOtherClan coroutine stops when the object is
    /// deactivated.
    /// </summary>
    private void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
