/*
 * Lists the keys of the current event and settles them in bulk. Mainload.Event_now[0][1] holds
 * '|'-joined keys such as "2@0", each indexing Mainload.NongZ_now[2][0]. Field 15 of that record
 * holds '|'-joined "id@count" items, or "null". NongZShow adds a PerNongZJiaoZu row for each key
 * whose field 15 is not "null". AllSellBT turns all items into coins, AllGetBT moves them into
 * Prop_have while FamilyData[5] allows, and NewShow drops a single key. Each settled key has field
 * 25 stamped with Time_now[0], and CloseThis removes the event from the front of Event_now and
 * hides the panels.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Event_15_PanelA : MonoBehaviour
{
    private GameObject PerNongZJiaoZuA;

    private void Awake()
    {
        PerNongZJiaoZuA = (GameObject)Resources.Load("PerNongZJiaoZu");
    }

    private void Start()
    {
        transform.Find("AllSellBT").GetComponent<Button>().onClick.AddListener(AllSellBT);
        transform.Find("AllGetBT").GetComponent<Button>().onClick.AddListener(AllGetBT);
        
        InitShow();
    }

    private void OnEnable()
    {
        // The start point is reset on every enable, so the 0.3 s OutBack slide to x 0 always
        // begins from the same offset.
        transform.localPosition = new Vector3(500f,-460f,0f);
        OnEnableShow();
        transform.DOLocalMoveX(0f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    private void InitShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[408][Mainload.SetData[4]];
        
        transform.Find("AllSellBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1422][Mainload.SetData[4]];
        transform.Find("AllGetBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1423][Mainload.SetData[4]];
    }

    private void OnEnableShow()
    {
        NongZShow(Mainload.Event_now[0][1].Split('|'));
    }

    private void NongZShow(string[] NongZData)
    {
        // Old rows are destroyed first, because NewShow and AllGetBT rebuild a list that is
        // already shown.
        for (int b = 0; b < transform.Find("AllNongZ").Find("Viewport").Find("Content")
            .childCount; b++)
        {
            Destroy(transform.Find("AllNongZ").Find("Viewport").Find("Content")
                .GetChild(b).gameObject);
        }
            
        // Height counts every key, shown or not: 3 keys give 50 + 90 * 3 = 320.
        transform.Find("AllNongZ").Find("Viewport").Find("Content").GetComponent<RectTransform>()
            .SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,
                50 + 90 * NongZData.Length);
            
        // index counts only shown rows, so rows stack 90 apart from y -50 with no gaps.
        int index = 0;
        for (int a = 0; a < NongZData.Length; a++)
        {
            if (Mainload.NongZ_now[int.Parse(NongZData[a].Split('@')[0])][
                int.Parse(NongZData[a].Split('@')[1])][15] != "null")
            {
                GameObject b = Instantiate(PerNongZJiaoZuA);
                b.transform.GetComponent<PerNongZJiaoZu>().NongZID = NongZData[a];
                b.transform.SetParent(transform.Find("AllNongZ").Find("Viewport").Find("Content"));
                b.transform.localScale = new Vector3(1f, 1f, 1f);
                b.transform.localPosition = new Vector3(0, -50 - 90 * index, 0f);
                index++;
            }
        }
    }

    public void NewShow(string Fengdi_NongZ)
    {
        // The key "x@y" gives the two NongZ_now indexes. The auto flag below is set only when
        // SceneID is "Z|x|y" for this same key.
        Mainload.NongZ_now[int.Parse(Fengdi_NongZ.Split('@')[0])][
            int.Parse(Fengdi_NongZ.Split('@')[1])][25] = Mainload.Time_now[0].ToString();

        string[] NowSceneToMap = Mainload.SceneID.Split('|');
        if (NowSceneToMap[0] == "Z" && NowSceneToMap[1] == Fengdi_NongZ.Split('@')[0] &&
            NowSceneToMap[2] == Fengdi_NongZ.Split('@')[1])
        {
            Mainload.isAutoJiaoZuThisNongZ = true;
        }
        
        string[] b = Mainload.Event_now[0][1].Split('|');
        string bue = "null";
        // Rebuilds the list without any copy of this key. "0@1|2@3" minus "0@1" gives "2@3", and
        // removing the last key leaves the string "null".
        for (int c = 0; c < b.Length; c++)
        {
            if (b[c] != Fengdi_NongZ)
            {
                if (bue == "null")
                {
                    bue = b[c];
                }
                else
                {
                    bue = bue + "|" + b[c];
                }
            }
        }

        Mainload.Event_now[0][1] = bue;
        if (Mainload.Event_now[0][1] != "null")
        {
            NongZShow(Mainload.Event_now[0][1].Split('|'));
        }
        else
        {
            // With no keys left, the event is closed after 0.1 s through Invoke, which finds the
            // method by name.
            Invoke("CloseThis", 0.1f);
        }
    }

    private void CloseThis()
    {
        Mainload.isShowPanel = false;
        transform.parent.parent.Find("Back").gameObject.SetActive(false);
        // Removing index 0 makes the next queued event become Event_now[0].
        Mainload.Event_now.RemoveAt(0);
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    private void AllSellBT()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        
        // Every key is sold, and the panel then closes regardless of what was sold.
        string[] TextData = Mainload.Event_now[0][1].Split('|');
        int GetCoinNum = 0;
        for(int a= 0; a< TextData.Length;a++)
        {
            int NongZIndex = int.Parse(TextData[a].Split('@')[0]);
            int GongZuoFang = int.Parse(TextData[a].Split('@')[1]);
            
            if (Mainload.NongZ_now[NongZIndex][GongZuoFang][15] != "null")
            {
                int hp = 0;
                string[] b = Mainload.NongZ_now[NongZIndex][GongZuoFang][15].Split('|');
                for (int i = 0; i < b.Length; i++)
                {
                    // Value is AllPropdata[id][0] times count, for positive counts only. "4@3|7@0"
                    // with AllPropdata[4][0] = "20" gives 60, and item 7 adds nothing.
                    if (int.Parse(b[i].Split('@')[1]) > 0)
                    {
                        hp = hp + int.Parse(Mainload.AllPropdata[int.Parse(b[i].Split('@')[0])][0]) *
                            int.Parse(b[i].Split('@')[1]);
                    }
                }

                GetCoinNum = GetCoinNum + hp;
                // Clearing field 15 stops NongZShow from listing this key again.
                Mainload.NongZ_now[NongZIndex][GongZuoFang][15] = "null";

                FormulaData.ChangeCoins(hp);
                Mainload.NongZ_now[NongZIndex][GongZuoFang][25] = Mainload.Time_now[0].ToString();

                string[] NowSceneToMap = Mainload.SceneID.Split('|');
                if (NowSceneToMap[0] == "Z" && NowSceneToMap[1] == NongZIndex.ToString() &&
                    NowSceneToMap[2] == GongZuoFang.ToString())
                {
                    Mainload.isAutoJiaoZuThisNongZ = true;
                }
            }
        }
        CloseThis();
        
        // Tip text 13 receives the total, formatted by FormulaData.NumShow, in place of '@'.
        Mainload.Tip_Show.Add(new List<string>
            {"0", AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(GetCoinNum))});
    }

    private void AllGetBT()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        
        string[] TextData = Mainload.Event_now[0][1].Split('|');
        bool NeedMore = false;
        for(int a= 0; a< TextData.Length;a++)
        {
            int NongZIndex = int.Parse(TextData[a].Split('@')[0]);
            int GongZuoFang = int.Parse(TextData[a].Split('@')[1]);
            
            if (Mainload.NongZ_now[NongZIndex][GongZuoFang][15] != "null")
            {
                string[] textdata = Mainload.NongZ_now[NongZIndex][GongZuoFang][15].Split('|');
                int hp = 0;
                for (int i = 0; i < textdata.Length; i++)
                {
                    // hp here is the item count summed over all items, zero counts included. It is
                    // checked against the room left in FamilyData[5].
                    hp = hp + int.Parse(textdata[i].Split('@')[1]);
                }
                // FamilyData[5] shrinks as earlier keys are taken, so key order decides which fit.
                // With room 10 and totals 6 then 5, the first is taken, leaving 4, and the second
                // is refused.
                if (hp <= int.Parse(Mainload.FamilyData[5]))
                {
                    for (int b = 0; b < textdata.Length; b++)
                    {
                        if (int.Parse(textdata[b].Split('@')[1]) > 0)
                        {
                            bool FindHave = false;
                            // Adds to an existing Prop_have row with the same id, or else appends
                            // a new [id, count] row.
                            for (int i = 0; i < Mainload.Prop_have.Count; i++)
                            {
                                if (textdata[b].Split('@')[0] == Mainload.Prop_have[i][0])
                                {
                                    FindHave = true;
                                    Mainload.Prop_have[i][1] =
                                        (int.Parse(Mainload.Prop_have[i][1]) +
                                         int.Parse(textdata[b].Split('@')[1])).ToString();
                                    break;
                                }
                            }

                            if (FindHave == false)
                            {
                                Mainload.Prop_have.Add(new List<string>
                                    {textdata[b].Split('@')[0], textdata[b].Split('@')[1]});
                            }
                        }
                    }

                    Mainload.NongZ_now[NongZIndex][GongZuoFang][15] = "null";
                    Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - hp).ToString();
                    Mainload.Tip_Show.Add(new List<string>
                        {"0", AllText.Text_TipShow[53][Mainload.SetData[4]]});
                    Mainload.NongZ_now[NongZIndex][GongZuoFang][25] = Mainload.Time_now[0].ToString();

                    string[] NowSceneToMap = Mainload.SceneID.Split('|');
                    if (NowSceneToMap[0] == "Z" && NowSceneToMap[1] == NongZIndex.ToString() &&
                        NowSceneToMap[2] == GongZuoFang.ToString())
                    {
                        Mainload.isAutoJiaoZuThisNongZ = true;
                    }
                }
                else
                {
                    // Refused keys keep their items and add a tip flagged "1"; keys that fit are
                    // still taken.
                    NeedMore = true;
                    Mainload.Tip_Show.Add(new List<string>
                        {"1", AllText.Text_TipShow[21][Mainload.SetData[4]]});
                }
            }
        }

        if (!NeedMore)
        {
            CloseThis();
        }
        else
        {
            // Some keys were refused, so the list is rebuilt. It shows only keys whose field 15 is
            // not "null", which excludes the keys just taken.
            OnEnableShow();
        }
    }
}
