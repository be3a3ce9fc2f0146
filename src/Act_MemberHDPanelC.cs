/*
 * Lets the player move props from the inventory into a selection, then hands that selection to
 * ActShowPanelA. On each enable it reads the acting member's like ID and copies into PropCanSelect
 * every owned prop whose AllPropdata field 1 equals field 0 of that like's AllLikeData row;
 * PropSelected starts empty. AddBT and RemoveBT move the amount held in
 * Mainload.SelectNumPerAct[0] between the two lists. Each change redraws both grids and the
 * estimate line through PropShow. SureBT passes a non-empty selection on, and PanelI is the amount
 * picker that SelectNumBT opens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class Act_MemberHDPanelC : MonoBehaviour
{
    private int LikeID;
    /// <summary>
    /// Pairs of [prop ID, count] whose counts AddBT and RemoveBT edit in place. Neither list writes
    /// back to Mainload.Prop_have.
    /// </summary>
    private List<List<int>> PropCanSelect;
    private List<List<int>> PropSelected;

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            CloseBT();
        });
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            SureBT();
        });
        transform.Find("SelectNumBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            SelectNumBT();
        });
        // Unity runs Start after the first OnEnable, so these labels and font sizes are set once,
        // after the first grid has been built.
        initShow();
        initSize();
    }

    void OnEnable()
    {
        OnEanbleData();
        OnEnableShow();
    }

    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[988][Mainload.SetData[4]];
        transform.Find("SelectNumBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1201][Mainload.SetData[4]];
    }

    void initSize()
    {
        // SetData[4] is also the column index for every text lookup here. Value 0 gets the larger
        // 18-point tips.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("TipC").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            transform.Find("TipC").GetComponent<Text>().fontSize = 16;
        }
    }

    void OnEanbleData()
    {
        // The like ID is part 1 of the acting member's '|'-split field 2; int.Parse throws if it
        // is not a number.
        LikeID = int.Parse(Mainload.Member_King[transform.parent.GetComponent<Act_MemberHD>().MemberIndexA][2].Split('|')[1]);
        PropCanSelect = new List<List<int>>();
        // New lists are created rather than cleared, so a list already handed to ActShowPanelA by
        // SureBT is left alone. Any earlier selection is dropped on every enable.
        PropSelected = new List<List<int>>();
        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {
            if (Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == Mainload.AllLikeData[LikeID][0])
            {
                PropCanSelect.Add(new List<int>() { int.Parse(Mainload.Prop_have[i][0]), int.Parse(Mainload.Prop_have[i][1]) });
            }
        }
    }

    void OnEnableShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[989][Mainload.SetData[4]].Replace("@", AllText.Text_AllLike[LikeID][Mainload.SetData[4]]);
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[990][Mainload.SetData[4]].Replace("@", AllText.Text_AllLike[LikeID][Mainload.SetData[4]]);
        // HaoGanShow rewrites TipC right away at the end of PropShow.
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[991][Mainload.SetData[4]].Replace("@", AllText.Text_AllLike[LikeID][Mainload.SetData[4]]);
        PropShow();
    }

    void PropShow()
    {
        // Destroy is deferred, so childCount stays fixed during both clearing loops and every old
        // child is reached.
        for (int i = 0; i < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int i = 0; i < transform.Find("AllSelected").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllSelected").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Five per row, 70 per row plus a 50 margin. For example, 7 props need ceil(1.4) = 2 rows,
        // so a height of 190; an empty list gives 50.
        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(PropCanSelect.Count / 5f));
        transform.Find("AllSelected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.CeilToInt(PropSelected.Count / 5f));
        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            // The prefab path is the prop ID under AllProp. ShowId 46 marks the available grid and
            // 47 the selected one.
            GameObject PropThis = Instantiate(Resources.Load("AllProp/"+ PropCanSelect[i][0].ToString()) as GameObject);
            // Named by the prop ID string, the same form AddBT and RemoveBT compare PropID
            // against.
            PropThis.name = PropCanSelect[i][0].ToString();
            PropThis.transform.GetComponent<PerProp>().ShowId = 46;
            PropThis.transform.GetComponent<PerProp>().PriceInit = "1";
            PropThis.transform.Find("Num").GetComponent<Text>().text = PropCanSelect[i][1].ToString();
            PropThis.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
            PropThis.transform.localScale = new Vector3(1, 1, 1);
            // For example, i = 6 lands in column 1, row 1: (45 + 72, -40 - 70) = (117, -110).
            PropThis.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5), 0);
        }
        for (int i = 0; i < PropSelected.Count; i++)
        {
            GameObject PropThis = Instantiate(Resources.Load("AllProp/" + PropSelected[i][0].ToString()) as GameObject);
            PropThis.name = PropSelected[i][0].ToString();
            PropThis.transform.GetComponent<PerProp>().ShowId = 47;
            PropThis.transform.GetComponent<PerProp>().PriceInit = "1";
            PropThis.transform.Find("Num").GetComponent<Text>().text = PropSelected[i][1].ToString();
            PropThis.transform.SetParent(transform.Find("AllSelected").Find("Viewport").Find("Content"));
            PropThis.transform.localScale = new Vector3(1, 1, 1);
            PropThis.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5), 0);
        }
        HaoGanShow();
    }

    void HaoGanShow()
    {
        // The estimate is recomputed from the current PropSelected on every redraw. Only a
        // positive value is shown, with three decimals, after the base TipC text.
        float HaogGanUP = FormuAct.Tou_Qi_Suo_Hao_HaoGanYuGu(-2,0, transform.parent.GetComponent<Act_MemberHD>().MemberIndexA,PropSelected);
        if(HaogGanUP>0)
        {
            transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[991][Mainload.SetData[4]].Replace("@", AllText.Text_AllLike[LikeID][Mainload.SetData[4]])+ AllText.Text_UIA[1445][Mainload.SetData[4]].Replace("@",HaogGanUP.ToString("f3"));
        }
        else
        {
            transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[991][Mainload.SetData[4]].Replace("@", AllText.Text_AllLike[LikeID][Mainload.SetData[4]]);
        }
    }

    //添加按钮
    public void AddBT(string PropID)
    {
        // The amount picker closes on each add, and the amount is read from SelectNumPerAct[0].
        transform.parent.Find("PanelI").gameObject.SetActive(false);
        int NumNow = Mainload.SelectNumPerAct[0];
        for (int i=0;i< PropCanSelect.Count;i++)
        {
           if(PropID== PropCanSelect[i][0].ToString())
            {
                // A request larger than what is left is capped. With 3 left and NumNow 5, the
                // count becomes -2, NumNow becomes 5 + (-2) = 3, and the emptied entry is removed.
                // The break right after RemoveAt stops the loop before it can run on shifted
                // indexes.
                PropCanSelect[i][1] = PropCanSelect[i][1] - NumNow;
                if(PropCanSelect[i][1]<=0)
                {
                    NumNow += PropCanSelect[i][1];
                    PropCanSelect.RemoveAt(i);
                }
                break;
            }
        }
        bool RTA = false;
        // The moved amount merges into an existing selected entry or starts a new one, so each
        // prop ID appears at most once in the list.
        for (int i = 0; i < PropSelected.Count; i++)
        {
            if (PropID == PropSelected[i][0].ToString())
            {
                RTA = true;
                PropSelected[i][1] = PropSelected[i][1] + NumNow;
                break;
            }
        }
        if(!RTA)
        {
            PropSelected.Add(new List<int>() { int.Parse(PropID), NumNow });
        }
        //调整界面
        PropShow();
    }

    //取消按钮
    public void RemoveBT(string PropID)
    {
        transform.parent.Find("PanelI").gameObject.SetActive(false);
        int NumNow = Mainload.SelectNumPerAct[0];
        // Mirror of AddBT, with the same cap: with 2 selected and NumNow 5, only 2 move back.
        for (int i = 0; i < PropSelected.Count; i++)
        {
            if (PropID == PropSelected[i][0].ToString())
            {
                PropSelected[i][1] = PropSelected[i][1] - NumNow;
                if (PropSelected[i][1] <= 0)
                {
                    NumNow += PropSelected[i][1];
                    PropSelected.RemoveAt(i);
                }
                break;
            }
        }
        bool RTA = false;
        for (int i = 0; i < PropCanSelect.Count; i++)
        {
            if (PropID == PropCanSelect[i][0].ToString())
            {
                RTA = true;
                PropCanSelect[i][1] = PropCanSelect[i][1] + NumNow;
                break;
            }
        }
        if (!RTA)
        {
            PropCanSelect.Add(new List<int>() { int.Parse(PropID), NumNow });
        }
        //调整界面
        PropShow();
    }

    //关闭按钮
    void CloseBT()
    {
        // The selection is not kept, because the next enable rebuilds both lists.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        transform.parent.Find("PanelI").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    //确认按钮
    void SureBT()
    {
        transform.parent.Find("PanelI").gameObject.SetActive(false);
        // An empty selection adds a Tip_Show entry instead and leaves this panel open.
        if (PropSelected.Count > 0)//有选择
        {
            // The list is passed by reference, not copied. ShijiaIndexA is -2, the target comes
            // from MemberIndex_BaifangKing and MemberClass_BaifangKing, and ShowID 127 matches the
            // value PanelB uses for A1.
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().PropSelected = PropSelected;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = -2;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = transform.parent.GetComponent<Act_MemberHD>().MemberIndexA;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = Mainload.MemberIndex_BaifangKing;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = Mainload.MemberClass_BaifangKing;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 127;
            transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
            transform.parent.parent.SendMessage("CloseMemberPanel");
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            gameObject.SetActive(false);
            transform.parent.gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[1][Mainload.SetData[4]] });
        }
    }

    //数量选择
    void SelectNumBT()
    {
        // Only shows the picker. AddBT, RemoveBT, SureBT and CloseBT each hide it again.
        transform.parent.Find("PanelI").gameObject.SetActive(true);
    }
}
