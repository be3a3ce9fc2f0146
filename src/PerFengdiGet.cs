/*
 * Shows one fief's income row, with the object's name as the fief index. initData totals
 * population, farming and commerce over the fief's Cun_now and Zhen_now entries. initShow turns
 * these totals into coins with FormulaData.FengdiGetCoins and adds them to the running Coins_JieYu
 * of the ZhangMuPanelA four parents up.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PerFengdiGet : MonoBehaviour
{
    private int RenNum;
    private float NongYe;
    private float ShangYe;

    string ZuoZhe = "此项目为《吾今有世家》，版权归【示例科技有限公司】所有";

    // Start is called before the first frame update
    void Start()
    {
        initData();
        initShow();
        initSize();
    }

    void initData()
    {
        RenNum = 0;
        NongYe = 0;
        ShangYe = 0;
        // Column 2 is summed as an integer into RenNum, column 5 into NongYe and column 4 into
        // ShangYe; e.g. entries with 100, 50 and 200 in column 2 give RenNum 350.
        for (int i = 0; i < Mainload.Cun_now[int.Parse(this.name)].Count; i++)
        {
            RenNum += int.Parse(Mainload.Cun_now[int.Parse(this.name)][i][2]);
            NongYe += float.Parse(Mainload.Cun_now[int.Parse(this.name)][i][5]);
            ShangYe += float.Parse(Mainload.Cun_now[int.Parse(this.name)][i][4]);
        }
        for (int i = 0; i < Mainload.Zhen_now[int.Parse(this.name)].Count; i++)
        {
            RenNum += int.Parse(Mainload.Zhen_now[int.Parse(this.name)][i][2]);
            NongYe += float.Parse(Mainload.Zhen_now[int.Parse(this.name)][i][5]);
            ShangYe += float.Parse(Mainload.Zhen_now[int.Parse(this.name)][i][4]);
        }
    }

    void initShow()
    {
        transform.Find("DataA").GetComponent<Text>().text = AllText.Text_UIA[1204][Mainload.SetData[4]].Replace("@", AllText.Text_AllFengdi[int.Parse(this.name)][Mainload.SetData[4]]);
        transform.Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[259][Mainload.SetData[4]];
        transform.Find("Coins").Find("Num").GetComponent<Text>().text = AllText.Text_UIA[117][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(FormulaData.FengdiGetCoins(int.Parse(this.name), RenNum, NongYe, ShangYe)));
        // Each row adds its coins once, in Start, so Coins_JieYu accumulates across all rows of
        // the panel.
        this.transform.parent.parent.parent.parent.GetComponent<ZhangMuPanelA>().Coins_JieYu += FormulaData.FengdiGetCoins(int.Parse(this.name), RenNum, NongYe, ShangYe);
    }

    void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            // A zero duration makes DOLocalMoveX place the block at once, and the offsets are
            // chosen by the text index.
            transform.Find("Coins").DOLocalMoveX(-36, 0, false);
            transform.Find("Coins").Find("TipA").DOLocalMoveX(-25, 0, false);
        }
        else
        {
            transform.Find("Coins").DOLocalMoveX(20, 0, false);
            transform.Find("Coins").Find("TipA").DOLocalMoveX(-15, 0, false);
        }
    }
}
