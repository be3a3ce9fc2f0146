using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Panel of one member married into the player's family, Member_qu[Mainload.MemberIndex_click].
/// ShowID 0 is the family-tree screen (ZupuPanel), which slides the panel in; 1 is the member screen
/// (QMemberNowQuPanel). The action buttons open the sibling panels of either screen and pass ShowID
/// on to those that need it.
/// </summary>
public class PerMemberQuPanel : MonoBehaviour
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
        transform.Find("ActBT1").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1593][Mainload.SetData[4]];
        transform.Find("ActBT2").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1442][Mainload.SetData[4]];
        transform.Find("ActBT4").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1594][Mainload.SetData[4]];
    }

    /// <summary>
    /// Shows the clicked member again; the duty and action panels call it after a change.
    /// </summary>
    public void updateShow()
    {
        string[] Data_A = Mainload.Member_qu[Mainload.MemberIndex_click][2].Split('|');
        transform.Find("Name").GetComponent<Text>().text = Data_A[0];

        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            Destroy(transform.Find("IconShow").GetChild(i).gameObject);
        }
        GameObject PerLiHuiA_ = Instantiate(PerLiHuiA);
        PerLiHuiA_.name = Mainload.MemberIndex_click.ToString();
        PerLiHuiA_.transform.GetComponent<PerLiHuiBig>().ShowID = 3;
        PerLiHuiA_.transform.GetComponent<PerLiHuiBig>().isShowInfo = false;
        PerLiHuiA_.transform.SetParent(transform.Find("IconShow"));
        PerLiHuiA_.transform.localScale = new Vector3(1, 1, 1);
        PerLiHuiA_.transform.localPosition = new Vector3(0, 0, 0);

        // Age is column 5; Wen, Wu, Shang and Yi are columns 6 to 9.
        transform.Find("Info").Find("Data_NL").GetComponent<Text>().text = AllText.Text_UIA[1063][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[Mainload.MemberIndex_click][5]);
        transform.Find("Info").Find("Data_Wen").GetComponent<Text>().text = AllText.Text_UIA[1068][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[Mainload.MemberIndex_click][6]);
        transform.Find("Info").Find("Data_Wu").GetComponent<Text>().text = AllText.Text_UIA[1069][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[Mainload.MemberIndex_click][7]);
        transform.Find("Info").Find("Data_Shang").GetComponent<Text>().text = AllText.Text_UIA[1070][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[Mainload.MemberIndex_click][8]);
        transform.Find("Info").Find("Data_Yi").GetComponent<Text>().text = AllText.Text_UIA[1071][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[Mainload.MemberIndex_click][9]);

        // PanelT clears column 29 back to "0", so it is offered only while it is set.
        transform.Find("ActBT2").GetComponent<Button>().interactable = Mainload.Member_qu[Mainload.MemberIndex_click][29] != "0";
        transform.Find("ActBT3").GetComponent<Button>().interactable = Mainload.Member_qu[Mainload.MemberIndex_click][17] != "null";
    }

    /// <summary>
    /// Duties: PanelJ with ShowID 1 reads Member_qu.
    /// </summary>
    private void ActBTA()
    {
        transform.parent.Find("PanelJ").gameObject.SetActive(false);
        transform.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID = 1;
        transform.parent.Find("PanelJ").gameObject.SetActive(true);
    }

    /// <summary>
    /// Rest or send back: PanelU opens PanelE and PanelG, which take this panel's ShowID.
    /// </summary>
    private void ActBTB()
    {
        transform.parent.Find("PanelE").GetComponent<ZupuPanelE>().ShowID = ShowID;
        transform.parent.Find("PanelG").GetComponent<ZupuPanelG>().ShowID = ShowID;
        transform.parent.Find("PanelU").gameObject.SetActive(true);
    }

    /// <summary>
    /// PanelT acts on the spouse, whose member ID is part 9 of column 2.
    /// </summary>
    private void ActBTC()
    {
        int MemberIndex_PeiOu = FormulaData.Get_Memberindex(-1, 0, Mainload.Member_qu[Mainload.MemberIndex_click][2].Split('|')[9]);
        if (MemberIndex_PeiOu >= 0)
        {
            transform.parent.Find("PanelT").gameObject.SetActive(false);
            transform.parent.Find("PanelT").GetComponent<ZupuPanelT>().MemberIndex_PeiOu = MemberIndex_PeiOu;
            transform.parent.Find("PanelT").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Events of the member: ShowID 3 is Member_qu.
    /// </summary>
    private void ActBTD()
    {
        transform.parent.Find("MemberEventPanel").gameObject.SetActive(false);
        transform.parent.Find("MemberEventPanel").GetComponent<MemberEventPanel>().ShowID = 3;
        transform.parent.Find("MemberEventPanel").GetComponent<MemberEventPanel>().ShowPosi = ShowID;
        transform.parent.Find("MemberEventPanel").GetComponent<MemberEventPanel>().ShijiaIndex = -1;
        transform.parent.Find("MemberEventPanel").GetComponent<MemberEventPanel>().MemberIndex = Mainload.MemberIndex_click;
        transform.parent.Find("MemberEventPanel").gameObject.SetActive(true);
    }

    /// <summary>
    /// With the spouse: PanelV reads Member_qu[MemberIndex_click] and the spouse in Member_now; its
    /// buttons hide this panel and PanelW's SureBT shows it again.
    /// </summary>
    private void ActBTE()
    {
        transform.parent.Find("PanelV").gameObject.SetActive(false);
        transform.parent.Find("PanelV").gameObject.SetActive(true);
    }

    void CloseBT()
    {
        if (ShowID == 1)
        {
            Mainload.isQMemberNowQuPanelOpen = false;
        }
        gameObject.SetActive(false);
    }
}
