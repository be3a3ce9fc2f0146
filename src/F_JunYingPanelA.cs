/*
 * Shows the details of the clicked JunYing entry in the current city and routes four action
 * buttons to sibling panels. On each enable it slides in from the right, rereads the entry from
 * Mainload.JunYing_now using the city index from SceneID and Mainload.DiXingIndex_click, and
 * rewrites the title and stat texts. UpdateShow repeats that read and redraw without the slide.
 * Start only wires the buttons and sets the fixed labels and font size, once, after the first
 * enable.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class F_JunYingPanelA : MonoBehaviour
{
    /// <summary>
    /// Kept as strings; MianJi_JY and JunNum_JY are shown as stored, while Zhanli_JY and ZhongC_JY
    /// are reformatted to one decimal.
    /// </summary>
    private string Name_JY;
    private string MianJi_JY;
    private string JunNum_JY;
    private string Zhanli_JY;
    private string ZhongC_JY;

    private int SceneIndex;
    private int JunNumMax;    //最大兵力

    private void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("NumBT").GetComponent<Button>().onClick.AddListener(NumBT);
        transform.Find("CoinsBT").GetComponent<Button>().onClick.AddListener(CoinsBT);
        transform.Find("QiangBT").GetComponent<Button>().onClick.AddListener(QiangBT);
        transform.Find("ChaiBT").GetComponent<Button>().onClick.AddListener(ChaiBT);

        InitShow();
        initSize();
    }

    private void OnEnable()
    {
        // Reset on every enable so DOLocalMoveX slides it from x = 500 to 0 over 0.3 s; y stays at
        // -460.
        transform.localPosition = new Vector3(500, -460, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveX(0, (float)0.3).SetEase(Ease.OutBack, 1);
    }

    /// <summary>
    /// Public so the texts can be redrawn in place after the entry changes while the panel stays
    /// open.
    /// </summary>
    public void UpdateShow()
    {
        OnEnableData();
        OnEnableShow();
    }


    //按钮功能
    private void InitShow()
    {
        transform.Find("NumBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1538][Mainload.SetData[4]];
        transform.Find("CoinsBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1539][Mainload.SetData[4]];
        transform.Find("QiangBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1540][Mainload.SetData[4]];
        transform.Find("ChaiBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1750][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1574][Mainload.SetData[4]];
    }

    private void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 16;
        }
        else
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 15;
        }
    }

    private void OnEnableData()
    {
        // The second '|'-separated field of SceneID is the city index, e.g. "0|3" gives 3.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);

        //赋值
        Name_JY = Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][7];
        // Entry fields: 7 is the name, 1 MianJi, 2 JunNum, 4 ZhongC; fields 3, 5 and 6 are parsed
        // as floats for FormulaData.ZhanLi_SiBing, and a non-numeric field throws FormatException.
        MianJi_JY = Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][1];
        JunNum_JY = Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][2];
        Zhanli_JY = FormulaData.ZhanLi_SiBing(float.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][3]), float.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][5]), float.Parse(Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][6])).ToString("f1");
        ZhongC_JY = Mainload.JunYing_now[SceneIndex][Mainload.DiXingIndex_click][4];

        // The maximum depends only on the area, so MianJi must parse as an int or this throws.
        JunNumMax = FormulaData.JunNumMax_JY(int.Parse(MianJi_JY));
    }

    private void OnEnableShow()
    {
        transform.Find("Title").GetComponent<Text>().text = Name_JY;
        transform.Find("MianJi").GetComponent<Text>().text = AllText.Text_UIA[248][Mainload.SetData[4]].Replace("@", MianJi_JY);
        // Text 1541 has two placeholders: "@" receives the current JunNum and "$" the computed
        // maximum, e.g. 120 and 300.
        transform.Find("JunNum").GetComponent<Text>().text = AllText.Text_UIA[1541][Mainload.SetData[4]].Replace("@", JunNum_JY).Replace("$", JunNumMax.ToString());
        // Zhanli_JY is already one-decimal text, so parsing and reformatting leaves it as is, e.g.
        // "12.3" stays "12.3".
        transform.Find("ZhanLi").GetComponent<Text>().text = AllText.Text_UIA[1542][Mainload.SetData[4]].Replace("@", float.Parse(Zhanli_JY).ToString("f1"));
        transform.Find("ZhongC").GetComponent<Text>().text = AllText.Text_UIA[1543][Mainload.SetData[4]].Replace("@", float.Parse(ZhongC_JY).ToString("f1"));
    }

    private void NumBT()
    {
        // NumBT, CoinsBT and QiangBT each show one of PanelB, PanelC, PanelD and hide the other
        // two plus PanelF, leaving PanelG untouched.
        transform.parent.Find("PanelB").gameObject.SetActive(true);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelD").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
    }
    private void CoinsBT()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(true);
        transform.parent.Find("PanelD").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
    }
    private void QiangBT()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelD").gameObject.SetActive(true);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
    }
    private void ChaiBT()
    {
        // Unlike the other three buttons, this one opens PanelG and hides PanelF together with
        // PanelB to PanelD.
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelD").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelG").gameObject.SetActive(true);
    }
    private void CloseBT()
    {
        // Only clears the shared flag; nothing here deactivates this panel or its parent.
        Mainload.isFJunYingPanelOpen = false;
    }

}
