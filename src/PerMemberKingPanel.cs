using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel of one member of the ruling house, Member_King[MemberIndex]. isCanVisit false (a meeting the
/// player did not ask for) keeps the activity button shut.
/// </summary>
public class PerMemberKingPanel : MonoBehaviour
{
    public int MemberIndex;
    public bool isCanVisit;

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
    }

    void OnEnable()
    {
        updateAll();
    }

    /// <summary>
    /// Shows the member again; the activity panels call it after they change the member.
    /// </summary>
    public void updateAll()
    {
        transform.Find("Name").GetComponent<Text>().text = Mainload.Member_King[MemberIndex][2].Split('|')[0];

        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            Destroy(transform.Find("IconShow").GetChild(i).gameObject);
        }
        GameObject PerLiHuiA_ = Instantiate(PerLiHuiA);
        PerLiHuiA_.name = MemberIndex.ToString();
        PerLiHuiA_.transform.GetComponent<PerLiHuiBig>().ShowID = 12;
        PerLiHuiA_.transform.GetComponent<PerLiHuiBig>().isShowInfo = false;
        PerLiHuiA_.transform.SetParent(transform.Find("IconShow"));
        PerLiHuiA_.transform.localScale = new Vector3(1, 1, 1);
        PerLiHuiA_.transform.localPosition = new Vector3(0, 0, 0);

        transform.Find("Info").Find("Data_NL").GetComponent<Text>().text = AllText.Text_UIA[1063][Mainload.SetData[4]].Replace("@", Mainload.Member_King[MemberIndex][3]);
        transform.Find("ActBT0").GetComponent<Button>().interactable = isCanVisit;
        transform.Find("ActBT1").GetComponent<Button>().interactable = Mainload.Member_King[MemberIndex][12] != "null";
        // In the audience (KingPostMeetPanel) a clan not ruling first sends one of its members.
        transform.Find("ActBT3").gameObject.SetActive(!isCanVisit);
    }

    /// <summary>
    /// Activities with the member (Act_MemberHD). ActPosi 0 is the royal member screen (its PanelH is
    /// hidden while the activity runs), 1 any other screen.
    /// </summary>
    private void ActBTA()
    {
        transform.parent.Find("Act_MemberHD").gameObject.SetActive(false);
        if (transform.parent.TryGetComponent(out KingMemberPanel kingMemberPanel))
        {
            transform.parent.Find("Act_MemberHD").GetComponent<Act_MemberHD>().ActPosi = 0;
        }
        else
        {
            transform.parent.Find("Act_MemberHD").GetComponent<Act_MemberHD>().ActPosi = 1;
        }
        transform.parent.Find("Act_MemberHD").GetComponent<Act_MemberHD>().ShijiaIndexA = -2;
        transform.parent.Find("Act_MemberHD").GetComponent<Act_MemberHD>().MemberIndexA = MemberIndex;
        transform.parent.Find("Act_MemberHD").gameObject.SetActive(true);
    }

    /// <summary>
    /// The second activity menu (Act_MemberHD_B) reads the member from this panel.
    /// </summary>
    private void ActBTC()
    {
        transform.parent.Find("Act_MemberHD_B").gameObject.SetActive(false);
        if (transform.parent.TryGetComponent(out KingMemberPanel kingMemberPanel))
        {
            transform.parent.Find("Act_MemberHD_B").GetComponent<Act_MemberHD_B>().ActPosi = 0;
        }
        else
        {
            transform.parent.Find("Act_MemberHD_B").GetComponent<Act_MemberHD_B>().ActPosi = 1;
        }
        transform.parent.Find("Act_MemberHD_B").gameObject.SetActive(true);
    }

    /// <summary>
    /// Events of the member: MemberEventPanel ShowID 4, and ShowPosi 5 hides the royal member panels when an
    /// event is acted on.
    /// </summary>
    private void ActBTB()
    {
        transform.parent.Find("MemberEventPanel").gameObject.SetActive(false);
        transform.parent.Find("MemberEventPanel").GetComponent<MemberEventPanel>().ShowID = 4;
        transform.parent.Find("MemberEventPanel").GetComponent<MemberEventPanel>().ShowPosi = 5;
        transform.parent.Find("MemberEventPanel").GetComponent<MemberEventPanel>().ShijiaIndex = -2;
        transform.parent.Find("MemberEventPanel").GetComponent<MemberEventPanel>().MemberIndex = MemberIndex;
        transform.parent.Find("MemberEventPanel").gameObject.SetActive(true);
    }

    /// <summary>
    /// The members who may be received (KingPostMeetPanelE): PanelF then tries the meeting on
    /// Mainload.KingClick and, if it is granted, sets isCanVisit and shows this panel again.
    /// </summary>
    private void ActBTD()
    {
        transform.parent.Find("PanelE").gameObject.SetActive(false);
        transform.parent.Find("PanelE").gameObject.SetActive(true);
    }

    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
