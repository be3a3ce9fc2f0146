/*
 * Shows the items stored in one entry of Mainload.NongZ_now and lets the player sell them or take
 * them. The entry is picked by NongZID, whose form is "a@b" (two indexes). The entry's field 15
 * holds the items as "id@count" pairs joined by '|', or the string "null" when it is empty.
 * PropShow parses that field into PropData, rebuilds the item grid and totals PropNum. Click_Left,
 * Click_Right and SellBT turn items into coins at the price in Mainload.AllPropdata[id][0], and
 * GetBT moves items into Mainload.Prop_have; each of these handlers writes field 15 back and then
 * calls PropShow again. When PropShow counts nothing left, it reopens the sibling PanelA and hides
 * this panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Event_15_PanelB : MonoBehaviour
{

    
    [HideInInspector]
    public string NongZID;
    /// <summary>
    /// Sum of all positive counts found by the last PropShow. GetBT moves items only while this is
    /// no more than Mainload.FamilyData[5].
    /// </summary>
    private int PropNum;
    private int FengdiIndex;
    private int NongZIndex;

    /// <summary>
    /// Working copy of field 15 split on '|'. The click handlers edit it in place and then rebuild
    /// field 15 from it.
    /// </summary>
    private string[] PropData;

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SellBT").GetComponent<Button>().onClick.AddListener(SellBT);
        transform.Find("GetBT").GetComponent<Button>().onClick.AddListener(GetBT);
        transform.Find("SelectNumBT").GetComponent<Button>().onClick.AddListener(SelectNumBT);
        initSize();
        InitShow();
    }
    /// <summary>
    /// Unity calls OnEnable before Start the first time the panel shows, so the data and the grid
    /// are ready before the button listeners are attached.
    /// </summary>
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    void InitShow() {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[410][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[411][Mainload.SetData[4]];
        transform.Find("TipC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1179][Mainload.SetData[4]];
        transform.Find("SellBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[412][Mainload.SetData[4]];
        transform.Find("GetBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[413][Mainload.SetData[4]];
        transform.Find("SelectNumBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1201][Mainload.SetData[4]];
    }
    void initSize() {

        
        // SetData[4] is the language index used for every AllText lookup. Index 0 gets the larger
        // font.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("NumData").GetComponent<Text>().fontSize = 18;
        }
        else {
            transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            transform.Find("NumData").GetComponent<Text>().fontSize = 16;
        }
    }
    void OnEnableData() {
        FengdiIndex = int.Parse(NongZID.Split('@')[0]);
        NongZIndex = int.Parse(NongZID.Split('@')[1]);
    }
    void OnEnableShow() {

        // TipC is visible only when field 9 of the entry holds something other than "null".
        if (Mainload.NongZ_now[FengdiIndex][NongZIndex][9] == "null")
        {
            transform.Find("TipC").gameObject.SetActive(false);
        }
        else {
            transform.Find("TipC").gameObject.SetActive(true);
        }
        
        PropShow();
    }
    public void PropShow() {
        
        // When field 15 is "null", the split yields the single element "null". The guard below
        // skips parsing it, so PropNum stays 0.
        PropData = Mainload.NongZ_now[FengdiIndex][NongZIndex][15].Split('|');
        for (int i = 0; i < transform.Find("AllProp").Find("Viewport").Find("Content").childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount does not shrink during
            // the loop and every old icon is removed.
            Destroy(transform.Find("AllProp").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // The content height grows by 70 per five entries. For example, 7 entries give 50 + 70 *
        // floor(1.4) = 120. The height counts every entry, including those with zero count.
        transform.Find("AllProp").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,50+70*Mathf.FloorToInt(PropData.Length/5f));


        PropNum = 0;
        int indext=0;
        if (Mainload.NongZ_now[FengdiIndex][NongZIndex][15] != "null") {
            for (int i = 0; i < PropData.Length; i++)
            {
                // Entries with zero or negative counts get no icon, and their counts are left out
                // of PropNum.
                if (int.Parse(PropData[i].Split('@')[1]) > 0) {

                    PropNum += int.Parse(PropData[i].Split('@')[1]);

                    GameObject MagObj = Instantiate((GameObject)Resources.Load("AllProp/" + PropData[i].Split('@')[0]));
                    MagObj.name = PropData[i].Split('@')[0];


                    MagObj.transform.GetComponent<PerProp>().ShowId = 25;

                    MagObj.transform.GetComponent<PerProp>().PriceInit = "1";
                    MagObj.transform.Find("Num").GetComponent<Text>().text = PropData[i].Split('@')[1];

                    MagObj.transform.SetParent(transform.Find("AllProp").Find("Viewport").Find("Content"));
                    MagObj.transform.localScale = new Vector3(1, 1, 1);
                    // indext counts only the icons actually placed, so the grid has five columns
                    // with no gaps. For example, the 7th icon (indext 6) sits at x = 45 + 72*1 =
                    // 117 and y = -40 - 70*1 = -110.
                    MagObj.transform.localPosition = new Vector3(45 + 72 * (indext % 5), -40-70*Mathf.FloorToInt(indext/5f), 0);
                    indext++;
                }
            }
        }
        

        // In the text, '@' is replaced by the item total and '$' by FamilyData[5]. These are the
        // same two numbers GetBT compares.
        transform.Find("NumData").GetComponent<Text>().text = AllText.Text_UIA[414][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(PropNum)).Replace("$", FormulaData.NumShow(int.Parse(Mainload.FamilyData[5])));

        // When the entry is empty, control goes back to PanelA for the same NongZID. This is how
        // every handler closes the panel once nothing is left.
        if (PropNum <= 0) {
            transform.parent.Find("PanelA").GetComponent<Event_15_PanelA>().NewShow(NongZID);
            gameObject.SetActive(false);
        }
    }

    public void Click_Left(int PropID) {
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        // The amount to sell comes from Mainload.SelectNumPerAct[8], which is set outside this
        // class.
        int NumIndex = Mainload.SelectNumPerAct[8];
         
        for (int i = 0; i < PropData.Length; i++) {
            if (PropID.ToString() == PropData[i].Split('@')[0])
            {

                PropData[i]= PropData[i].Split('@')[0] + "@" +(int.Parse(PropData[i].Split('@')[1]) -NumIndex);
                if (int.Parse(PropData[i].Split('@')[1]) < 0)
                {
                    // Sold more than the entry held: the negative remainder is added back, so
                    // NumIndex becomes what was really taken. For example, with "12@3" and
                    // NumIndex 5, the entry becomes "12@-2" and NumIndex becomes 3.
                    NumIndex = NumIndex + int.Parse(PropData[i].Split('@')[1]);
                }
                break;
            }
        }
        // Field 15 is rebuilt from scratch. Only pairs with positive counts are kept, so a
        // sold-out or overdrawn entry drops out, and the field ends as "null" if none remain.
        Mainload.NongZ_now[FengdiIndex][NongZIndex][15] = "null";
        for (int i = 0; i < PropData.Length; i++)
        {
            if (int.Parse(PropData[i].Split('@')[1]) > 0) {
                if (Mainload.NongZ_now[FengdiIndex][NongZIndex][15] == "null")
                {
                    Mainload.NongZ_now[FengdiIndex][NongZIndex][15] = PropData[i];
                }
                else {
                    Mainload.NongZ_now[FengdiIndex][NongZIndex][15] = Mainload.NongZ_now[FengdiIndex][NongZIndex][15] + "|" + PropData[i];
                }
                
            }
        }

        // The coins paid are the unit price times the amount actually removed, worked out above.
        FormulaData.ChangeCoins(int.Parse(Mainload.AllPropdata[PropID][0]) * NumIndex);
        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@", (int.Parse(Mainload.AllPropdata[PropID][0]) * NumIndex).ToString()) });
        PropShow();
    }

    public void Click_Right(int PropID)
    {
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        for (int i = 0; i < PropData.Length; i++)
        {
            if (PropID.ToString() == PropData[i].Split('@')[0])
            {
                
                // Sells the whole stack of the matching id. The count is set to 0 below, so the
                // rebuild drops it.
                FormulaData.ChangeCoins(int.Parse(Mainload.AllPropdata[PropID][0]) * int.Parse(PropData[i].Split('@')[1]));
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.AllPropdata[PropID][0]) * int.Parse(PropData[i].Split('@')[1]))) });
                PropData[i] = PropData[i].Split('@')[0] + "@0";
                break;
            }
        }


        Mainload.NongZ_now[FengdiIndex][NongZIndex][15] = "null";
        for (int i = 0; i < PropData.Length; i++)
        {
            if (int.Parse(PropData[i].Split('@')[1]) > 0)
            {
                if (Mainload.NongZ_now[FengdiIndex][NongZIndex][15] == "null")
                {
                    Mainload.NongZ_now[FengdiIndex][NongZIndex][15] = PropData[i];
                }
                else
                {
                    Mainload.NongZ_now[FengdiIndex][NongZIndex][15] = Mainload.NongZ_now[FengdiIndex][NongZIndex][15] + "|" + PropData[i];
                }

            }
        }
        PropShow();
    }

    void SellBT() {
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        if (Mainload.NongZ_now[FengdiIndex][NongZIndex][15] != "null")
        {
            int GetCoins = 0;
            for (int i = 0; i < PropData.Length; i++)
            {
                if (int.Parse(PropData[i].Split('@')[1]) > 0)
                {
                    // Adds up price times count over the positive entries only. The field is then
                    // cleared, and one coin change and one tip cover the whole sale.
                    GetCoins += int.Parse(Mainload.AllPropdata[int.Parse(PropData[i].Split('@')[0])][0]) * int.Parse(PropData[i].Split('@')[1]);
                }
            }

            Mainload.NongZ_now[FengdiIndex][NongZIndex][15] = "null";
            

            FormulaData.ChangeCoins(GetCoins);
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(GetCoins)) });
            // PropShow now sees "null" and counts nothing, so it also hands control back to
            // PanelA.
            PropShow();
            gameObject.SetActive(false);
        }
        else {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[231][Mainload.SetData[4]] });
        }
         
    }

    void GetBT() {
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        if (Mainload.NongZ_now[FengdiIndex][NongZIndex][15] != "null")
        {
            // Taking is all-or-nothing: it goes ahead only if the total count fits within
            // FamilyData[5], which is then reduced by that total.
            if (PropNum <= int.Parse(Mainload.FamilyData[5]))
            {
                for (int i = 0; i < PropData.Length; i++)
                {
                    if (int.Parse(PropData[i].Split('@')[1]) > 0) {
                        bool isSameC = false;
                        // Merges by id. An existing Prop_have row gets its count increased;
                        // otherwise a new [id, count] row is appended.
                        for (int j = 0; j < Mainload.Prop_have.Count; j++)
                        {
                            if (PropData[i].Split('@')[0] == Mainload.Prop_have[j][0])
                            {
                                isSameC = true;
                                Mainload.Prop_have[j][1] = (int.Parse(Mainload.Prop_have[j][1]) + int.Parse(PropData[i].Split('@')[1])).ToString();
                                break;
                            }
                        }
                        if (!isSameC)
                        {
                            Mainload.Prop_have.Add(new List<string>() { PropData[i].Split('@')[0], PropData[i].Split('@')[1] });
                        }
                    }
                  

                }
                Mainload.NongZ_now[FengdiIndex][NongZIndex][15] = "null";

                Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - PropNum).ToString();

                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[53][Mainload.SetData[4]] });
                PropShow();
                gameObject.SetActive(false);
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[21][Mainload.SetData[4]] });
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[231][Mainload.SetData[4]] });
        }
        
    }

   
    void CloseBT()
    {
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        // Closing takes effect only once the entry is empty; while items remain, only PanelC is
        // hidden.
        if (Mainload.NongZ_now[FengdiIndex][NongZIndex][15] == "null")
        {
            gameObject.SetActive(false);
        }
    }

    void SelectNumBT()
    {
        transform.parent.Find("PanelC").gameObject.SetActive(true);
    }


       
}
