/*
 * Plays a short results sequence each time the panel is shown. The panel pops in with a scale
 * tween and reads two indices from Mainload.City_XianIndex_Click. It then reveals three tip lines
 * half a second apart. At 2 s it writes the text that FormulaData.ZhaoJun returns for JunNum_Add
 * and those indices, and at 2.5 s it shows the confirm button. Start sets the font sizes, tip
 * strings and button caption once. OnEnable restarts the timed sequence on every activation.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

//该城池地区招兵结果的UI
public class XianDataPanelD : MonoBehaviour
{
    public int JunNum_Add;
    int CityID = 0;
    int XianID = 0;

    List<string> ShowTip = new List<string>();//显示的提示文字
    int TipShowIndex = 0;

    void Start()
    {
        // The listener is added once in Start. The button only deactivates the panel, so the next
        // activation replays the whole sequence through OnEnable.
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            SureBT();
        });

        initSize();
        initData();
        initShow();
    }

    void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        // Starts from the zero scale set above and grows to 1 in 0.3 s; OutBack with overshoot 1
        // passes slightly beyond full size before settling.
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void initSize()
    {
        // SetData[4] also picks the column of every AllText row read here; a value of 0 gets
        // 18-point tips, any other value gets 16.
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
    void initData()
    {
        // This runs in Start, after the first OnEnable, but before the first TipShow fires at 0.5
        // s, so ShowTip is filled by then.
        ShowTip = new List<string>{
            AllText.Text_JiaoHuJinDu[138][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[139][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[140][Mainload.SetData[4]],
        };
    }
    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text =
            AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        TipShowIndex = 0;
        // For example, "3|7" gives CityID 3 and XianID 7. int.Parse throws if either part is not a
        // number.
        CityID = int.Parse(Mainload.City_XianIndex_Click.Split('|')[0]);
        XianID = int.Parse(Mainload.City_XianIndex_Click.Split('|')[1]);
    }
    void OnEnableShow()
    {
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);
        // Timeline from activation: tips at 0.5, 1 and 1.5 s, the result at 2 s, the button at 2.5
        // s.
        Invoke("TipShow", 0.5f);
        Invoke("TipShow", 1f);
        Invoke("TipShow", 1.5f);
        Invoke("ResultShow", 2f);
        Invoke("ShowBT", 2.5f);
    }
    void TipShow()
    {
        // Each call fills the next of TipA to TipC from the counter; the three scheduled calls use
        // indices 0, 1 and 2.
        if (TipShowIndex == 0)
        {
            transform.Find("TipA").gameObject.SetActive(true);
            transform.Find("TipA").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if (TipShowIndex == 1)
        {
            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if (TipShowIndex == 2)
        {
            transform.Find("TipC").gameObject.SetActive(true);
            transform.Find("TipC").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        TipShowIndex += 1;
    }
    void ResultShow()
    {
        transform.Find("TipD").gameObject.SetActive(true);

        transform.Find("TipD").GetComponent<Text>().text = FormulaData.ZhaoJun(
                                               JunNum_Add, CityID, XianID);

    }
    void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }
    void SureBT()
    {
        gameObject.SetActive(false);
    }
}
