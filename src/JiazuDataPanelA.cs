/*
 * Main page of the family data screen. Awake loads three prefabs, and Start wires the buttons and
 * sets the fixed texts, portrait and sizes. Each OnEnable slides the panel in from the right,
 * rebuilds the title list from Member_now, and redraws the title, ZiBei and leader lists.
 * ZiBeiShow and ZuZhangShow are public because PanelC and PanelB call them after changing
 * Mainload.ZiBei_Now or the leader flag. The buttons switch between the sibling panels PanelB and
 * PanelC, and only one of them is open at a time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class JiazuDataPanelA : MonoBehaviour
{

    private GameObject PerMemberBTB;
    private GameObject PerJueWeiA;
    private GameObject PerZiBeiA;
    private int MemberIndex_Zuzhang;
    /// <summary>
    /// Column 14 values of the members who hold a title, each in the form "titleIndex|fiefIndex".
    /// </summary>
    private List<string> AllJueWeiID;

    private void Awake()
    {
        PerMemberBTB = (GameObject)Resources.Load("PerMemberBT");
        PerJueWeiA = (GameObject)Resources.Load("PerJueWei");
        PerZiBeiA = (GameObject)Resources.Load("PeZiBei");
    }

    // Start is called before the first frame update
    void Start()
    {
        //Event.
        transform.Find("ZuZhang").Find("Add").Find("AddBT").GetComponent<Button>().onClick.AddListener(AddZuZhangBT);
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("AddZiBeiBT").GetComponent<Button>().onClick.AddListener(AddZiBeiBT);

        initSize();
        initShow();
    }

    private void OnEnable()
    {
        // The panel starts offscreen at x 500, and x is tweened to 0 over 0.3 s with OutBack, so
        // the slide-in slightly overshoots; y stays at -460.
        transform.localPosition = new Vector3(500, -460, 0);
        OnEnableData();
        OnEnableShow();
        //DO Local Move.
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1);
    }

    #region Init Color or LangText.
    /// <summary>
    /// Init Show.
    /// </summary>
    private void initShow()
    {
        // Portrait with ShowID 8 and no info, scaled to 0.9 under FirstMember/Show; it is created
        // once in Start and not rebuilt on enable.
        GameObject IconA = Instantiate((GameObject)Resources.Load("PerLiHuiBig"));
        IconA.transform.GetComponent<PerLiHuiBig>().ShowID = 8;
        IconA.transform.GetComponent<PerLiHuiBig>().isShowInfo = false;
        IconA.transform.SetParent(transform.Find("FirstMember").Find("Show"));
        IconA.transform.localScale = new Vector3(0.9f, 0.9f, 1);
        IconA.transform.localPosition = new Vector3(0, 0, 0);

        // FamilyData[0] is "cityRow|index". The city text for that row is split at '~', the part
        // after the first '~' is split at '|', and the index picks the name that replaces "@".
        // FamilyData[1] replaces "$". For example, "3|2" takes the third name from row 3.
        transform.Find("JiaZuName").GetComponent<Text>().text = AllText.Text_UIA[29][Mainload.SetData[4]].Replace("@", AllText.Text_City[int.Parse(Mainload.FamilyData[0].Split('|')[0])][Mainload.SetData[4]].Split('~')[1].Split('|')[int.Parse(Mainload.FamilyData[0].Split('|')[1])]).Replace("$",Mainload.FamilyData[1]);
        transform.Find("FirstMember").Find("Name").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[195][Mainload.SetData[4]].Replace("@", Mainload.Member_First[1]);
        transform.Find("ZuZhang").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[197][Mainload.SetData[4]];
        transform.Find("JueWei").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[198][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1708][Mainload.SetData[4]];
        transform.Find("AddZiBeiBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[131][Mainload.SetData[4]];
    }

    /// <summary>
    /// Init Size.
    /// </summary>
    private void initSize()
    {
        if(Mainload.SetData[4] == 0)
        {
            transform.Find("FirstMember").Find("Name").GetComponent<RectTransform>().sizeDelta = new Vector2(200,30);
        }
        else
        {
            transform.Find("FirstMember").Find("Name").GetComponent<RectTransform>().sizeDelta = new Vector2(320, 30);
        }
    }
    #endregion

    /// <summary>
    /// Runs just before OnEnableShow, so the title rows match Member_now as it is each time the
    /// panel opens.
    /// </summary>
    private void OnEnableData()
    {
        //Update JueWeiData.
        AllJueWeiID = new List<string>();
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            // "0|0" marks a member without a title.
            if (Mainload.Member_now[i][14] != "0|0")
            {
                AllJueWeiID.Add(Mainload.Member_now[i][14]);
            }
        }
    }

    #region Update.
    /// <summary>
    /// OnEnableShow.
    /// </summary>
    private void OnEnableShow()
    {
        transform.Find("Effect").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[199][Mainload.SetData[4]].Replace("@",Mainload.FamilyData[4]);

        //Update AllJueWei..
        for (int i = 0; i < transform.Find("JueWei").Find("AllJueWei").Find("Viewport").Find("Content").childCount; i++)
        {
            // Destroy takes effect at the end of the frame, so the children stay in place while
            // this loop walks them by index, and every one of them is removed.
            Destroy(transform.Find("JueWei").Find("AllJueWei").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Each title gets a 30-unit row, plus 30 units of padding, with rows placed at y = -20 -
        // 30i. For example, three titles give a height of 120 and rows at -20, -50 and -80.
        transform.Find("JueWei").Find("AllJueWei").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 30 + 30 * AllJueWeiID.Count);
        for (int i = 0; i < AllJueWeiID.Count; i++)
        {
            GameObject PerA = Instantiate(PerJueWeiA);
            // The first field picks the title text and the second picks the fief name that
            // replaces "@".
            PerA.transform.Find("Text").GetComponent<Text>().text = AllText.Text_AllJueWei[int.Parse(AllJueWeiID[i].Split('|')[0])][Mainload.SetData[4]].Replace("@", AllText.Text_AllFengdi[int.Parse(AllJueWeiID[i].Split('|')[1])][Mainload.SetData[4]]);
            PerA.transform.SetParent(transform.Find("JueWei").Find("AllJueWei").Find("Viewport").Find("Content"));
            PerA.transform.localScale = new Vector3(1, 1, 1);
            PerA.transform.localPosition = new Vector3(0, -20 - 30 * i, 0);
        }

        //ZiBei Show.
        ZiBeiShow();

        //Show ZuZhang.
        ZuZhangShow();
    }

    /// <summary>
    /// Show ZiBei.
    /// </summary>
    public void ZiBeiShow()
    {
        //ZiBei.
        for (int i = 0; i < transform.Find("AllZiBei").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllZiBei").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int i = 0; i < Mainload.ZiBei_Now.Count; i++)
        {
            GameObject PerA = Instantiate(PerZiBeiA);
            PerA.transform.SetParent(transform.Find("AllZiBei").Find("Viewport").Find("Content"));
            // The third field is the option chosen in PanelC: "0" gets a cyan tint and any other
            // value stays white.
            if(Mainload.ZiBei_Now[i].Split('|')[2] == "0")
            {
                PerA.transform.GetComponent<Image>().color = new Color(0.65f, 1, 1);
            }
            else
            {
                PerA.transform.GetComponent<Image>().color = new Color(1, 1, 1);
            }
            PerA.transform.localScale = new Vector3(1, 1, 1);
            // Entries are laid out three per row, 125 apart. For example, entry 4 lands at x 62 +
            // 125 = 187 and y -20 - 30 = -50.
            PerA.transform.localPosition = new Vector3(62 + 125 * (i % 3), -20 - 30 * Mathf.FloorToInt(i / 3), 0);
            // "@" is replaced by the stored name and "$" by the stored number.
            PerA.transform.Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1712][Mainload.SetData[4]].Replace("@", Mainload.ZiBei_Now[i].Split('|')[0]).Replace("$", Mainload.ZiBei_Now[i].Split('|')[1]);
        }
        // The height counts whole rows using integer division: 2 entries give 30, 3 give 60 and 7
        // give 90.
        transform.Find("AllZiBei").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 30 + 30 * Mathf.FloorToInt(Mainload.ZiBei_Now.Count / 3));
    }

    /// <summary>
    /// Show ZuZhang.
    /// </summary>
    public void ZuZhangShow()
    {
        // The first member whose column 22 is "1" is taken as leader; -1 leaves the slot empty.
        MemberIndex_Zuzhang = -1;
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            if(Mainload.Member_now[i][22] == "1")
            {
                MemberIndex_Zuzhang = i;
                break;
            }
        }

        for (int i = 0; i < transform.Find("ZuZhang").Find("Show").childCount; i++)
        {
            Destroy(transform.Find("ZuZhang").Find("Show").GetChild(i).gameObject);
        }
        if (MemberIndex_Zuzhang >= 0)
        {
            GameObject PerA = Instantiate(PerMemberBTB);
            // The button's name holds the member's index in Member_now.
            PerA.name = MemberIndex_Zuzhang.ToString();
            PerA.transform.GetComponent<PerMemberBT>().ShowId = 43;
            PerA.transform.SetParent(transform.Find("ZuZhang").Find("Show"));
            PerA.transform.localScale = new Vector3(1, 1, 1);
            PerA.transform.localPosition = new Vector3(0, 0, 0);
        }
    }
    #endregion

    #region BT Even.
    public void AddZuZhangBT()
    {
        // Opening PanelB closes PanelC, so only one side panel is shown.
        transform.parent.Find("PanelB").gameObject.SetActive(true);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
    }

    private void AddZiBeiBT()
    {
        transform.parent.Find("PanelC").gameObject.SetActive(true);
        transform.parent.Find("PanelB").gameObject.SetActive(false);
    }

    private void CloseBT()
    {
        // Closes both side panels and clears the open flag; this object itself is not deactivated
        // here.
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        Mainload.isJiaZuDataPanelOpen = false;
    }
    #endregion
}
