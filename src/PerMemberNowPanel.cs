using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Panel of one member of the player's family, Member_now[Mainload.MemberIndex_click]. ShowID 0 is
/// the family-tree screen (ZupuPanel), which slides the panel in; 1 is the member screen
/// (QMemberNowQuPanel). The action buttons open the sibling panels of either screen.
/// </summary>
public class PerMemberNowPanel : MonoBehaviour
{
    public int ShowID;

    private GameObject PerLiHuiA;//形象

    void Awake()
    {
        PerLiHuiA = (GameObject)Resources.Load("PerLiHuiBig");
    }

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("ActBT0").GetComponent<Button>().onClick.AddListener(ActBTA);
        transform.Find("ActBT1").GetComponent<Button>().onClick.AddListener(ActBTB);
        transform.Find("ActBT2").GetComponent<Button>().onClick.AddListener(ActBTC);
        transform.Find("ActBT3").GetComponent<Button>().onClick.AddListener(ActBTD);
        transform.Find("ActBT4").GetComponent<Button>().onClick.AddListener(ActBTE);
        transform.Find("ActBT5").GetComponent<Button>().onClick.AddListener(ActBTF);
        initShow();
    }

    void OnEnable()
    {
        updateShow();
        if (ShowID == 0)
        {
            transform.localPosition = new Vector3(500, -440, 0);
            transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);
        }
    }

    private void initShow()
    {
        transform.Find("ActBT0").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1261][Mainload.SetData[4]];
        transform.Find("ActBT1").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1188][Mainload.SetData[4]];
        // Expelling is offered on the family tree only: PanelF's SureBT redraws the tree (PanelA).
        transform.Find("ActBT5").gameObject.SetActive(ShowID == 0);
    }

    /// <summary>
    /// Shows the clicked member again; the duty panels call it after they change the member.
    /// </summary>
    public void updateShow()
    {
        string[] Data_A = Mainload.Member_now[Mainload.MemberIndex_click][4].Split('|');
        transform.Find("Name").GetComponent<Text>().text = Data_A[0];

        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            Destroy(transform.Find("IconShow").GetChild(i).gameObject);
        }
        GameObject PerLiHuiA_ = Instantiate(PerLiHuiA);
        PerLiHuiA_.name = Mainload.MemberIndex_click.ToString();
        PerLiHuiA_.transform.GetComponent<PerLiHuiBig>().ShowID = 0;
        PerLiHuiA_.transform.GetComponent<PerLiHuiBig>().isShowInfo = false;
        PerLiHuiA_.transform.SetParent(transform.Find("IconShow"));
        PerLiHuiA_.transform.localScale = new Vector3(1, 1, 1);
        PerLiHuiA_.transform.localPosition = new Vector3(0, 0, 0);

        // Age is column 6; Wen, Wu, Shang and Yi are columns 7 to 10.
        transform.Find("Info").Find("Data_NL").GetComponent<Text>().text = AllText.Text_UIA[1063][Mainload.SetData[4]].Replace("@", Mainload.Member_now[Mainload.MemberIndex_click][6]);
        transform.Find("Info").Find("Data_Wen").GetComponent<Text>().text = AllText.Text_UIA[1068][Mainload.SetData[4]].Replace("@", Mainload.Member_now[Mainload.MemberIndex_click][7]);
        transform.Find("Info").Find("Data_Wu").GetComponent<Text>().text = AllText.Text_UIA[1069][Mainload.SetData[4]].Replace("@", Mainload.Member_now[Mainload.MemberIndex_click][8]);
        transform.Find("Info").Find("Data_Shang").GetComponent<Text>().text = AllText.Text_UIA[1070][Mainload.SetData[4]].Replace("@", Mainload.Member_now[Mainload.MemberIndex_click][9]);
        transform.Find("Info").Find("Data_Yi").GetComponent<Text>().text = AllText.Text_UIA[1071][Mainload.SetData[4]].Replace("@", Mainload.Member_now[Mainload.MemberIndex_click][10]);

        // An office is held when the first '@' part of column 12 is "5"; only then can it be given
        // up.
        transform.Find("ActBT1").GetComponent<Button>().interactable = Mainload.Member_now[Mainload.MemberIndex_click][12].Split('|')[0].Split('@')[0] == "5";
        // The event list is open only when the member has events.
        transform.Find("ActBT2").GetComponent<Button>().interactable = Mainload.Member_now[Mainload.MemberIndex_click][24] != "null";
    }

    /// <summary>
    /// Duties: PanelJ with ShowID 0 reads Member_now.
    /// </summary>
    private void ActBTA()
    {
        transform.parent.Find("PanelJ").gameObject.SetActive(false);
        transform.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID = 0;
        transform.parent.Find("PanelJ").gameObject.SetActive(true);
    }

    /// <summary>
    /// Give up the office.
    /// </summary>
    private void ActBTB()
    {
        transform.parent.Find("PanelH").gameObject.SetActive(false);
        transform.parent.Find("PanelH").gameObject.SetActive(true);
    }

    /// <summary>
    /// Events of the member: ShowID 2 is Member_now. ShowPosi 0 (family tree) and 1 (member screen)
    /// tell MemberEventPanel which screens to hide when an event is acted on.
    /// </summary>
    private void ActBTC()
    {
        transform.parent.Find("MemberEventPanel").gameObject.SetActive(false);
        transform.parent.Find("MemberEventPanel").GetComponent<MemberEventPanel>().ShowID = 2;
        transform.parent.Find("MemberEventPanel").GetComponent<MemberEventPanel>().ShowPosi = ShowID;
        transform.parent.Find("MemberEventPanel").GetComponent<MemberEventPanel>().ShijiaIndex = -1;
        transform.parent.Find("MemberEventPanel").GetComponent<MemberEventPanel>().MemberIndex = Mainload.MemberIndex_click;
        transform.parent.Find("MemberEventPanel").gameObject.SetActive(true);
    }

    /// <summary>
    /// The member's tabs (reading, …): PanelB reads Member_now[MemberIndex_click].
    /// </summary>
    private void ActBTD()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelB").gameObject.SetActive(true);
    }

    /// <summary>
    /// Gifts, tonic, gear and food: PanelC with ShowID 0 reads Member_now.
    /// </summary>
    private void ActBTE()
    {
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelC").GetComponent<ZupuPanelC>().ShowID = 0;
        transform.parent.Find("PanelC").gameObject.SetActive(true);
    }

    /// <summary>
    /// Expel the member: PanelF asks, and its SureBT takes the member out of Member_now.
    /// </summary>
    private void ActBTF()
    {
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(true);
    }

    /// <summary>
    /// On the member screen closing the panel also closes the screen.
    /// </summary>
    void CloseBT()
    {
        if (ShowID == 1)
        {
            Mainload.isQMemberNowQuPanelOpen = false;
        }
        gameObject.SetActive(false);
    }
}
