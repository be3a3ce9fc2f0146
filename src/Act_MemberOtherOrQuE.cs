/*
 * Lets the player move owned props of certain categories between an available list and a chosen
 * list for the member picked on the parent Act_MemberOtherOrQu, then hands the chosen list to
 * ActShowPanelA. On every enable, OnEnableData rebuilds both working lists from Mainload.Prop_have
 * and OnEnableShow redraws them. AddPropBT and RemovePropBT shift a quantity between the lists and
 * redraw. That quantity comes from Mainload.SelectNumPerAct[5], the same index as the ActID 5 that
 * SelectNumBT gives PanelH. SureBT copies the member indices and a ShowID into ActShowPanelA and
 * closes the member panels, while CloseBT backs out to PanelB.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Act_MemberOtherOrQuE : MonoBehaviour
{
    /// <summary>
    /// Working copy of owned props that may still be picked, each entry [prop id, count]; the
    /// counts are parsed ints, so changing them here does not alter Mainload.Prop_have.
    /// </summary>
    private List<List<int>> PropCanSelect;
    /// <summary>
    /// Props moved into the choice, in the same [prop id, count] shape; SureBT hands this list on.
    /// </summary>
    private List<List<int>> PropSelected;

    /// <summary>
    /// Field 4 of the '|'-separated string in the target member's record; "0" selects the first
    /// pair of tip texts in OnEnableShow.
    /// </summary>
    private string Sex_Other;
    
    /// <summary>
    /// Start runs once, after the first OnEnable, so the listeners are added a single time while
    /// the data and lists are rebuilt on every enable.
    /// </summary>
    private void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("SelectNumBT").GetComponent<Button>().onClick.AddListener(SelectNumBT);
        
        initShow();
    }
    
    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    
    private void initShow()
    {
        // Mainload.SetData[4] picks the column of each AllText row, as in every text lookup here.
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("SelectNumBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1201][Mainload.SetData[4]];
    }
    
    private void OnEnableData()
    {
         // The target comes from the parent Act_MemberOtherOrQu's ShijiaIndexA and MemberIndexA,
         // so those must be set before this panel is enabled.
         Sex_Other = Mainload.Member_other[transform.parent.GetComponent<Act_MemberOtherOrQu>().ShijiaIndexA][transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberIndexA][2].Split(new[] { '|' })[4];
        // New lists rather than Clear(): any unconfirmed selection is dropped on reopen, and the
        // list given to ActShowPanelA in SureBT is not emptied by a later reopen.
        PropSelected=new List<List<int>>();
        PropCanSelect=new List<List<int>>();
        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {
			// Only props whose AllPropdata field 1 matches one of the listed category codes can be
			// offered; all other owned props are skipped.
			if (Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "4" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "6" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "7" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "8" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "12" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "14" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "15" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "16" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "17" || Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "19")
            {
                PropCanSelect.Add(new List<int>() { int.Parse(Mainload.Prop_have[i][0]), int.Parse(Mainload.Prop_have[i][1]) });
            }
        }
    }
    
    private void OnEnableShow()
    {
        if (Sex_Other == "0")
        {
            transform.Find("TipA").GetComponent<Text>().text=AllText.Text_UIA[626][Mainload.SetData[4]];
            transform.Find("TipB").GetComponent<Text>().text=AllText.Text_UIA[627][Mainload.SetData[4]];
        }
        else
        {
            transform.Find("TipA").GetComponent<Text>().text=AllText.Text_UIA[1024][Mainload.SetData[4]];
            transform.Find("TipB").GetComponent<Text>().text=AllText.Text_UIA[1025][Mainload.SetData[4]];
        }
        updatePropShow();
    }
    
    private void updatePropShow()
    {
        // Destroy is deferred to the end of the frame, so childCount stays fixed during this loop
        // and each old child is reached.
        for (int i = 0; i < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);   
        }
        for (int i = 0; i < transform.Find("AllSelected").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllSelected").Find("Viewport").Find("Content").GetChild(i).gameObject);   
        }
        
        // Height is 50 plus 70 per row of five; for example, 7 props give ceil(1.4)=2 rows and a
        // height of 190.
        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50+(70*Mathf.CeilToInt(PropCanSelect.Count/5f)));
        transform.Find("AllSelected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50+(70*Mathf.CeilToInt(PropSelected.Count/5f)));
        
        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            // The prefab path is AllProp/ followed by the prop id; ShowId 3 here versus 11 in the
            // selected list tells PerProp which list the icon belongs to.
            GameObject game = (GameObject)Instantiate(Resources.Load("AllProp/"+ PropCanSelect[i][0]));
            // The object name carries the id as text, the same form AddPropBT and RemovePropBT
            // compare against.
            game.name = PropCanSelect[i][0].ToString();
            game.transform.GetComponent<PerProp>().ShowId = 3;
            game.transform.GetComponent<PerProp>().PriceInit = "1";
            game.transform.Find("Num").GetComponent<Text>().text = PropCanSelect[i][1].ToString();
            game.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
            game.transform.localScale=new Vector3(1,1,1);
            // Five-column grid: index 7 sits in column 2, row 1, so x=45+144=189 and
            // y=-40-70=-110.
            game.transform.localPosition=new Vector3(45+(72*(i%5)),-40-(70*Mathf.FloorToInt(i/5f)),0);
        }
        for (int i = 0; i < PropSelected.Count; i++)
        {
            GameObject game = (GameObject)Instantiate(Resources.Load("AllProp/"+ PropSelected[i][0]));
            game.name = PropSelected[i][0].ToString();
            game.transform.GetComponent<PerProp>().ShowId = 11;
            game.transform.GetComponent<PerProp>().PriceInit = "1";
            game.transform.Find("Num").GetComponent<Text>().text = PropSelected[i][1].ToString();
            game.transform.SetParent(transform.Find("AllSelected").Find("Viewport").Find("Content"));
            game.transform.localScale=new Vector3(1,1,1);
            game.transform.localPosition=new Vector3(45+(72*(i%5)),-40-(70*Mathf.FloorToInt(i/5f)),0);
        }
    }
    
    /// <summary>
    /// Moves up to SelectNumPerAct[5] of propID from the available list to the selected one. propID
    /// is compared with each id's ToString and later passed to int.Parse, so it must be a plain
    /// integer string.
    /// </summary>
    public void AddPropBT(string propID)
    {
        transform.parent.Find("PanelH").gameObject.SetActive(false);
        
        int selectNum = Mainload.SelectNumPerAct[5];
        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            if (propID == PropCanSelect[i][0].ToString())
            {
                // If the subtraction leaves zero or less, no more than selectNum was available.
                // For example, 3 owned and 5 requested gives -2, so selectNum becomes 5-2=3 and
                // the entry is removed; only what existed moves.
                PropCanSelect[i][1] = PropCanSelect[i][1] - selectNum;
                if (PropCanSelect[i][1] > 0)
                {
                    break;
                }
                else
                {
                    selectNum = selectNum + PropCanSelect[i][1];
                    PropCanSelect.RemoveAt(i);
                    break;
                }
            }
        }
        
        // Merges into an existing selected entry for the same id or else appends one, keeping a
        // single entry per id.
        bool haveProp = false;
        for (int i = 0; i < PropSelected.Count; i++)
        {
            if (propID == PropSelected[i][0].ToString())
            {
                haveProp = true;
                PropSelected[i][1] = PropSelected[i][1] + selectNum;
                break;
            }
        }
        if (!haveProp)
        {
            PropSelected.Add(new List<int>() { int.Parse(propID), selectNum });
        }
        
        updatePropShow();
    }

    /// <summary>
    /// Mirror of AddPropBT: returns up to SelectNumPerAct[5] from the selected list to the
    /// available one, with the same clamping and merging.
    /// </summary>
    public void RemovePropBT(string propID)
    {
        transform.parent.Find("PanelH").gameObject.SetActive(false);
        
        int selectNum = Mainload.SelectNumPerAct[5];
        for (int i = 0; i < PropSelected.Count; i++)
        {
            if (propID == PropSelected[i][0].ToString())
            {
                PropSelected[i][1] = PropSelected[i][1] - selectNum;
                if (PropSelected[i][1] > 0)
                {
                    break;
                }
                else
                {
                    selectNum = selectNum + PropSelected[i][1];
                    PropSelected.RemoveAt(i);
                    break;
                }
            }
        }
        
        bool haveProp = false;
        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            if (propID == PropCanSelect[i][0].ToString())
            {
                haveProp = true;
                PropCanSelect[i][1] = PropCanSelect[i][1] + selectNum;
                break;
            }
        }
        if (!haveProp)
        {
            PropCanSelect.Add(new List<int>() { int.Parse(propID), selectNum });
        }
        
        updatePropShow();
    }

    /// <summary>
    /// Backs out to PanelB and also hides the quantity picker in case it was left open.
    /// </summary>
    private void CloseBT()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(true);
        transform.parent.Find("PanelH").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    private void SureBT()
    {
        // Confirming with nothing selected only queues a tip in Mainload.Tip_Show and leaves the
        // panel open.
        if (PropSelected.Count > 0)
        {
			// PreOrderIndex advances only while Mainload.isFirstGame is set.
			if (Mainload.isFirstGame)
			{
				Mainload.PreOrderIndex = Mainload.PreOrderIndex + 1;
			}
			
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().PropSelected = PropSelected;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = transform.parent.GetComponent<Act_MemberOtherOrQu>().ShijiaIndexA;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberIndexA;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberIndex_B;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberB_ClassID;
            // When Show_ID is 1, ShowID is 44 for both A0 and A3; otherwise A0 gives 0 and A3
            // gives 32. Any other ActID_Click leaves ShowID as it was.
            if (transform.parent.GetComponent<Act_MemberOtherOrQu>().ActID_Click=="A0")
            {
                if (transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID == 1)
                {
                    transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 44;
                }
                else
                {
                    transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 0;
                }
            }
            else if (transform.parent.GetComponent<Act_MemberOtherOrQu>().ActID_Click=="A3")
            {
                if (transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID == 1)
                {
                    transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 44;
                }
                else
                {
                    transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 32;
                }
            }
            // All fields are set before ActShowPanelA is activated, so any code it runs on enable
            // sees the new values.
            transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
            transform.parent.parent.SendMessage("CloseMemberPanel");
            // Show_ID 0 or 1 hides the grandparent's PanelA, 2 or 3 hides PerMemberShijiaPanelB,
            // and other values hide neither.
            if (transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID==0 || transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID == 1)
            {
                transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
            }
            else if (transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID==2 || transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID == 3)
            {
                transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
            }
            // Restores the parent's PanelA as its default before the parent is hidden, so PanelA
            // shows first on the next open.
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            gameObject.SetActive(false);
            transform.parent.gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>(){"1",AllText.Text_TipShow[2][Mainload.SetData[4]]});
        }
    }

    private void SelectNumBT()
    {
        // ActID 5 matches the index AddPropBT and RemovePropBT read their amount from in
        // Mainload.SelectNumPerAct.
        transform.parent.Find("PanelH").GetComponent<PropSelectNumSet>().ActID = 5;
        transform.parent.Find("PanelH").gameObject.SetActive(true);
    }
}
