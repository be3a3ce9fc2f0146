/*
 * Shows one city, chosen by its GameObject name parsed as a city index, with its name, cost and
 * time, and on click records that city on the clicked member. Start wires the click, places and
 * fills the texts, then runs the availability check that OnEnable repeats each time the button is
 * shown again. ClickBT reuses that check's result, so it reflects the state at the last enable.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PerCityYouLi : MonoBehaviour
{
    bool isAllBack;

    /// <summary>
    /// Stays false until initData sets it, because Unity calls OnEnable before Start; the first
    /// check therefore runs from Start, after the texts are filled.
    /// </summary>
    bool isCanOnEnableUpdate;

    void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);

        initSize();
        initData();
        initShow();
        OnEnableShow();
    }

    void OnEnable()
    {
        OnEnableShow();
    }

    void initSize()
    {
        // Cost sits at local x 18 when SetData[4] is 0 and at 52 otherwise; the zero-duration
        // tween applies the move at once.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("Cost").DOLocalMoveX(18, 0f);
        }
        else
        {
            transform.Find("Cost").DOLocalMoveX(52, 0f);
        }
    }

    void initData()
    {
        isCanOnEnableUpdate = true;
    }
    void initShow()
    {
        transform.Find("CityName").GetComponent<Text>().text = AllText.Text_City[int.Parse(name)][Mainload.SetData[4]].Split('~')[0];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[741][Mainload.SetData[4]];
        transform.Find("Cost").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[742][Mainload.SetData[4]];
        transform.Find("Cost").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(int.Parse(Mainload.All_City[int.Parse(name)][3]));
        // All_City column 2 is divided by 12 in integer math and put in place of '@': 30 shows as
        // 2, and anything under 12 shows as 0.
        transform.Find("Time").GetComponent<Text>().text = AllText.Text_UIA[743][Mainload.SetData[4]].Replace("@", (int.Parse(Mainload.All_City[int.Parse(name)][2]) / 12).ToString());
    }
    void OnEnableShow()
    {
        if (isCanOnEnableUpdate)
        {

            isAllBack = true;
            // Every row must hold "-1" before the first '|' in its checked cell, and the first row
            // that doesn't ends the scan; a city with no rows counts as all back.
            for (int i = 0; i < Mainload.CityData_now[int.Parse(name)].Count; i++)
            {
                //自己那一行比较特殊，因为他只有两列  其他行都要比较
                if (i == 0)
                {
                    if (Mainload.CityData_now[int.Parse(name)][i][0].Split('|')[0] != "-1")
                    {
                        isAllBack = false;
                        break;
                    }
                }
                else
                {
                    if (Mainload.CityData_now[int.Parse(name)][i][5].Split('|')[0] != "-1")
                    {
                        isAllBack = false;
                        break;
                    }
                }
            }
            if (isAllBack)
            {
                transform.Find("TipA").gameObject.SetActive(false);
                transform.Find("Cost").gameObject.SetActive(true);
                transform.Find("Time").gameObject.SetActive(true);
            }
            else
            {
                transform.Find("TipA").gameObject.SetActive(true);
                transform.Find("Cost").gameObject.SetActive(false);
                transform.Find("Time").gameObject.SetActive(false);
            }
        }

    }
    void ClickBT()
    {
        // Four checks in turn, each with its own tip: field 42's part after '|' must be "0", the
        // city must have been all back at the last enable, field 12's part before '@' must not be
        // "5", and coins must reach All_City column 3.
        if (Mainload.Member_now[Mainload.MemberIndex_click][42].Split('|')[1] == "0")
        {
            if (isAllBack)
            {
                if (Mainload.Member_now[Mainload.MemberIndex_click][12].Split('|')[0].Split('@')[0] != "5")
                {
                    if (FormulaData.GetCoinsNum() >= int.Parse(Mainload.All_City[int.Parse(name)][3]))
                    {
                        // Field 42's second part becomes "1" and field 28 gets the city index as
                        // text, before the state change with All_City column 2.
                        Mainload.Member_now[Mainload.MemberIndex_click][42] = Mainload.Member_now[Mainload.MemberIndex_click][42].Split('|')[0] + "|1";

                        Mainload.Member_now[Mainload.MemberIndex_click][28] = name;

                        FormulaData.MemberDataChangeForState(11, int.Parse(Mainload.All_City[int.Parse(name)][2]), -1, 0, Mainload.MemberIndex_click);
                        // Closes PerMemberNowPanel under the sixth ancestor and hides the fifth
                        // ancestor, which holds this button.
                        transform.parent.parent.parent.parent.parent.parent.Find("PerMemberNowPanel").gameObject.SetActive(false);
                        transform.parent.parent.parent.parent.parent.gameObject.SetActive(false);
                    }
                    else
                    {
                        Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
                    }
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[320][Mainload.SetData[4]] });
                }


            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[125][Mainload.SetData[4]] });
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[277][Mainload.SetData[4]] });
        }

    }

}
