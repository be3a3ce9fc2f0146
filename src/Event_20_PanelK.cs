/*
 * Lets the player pick a member for a post described by the current event. OnEnableData resets the
 * grid counter and builds GuanName from Event_now[0][1]. OnEnableShow lists members whose field 6
 * is at least OldFenjie[1], whose field 15 is "0" and whose field 12 does not start with "5".
 * SelectBT writes a "5@…" value into field 12, so the chosen member drops out of later lists here
 * and in PanelG. It then queues tip 51 and ends the event as PanelJ does.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;



public class Event_20_PanelK : MonoBehaviour
{

    private string GuanName;

    /// <summary>
    /// This is a field, unlike the local counter in PanelJK, so it must be reset in OnEnableData
    /// before OnEnableShow. Otherwise grid positions would continue from the previous opening.
    /// </summary>
    private int AddNum;

    private GameObject perMemberBTA;
    private void Awake()
    {

        perMemberBTA = (GameObject)Resources.Load("PerMemberBT");
    }
    void Start()
    {

        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);

        initShow();
    }

    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    private void initShow()
    {

        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[418][Mainload.SetData[4]];
    }
    private void OnEnableData()
    {
        AddNum = 0;
        // The fourth '|' segment of Event_now[0][1] is split on '@'. Part 1 indexes
        // Text_AllShenFen[5], and part 2 picks a '|' piece of that text. For a segment "x@2@1",
        // piece 1 of Text_AllShenFen[5][2] is used.
        GuanName = AllText.Text_AllShenFen[5][int.Parse(Mainload.Event_now[0][1].Split('|')[3].Split('@')[1])][Mainload.SetData[4]].Split('|')[int.Parse(Mainload.Event_now[0][1].Split('|')[3].Split('@')[2])];
    }
    private void OnEnableShow()
    {



        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }


        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])
            {
                if ((Mainload.Member_now[i][15] == "0")
                && (Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] != "5"))
                {
                    GameObject a = Instantiate(perMemberBTA);
                    a.name = i.ToString();
                    a.transform.GetComponent<PerMemberBT>().ShowId = 88;
                    a.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    a.transform.localScale = new Vector3(1, 1, 1);
                    a.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -65 - 115 * Mathf.FloorToInt(AddNum / 4f), 0);

                    AddNum++;

                }
            }
        }
        // The height is 70 + 115 per started row of four, so 6 members give 70 + 230 = 300.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 70 + 115 * Mathf.CeilToInt(AddNum / 4f));

    }

    public void SelectBT(int MemberIndex)
    {
        // Field 12 becomes "5@", then part 1 of the event's fourth segment, then "@0@-1@-1|0".
        // That leading "5" is what the filters here and in PanelG test.
        Mainload.Member_now[MemberIndex][12] = "5@" + Mainload.Event_now[0][1].Split('|')[3].Split('@')[1] + "@0@-1@-1|0";
        // In tip 51, "@" becomes the first '|' part of the member's field 4 and "$" becomes
        // GuanName.
        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[51][Mainload.SetData[4]].Replace("@",Mainload.Member_now[MemberIndex][4].Split('|')[0]).Replace("$",GuanName) });
        Mainload.isShowPanel = false;
        transform.parent.parent.Find("Back").gameObject.SetActive(false);
        Mainload.Event_now.RemoveAt(0);
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
    private void CloseBT()
    {

        transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();
        gameObject.SetActive(false);
    }
}
