/*
 * Shows the coin total of JunYing_now, found by summing field 2 times field 8 over every entry of
 * every group. It then deducts that total from ZhangMuPanelA.Coins_JieYu on the ancestor four
 * transform levels up.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerJunXiangZhangMu : MonoBehaviour {

    private int CoinJunXiang;
    void Start () {
        InitData();
        InitShow();	
	}
	private void InitData()
    {
        CoinJunXiang = 0;
        for (int i = 0; i < Mainload.JunYing_now.Count; i++)
        {
            for (int j = 0; j < Mainload.JunYing_now[i].Count; j++)
            {
                CoinJunXiang += int.Parse(Mainload.JunYing_now[i][j][2]) * int.Parse(Mainload.JunYing_now[i][j][8]);
            }
        }
    }
    private void InitShow()
    {
        transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1570][Mainload.SetData[4]];
        transform.Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[256][Mainload.SetData[4]];
        transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(CoinJunXiang);
        // This runs on every Start, so each new instance of the row lowers Coins_JieYu again.
        transform.parent.parent.parent.parent.GetComponent<ZhangMuPanelA>().Coins_JieYu = transform.parent.parent.parent.parent.GetComponent<ZhangMuPanelA>().Coins_JieYu - CoinJunXiang;
    }
}
