/*
 * Shows a one-button notice about a place tied to a war event. On enable it turns PosiEvent,
 * "cityIndex|subIndex", into a localized place name, then picks one of seven icons and a message
 * by ShowID. The confirm button calls ActABT on the PerZhanBao entry named ZhanbaoName and hides
 * the panel. OnEnable runs before Start on first activation, so the public fields must be set
 * before the panel is switched on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class Event_10_PanelO : MonoBehaviour
{
    public string PosiEvent;
    public string ZhanbaoName;
    /// <summary>
    /// Picks icon child "0" to "6" and the Info text. Any other value leaves the icons and text as
    /// they were.
    /// </summary>
    public int ShowID;
    private int CityID;
    private int XianID;
    private string PosiName;
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
    }
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    void initShow()
    {
        // Set once in Start; SetData[4] selects the column in each AllText table.
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[303][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        // PosiEvent needs two '|' parts; -1 in the second means the whole city.
        CityID = int.Parse(PosiEvent.Split('|')[0]);
        XianID = int.Parse(PosiEvent.Split('|')[1]);
        // Text_City entries have the form "city~sub0|sub1|...". Column 0 joins the city part to
        // the sub name, and other columns use the sub name alone: with "A~B|C" and XianID 1,
        // column 0 gives "AC".
        if (XianID != -1)
        {
            if(Mainload.SetData[4] == 0)
            {
                PosiName = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0] + AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[1].Split('|')[XianID];
            }
            else
            {
                PosiName = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[1].Split('|')[XianID];
            }
        }
        else
        {
            PosiName = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0];
        }
    }

    void OnEnableShow()
    {
        // Each branch activates exactly one icon child. ShowID 0 and 4 share text 489 but differ
        // in icon, and every text gets PosiName in place of '@'.
        if (ShowID == 0)
        {
            transform.Find("IconShow").Find("0").gameObject.SetActive(true);
            transform.Find("IconShow").Find("1").gameObject.SetActive(false);
            transform.Find("IconShow").Find("2").gameObject.SetActive(false);
            transform.Find("IconShow").Find("3").gameObject.SetActive(false);
            transform.Find("IconShow").Find("4").gameObject.SetActive(false);
            transform.Find("IconShow").Find("5").gameObject.SetActive(false);
            transform.Find("IconShow").Find("6").gameObject.SetActive(false);
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[489][Mainload.SetData[4]].Replace("@", PosiName);
        }
        else if (ShowID == 1)
        {
            transform.Find("IconShow").Find("0").gameObject.SetActive(false);
            transform.Find("IconShow").Find("1").gameObject.SetActive(true);
            transform.Find("IconShow").Find("2").gameObject.SetActive(false);
            transform.Find("IconShow").Find("3").gameObject.SetActive(false);
            transform.Find("IconShow").Find("4").gameObject.SetActive(false);
            transform.Find("IconShow").Find("5").gameObject.SetActive(false);
            transform.Find("IconShow").Find("6").gameObject.SetActive(false);
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[490][Mainload.SetData[4]].Replace("@", PosiName);
        }
        else if (ShowID == 2)
        {
            transform.Find("IconShow").Find("0").gameObject.SetActive(false);
            transform.Find("IconShow").Find("1").gameObject.SetActive(false);
            transform.Find("IconShow").Find("2").gameObject.SetActive(true);
            transform.Find("IconShow").Find("3").gameObject.SetActive(false);
            transform.Find("IconShow").Find("4").gameObject.SetActive(false);
            transform.Find("IconShow").Find("5").gameObject.SetActive(false);
            transform.Find("IconShow").Find("6").gameObject.SetActive(false);
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[491][Mainload.SetData[4]].Replace("@", PosiName);
        }
        else if (ShowID == 3)
        {
            transform.Find("IconShow").Find("0").gameObject.SetActive(false);
            transform.Find("IconShow").Find("1").gameObject.SetActive(false);
            transform.Find("IconShow").Find("2").gameObject.SetActive(false);
            transform.Find("IconShow").Find("3").gameObject.SetActive(true);
            transform.Find("IconShow").Find("4").gameObject.SetActive(false);
            transform.Find("IconShow").Find("5").gameObject.SetActive(false);
            transform.Find("IconShow").Find("6").gameObject.SetActive(false);
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[492][Mainload.SetData[4]].Replace("@", PosiName);
        }
        else if (ShowID == 4)
        {
            transform.Find("IconShow").Find("0").gameObject.SetActive(false);
            transform.Find("IconShow").Find("1").gameObject.SetActive(false);
            transform.Find("IconShow").Find("2").gameObject.SetActive(false);
            transform.Find("IconShow").Find("3").gameObject.SetActive(false);
            transform.Find("IconShow").Find("4").gameObject.SetActive(true);
            transform.Find("IconShow").Find("5").gameObject.SetActive(false);
            transform.Find("IconShow").Find("6").gameObject.SetActive(false);
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[489][Mainload.SetData[4]].Replace("@", PosiName);
        }
        else if (ShowID == 5)
        {
            transform.Find("IconShow").Find("0").gameObject.SetActive(false);
            transform.Find("IconShow").Find("1").gameObject.SetActive(false);
            transform.Find("IconShow").Find("2").gameObject.SetActive(false);
            transform.Find("IconShow").Find("3").gameObject.SetActive(false);
            transform.Find("IconShow").Find("4").gameObject.SetActive(false);
            transform.Find("IconShow").Find("5").gameObject.SetActive(true);
            transform.Find("IconShow").Find("6").gameObject.SetActive(false);
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[493][Mainload.SetData[4]].Replace("@", PosiName);
        }
        else if (ShowID == 6)
        {
            transform.Find("IconShow").Find("0").gameObject.SetActive(false);
            transform.Find("IconShow").Find("1").gameObject.SetActive(false);
            transform.Find("IconShow").Find("2").gameObject.SetActive(false);
            transform.Find("IconShow").Find("3").gameObject.SetActive(false);
            transform.Find("IconShow").Find("4").gameObject.SetActive(false);
            transform.Find("IconShow").Find("5").gameObject.SetActive(false);
            transform.Find("IconShow").Find("6").gameObject.SetActive(true);
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1669][Mainload.SetData[4]].Replace("@", PosiName);
        }
    }

    void SureBT()
    {
        // The PerZhanBao entry is found by name under the sibling PanelA list before the panel
        // hides, so that entry must still exist.
        transform.parent.Find("PanelA").Find("AllZhanBao").Find("Viewport").Find("Content").Find(ZhanbaoName).GetComponent<PerZhanBao>().ActABT();
        this.gameObject.SetActive(false);
    }
}
