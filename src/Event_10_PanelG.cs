/*
 * Shows a one-button notice built from a member's name and a title, and settles the linked
 * war-report entry when the player confirms. On each enable it finds the member whose ID equals
 * MemberID_LG in Mainload.Member_now, reads a type and a level from GuanData to look up the title,
 * spawns a PerLiHuiBig portrait into IconShow and fills the Info text. Callers must set
 * MemberID_LG, GuanData and ZhanbaoName before activating the panel, because OnEnable reads them
 * at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Event_10_PanelG : MonoBehaviour
{
    [HideInInspector]
    public string ZhanbaoName;
    [HideInInspector]
    public string MemberID_LG;
    [HideInInspector]
    public string GuanData;
    /// <summary>
    /// If no entry of Member_now matches MemberID_LG, Memberindex and MemberName keep their values
    /// from the last enable (0 and null the first time).
    /// </summary>
    private int Memberindex;
    private string MemberName;
    private string GuanName;
    GameObject MemberIconShow;
    private void Awake()
    {
        MemberIconShow = (GameObject)Resources.Load("PerLiHuiBig");
    }
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initSize();
        initShow();
    }
    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    private void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[303][Mainload.SetData[4]];
    }
    private void initSize()
    {
        if(Mainload.SetData[4] == 0)
        {
            transform.Find("Info").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("Info").GetComponent<Text>().fontSize = 16;
        }
    }
    private void OnEnableData()
    {
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            if(MemberID_LG == Mainload.Member_now[i][0])
            {
                Memberindex = i;
                string[] XingMing = Mainload.Member_now[i][4].Split('|');
                MemberName = XingMing[0];
                break;
            }
        }
        // The first '|' segment of GuanData is an '@'-separated record. For a segment "x@2@3@…",
        // GuanType is 2 and GuanLevel is 3, which picks the fourth '|' entry of
        // Text_AllShenFen[5][2] in the current language.
        int GuanType = int.Parse(GuanData.Split('|')[0].Split('@')[1]);
        int GuanLevel = int.Parse(GuanData.Split('|')[0].Split('@')[2]);
        int gg = int.Parse(GuanData.Split('|')[0].Split('@')[3]);
        int hh = int.Parse(GuanData.Split('|')[0].Split('@')[4]);
        GuanName = AllText.Text_AllShenFen[5][GuanType][Mainload.SetData[4]].Split('|')[GuanLevel];
    }
    private void OnEnableShow()
    {
        // Destroy is deferred to the end of the frame, so childCount does not shrink during this
        // loop and every old portrait is removed.
        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            Destroy(transform.Find("IconShow").GetChild(i).gameObject);
        }
        GameObject A = Instantiate(MemberIconShow);
        A.name = Memberindex.ToString();
        A.transform.GetComponent<PerLiHuiBig>().ShowID = 0;
        A.transform.GetComponent<PerLiHuiBig>().isShowInfo = false;
        A.transform.SetParent(transform.Find("IconShow"));
        A.transform.localScale = new Vector3(1, 1, 1);
        A.transform.localPosition = new Vector3(0, 0, 0);

        // The Info template takes the member name in place of "@" and the title in place of "$".
        transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[474][Mainload.SetData[4]].Replace("@",MemberName).Replace("$",GuanName);
    }
    private void SureBT()
    {
        // Confirming runs ActABT on the report row named ZhanbaoName in PanelA's list, then hides
        // this notice.
        transform.parent.Find("PanelA").Find("AllZhanBao").Find("Viewport").Find("Content").Find(ZhanbaoName).GetComponent<PerZhanBao>().ActABT();
        gameObject.SetActive(false);
    }
}
