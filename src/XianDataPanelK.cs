/*
 * For the county picked in Mainload.City_XianIndex_Click, shows a grid of entries from
 * FormuAct.CityXianShenCha, revealing them one by one. OnEnable pops the panel in, fetches the
 * "index|id" strings and clears the scroll content. Update then adds one PerGuanShenCha prefab
 * every 21 frames into a five-column grid. When all are placed, it swaps the TipA text, shows TipC
 * if the list is empty and unlocks SureBT. ShangBao rebuilds the grid at once without a given
 * entry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class XianDataPanelK : MonoBehaviour
{   
    
    /// <summary>
    /// Frame counter for the staggered reveal: 0 to 20 counts frames, and -1 means every entry is
    /// placed, so UpdateShow does nothing.
    /// </summary>
    int ShowCD;
    GameObject PerMemberA;
    /// <summary>
    /// Entries as "index|id" strings: the part before the bar is parsed to an int, and the part
    /// after is kept as a member ID string.
    /// </summary>
    List<string> GuanYuanOut;

    void Awake()
    {
        PerMemberA = (GameObject)Resources.Load("PerGuanShenCha");
    }

    /// <summary>
    /// Start runs once, after the first OnEnable, so the listener and fixed labels are not added
    /// again when the panel reopens.
    /// </summary>
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitData();
    }

    void OnEnable()
    {
        // Starting from zero scale lets DOScale grow the panel to full size over 0.3 s with an
        // OutBack overshoot.
        transform.localScale=new Vector3(0,0,0);
        // Data must be fetched first, because OnEnableShow sizes the content from
        // GuanYuanOut.Count.
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1.0f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void Update()
    {
        UpdateShow();
    }


    void InitData()
    {
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1704][Mainload.SetData[4]];
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[1705][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1520][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        ShowCD=0;
        GuanYuanOut = FormuAct.CityXianShenCha(int.Parse(Mainload.City_XianIndex_Click.Split('|')[0]), int.Parse(Mainload.City_XianIndex_Click.Split('|')[1]));
    }

    void OnEnableShow()
    {
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[594][Mainload.SetData[4]];
        // Destroy takes effect only at the end of the frame, so childCount stays fixed during this
        // loop and every old entry is removed.
        for(int C=0;C<transform.Find("AllMember").Find("Viewport").Find("Content").childCount;C++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(C).gameObject);
        }
        // Height is 80 plus 150 per row of five; for example, 7 entries give ceil(1.4)=2 rows and
        // 80+300=380.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 80+150*Mathf.CeilToInt(GuanYuanOut.Count/5.0f));
        transform.Find("SureBT").GetComponent<Button>().interactable=false;
        transform.Find("TipC").gameObject.SetActive(false);
    }

    //更新显示
    void UpdateShow()
    {
        if (ShowCD >= 0)
        {
            if (ShowCD < 20)
            {
                // With ShowCD starting at 0, the first entry appears on the 21st Update. By then
                // the children destroyed in OnEnableShow are gone, so childCount counts only new
                // entries.
                ShowCD++;
            }
            else
            {
                ShowCD = 0;
                if (transform.Find("AllMember").Find("Viewport").Find("Content").childCount < GuanYuanOut.Count)
                {
                    // The current child count doubles as the index of the next entry to place.
                    int VVV= transform.Find("AllMember").Find("Viewport").Find("Content").childCount;
                    GameObject MemberObj=Instantiate(PerMemberA);
                    MemberObj.transform.GetComponent<PerGuanShenCha>().ShijiaIndex= int.Parse(GuanYuanOut[VVV].Split('|')[0]);
                    MemberObj.transform.GetComponent<PerGuanShenCha>().MemeberID= GuanYuanOut[VVV].Split('|')[1];
                    MemberObj.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    MemberObj.transform.localScale=new Vector3(1,1,1);
                    // Five columns 105 apart and rows 150 apart; for example, index 7 sits in
                    // column 2, row 1, at (275, -220).
                    MemberObj.transform.localPosition=new Vector3(65+105* (VVV%5), -70 - 150 * Mathf.FloorToInt(VVV / 5.0f), 0);
                }
                else
                {
                    ShowCD = -1;
                    if (GuanYuanOut.Count <= 0)
                    {
                        transform.Find("TipC").gameObject.SetActive(true);
                    }
                    transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[595][Mainload.SetData[4]];
                    transform.Find("SureBT").GetComponent<Button>().interactable = true;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the grid without any entry equal to GuanData and drops those entries from
    /// GuanYuanOut. The rest are placed by their new index, so no gap remains.
    /// </summary>
    public void ShangBao(string GuanData)
    {
        for (int C = 0; C < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; C++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(C).gameObject);
        }
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 80 + 150 * Mathf.CeilToInt(GuanYuanOut.Count / 5.0f));

        for (int v=0;v< GuanYuanOut.Count; v++)
        {
            if (GuanYuanOut[v] == GuanData)
            {
                GuanYuanOut.RemoveAt(v);
                // Stepping back keeps the element that shifted into slot v from being skipped, so
                // duplicates are all removed.
                v--;
            }
            else
            {
                GameObject MemberObj = Instantiate(PerMemberA);
                MemberObj.transform.GetComponent<PerGuanShenCha>().ShijiaIndex = int.Parse(GuanYuanOut[v].Split('|')[0]);
                MemberObj.transform.GetComponent<PerGuanShenCha>().MemeberID = GuanYuanOut[v].Split('|')[1];
                MemberObj.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                MemberObj.transform.localScale = new Vector3(1, 1, 1);
                MemberObj.transform.localPosition = new Vector3(65 + 105 * (v % 5), -70 - 150 * Mathf.FloorToInt(v / 5.0f), 0);
            }
        }
    }

    void SureBT()
    {
        // Needs a sibling named PanelA that carries XianDataPanelA.
        transform.parent.Find("PanelA").GetComponent<XianDataPanelA>().NewShow();
        gameObject.SetActive(false);
    }
}
