/*
 * Drives a two-tab member list panel. One tab lists the rows of Mainload.HanMen_City, sorted by a
 * dropdown choice. The other lists Mainload.ClanMember_City entries resolved through
 * FormulaData.Get_Memberindex. Which tab is showing is held only in the interactable state of the
 * SelectA and SelectB buttons, and Update and ClassSelect read it to pick the list to rebuild.
 * Each rebuild destroys the Content children and lays out new PerMemberBT buttons in a five-column
 * grid. SelectBT writes a clicked member into Mainload and re-activates the matching detail panel
 * beside this one, while CloseBT only clears Mainload.isYaMenPanelOpen.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using DG.Tweening;

public class YaMenPanelE : MonoBehaviour
{
    /// <summary>
    /// Button prefab loaded once in Awake; every list row is an instance of it.
    /// </summary>
    private GameObject PerMemberA;

    /// <summary>
    /// Count snapshots are compared each frame in Update, and only a change in count triggers a
    /// rebuild, so edits that keep a list the same size are not picked up here.
    /// </summary>
    private int LastNum_HanMen_City, LastNum_ClanMember_City;//记忆族人的数量用于判断刷新
    /// <summary>
    /// Dropdown index: 0 to 5 choose a sort column over all rows, and 6 to 11 choose group 1 to 6
    /// with a fixed sort column (mapped in HanmenMemberShow).
    /// </summary>
    private int SaiXuanID;//選擇ID
    void Awake()
    {
        PerMemberA = Resources.Load("PerMemberBT") as GameObject;

        // Adds twelve options in order, six from text ids 1409 to 1414 and then six from 1645 to
        // 1650, so the option index lines up with SaiXuanID; options are appended, relying on
        // Awake running once per object.
        for (var i=0;i<6;i++){
            Dropdown.OptionData _Option=new Dropdown.OptionData();
            _Option.text=AllText.Text_UIA[1409+i][Mainload.SetData[4]];
            transform.Find("DataClass").Find("AllClass").GetComponent<Dropdown>().options.Add(_Option);
        }
        for (var i=0;i<6;i++){
            Dropdown.OptionData _Option=new Dropdown.OptionData();
            _Option.text=AllText.Text_UIA[1645+i][Mainload.SetData[4]];
            transform.Find("DataClass").Find("AllClass").GetComponent<Dropdown>().options.Add(_Option);
        }

        SaiXuanID=0;

    }

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectABT);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectBBT);
        initShow();
    }

    void OnEnable()
    {
        // Parks the panel at x 500 on every opening, then the tween below slides it to x 0 over
        // 0.3 s with an OutBack overshoot.
        transform.localPosition=new Vector3(500,-460,0);
        transform.Find("DataClass").Find("AllClass").GetComponent<Dropdown>().value=SaiXuanID;//記憶選擇
        // Snapshots are taken before SelectABT renders, so Update does not rebuild the same list
        // again on the next frame.
        LastNum_HanMen_City=Mainload.HanMen_City.Count;
        LastNum_ClanMember_City=Mainload.ClanMember_City.Count;
        // Every opening lands on the HanMen tab, whatever tab was showing at close; only the
        // dropdown choice is kept.
        SelectABT();
        transform.DOLocalMoveX(0,0.3f).SetEase( Ease.OutBack,1f);
    }

    void Update()
    {
        // A non-interactable tab button marks the tab on screen, so a count change rebuilds only
        // the visible list; the hidden list's snapshot is still updated and that list is rebuilt
        // when its tab is chosen.
        if (LastNum_HanMen_City!=Mainload.HanMen_City.Count)
        {
            LastNum_HanMen_City=Mainload.HanMen_City.Count;
            if (!transform.Find("SelectA").GetComponent<Button>().interactable)
            {
                HanmenMemberShow();
            }
        }
        if (LastNum_ClanMember_City!=Mainload.ClanMember_City.Count)
        {
            LastNum_ClanMember_City=Mainload.ClanMember_City.Count;
            if (!transform.Find("SelectB").GetComponent<Button>().interactable)
            {
                ClanMemberShow();
            }
        }

    }
    //---------------------------------------------------------------------
    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text=AllText.Text_UIA[1395][Mainload.SetData[4]];
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[933][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[1393][Mainload.SetData[4]];
    }

    void HanmenMemberShow()//自族成员显示
    {

        for (var i=0;i<transform.Find("AllMember").Find("Viewport").Find("Content").childCount;i++)
        {
            // Destroy is deferred to the end of the frame, so the children stay in place while
            // this loop walks them by index and all of them get removed.
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        int SelectID =0;//內层选择id
        int AimID =0;//外层选择id
        // Maps SaiXuanID to a column of a HanMen_City row: 0 to 5 give columns 4, 5, 6, 7, 22 and
        // 19 with no group filter, and 6 to 11 sort by column 24 with AimID 1 to 6, e.g. SaiXuanID
        // 8 gives AimID 3.
        if (SaiXuanID==0){AimID=0;SelectID=4;}
        else if (SaiXuanID==1){AimID=0;SelectID=5;}
        else if (SaiXuanID==2){AimID=0;SelectID=6;}
        else if (SaiXuanID==3){AimID=0;SelectID=7;}
        else if (SaiXuanID==4){AimID=0;SelectID=22;}
        else if (SaiXuanID==5){AimID=0;SelectID=19;}
        else if (SaiXuanID>=6){AimID=SaiXuanID-5;SelectID=24;}

        // Insertion sort into a new list in descending numeric order; the strict greater-than
        // places an entry after equal ones, so ties keep their original order. Each compared
        // column value must parse as a float or float.Parse throws.
        List<List<string>> OneClanMember=new List<List<string>>();

        if (AimID==0)
        {
            for (var i=0;i<Mainload.HanMen_City.Count;i++)
            {
                bool isHave=false;
                for (var j=0;j<OneClanMember.Count;j++)
                {
                    if (float.Parse(Mainload.HanMen_City[i][SelectID])>float.Parse(OneClanMember[j][SelectID]))
                    {
                        OneClanMember.Insert(j,Mainload.HanMen_City[i]);
                        isHave=true;
                        break;
                    }
                }
                if (!isHave){OneClanMember.Add(Mainload.HanMen_City[i]);}
            }
        }
        else
        {
            for (var i=0;i<Mainload.HanMen_City.Count;i++)
            {
                //找到分组族
                bool isHave=false;
                for (var j=0;j<OneClanMember.Count;j++)
                {
                    // Only pairs where both rows have group field 6 of column 2 (split on '|')
                    // equal to AimID are compared, so rows of that group end up in descending
                    // order among themselves, while rows of other groups are appended and keep
                    // their relative order.
                    if (Mainload.HanMen_City[i][2].Split('|')[6]==AimID.ToString()//防止跨族
                    &&OneClanMember[j][2].Split('|')[6]==AimID.ToString()//防止跨族
                    &&float.Parse(Mainload.HanMen_City[i][SelectID])>float.Parse(OneClanMember[j][SelectID]))
                    {
                        
                        OneClanMember.Insert(j,Mainload.HanMen_City[i]);
                        isHave=true;
                        break;
                    }
                }
                if (!isHave){OneClanMember.Add(Mainload.HanMen_City[i]);}
            }
        }

        //刷新
        Mainload.HanMen_City=OneClanMember;

        // Counts placed buttons only, so rows skipped by the group filter leave no gaps in the
        // grid.
        int BornNumberIndex=0;//族人出生相对值
        for (var i=0;i<Mainload.HanMen_City.Count;i++)
        {
            //显示
            if (AimID==0)
            {
                GameObject PerMemberObj=Instantiate(PerMemberA);
                // The button name carries the row index in HanMen_City; this tab sets ShowId 151
                // and the clan tab sets 152.
                PerMemberObj.name=i.ToString();
                PerMemberObj.transform.GetComponent<PerMemberBT>().ShowId=151;
                PerMemberObj.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                PerMemberObj.transform.localScale=new Vector3(1,1,1);
                // Five buttons per row, 92 apart across and 115 apart down; e.g. index 7 sits at x
                // 52+92*2=236, y -60-115*1=-175. BornNumberIndex/5 is already integer division.
                PerMemberObj.transform.localPosition=new Vector3(52+(92*(BornNumberIndex%5)),-60-(115*Mathf.FloorToInt(BornNumberIndex/5)),0);
                BornNumberIndex++;
            }
            else if (Mainload.HanMen_City[i][2].Split('|')[6]==AimID.ToString())
            {
                GameObject PerMemberObj=Instantiate(PerMemberA);
                PerMemberObj.name=i.ToString();
                PerMemberObj.transform.GetComponent<PerMemberBT>().ShowId=151;
                PerMemberObj.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                PerMemberObj.transform.localScale=new Vector3(1,1,1);
                PerMemberObj.transform.localPosition=new Vector3(52+(92*(BornNumberIndex%5)),-60-(115*Mathf.FloorToInt(BornNumberIndex/5)),0);
                BornNumberIndex++;
            }
        }
        // Content height fits all rows: 7 buttons give 60+115*ceil(7/5)=290, and no buttons give
        // 60.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (60+(115*Mathf.CeilToInt(BornNumberIndex/5f))));


    }

    void ClanMemberShow()//族人进度成员显示
    {
        for (var i=0;i<transform.Find("AllMember").Find("Viewport").Find("Content").childCount;i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // This list ignores the dropdown and keeps the order of ClanMember_City.
        int BornNumberIndex=0;//族人出生相对值
        for (var i=0;i<Mainload.ClanMember_City.Count;i++)
        {
            // Each entry is a '|'-separated string whose first two fields are integers; its first
            // three fields go to Get_Memberindex, and a negative result skips the entry.
            int AimIndex=FormulaData.Get_Memberindex(int.Parse(Mainload.ClanMember_City[i].Split('|')[0]),int.Parse(Mainload.ClanMember_City[i].Split('|')[1]),Mainload.ClanMember_City[i].Split('|')[2]);
            if (AimIndex>=0)
            {
                GameObject PerMemberObj=Instantiate(PerMemberA);
                // Here the name carries the resolved member index rather than the list position,
                // and field 0 is passed on as ShijiaIndex.
                PerMemberObj.name=AimIndex.ToString();
                PerMemberObj.transform.GetComponent<PerMemberBT>().ShowId=152;
                PerMemberObj.transform.GetComponent<PerMemberBT>().ShijiaIndex=int.Parse(Mainload.ClanMember_City[i].Split('|')[0]);
                PerMemberObj.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                PerMemberObj.transform.localScale=new Vector3(1,1,1);
                PerMemberObj.transform.localPosition=new Vector3(52+(92*(BornNumberIndex%5)),-60-(115*Mathf.FloorToInt(BornNumberIndex/5)),0);
                BornNumberIndex++;
            }
        }
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (60+(115*Mathf.CeilToInt(BornNumberIndex/5f))));
    }

    public void ClassSelect()//分類选择
    {
        SaiXuanID=transform.Find("DataClass").Find("AllClass").GetComponent<Dropdown>().value;
        // Rebuilds whichever tab is showing; the dropdown is hidden on the clan tab, so a stored
        // choice only shows its effect on the HanMen tab.
        if (!transform.Find("SelectA").GetComponent<Button>().interactable)
        {
            HanmenMemberShow();
        }
        else
        {
            ClanMemberShow();
        }
    }

    public void SelectBT(int ShijiaIndex,int Memberindex)
    {
        // -100 selects a HanMen row, with Memberindex indexing HanMen_City; any other value is a
        // clan member, passed on as 'ShijiaIndex|Memberindex'.
        if (ShijiaIndex==-100)
        {
            // Deactivating before writing the data and activating again runs the detail panel's
            // disable and enable callbacks, so it picks up the new selection even when it was
            // already open.
            transform.parent.Find("HanMenAct").gameObject.SetActive(false);
            Mainload.HanMenMemberData_Click=Mainload.HanMen_City[Memberindex];
            transform.parent.Find("HanMenAct").gameObject.SetActive(true);

            transform.parent.Find("ClanMemberAct").gameObject.SetActive(false);
        }
        else
        {
            transform.parent.Find("ClanMemberAct").gameObject.SetActive(false);
            Mainload.MemberOtherData_click=ShijiaIndex.ToString()+"|"+Memberindex.ToString();
            transform.parent.Find("HanMenAct").gameObject.SetActive(false);
            transform.parent.Find("ClanMemberAct").gameObject.SetActive(true);
        }
    }

    void SelectABT()//自族成员显示
    {
        // Closes both detail panels, rebuilds the list, then marks this tab as shown by disabling
        // its own button.
        transform.parent.Find("HanMenAct").gameObject.SetActive(false);
        transform.parent.Find("ClanMemberAct").gameObject.SetActive(false);
        HanmenMemberShow();
        transform.Find("SelectA").GetComponent<Button>().interactable=false;
        transform.Find("SelectB").GetComponent<Button>().interactable=true;

        // The sort dropdown is visible only on the HanMen tab.
        transform.Find("DataClass").gameObject.SetActive(true);
    }
    void SelectBBT()//族人进度成员显示
    {
        transform.parent.Find("HanMenAct").gameObject.SetActive(false);
        transform.parent.Find("ClanMemberAct").gameObject.SetActive(false);
        ClanMemberShow();
        transform.Find("SelectA").GetComponent<Button>().interactable=true;
        transform.Find("SelectB").GetComponent<Button>().interactable=false;

        transform.Find("DataClass").gameObject.SetActive(false);
    }

    //---------------------------------------------------------------------
    void CloseBT()
    {
        // Only clears the flag; nothing here deactivates the panel.
        Mainload.isYaMenPanelOpen=false;
    }
}
