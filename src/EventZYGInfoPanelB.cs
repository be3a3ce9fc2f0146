/*
 * Plays the outcome of the event passed in from EventZYGInfoPanelA. Each enable hides everything
 * and then schedules reveals with Invoke: three tip lines at 0.5 s, 1 s and 1.5 s, the result at 2
 * s and the confirm button at 2.5 s. ResultShow gets the outcome from FormuAct.PingXi_Tanhe using
 * the public fields that PanelA set, and on success it may lower a relation value and queue a tip.
 * SureBT sets Mainload.isKingCityGuanChange and closes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class EventZYGInfoPanelB : MonoBehaviour
{
    /// <summary>
    /// Written by EventZYGInfoPanelA.SureBT before activation and read only in ResultShow.
    /// </summary>
    public int ShijiaIndex_TanHe;
    public int MemberIndex_TanHe;

    public int ShijiaIndex_BeTanHe;
    public int MemberIndex_BeTanHe;
    public int MemberClass_BeTanHe;

    public int EventID;

    /// <summary>
    /// The three tip strings built once in Start. TipShowIndex picks the next one and is reset to 0
    /// on every enable.
    /// </summary>
    List<string> ShowTip;
    int TipShowIndex;

    // Start is called before the first frame update
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate { SureBT(); });

        initSize();

        initData();
        initShow();
    }
    /// <summary>
    /// Starts at zero scale and grows to 1 over 0.3 s with OutBack; the data reset comes first so
    /// the scheduled calls start again at tip 0.
    /// </summary>
    private void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);

        OnEnableData();
        OnEnableShow();

        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void initSize()
    {
        // Column 0 of the text tables uses size 18 for the four tip lines; every other column uses
        // 16.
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

    /// <summary>
    /// Entries 21 to 23 of Text_JiaoHuJinDu in the current text column. The first TipShow runs 0.5
    /// s after enabling, by which time Start has filled this list.
    /// </summary>
    void initData()
    {
        ShowTip = new List<string>();

        ShowTip.Add(AllText.Text_JiaoHuJinDu[21][Mainload.SetData[4]]);
        ShowTip.Add(AllText.Text_JiaoHuJinDu[22][Mainload.SetData[4]]);
        ShowTip.Add(AllText.Text_JiaoHuJinDu[23][Mainload.SetData[4]]);
    }
    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        TipShowIndex = 0;
    }
    /// <summary>
    /// Invoke calls methods by string name, so renaming TipShow, ResultShow or ShowBT breaks the
    /// schedule without a compile error.
    /// </summary>
    void OnEnableShow()
    {
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);

        Invoke("TipShow", 0.5f);
        Invoke("TipShow", 1f);
        Invoke("TipShow", 1.5f);
        Invoke("ResultShow", 2f);
        Invoke("ShowBT", 2.5f);
    }
    /// <summary>
    /// Three calls reveal TipA, TipB and TipC in turn; a fourth call would only advance the index.
    /// </summary>
    void TipShow()
    {
        if(TipShowIndex == 0)
        {
            transform.Find("TipA").gameObject.SetActive(true);
            transform.Find("TipA").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if(TipShowIndex == 1)
        {
            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if (TipShowIndex == 2)
        {
            transform.Find("TipC").gameObject.SetActive(true);
            transform.Find("TipC").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }


        TipShowIndex++;
    }

    void ResultShow()
    {
        transform.Find("TipD").gameObject.SetActive(true);

        // The result list is read as [0] an outcome flag, where "1" counts as success, and [1] the
        // text shown in TipD.
        List<string> playResult = FormuAct.PingXi_Tanhe(ShijiaIndex_BeTanHe, MemberClass_BeTanHe, MemberIndex_BeTanHe, ShijiaIndex_TanHe, MemberIndex_TanHe, EventID.ToString());

        transform.Find("TipD").GetComponent<Text>().text = playResult[1];

        if (playResult[0] == "1")
        {
            // The amount is the first '|' segment of AllShiJiaEvent_Auto[0][1]; a tip is queued
            // only if the returned change is positive.
            float RelaxBB = FormulaData.RelaxChangeShiJia(MemberIndex_BeTanHe,float.Parse(Mainload.AllShiJiaEvent_Auto[0][1].Split(new char[] { '|' })[0]),ShijiaIndex_BeTanHe, MemberClass_BeTanHe);

            if (RelaxBB > 0)
            {
                // A name is looked up only for shijia 0 and up (Member_other) and -2 (Member_King
                // for class 0, otherwise Member_King_qu); -1 and -100 queue no tip. In the tip
                // text, @ is the name and $ is the amount.
                if (ShijiaIndex_BeTanHe >= 0)
                {
                    Mainload.Tip_Show.Add(new List<string> 
                    { "0", AllText.Text_TipShow[221][Mainload.SetData[4]]
                        .Replace("@", Mainload.Member_other[ShijiaIndex_BeTanHe][MemberIndex_BeTanHe][2].Split(new char[] { '|' })[0])
                .Replace("$", RelaxBB.ToString()) });
                }
                else if (ShijiaIndex_BeTanHe == -2)
                {
                    if (MemberClass_BeTanHe == 0)
                    {
                        Mainload.Tip_Show.Add(new List<string>
                        { "0", AllText.Text_TipShow[221][Mainload.SetData[4]]
                                .Replace("@", Mainload.Member_King[MemberIndex_BeTanHe][2].Split(new char[] { '|' })[0])
                                .Replace("$", RelaxBB.ToString()) });
                    }
                    else
                    {
                        Mainload.Tip_Show.Add(new List<string>
                        { "0", AllText.Text_TipShow[221][Mainload.SetData[4]]
                                .Replace("@", Mainload.Member_King_qu[MemberIndex_BeTanHe][2].Split(new char[] { '|' })[0])
                                .Replace("$", RelaxBB.ToString()) });
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs at 2.5 s, after the result is on screen, so confirming cannot come before it.
    /// </summary>
    void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }
    void SureBT()
    {
        // Flags that king-city data changed, then clears the shared panel-open flag that PanelA
        // also clears on its exits.
        Mainload.isKingCityGuanChange = true;


        Mainload.isEventZYGInfoPanelOpen = false;
        gameObject.SetActive(false);
    }
}
