using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel of one member of another family, Member_other[ShijiaIndex][MemberIndex], on the family screen
/// (ShiJiaPanel); with ShowID 1 the pop-up PerMemberShijiaPanelB of one met in the street or listed at
/// the city hall (MemberMeetPanel, YaMenPanel's ClanMemberAct).
/// </summary>
public class PerMemberShijiaPanel : MonoBehaviour
{
    public int ShijiaIndex;
    public int MemberIndex;
    /// <summary>
    /// 0 the family screen's; 1 the pop-up of Mainload.MemberOtherData_click ("family|index").
    /// </summary>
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
    }

    void OnEnable()
    {
        if (ShowID == 1)
        {
            ShijiaIndex = int.Parse(Mainload.MemberOtherData_click.Split('|')[0]);
            MemberIndex = int.Parse(Mainload.MemberOtherData_click.Split('|')[1]);
        }
        updateShow();
    }

    /// <summary>
    /// Shows the member again.
    /// </summary>
    void updateShow()
    {
        transform.Find("Name").GetComponent<Text>().text = Mainload.Member_other[ShijiaIndex][MemberIndex][2].Split('|')[0];

        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            Destroy(transform.Find("IconShow").GetChild(i).gameObject);
        }
        GameObject PerLiHuiA_ = Instantiate(PerLiHuiA);
        PerLiHuiA_.name = MemberIndex.ToString();
        PerLiHuiA_.transform.GetComponent<PerLiHuiBig>().ShowID = 5;
        PerLiHuiA_.transform.GetComponent<PerLiHuiBig>().ShijiaIndex = ShijiaIndex;
        PerLiHuiA_.transform.GetComponent<PerLiHuiBig>().isShowInfo = false;
        PerLiHuiA_.transform.SetParent(transform.Find("IconShow"));
        PerLiHuiA_.transform.localScale = new Vector3(1, 1, 1);
        PerLiHuiA_.transform.localPosition = new Vector3(0, 0, 0);

        transform.Find("Info").Find("Data_NL").GetComponent<Text>().text = AllText.Text_UIA[1063][Mainload.SetData[4]].Replace("@", Mainload.Member_other[ShijiaIndex][MemberIndex][3]);
        // Wen, Wu, Shang and Yi are columns 4 to 7.
        transform.Find("Info").Find("Data_Wen").GetComponent<Text>().text = AllText.Text_UIA[1068][Mainload.SetData[4]].Replace("@", Mainload.Member_other[ShijiaIndex][MemberIndex][4]);
        transform.Find("Info").Find("Data_Wu").GetComponent<Text>().text = AllText.Text_UIA[1069][Mainload.SetData[4]].Replace("@", Mainload.Member_other[ShijiaIndex][MemberIndex][5]);
        transform.Find("Info").Find("Data_Shang").GetComponent<Text>().text = AllText.Text_UIA[1070][Mainload.SetData[4]].Replace("@", Mainload.Member_other[ShijiaIndex][MemberIndex][6]);
        transform.Find("Info").Find("Data_Yi").GetComponent<Text>().text = AllText.Text_UIA[1071][Mainload.SetData[4]].Replace("@", Mainload.Member_other[ShijiaIndex][MemberIndex][7]);
        transform.Find("ActBT1").GetComponent<Button>().interactable = Mainload.Member_other[ShijiaIndex][MemberIndex][13] != "null";
    }

    /// <summary>
    /// Activities with the member: Act_MemberOtherOrQu with Show_ID 0; for the pop-up 2 in a city, 3
    /// in an estate.
    /// </summary>
    private void ActBTA()
    {
        transform.parent.Find("Act_MemberOtherOrQu").gameObject.SetActive(false);
        transform.parent.Find("Act_MemberOtherOrQu").GetComponent<Act_MemberOtherOrQu>().Show_ID = ShowID == 0 ? 0 : Mainload.SceneID.Split('|')[0] == "M" ? 3 : 2;
        transform.parent.Find("Act_MemberOtherOrQu").GetComponent<Act_MemberOtherOrQu>().ShijiaIndexA = ShijiaIndex;
        transform.parent.Find("Act_MemberOtherOrQu").GetComponent<Act_MemberOtherOrQu>().MemberIndexA = MemberIndex;
        transform.parent.Find("Act_MemberOtherOrQu").gameObject.SetActive(true);
    }

    /// <summary>
    /// Events of the member: MemberEventPanel ShowID 0, and ShowPosi 4 hides the family screen and its member panels when an
    /// event is acted on (the pop-up's ShowPosi 2 hides the pop-up).
    /// </summary>
    private void ActBTB()
    {
        transform.parent.Find("MemberEventPanel").gameObject.SetActive(false);
        transform.parent.Find("MemberEventPanel").GetComponent<MemberEventPanel>().ShowID = 0;
        transform.parent.Find("MemberEventPanel").GetComponent<MemberEventPanel>().ShowPosi = ShowID == 0 ? 4 : 2;
        transform.parent.Find("MemberEventPanel").GetComponent<MemberEventPanel>().ShijiaIndex = ShijiaIndex;
        transform.parent.Find("MemberEventPanel").GetComponent<MemberEventPanel>().MemberIndex = MemberIndex;
        transform.parent.Find("MemberEventPanel").gameObject.SetActive(true);
    }

    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
