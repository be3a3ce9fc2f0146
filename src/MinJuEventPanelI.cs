/*
 * Plays a short timed result sequence and, on success, records a marriage through FormulaData or
 * builds a new Member_qu entry. Each enable scales the panel up from zero with a DOTween OutBack
 * ease, clears the four tip texts and hides SureBT. It then uses Invoke to show three progress
 * lines at 0, 0.5 and 1 seconds, the outcome at 1.5 and the button at 2. ResultShow reads
 * isSucess, CoinsCaili, RandSucess and the three index fields, so these must be set before the
 * panel is enabled. SureBT returns to PanelA and clears Mainload.isMinJuEventPanelOpen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MinJuEventPanelI : MonoBehaviour
{
    public bool isSucess;
    public int CoinsCaili;
    public int RandSucess;
    public int ShijiaIndex_Qu;
    public int MemberIndex_Qu;
    public int MemberIndex_Qiu;
    int showIndex;
    List<string> ShowText;


    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initSize();
        InitShow();

    }

    void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack);
    }

    void initSize()
    {
        // A Mainload.SetData[4] of 0 gets the larger 18-point text; any other value gets 16.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 18;
            transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("TipC").GetComponent<Text>().fontSize = 18;
            transform.Find("TipD").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 16;
            transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            transform.Find("TipC").GetComponent<Text>().fontSize = 16;
            transform.Find("TipD").GetComponent<Text>().fontSize = 16;
        }
    }
    void InitShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = " ";
        transform.Find("TipB").GetComponent<Text>().text = " ";
        transform.Find("TipC").GetComponent<Text>().text = " ";
        transform.Find("TipD").GetComponent<Text>().text = " ";


        // showIndex must restart at 0 so that the three AddText calls fill TipA, TipB and TipC in
        // that order.
        showIndex = 0;
        transform.Find("SureBT").gameObject.SetActive(false);
        ShowText = new List<string>()
        {
            AllText.Text_JiaoHuJinDu[91][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[92][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[93][Mainload.SetData[4]],

        };
        // Invoke looks methods up by name, so these strings must match AddText, ResultShow and
        // ShowBT exactly.
        Invoke("AddText", 0);
        Invoke("AddText", 0.5f);
        Invoke("AddText", 1f);
        Invoke("ResultShow", 1.5f);
    }

    void AddText()
    {
        if (showIndex == 0)
        {
            transform.Find("TipA").GetComponent<Text>().text = ShowText[showIndex];
        }
        else if (showIndex == 1)
        {
            transform.Find("TipB").GetComponent<Text>().text = ShowText[showIndex];
        }
        else if (showIndex == 2)
        {
            transform.Find("TipC").GetComponent<Text>().text = ShowText[showIndex];
        }
        // Each call advances showIndex, so the number of calls so far, not the timing, decides
        // which tip is filled; any call past the third changes nothing.
        showIndex += 1;

    }

    void ResultShow()
    {
        if (isSucess)
        {
            transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[108][Mainload.SetData[4]];
            // A non-negative ShijiaIndex_Qu goes through FormulaData.MemberMarry_act; -100 builds
            // a Member_qu entry here from HanMenData_ShuoMei; any other negative value shows only
            // the success text.
            if (ShijiaIndex_Qu >= 0)
            {
                // The amount passed is CoinsCaili scaled by RandSucess percent and rounded up: 250
                // at 33 gives 82.5, so 83.
                FormulaData.MemberMarry_act(-1, MemberIndex_Qiu, ShijiaIndex_Qu, MemberIndex_Qu, 0, "null", Mathf.CeilToInt(CoinsCaili * (RandSucess / 100f)), false);
            }
            else if (ShijiaIndex_Qu == -100)
            {
                List<string> HanMenString = Mainload.HanMenData_ShuoMei[MemberIndex_Qu];
                string[] HanMnStringArray = HanMenString[2].Split('|');
                string NewXing = "0";
                // Field 26 is read here before it is updated further down. That order decides
                // NewXing and the task counted, 20 or 15.
                if (Mainload.Member_now[MemberIndex_Qiu][26] == "1"
                    || Mainload.Member_now[MemberIndex_Qiu][26] == "3")
                {
                    NewXing = "1";
                    FormulaData.RelaxFuqiEffect_ChiCu(MemberIndex_Qiu);
                    FormulaData.TaskOrder_AddNum(20);
                }
                else
                {
                    FormulaData.TaskOrder_AddNum(15);
                }


                // XingUP becomes true when any '|' segment of the Qiu member's field 23 or of
                // HanMenString[29] has 0 or 1 before its first '@'; the second list is checked
                // only if the first has no such segment.
                bool XingUP = false;
                string[] QiuNeed = Mainload.Member_now[MemberIndex_Qiu][23].Split('|');
                string[] QuNeed = HanMenString[29].Split('|');
                for (int q = 0; q < QiuNeed.Length; q++)
                {
                    if (QiuNeed[q].Split('@')[0] == "0" || QiuNeed[q].Split('@')[0] == "1")
                    {
                        XingUP = true;
                        break;
                    }
                }
                if (!XingUP)
                {
                    for (int q = 0; q < QuNeed.Length; q++)
                    {
                        if (QuNeed[q].Split('@')[0] == "0" || QuNeed[q].Split('@')[0] == "1")
                        {
                            XingUP = true;
                            break;
                        }
                    }
                }


                // The new entry's id uses Mainload.IdIndex[0], which is incremented right after so
                // the next entry gets a fresh number. Its third field rebuilds HanMnStringArray:
                // element 1 is replaced by -100 and moved to follow the Qiu member's field 0, so
                // at least ten '|' parts are required. The fifth field keeps parts 0, 1 and 3 of
                // the Qiu member's field 3, with part 2 set to null. The amount given to
                // MemberQu_Relaxinit is the same rounded-up value as in the MemberMarry_act
                // branch.
                Mainload.Member_qu.Add(new List<string>()
                {
                    "M"+Mainload.IdIndex[0].ToString(),
                    HanMenString[1],
                    HanMnStringArray[0]+"|-100|"+HanMnStringArray[2]+"|"+HanMnStringArray[3]+"|"+HanMnStringArray[4]
                    +"|"+ HanMnStringArray[5]+ "|"+ HanMnStringArray[6]+"|"+ HanMnStringArray[7]+"|"+ HanMnStringArray[8]+"|"+Mainload.Member_now[MemberIndex_Qiu][0]+"|"+HanMnStringArray[1]
                    +"|"+HanMnStringArray[9],
                    "null",
                    Mainload.Member_now[MemberIndex_Qiu][3].Split('|')[0]+"|"+Mainload.Member_now[MemberIndex_Qiu][3].Split('|')[1]+"|null|"+Mainload.Member_now[MemberIndex_Qiu][3].Split('|')[3]
                    ,
                    HanMenString[3],
                    HanMenString[4],
                    HanMenString[5],
                    HanMenString[6],
                    HanMenString[7], HanMenString[8],
                    HanMenString[16],
                    HanMenString[17],
                    HanMenString[18],
                    "null|null|null",
                    HanMenString[19],
                    HanMenString[20],
                       HanMenString[13],
                            HanMenString[12],
                       HanMenString[22],
                       FormulaData.GetTiliMax(int.Parse(HanMenString[3])).ToString(),
                       "0|0|0|0|0|0|0",
                       Mainload.Member_now[MemberIndex_Qiu][32].Split('|')[0]+"|"+Mainload.Member_now[MemberIndex_Qiu][32].Split('|')[1]+"|0|0|0|0",
                         HanMenString[24],
                       FormulaData.NoChild(int.Parse(HanMnStringArray[4])),
                       "0",
                       "null",
                       HanMenString[29],
                       "null",
                       NewXing,
                       "0@0@0@-1@-1|0",
                        FormulaData.MemberQu_Relaxinit(XingUP
                        ,
                             Mainload.Member_now[MemberIndex_Qiu][7],
                            Mainload.Member_now[MemberIndex_Qiu][8], Mainload.Member_now[MemberIndex_Qiu][9],
                      Mainload.Member_now[MemberIndex_Qiu][10],
                      Mainload.Member_now[MemberIndex_Qiu][20],
                      Mainload.Member_now[MemberIndex_Qiu][5], HanMenString[4],
                       HanMenString[5], HanMenString[6],
                        HanMenString[7],
                        HanMenString[19],
                        HanMnStringArray[8],
                        Mathf.CeilToInt(CoinsCaili * (RandSucess / 100f)),
                            1
                       ),
                       "-1|0|0",

                });
                Mainload.IdIndex[0] += 1;

                // HanMnStringArray[4] picks between two pairs of story codes. The second story
                // targets Member_qu.Count - 1, which is the new entry only because the Add above
                // has already run.
                if (HanMnStringArray[4] == "0")
                {
                    FormulaData.AddMemberStory(0, -1, MemberIndex_Qiu, "80", FormulaData.GetShijiaName(-100), HanMnStringArray[0]);
                    FormulaData.AddMemberStory(1, -1, Mainload.Member_qu.Count - 1, "82", FormulaData.GetShijiaName(-1), Mainload.Member_now[MemberIndex_Qiu][4].Split('|')[0]);
                }
                else
                {
                    FormulaData.AddMemberStory(0, -1, MemberIndex_Qiu, "79", FormulaData.GetShijiaName(-100), HanMnStringArray[0]);
                    FormulaData.AddMemberStory(1, -1, Mainload.Member_qu.Count - 1, "81", FormulaData.GetShijiaName(-1), Mainload.Member_now[MemberIndex_Qiu][4].Split('|')[0]);
                }

                // Field 26 moves from 0 to 1, and from 2, 4, 5 or 6 to 3. If it was already 1 or
                // 3, it stays and field 39 is incremented instead; other values are left
                // unchanged.
                if (Mainload.Member_now[MemberIndex_Qiu][26] == "0")
                {
                    Mainload.Member_now[MemberIndex_Qiu][26] = "1";
                }
                else if (Mainload.Member_now[MemberIndex_Qiu][26] == "2"
                    || Mainload.Member_now[MemberIndex_Qiu][26] == "4"
                    || Mainload.Member_now[MemberIndex_Qiu][26] == "5"
                    || Mainload.Member_now[MemberIndex_Qiu][26] == "6")
                {
                    Mainload.Member_now[MemberIndex_Qiu][26] = "3";
                }
                else if (Mainload.Member_now[MemberIndex_Qiu][26] == "1"
                    || Mainload.Member_now[MemberIndex_Qiu][26] == "3")
                {
                    Mainload.Member_now[MemberIndex_Qiu][39] = (int.Parse(Mainload.Member_now[MemberIndex_Qiu][39]) + 1).ToString();
                }

                // A field 34 of zero or below is reset to TrueRandom.GetRanom(2) + 1.
                if (int.Parse(Mainload.Member_now[MemberIndex_Qiu][34]) <= 0)
                {
                    Mainload.Member_now[MemberIndex_Qiu][34] = (TrueRandom.GetRanom(2) + 1).ToString();
                }

                // When part 0 of field 3 is not the string null, it is parsed as a Fudi_now index;
                // that row's field 5 is incremented and FormulaData.Fudi_HSB_Member is called for
                // it with -1.
                if (Mainload.Member_now[MemberIndex_Qiu][3].Split('|')[0] != "null")
                {
                    Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex_Qiu][3].Split('|')[0])][5] = (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex_Qiu][3].Split('|')[0])][5]) + 1).ToString();
                    FormulaData.Fudi_HSB_Member(int.Parse(Mainload.Member_now[MemberIndex_Qiu][3].Split('|')[0]), -1);
                }

            }
        }
        else
        {
            transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[232][Mainload.SetData[4]];
        }
        // ShowBT is scheduled on every path, so the button appears half a second after the result
        // whether or not the attempt succeeded.
        Invoke("ShowBT", 0.5f);
    }


    void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }
    void SureBT()
    {

        transform.parent.Find("PanelA").gameObject.SetActive(true);
        Mainload.isMinJuEventPanelOpen = false;
        gameObject.SetActive(false);
    }
}
