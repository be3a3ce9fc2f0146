/*
 * Asks the player to name a newly added family member, who is taken from the first pending event.
 * Mainload.Event_now[0][1], up to the first '|', is a member id. OnEnableData finds that member in
 * Member_now, plus a parent listing the id in Member_now or Member_qu. OnEnableShow then builds
 * the portrait, title and parent text, and opens PanelB after 0.25 seconds. SureBT writes the
 * chosen name into the member record, adds a story entry for each parent found, removes the event
 * and closes the panels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LitJson;

public class Event_1_PanelA : MonoBehaviour {

    private GameObject PerMemberA;

    private string childName;
    private string FuMuName;
    private int memberIndex_Child;
    private string DaiNum;
    private string SexID;
    private int MemberIndex_memberNow_FUMU;
    private int MemberIndex_memberQu_FUMU;
    private void Awake()
    {
        PerMemberA = (GameObject)Resources.Load("PerLiHuiBig");
    }
    void Start () {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate { SureBT(); });
        transform.Find("RandBT").GetComponent<Button>().onClick.AddListener(delegate { RandBT(); });
        initSize();
        initShow();
    }
	void OnEnable () {
        // Starts 500 units to the right and slides in to x = 0 over 0.3 seconds with an OutBack
        // ease.
        transform.localPosition = new Vector3(500, -460, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void initShow() {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[338][Mainload.SetData[4]];
        
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("NameInPut").Find("Placeholder").GetComponent<Text>().text = AllText.Text_UIA[339][Mainload.SetData[4]];
    }
    void initSize() {

        if (Mainload.SetData[4] == 0)
        {
            transform.Find("Title").GetComponent<Text>().fontSize = 22;
            transform.Find("TipA").GetComponent<Text>().fontSize = 18;
        }
        else {
            transform.Find("Title").GetComponent<Text>().fontSize = 20;
            transform.Find("TipA").GetComponent<Text>().fontSize = 16;
        }
    
    }
    void OnEnableData() {
        
        // -1 and "null" mark "no parent found"; SureBT and OnEnableShow check for these values.
        MemberIndex_memberNow_FUMU = -1;
        MemberIndex_memberQu_FUMU = -1;
        FuMuName = "null";
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            // Member_now rows: [0] is the id, and [4] is a '|' record whose field 0 is the name,
            // field 1 is DaiNum and field 4 is the sex id.
            if (Mainload.Event_now[0][1].Split('|')[0] == Mainload.Member_now[i][0])
            {
                DaiNum = Mainload.Member_now[i][4].Split('|')[1];
                SexID = Mainload.Member_now[i][4].Split('|')[4];
                memberIndex_Child = i;
                childName = Mainload.Member_now[i][4].Split('|')[0];
            }
            else if (Mainload.Member_now[i][2] != "null")
            {
                // A row's field 2 lists ids joined by '|'. A row that lists the child counts as a
                // parent. The outer loop keeps going, so a later match replaces an earlier one.
                string[] mms = Mainload.Member_now[i][2].Split('|');
                int jj= mms.Length;
                for (int j = 0; j < jj; j++)
                {
                    if (mms[j] == Mainload.Event_now[0][1].Split('|')[0])
                    {
                        MemberIndex_memberNow_FUMU = i;
                        FuMuName = AllText.Text_UIA[520][Mainload.SetData[4]].Replace("@", Mainload.Member_now[i][4].Split('|')[0]);
                        break;
                    }
                }
            }
        }
        for (int i = 0; i < Mainload.Member_qu.Count; i++)
        {
            // Member_qu rows keep the id list in field 3 and the name in field 2. The first match
            // is prefixed with Text_UIA[1343] when no Member_now parent was found; otherwise it is
            // appended to the existing text.
            if (Mainload.Member_qu[i][3] != "null")
            {
                string[] mms = Mainload.Member_qu[i][3].Split('|');
                int jj = mms.Length;
                for (int j = 0; j < jj; j++)
                {
                    if (mms[j] == Mainload.Event_now[0][1].Split('|')[0])
                    {
                        MemberIndex_memberQu_FUMU = i;
                        if (FuMuName == "null")
                        {
                            FuMuName = AllText.Text_UIA[1343][Mainload.SetData[4]] + AllText.Text_UIA[1234][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[i][2].Split('|')[0]);
                        }
                        else
                        {
                            FuMuName = FuMuName + AllText.Text_UIA[1234][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[i][2].Split('|')[0]);
                        }
                        // Setting i to Count, together with the break, leaves both loops, so only
                        // the first Member_qu parent is used.
                        i = Mainload.Member_qu.Count;
                        break;
                    }
                }
            }
           
            
        }
    }
    void OnEnableShow()
    {

        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            // Destroy is deferred until the end of the frame, so indexing up to childCount still
            // reaches every old portrait.
            Destroy(transform.Find("IconShow").GetChild(i).gameObject);
        }
        GameObject MagObj = Instantiate(PerMemberA);
        // The clone is named with the child's Member_now index.
        MagObj.name = memberIndex_Child.ToString();

        MagObj.transform.GetComponent<PerLiHuiBig>().ShowID = 0;
        MagObj.transform.GetComponent<PerLiHuiBig>().isShowInfo = true;
        
        MagObj.transform.SetParent(transform.Find("IconShow"));
        MagObj.transform.localScale = new Vector3(1, 1, 1);
        MagObj.transform.localPosition = new Vector3(0, 0, 0);

        // Field 4 of the record is the sex id. "0" picks title 340; any other value picks 341.
        if (Mainload.Member_now[memberIndex_Child][4].Split('|')[4] == "0")
        {
            transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[340][Mainload.SetData[4]];
        }
        else
        {
            transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[341][Mainload.SetData[4]];
        }
        if (FuMuName == "null")
        {
            // With no parent found, only the DaiNum value fills '$'. Otherwise the text also puts
            // the parent names at '@', and the sex id chooses between texts 1104 and 1105.
            transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1103][Mainload.SetData[4]].Replace("$", DaiNum);
           
        }
        else {
            
            if (SexID == "0")
            {
                transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1104][Mainload.SetData[4]].Replace("@", FuMuName).Replace("$", DaiNum);
            }
            else {
                transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1105][Mainload.SetData[4]].Replace("@", FuMuName).Replace("$", DaiNum);
            }
        }
        
        transform.Find("NameInPut").GetComponent<InputField>().text = childName;
        // The delay gives the slide-in a head start before PanelB opens for this member.
        Invoke("ShowPanelB", 0.25f);
    }

    void ShowPanelB() {
        Mainload.MemberIndex_click = memberIndex_Child;
        transform.parent.Find("PanelB").gameObject.SetActive(true);
    }
    public void GetName() {
        // childName follows the input field only when this is called or RandBT runs; SureBT reads
        // childName, not the field.
        childName = transform.Find("NameInPut").GetComponent<InputField>().text;
    }
    void RandBT() {
        // A new name is generated from the sex id and DaiNum, then shown in the input field.
        childName = RandName.GetMemberNameShijia(Mainload.Member_now[memberIndex_Child][4].Split('|')[4], -1, int.Parse(Mainload.Member_now[memberIndex_Child][4].Split('|')[1]));
        transform.Find("NameInPut").GetComponent<InputField>().text = childName;
    }
    void SureBT() {

        // The name must be non-empty and must not be the literal "null", which this data uses for
        // "no value".
        if((childName.Length>0&&childName!=""&&childName!=null && childName!="null"))
        {
            //// 取名子
            FormulaData.TaskOrder_AddNum(27, 1);
            // Looks up the child by id again instead of reusing memberIndex_Child.
            int MemberIndex2 = 0;
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                if (Mainload.Event_now[0][1].Split('|')[0] == Mainload.Member_now[i][0])
                {
                    MemberIndex2 = i;
                    break;
                }
            }
            
            // Replaces field 0 (the name) and writes fields 1 through 9 back unchanged, so the
            // record must have at least ten '|' fields.
            Mainload.Member_now[MemberIndex2][4] = childName + "|" + Mainload.Member_now[MemberIndex2][4].Split('|')[1] + "|" + Mainload.Member_now[MemberIndex2][4].Split('|')[2] + "|" + Mainload.Member_now[MemberIndex2][4].Split('|')[3] + "|" + Mainload.Member_now[MemberIndex2][4].Split('|')[4] + "|" + Mainload.Member_now[MemberIndex2][4].Split('|')[5] + "|" + Mainload.Member_now[MemberIndex2][4].Split('|')[6] + "|" + Mainload.Member_now[MemberIndex2][4].Split('|')[7] + "|" + Mainload.Member_now[MemberIndex2][4].Split('|')[8] + "|" + Mainload.Member_now[MemberIndex2][4].Split('|')[9];

            // 消息
            if (MemberIndex_memberNow_FUMU >= 0 && MemberIndex_memberNow_FUMU < Mainload.Member_now.Count) {

                // The story code depends on the child's sex id: "86" for "0" and "85" otherwise.
                // It is logged for the Member_now parent only when that index is still in range.
                if (Mainload.Member_now[MemberIndex2][4].Split('|')[4] == "0")
                {
                    FormulaData.AddMemberStory(0, -1, MemberIndex_memberNow_FUMU, "86", childName, "null");
                }
                else
                {
                    FormulaData.AddMemberStory(0, -1, MemberIndex_memberNow_FUMU, "85", childName, "null");
                }
            }

            if (MemberIndex_memberQu_FUMU >= 0 && MemberIndex_memberQu_FUMU < Mainload.Member_qu.Count) {


                if (Mainload.Member_now[MemberIndex2][4].Split('|')[4] == "0")
                {
                    // The first argument 1 marks a Member_qu parent; the same story codes are used
                    // as for a Member_now parent.
                    FormulaData.AddMemberStory(1, -1, MemberIndex_memberQu_FUMU, "86", childName, "null");
                }
                else
                {
                    FormulaData.AddMemberStory(1, -1, MemberIndex_memberQu_FUMU, "85", childName, "null");
                }
            }
            
            

            transform.parent.Find("PanelB").gameObject.SetActive(false);
            transform.parent.Find("PanelD").gameObject.SetActive(false);
            // Clears the shared flag and hides Back before the event is consumed.
            Mainload.isShowPanel = false;
            transform.parent.parent.Find("Back").gameObject.SetActive(false);
            if (Mainload.Event_now.Count > 0)
            {
                // Removes the event just handled, so Event_now[0] now refers to the next pending
                // event.
                Mainload.Event_now.RemoveAt(0);
            }
            transform.parent.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }else{
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[285][Mainload.SetData[4]] });
        }
    }
}
