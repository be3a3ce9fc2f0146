/*
 * Lists the entries of Mainload.ShiJia_Now whose field 5 has the same first '|' segment as
 * Mainload.City_XianIndex_Click, and rebuilds a scrollable column of PerShijiaBT buttons for them
 * each time the panel is enabled. SelectBT passes the chosen index, with the public
 * MemberIndex_ZhiShi and MemberCalss_ZhiShi that must be set on this component beforehand, to the
 * sibling ActShowPanelA with ShowID 69. It then opens that panel and hides PanelA and this one.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CityXianNoShouPanelC : MonoBehaviour
{
    public int MemberIndex_ZhiShi;
    public int MemberCalss_ZhiShi;
    /// <summary>
    /// Indices into Mainload.ShiJia_Now, rebuilt from scratch on every enable so matches from an
    /// earlier opening are dropped.
    /// </summary>
    List<int> ShijiaIndex_Local=new List<int>();
    GameObject PerShijiaBTA;
    void Awake()
    {
        PerShijiaBTA = (GameObject)Resources.Load("PerShijiaBT");

    }
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        InitShow();
    }

    void OnEnable()
    {
        // Data is gathered first because OnEnableShow sizes and fills the list from
        // ShijiaIndex_Local.
        OnEnableData();
        OnEnableShow();
    }
    void InitShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[891][Mainload.SetData[4]];

    }
    void OnEnableData()
    {
        ShijiaIndex_Local = new List<int>();
        for (int i=0;i< Mainload.ShiJia_Now.Count; i++)
        {
            // Only the part before the first '|' is compared, so anything after it in either
            // string is ignored.
            if(Mainload.ShiJia_Now[i][5].Split('|')[0] == Mainload.City_XianIndex_Click.Split('|')[0])
            {
                ShijiaIndex_Local.Add(i);
            }
        }
    }
    void OnEnableShow()
    {
        for(int i=0;i< transform.Find("AllShijia").Find("Viewport").Find("Content").childCount; i++)
        {
            // Destroy is deferred, so childCount does not shrink during this loop and every old
            // button is removed.
            Destroy(transform.Find("AllShijia").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Height is 40 plus 60 per row; e.g. 3 entries give 220, matching rows placed at y -30,
        // -90 and -150.
        transform.Find("AllShijia").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 40 + 60 * ShijiaIndex_Local.Count);
        for (int i=0;i< ShijiaIndex_Local.Count; i++)
        {
            GameObject A = Instantiate((GameObject)PerShijiaBTA);
            // The ShiJia_Now index is kept as the object name.
            A.name = ShijiaIndex_Local[i].ToString();
            A.transform.GetComponent<PerShijiaBT>().ShowID = 2;
            A.transform.SetParent(transform.Find("AllShijia").Find("Viewport").Find("Content"));
            A.transform.localScale = new Vector3(1, 1, 1);
            A.transform.localPosition = new Vector3(0,-30-60*i,0); 
        }
    }
    public void SelectBT(int ShijiaIndex)
    {
        // Every field is set before SetActive, so the values are in place when ActShowPanelA
        // enables.
        transform.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID= 69;
        transform.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = ShijiaIndex;
        transform.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
        transform.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndex_ZhiShi;
        transform.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberCalss_ZhiShi;
        transform.parent.Find("ActShowPanelA").gameObject.SetActive(true);
        transform.parent.Find("PanelA").gameObject.SetActive(false);
        this.gameObject.SetActive(false);
    }
    void CloseBT()
    {
        this.gameObject.SetActive(false);
    }
}
