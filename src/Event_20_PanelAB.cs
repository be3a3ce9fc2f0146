/*
 * A pop-up panel that offers two choices. Choice A adds a coin sum to the player's coins. Choice B
 * declines the sum. Each time the panel is enabled it works out a new sum and name from the entry
 * at shijiaIndex_Song, fills its texts and scales in. Either button then calls Select_0_A or
 * Select_0_B on the sibling PanelY, as ShowID decides, queues a tip and hides the panel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Event_20_PanelAB : MonoBehaviour
{
    /// <summary>
    /// Unity calls OnEnable before the first Start, so the button labels and layout set here come
    /// after the first fill of the data.
    /// </summary>
    private void Start()
    {
        base.transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(this.SelectABT));
        base.transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(this.SelectBBT));
        this.InitShow();
        this.initSize();
    }

    private void OnEnable()
    {
        // Scale starts at zero so the DOScale tween grows the panel to full size in 0.3 seconds
        // with an OutBack overshoot.
        base.transform.localScale = new Vector3(0f, 0f, 0f);
        this.OnEnableData();
        this.OnEnableShow();
        base.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    private void InitShow()
    {
        base.transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[612][Mainload.SetData[4]];
        base.transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[613][Mainload.SetData[4]];
    }

    private void initSize()
    {
        // SetData[4] selects the language column. Index 0 puts Coins at x 12 and every other index
        // at 154, and the zero duration makes the move instant.
        if (Mainload.SetData[4] == 0)
        {
            base.transform.Find("Coins").DOLocalMoveX(12f, 0f, false);
            return;
        }
        base.transform.Find("Coins").DOLocalMoveX(154f, 0f, false);
    }

    private void OnEnableData()
    {
        // Sum = column 2 of the entry × (GetRanom(5) + 10) × 100. For example, 3 with a random
        // result of 2 gives 3 × 12 × 100 = 3600.
        this.Coins_Song = int.Parse(Mainload.ShiJia_Now[this.shijiaIndex_Song][2]) * (TrueRandom.GetRanom(5) + 10) * 100;
        this.ShiJiaName_Song = FormulaData.GetShijiaName(this.shijiaIndex_Song, false);
    }

    private void OnEnableShow()
    {
        base.transform.Find("Coins").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[614][Mainload.SetData[4]].Replace("@", this.ShiJiaName_Song);
        base.transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(this.Coins_Song);
        // PanJueTip_Gai is read on every enable, so it should be set before the panel is
        // activated.
        base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[615][Mainload.SetData[4]].Replace("@", this.PanJueTip_Gai);
    }

    private void SelectBBT()
    {
        // The mapping is reversed from SelectABT: for ShowID 0, B calls Select_0_A. ShowID values
        // other than 0 or 1 call nothing on PanelY.
        if (this.ShowID == 0)
        {
            base.transform.parent.Find("PanelY").GetComponent<Event_20_PanelY>().Select_0_A(0);
        }
        else if (this.ShowID == 1)
        {
            base.transform.parent.Find("PanelY").GetComponent<Event_20_PanelY>().Select_0_B(0);
        }
        Mainload.Tip_Show.Add(new System.Collections.Generic.List<string>
        {
            "0",
            AllText.Text_TipShow[41][Mainload.SetData[4]]
        });
        base.gameObject.SetActive(false);
    }

    private void SelectABT()
    {
        // The coins are credited before the tip shows the same amount in place of "@".
        FormulaData.ChangeCoins(this.Coins_Song);
        Mainload.Tip_Show.Add(new System.Collections.Generic.List<string>
        {
            "0",
            AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(this.Coins_Song))
        });
        if (this.ShowID == 0)
        {
            base.transform.parent.Find("PanelY").GetComponent<Event_20_PanelY>().Select_0_B(0);
        }
        else if (this.ShowID == 1)
        {
            base.transform.parent.Find("PanelY").GetComponent<Event_20_PanelY>().Select_0_A(0);
        }
        base.gameObject.SetActive(false);
    }

    public int ShowID;

    public string PanJueTip_Gai;

    public int shijiaIndex_Song;

    private string ShiJiaName_Song;

    private int Coins_Song;
}
