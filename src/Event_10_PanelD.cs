/*
 * Shows the outcome message for one war event's place. OnEnable parses PosiEvent as "city|county"
 * into a place name and picks the icon and text by ShowID, so ShowID, PosiEvent and NuliNum must
 * be set before the panel is activated. The confirm button refreshes the war report entry named
 * ZhanbaoName.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Event_10_PanelD : MonoBehaviour
{
    public string PosiEvent;
    public string ZhanbaoName;

    public int ShowID;
    public string NuliNum;
    private int CityID;
    private int XianID;
    private string PosiName;
    // Start is called before the first frame update
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
    }
    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        // County -1 means the city itself. Text_City entries hold the city name before '~' and the
        // county names after it, separated by '|'.
        CityID = int.Parse(PosiEvent.Split('|')[0]);
        XianID = int.Parse(PosiEvent.Split('|')[1]);
        if(XianID != -1)
        {
            PosiName = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[1].Split('|')[XianID];
        }
        else
        {
            PosiName = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0];
        }
    }
    void OnEnableShow()
    {
        // Only ShowID 1 also calls FinishTask_HD, with code "86" and the "city|county" key. Values
        // other than 0 and 1 leave the display as it was.
        if(ShowID == 0)
        {
            transform.Find("IconShow").Find("0").gameObject.SetActive(true);
            transform.Find("IconShow").Find("1").gameObject.SetActive(false);
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[469][Mainload.SetData[4]].Replace("@", PosiName);
        }
        else if(ShowID == 1)
        {
            transform.Find("IconShow").Find("0").gameObject.SetActive(false);
            transform.Find("IconShow").Find("1").gameObject.SetActive(true);
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[470][Mainload.SetData[4]].Replace("@", PosiName).Replace("$",NuliNum);
            CreateMemberEvent.FinishTask_HD("86", CityID.ToString()+"|"+ XianID.ToString());
        }
    }

    private void SureBT()
    {
        transform.parent.Find("PanelA").Find("AllZhanBao").Find("Viewport").Find("Content").Find(ZhanbaoName).GetComponent<PerZhanBao>().ActABT();
        gameObject.SetActive(false);
    }
}
