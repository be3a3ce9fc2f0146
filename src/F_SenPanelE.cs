/*
 * Plays out the hunt for the members handed over by the previous panel. On each enable it grows
 * the panel in with a DOTween scale, gets the results from FormulaData.MemberShouLie, and reveals
 * one result per second in four tip lines. Each TipShow call applies one result to the member's
 * data and advances ShowIndex. After the last result, or after one second when there are none,
 * EndShow passes the results to PanelF.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class F_SenPanelE : MonoBehaviour
{
    public List<int> Member_Selected;

    private List<List<int>> ShoulieData;

    //狩猎过程演算
    private int FengdiIndex;//当前场景
    private int ShowIndex;//演算过程记录
    private string ShowTipNow;


    private void Start()
    {
        initSize();
        InitData();
    }

    private void OnEnable()
    {
        // The scale starts at zero so the DOScale below grows the panel to full size over 0.3 s
        // with an OutBack overshoot.
        transform.localScale = new Vector3(0f, 0f, 0f);

        OnEnableData();
        OnEnableShow();

        transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    private void initSize()
    {
        // Language column 0 gets 18-point text; every other column gets 16.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 18;
            transform.Find("ShowTipA").GetComponent<Text>().fontSize = 18;
            transform.Find("ShowTipB").GetComponent<Text>().fontSize = 18;
            transform.Find("ShowTipC").GetComponent<Text>().fontSize = 18;
            transform.Find("ShowTipD").GetComponent<Text>().fontSize = 18;

        }
        else
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 16;
            transform.Find("ShowTipA").GetComponent<Text>().fontSize = 16;
            transform.Find("ShowTipB").GetComponent<Text>().fontSize = 16;
            transform.Find("ShowTipC").GetComponent<Text>().fontSize = 16;
            transform.Find("ShowTipD").GetComponent<Text>().fontSize = 16;
        }
    }

    private void InitData()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[127][Mainload.SetData[4]];
    }


    private void OnEnableData()
    {
        ShowIndex = 0;

        FengdiIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        // The fief index comes from the second '|' part of SceneID. Each result row is read as
        // [member index into Member_now, animal index into AnimalForShouLieData].
        ShoulieData = FormulaData.MemberShouLie(Member_Selected, FengdiIndex, Mainload.DiXingIndex_click);
    }

    private void OnEnableShow()
    {

        transform.Find("ShowTipA").gameObject.SetActive(false);
        transform.Find("ShowTipB").gameObject.SetActive(false);
        transform.Find("ShowTipC").gameObject.SetActive(false);
        transform.Find("ShowTipD").gameObject.SetActive(false);
        for (int i = 0; i < ShoulieData.Count; i++)
        {
            // Call i fires after i seconds, so the first fires at once. TipShow reads ShowIndex
            // rather than i, so the calls handle the results in order.
            Invoke("TipShow", i);
        }
        if (ShoulieData.Count <= 0)
        {
            Invoke("EndShow", 1f);
        }
    }

    private void TipShow()
    {
        // Member field 8 is combined with the animal's field 1 through FormulaData.YiBaiNumChange
        // and written back, so game data changes as each line appears.
        Mainload.Member_now[ShoulieData[ShowIndex][0]][8] = FormulaData.YiBaiNumChange(Mainload.Member_now[ShoulieData[ShowIndex][0]][8], Mainload.AnimalForShouLieData[ShoulieData[ShowIndex][1]][1], true);
        ShowTipNow = AllText.Text_JiaoHuJinDu[128][Mainload.SetData[4]].Replace("@", Mainload.Member_now[ShoulieData[ShowIndex][0]][4].Split('|')[0]).Replace("$", AllText.Text_AnimalForShouLie[ShoulieData[ShowIndex][1]][Mainload.SetData[4]]).Replace("~", Mainload.AnimalForShouLieData[ShoulieData[ShowIndex][1]][1]);
        if (ShowIndex == 0)
        {
            transform.Find("ShowTipA").gameObject.SetActive(true);

            transform.Find("ShowTipA").GetComponent<Text>().text = ShowTipNow;
        }
        else if (ShowIndex == 1)
        {
            transform.Find("ShowTipB").gameObject.SetActive(true);

            transform.Find("ShowTipB").GetComponent<Text>().text = ShowTipNow;
        }
        else if (ShowIndex == 2)
        {
            transform.Find("ShowTipC").gameObject.SetActive(true);

            transform.Find("ShowTipC").GetComponent<Text>().text = ShowTipNow;
        }
        else if (ShowIndex == 3)
        {
            transform.Find("ShowTipD").gameObject.SetActive(true);

            transform.Find("ShowTipD").GetComponent<Text>().text = ShowTipNow;
        }
        else
        {
            // From the fifth result on, the lines scroll up: after result index 5 they hold
            // results 2, 3, 4 and 5.
            transform.Find("ShowTipA").GetComponent<Text>().text = transform.Find("ShowTipB").GetComponent<Text>().text;
            transform.Find("ShowTipB").GetComponent<Text>().text = transform.Find("ShowTipC").GetComponent<Text>().text;
            transform.Find("ShowTipC").GetComponent<Text>().text = transform.Find("ShowTipD").GetComponent<Text>().text;
            transform.Find("ShowTipD").GetComponent<Text>().text = ShowTipNow;
        }

        ShowIndex++;
        if (ShowIndex == ShoulieData.Count)
        {
            // The last line stays on screen one more second before EndShow runs.
            Invoke("EndShow", 1f);
        }
    }

    private void EndShow()
    {
        // The results are handed over before PanelF is activated, because its OnEnable groups them
        // immediately.
        transform.parent.Find("PanelF").GetComponent<F_SenPanelF>().ShoulieData = ShoulieData;
        transform.parent.Find("PanelF").gameObject.SetActive(true);

        gameObject.SetActive(false);
    }
}
