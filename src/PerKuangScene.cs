/*
 * Drives one map marker whose GameObject name matches column 5 of a row in Mainload.Kuang_now for
 * the current scene, showing that row's tip text, a sell marker and a count of ready items. Start
 * wires the two buttons, sets the font size, reads the scene index and only then looks up the row,
 * because every lookup needs SceneIndex. Update watches the month in Mainload.Time_now[1] and
 * re-reads the stored count when it changes. Collecting moves the count into Mainload.Prop_have,
 * limited by the number in FamilyData[5], and writes what is left back to the row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using LitJson;
using System;
using DG.Tweening;
using UnityEngine.UI;

public class PerKuangScene : MonoBehaviour
{
    /// <summary>
    /// Month seen at the last refresh; a change in Time_now[1] triggers a re-read of the row's
    /// count.
    /// </summary>
    int Month_Last;
    /// <summary>
    /// Index into Kuang_now taken from the second '|'-separated field of Mainload.SceneID, so "x|3"
    /// gives 3.
    /// </summary>
    int SceneIndex;


    /// <summary>
    /// Local copy of the row's column 7, kept equal to the row after every collect.
    /// </summary>
    int PropNum;
    /// <summary>
    /// Item id from column 3 of the AllKuangdata entry that the row's column 1 points to; used as
    /// the key in Prop_have.
    /// </summary>
    string PropID;

    private void Start()
    {
        transform.Find("KuangBT").GetComponent<Button>().onClick.AddListener(KuangBT);
        transform.Find("Prop").GetComponent<Button>().onClick.AddListener(GetPropBT);
        initSize();
        initData();
        initShow();
    }

    void Update()
    {
        updateShow();
    }

    void initData()
    {
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
    }

    /// <summary>
    /// Caches month, item id and count from the first row named like this object; if no row
    /// matches, PropNum stays 0 and PropShow hides the Prop button.
    /// </summary>
    void initShow()
    {
        for(int i = 0; i < Mainload.Kuang_now[SceneIndex].Count; i++)
        {
            if(Mainload.Kuang_now[SceneIndex][i][5] == name)
            {
                Month_Last = Mainload.Time_now[1];
                PropID = Mainload.AllKuangdata[int.Parse(Mainload.Kuang_now[SceneIndex][i][1])][3];
                PropNum = int.Parse(Mainload.Kuang_now[SceneIndex][i][7]);
                // Column 6 equal to "1" shows the sell marker; any other value hides it.
                if (Mainload.Kuang_now[SceneIndex][i][6] == "1")
                {
                    transform.Find("SellTip").gameObject.SetActive(true);
                }
                else
                {
                    transform.Find("SellTip").gameObject.SetActive(false);
                }
                // SetData[4] picks the column of each AllText table, here and in every other text
                // lookup below.
                transform.Find("Tip").Find("Text").GetComponent<Text>().text = AllText.Text_AllKuang[int.Parse(Mainload.Kuang_now[SceneIndex][i][1])][Mainload.SetData[4]];
                break;
            }
        }
        PropShow();
    }

    void initSize()
    {
        if(Mainload.SetData[4] == 0)
        {
            transform.Find("Tip").Find("Text").GetComponent<Text>().fontSize = 30;
        }
        else
        {
            transform.Find("Tip").Find("Text").GetComponent<Text>().fontSize = 25;
        }
    }

    /// <summary>
    /// Runs every frame but scans rows only when the month changed; Month_Last is updated first, so
    /// a missing row is not rescanned until the next change.
    /// </summary>
    void updateShow()
    {
        if(Month_Last != Mainload.Time_now[1])
        {
            Month_Last = Mainload.Time_now[1];
            for (int i = 0; i < Mainload.Kuang_now[SceneIndex].Count; i++)
            {
                if (Mainload.Kuang_now[SceneIndex][i][5] == name)
                {
                    PropNum = int.Parse(Mainload.Kuang_now[SceneIndex][i][7]);
                    PropShow();
                    break;
                }
            }
        }
    }

    void PropShow()
    {
        // Only a positive count shows the button, so zero or a negative count hides it.
        if(PropNum > 0)
        {
            transform.Find("Prop").Find("Text").GetComponent<Text>().text = PropNum.ToString();
            transform.Find("Prop").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("Prop").gameObject.SetActive(false);
        }
    }

    void KuangBT()
    {
        // A press with fewer than two drag events counts as a click; longer drags do nothing here.
        if(transform.Find("KuangBT").GetComponent<PerKuangSceneBT>().dragNum < 2)
        {
            for (int i = 0; i < Mainload.Kuang_now[SceneIndex].Count; i++)
            {
                if (Mainload.Kuang_now[SceneIndex][i][5] == name)
                {
                    // Publishes the matched row's index in Mainload before raising a panel flag.
                    Mainload.DiXingIndex_click = i;
                    // Column 0 equal to "-1" raises the first panel flag; otherwise column 6 "1"
                    // raises the other, and any other value queues tip 145.
                    if (Mainload.Kuang_now[SceneIndex][i][0] == "-1")
                    {
                        Mainload.isFKuangPanelOpen = true;
                    }
                    else
                    {
                        if (Mainload.Kuang_now[SceneIndex][i][6] == "1")
                        {
                            Mainload.isFKuangOtherPanelOpen = true;
                        }
                        else
                        {
                            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[145][Mainload.SetData[4]] });
                        }
                    }
                    break;
                }
            }
        }
    }

    void GetPropBT()
    {
        // When FamilyData[5] covers PropNum, everything is taken, FamilyData[5] drops by PropNum
        // and the row's count becomes "0".
        if (int.Parse( Mainload.FamilyData[5]) >= PropNum)
        {
            bool isIn = false;
            for (int i = 0; i < Mainload.Prop_have.Count; i++)
            {
                if (Mainload.Prop_have[i][0] == PropID)
                {
                    isIn = true;
                    Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + PropNum).ToString();
                    // The "+N" tip is queued only when an entry with the same id already exists,
                    // not when one is appended.
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_AllProp[int.Parse(PropID)][Mainload.SetData[4]] + " +" + PropNum.ToString() });
                    break;
                }
            }
            if (!isIn)
            {
                Mainload.Prop_have.Add(new List<string>() { PropID, PropNum.ToString() });
            }
            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - PropNum).ToString();
            for (int i = 0; i < Mainload.Kuang_now[SceneIndex].Count; i++)
            {
                if (Mainload.Kuang_now[SceneIndex][i][5] == name)
                {
                    Mainload.Kuang_now[SceneIndex][i][7] = "0";
                    break;
                }
            }
            PropNum = 0;
        }
        else
        {
            // Partial take moves exactly FamilyData[5] items: PropNum 10 with FamilyData[5] 4 adds
            // 4, sets FamilyData[5] to "0", writes "6" to column 7 and leaves PropNum 6.
            if (int.Parse(Mainload.FamilyData[5]) > 0)
            {
                bool isIn = false;
                for (int i = 0; i < Mainload.Prop_have.Count; i++)
                {
                    if (Mainload.Prop_have[i][0] == PropID)
                    {
                        isIn = true;
                        Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + int.Parse(Mainload.FamilyData[5])).ToString();
                        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_AllProp[int.Parse(PropID)][Mainload.SetData[4]] + " +" + Mainload.FamilyData[5] });
                        break;
                    }
                }
                if (!isIn)
                {
                    Mainload.Prop_have.Add(new List<string>() { PropID, Mainload.FamilyData[5] });
                }
                // Read before FamilyData[5] is zeroed, since the remainder below depends on it.
                int takenNum = int.Parse(Mainload.FamilyData[5]);
                Mainload.FamilyData[5] = "0";
                for (int i = 0; i < Mainload.Kuang_now[SceneIndex].Count; i++)
                {
                    if (Mainload.Kuang_now[SceneIndex][i][5] == name)
                    {
                        Mainload.Kuang_now[SceneIndex][i][7] = (PropNum - takenNum).ToString();
                        break;
                    }
                }
                PropNum = PropNum - takenNum;
            }
            else
            {
                // Zero or negative FamilyData[5] moves nothing and queues tip 21.
                Mainload.Tip_Show.Add(new List<string>() { "1" , AllText.Text_TipShow[21][Mainload.SetData[4]] });
            }
        }
        // Hides the button after a full take or shows the remainder after a partial one.
        PropShow();
    }
}
