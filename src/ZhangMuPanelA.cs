/*
 * Builds a scrolling list of rows from prefabs under Resources/AllZhangMu each time the panel is
 * enabled, while sliding the panel in from the right. OnEnableData first collects the indices of
 * Mainload.Fengdi_now entries whose first field is "1". OnEnableShow then clears the old rows and
 * stacks new ones downward: five fixed rows, up to two rows gated by Mainload.PerData[5] and [6],
 * one row per positive Mainload.ZhiZeData_ZhangMu entry and one row per collected index. It then
 * sizes the content to fit. The two public totals are reset on enable and written to the Coins and
 * Gold labels 0.1 s later; closing only clears Mainload.isZhangMuPanelOpen.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZhangMuPanelA : MonoBehaviour
{
    /// <summary>
    /// Reset to 0 on every enable and read only by JieYuShow; being public, whatever value is held
    /// when that delayed call runs is what the label shows.
    /// </summary>
    public int Coins_JieYu;
    public int Gold_JieYu;
    /// <summary>
    /// Indices into Mainload.Fengdi_now, rebuilt on each enable; OnEnableShow creates one row per
    /// entry.
    /// </summary>
    List<int> FengdiIndexHave;
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate { CloseBT(); });
        initShow();
        initSize();
    }
    void OnEnable()
    {
        // Starts 500 units right of centre; the tween below moves X to 0 over 0.3 s with an
        // OutBack overshoot, while Y stays at -460.
        transform.localPosition = new Vector3(500, -460, 0);
        // Data must come before show, because OnEnableShow reads FengdiIndexHave.
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveX(0,0.3f).SetEase(Ease.OutBack, 1f);
    }
    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[253][Mainload.SetData[4]];
        transform.Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1408][Mainload.SetData[4]];
    }
    void initSize()
    {
        // Language index 0 gets font size 18, every other language 16.
        if (Mainload.SetData[4]==0)
        {
            transform.Find("Coins").Find("TipA").GetComponent<Text>().fontSize = 18;
            return;
        }
        transform.Find("Coins").Find("TipA").GetComponent<Text>().fontSize = 16;
    }
    void OnEnableData()
    {
        Coins_JieYu = 0;
        Gold_JieYu = 0;
        FengdiIndexHave = new List<int>();
        // Starts at 1, so entry 0 is never listed; field 0 of each entry is compared as the string
        // "1".
        for (int z = 1; z < Mainload.Fengdi_now.Count; z++)
        {
            if (Mainload.Fengdi_now[z][0]=="1")
            {
                FengdiIndexHave.Add(z);
            }
        }
    }
    void OnEnableShow()
    {
        // Destroy is deferred to the end of the frame, so childCount does not shrink during the
        // loop and every old row gets removed.
        for (int i = 0; i < transform.Find("AllZhang").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllZhang").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        GameObject YaoQingShow_1= Instantiate(Resources.Load("AllZhangMu/0") as GameObject);
        YaoQingShow_1.name = "0";
        YaoQingShow_1.transform.SetParent(transform.Find("AllZhang").Find("Viewport").Find("Content"));
        YaoQingShow_1.transform.localScale = new Vector3(1f, 1f, 1);
        YaoQingShow_1.transform.localPosition = new Vector3(0,-60, 0);
        GameObject YaoQingShow_one = Instantiate(Resources.Load("AllZhangMu/1") as GameObject);
        YaoQingShow_one.name = "1";
        YaoQingShow_one.transform.SetParent(transform.Find("AllZhang").Find("Viewport").Find("Content"));
        YaoQingShow_one.transform.localScale = new Vector3(1f, 1f, 1);
        YaoQingShow_one.transform.localPosition = new Vector3(0, -160, 0);
        GameObject YaoQingShow_two = Instantiate(Resources.Load("AllZhangMu/2") as GameObject);
        YaoQingShow_two.name = "2";
        YaoQingShow_two.transform.SetParent(transform.Find("AllZhang").Find("Viewport").Find("Content"));
        YaoQingShow_two.transform.localScale = new Vector3(1f, 1f, 1);
        YaoQingShow_two.transform.localPosition = new Vector3(0, -260, 0);
        GameObject YaoQingShow_five = Instantiate(Resources.Load("AllZhangMu/5") as GameObject);
        YaoQingShow_five.name = "5";
        YaoQingShow_five.transform.SetParent(transform.Find("AllZhang").Find("Viewport").Find("Content"));
        YaoQingShow_five.transform.localScale = new Vector3(1f, 1f, 1);
        YaoQingShow_five.transform.localPosition = new Vector3(0, -347, 0);
        GameObject YaoQingShow_six = Instantiate(Resources.Load("AllZhangMu/6") as GameObject);
        YaoQingShow_six.name = "6";
        YaoQingShow_six.transform.SetParent(transform.Find("AllZhang").Find("Viewport").Find("Content"));
        YaoQingShow_six.transform.localScale = new Vector3(1f, 1f, 1);
        YaoQingShow_six.transform.localPosition = new Vector3(0, -434, 0);
        // GoShow marks the top of the variable section and GoShow2 the Y of the next gated row;
        // each gated row pushes both down by 100.
        int GoShow = 521;
        int GoShow2 = 534;
        if (Mainload.PerData[5]>0)
        {
            GameObject YaoQingShow_seven = Instantiate(Resources.Load("AllZhangMu/7") as GameObject);
            YaoQingShow_seven.name = "7";
            YaoQingShow_seven.transform.SetParent(transform.Find("AllZhang").Find("Viewport").Find("Content"));
            YaoQingShow_seven.transform.localScale = new Vector3(1f, 1f, 1);
            YaoQingShow_seven.transform.localPosition = new Vector3(0, -GoShow2, 0);
            GoShow += 100;
            GoShow2 += 100;
        }
        if (Mainload.PerData[6] > 0)
        {
            GameObject YaoQingShow_eight = Instantiate(Resources.Load("AllZhangMu/8") as GameObject);
            YaoQingShow_eight.name = "8";
            YaoQingShow_eight.transform.SetParent(transform.Find("AllZhang").Find("Viewport").Find("Content"));
            YaoQingShow_eight.transform.localScale = new Vector3(1f, 1f, 1);
            YaoQingShow_eight.transform.localPosition = new Vector3(0, -GoShow2, 0);
            GoShow += 100;
            GoShow2 += 100;
        }
        // GoNum counts rows placed by this loop; each sits 87 units below the previous one,
        // starting at GoShow, and is named with its index i.
        int GoNum = 0;
        for (int i = 0; i < Mainload.ZhiZeData_ZhangMu.Count; i++)
        {
            if (Mainload.ZhiZeData_ZhangMu[i] > 0)
            {
                GameObject YaoQingShow_four = Instantiate(Resources.Load("AllZhangMu/4") as GameObject);
                YaoQingShow_four.name = i.ToString();
                YaoQingShow_four.transform.SetParent(transform.Find("AllZhang").Find("Viewport").Find("Content"));
                YaoQingShow_four.transform.localScale = new Vector3(1f, 1f, 1);
                YaoQingShow_four.transform.localPosition = new Vector3(0, -GoShow - (87 * GoNum), 0);
                GoNum++;
            }
        }
        // These rows follow the ZhiZe rows with 90-unit spacing and are named with their
        // Fengdi_now index. Example: PerData[5] > 0 and PerData[6] = 0 put row 7 at -534 and
        // GoShow at 621; two ZhiZe rows land at -621 and -708, then three of these at -795, -885
        // and -975.
        for (int i = 0; i < FengdiIndexHave.Count; i++)
        {
            GameObject YaoQingShow_three = Instantiate(Resources.Load("AllZhangMu/3") as GameObject);
            YaoQingShow_three.name = FengdiIndexHave[i].ToString();
            YaoQingShow_three.transform.SetParent(transform.Find("AllZhang").Find("Viewport").Find("Content"));
            YaoQingShow_three.transform.localScale = new Vector3(1f, 1f, 1);
            YaoQingShow_three.transform.localPosition = new Vector3(0, -GoShow - (87 * GoNum) - (90 * i), 0);
        }
        // Height is GoShow + 80 + 87 per variable row; for the example above, 621 + 80 + 87 * 5 =
        // 1136.
        transform.Find("AllZhang").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, GoShow + 80 + (87 * (GoNum + FengdiIndexHave.Count)));
        // The totals are shown 0.1 s after the rows are created, not immediately.
        Invoke("JieYuShow", 0.1f);
    }
    void JieYuShow()
    {
        transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Coins_JieYu);
        transform.Find("Gold").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Gold_JieYu);
    }
    void CloseBT()
    {
        // Only the flag is cleared; this method does not deactivate the panel itself.
        Mainload.isZhangMuPanelOpen = false;
    }
}
