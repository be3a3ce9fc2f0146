using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel of one member married into the ruling house, Member_King_qu[MemberIndex]. isCanVisit false
/// keeps the activity button shut.
/// </summary>
public class PerMemberKingQuPanel : MonoBehaviour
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
        transform.Find("Name").GetComponent<Text>().text = Mainload.Member_King_qu[MemberIndex][2].Split('|')[0];

        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            Destroy(transform.Find("IconShow").GetChild(i).gameObject);
        }
        GameObject PerLiHuiA_ = Instantiate(PerLiHuiA);
        PerLiHuiA_.name = MemberIndex.ToString();
        PerLiHuiA_.transform.GetComponent<PerLiHuiBig>().ShowID = 1;
        PerLiHuiA_.transform.GetComponent<PerLiHuiBig>().isShowInfo = false;
        PerLiHuiA_.transform.SetParent(transform.Find("IconShow"));
        PerLiHuiA_.transform.localScale = new Vector3(1, 1, 1);
        PerLiHuiA_.transform.localPosition = new Vector3(0, 0, 0);

        transform.Find("Info").Find("Data_NL").GetComponent<Text>().text = AllText.Text_UIA[1063][Mainload.SetData[4]].Replace("@", Mainload.Member_King_qu[MemberIndex][3]);
        transform.Find("ActBT0").GetComponent<Button>().interactable = isCanVisit;
        transform.Find("ActBT1").GetComponent<Button>().interactable = Mainload.Member_King_qu[MemberIndex][14] != "null";
        // In the audience (KingPostMeetPanel) a clan not ruling first sends one of its members.
        transform.Find("ActBT3").gameObject.SetActive(!isCanVisit);
    }

    /// <summary>
    /// Activities with the member (Act_MemberHZ). ActPosi 0 is the royal member screen (its PanelH is
    /// hidden while the activity runs), 1 any other screen.
    /// </summary>
    private void ActBTA()
    {
        transform.parent.Find("Act_MemberHZ").gameObject.SetActive(false);
        if (transform.parent.TryGetComponent(out KingMemberPanel kingMemberPanel))
        {
            transform.parent.Find("Act_MemberHZ").GetComponent<Act_MemberHZ>().ActPosi = 0;
        }
        else
        {
            transform.parent.Find("Act_MemberHZ").GetComponent<Act_MemberHZ>().ActPosi = 1;
        }
        transform.parent.Find("Act_MemberHZ").GetComponent<Act_MemberHZ>().MemberA_ClassID = 1;
        transform.parent.Find("Act_MemberHZ").GetComponent<Act_MemberHZ>().MemberIndexA = MemberIndex;
        transform.parent.Find("Act_MemberHZ").gameObject.SetActive(true);
    }

    /// <summary>
    /// The second activity menu (Act_MemberHZ_B): its PanelA acts on the member it is given, class 1
    /// (Member_King_qu).
    /// </summary>
    private void ActBTC()
    {
        transform.parent.Find("Act_MemberHZ_B").gameObject.SetActive(false);
        transform.parent.Find("Act_MemberHZ_B").Find("PanelA").GetComponent<Act_MemberHZ_BA>().MemberClassID = 1;
        transform.parent.Find("Act_MemberHZ_B").Find("PanelA").GetComponent<Act_MemberHZ_BA>().MemberIndex = MemberIndex;
        if (transform.parent.TryGetComponent(out KingMemberPanel kingMemberPanel))
        {
            transform.parent.Find("Act_MemberHZ_B").GetComponent<Act_MemberHZ_B>().ActPosi = 0;
        }
        else
        {
            transform.parent.Find("Act_MemberHZ_B").GetComponent<Act_MemberHZ_B>().ActPosi = 1;
        }
        transform.parent.Find("Act_MemberHZ_B").gameObject.SetActive(true);
    }

    /// <summary>
    /// Events of the member: MemberEventPanel ShowID 5, and ShowPosi 5 hides the royal member panels when an
    /// event is acted on.
    /// </summary>
    private void ActBTB()
    {
        transform.parent.Find("MemberEventPanel").gameObject.SetActive(false);
        transform.parent.Find("MemberEventPanel").GetComponent<MemberEventPanel>().ShowID = 5;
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
