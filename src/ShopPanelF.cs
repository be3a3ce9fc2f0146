/*
 * Sets up a seat-purchase panel whose three seats (A, B, C) each show either a coin cost or an
 * unlock requirement. Start attaches the close handler and fills the fixed labels, costs and tips
 * once. OnEnableShow runs on every activation and picks which seats show their cost, based on the
 * value at index 2 of the clicked building's entry in Mainload.BuildInto_s. SeatC's coin display
 * is never hidden here, so it always shows its cost.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPanelF : MonoBehaviour
{
    void Start()
    {
        // Start runs once per object, so the listener is added only once; closing only deactivates
        // the panel, so reopening re-runs OnEnable.
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        initShow();
    }

    private void OnEnable()
    {
        OnEnableShow();
    }
    void initShow()
    {
        // Each text row is indexed by Mainload.SetData[4] to pick the column; row 791 is shared by
        // all three coin tips.
        transform.Find("TipA").GetComponent<Text>().text= AllText.Text_UIA[784][Mainload.SetData[4]];

        transform.Find("SeatA").Find("Name").GetComponent<Text>().text = AllText.Text_UIA[785][Mainload.SetData[4]];

        transform.Find("SeatB").Find("Name").GetComponent<Text>().text = AllText.Text_UIA[786][Mainload.SetData[4]];

        transform.Find("SeatC").Find("Name").GetComponent<Text>().text = AllText.Text_UIA[787][Mainload.SetData[4]];


        transform.Find("SeatA").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[788][Mainload.SetData[4]];

        transform.Find("SeatB").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[789][Mainload.SetData[4]];

        transform.Find("SeatC").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[790][Mainload.SetData[4]];


        transform.Find("SeatA").Find("Coins").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[791][Mainload.SetData[4]];

        transform.Find("SeatB").Find("Coins").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[791][Mainload.SetData[4]];

        transform.Find("SeatC").Find("Coins").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[791][Mainload.SetData[4]];

        // The "@" placeholder becomes the same thresholds OnEnableShow checks: 10 for SeatA, 5 for
        // SeatB.
        transform.Find("SeatA").Find("UnlockTip").GetComponent<Text>().text =AllText.Text_UIA[792][Mainload.SetData[4]].Replace("@","10");

        transform.Find("SeatB").Find("UnlockTip").GetComponent<Text>().text = AllText.Text_UIA[792][Mainload.SetData[4]].Replace("@", "5");

        transform.Find("SeatA").Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Mainload.ChaGuanCost[0]); ;

        transform.Find("SeatB").Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Mainload.ChaGuanCost[1]); ;

        transform.Find("SeatC").Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Mainload.ChaGuanCost[2]); ;
    }
    void OnEnableShow()
    {
        // Resets both seats to the locked state first, so a value from an earlier opening cannot
        // leave a seat shown as unlocked.
        transform.Find("SeatA").Find("Coins").gameObject.SetActive(false);

        transform.Find("SeatB").Find("Coins").gameObject.SetActive(false);



        transform.Find("SeatA").Find("UnlockTip").gameObject.SetActive(true);

        transform.Find("SeatB").Find("UnlockTip").gameObject.SetActive(true);


        // Example: a value of "7" unlocks only SeatB, and "12" unlocks both seats. int.Parse
        // throws if the string is not an integer.
        if (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][2]) >= 5)
        {
            transform.Find("SeatB").Find("Coins").gameObject.SetActive(true);
            transform.Find("SeatB").Find("UnlockTip").gameObject.SetActive(false);

        }

        if (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][2]) >= 10)
        {
            transform.Find("SeatA").Find("Coins").gameObject.SetActive(true);
            transform.Find("SeatA").Find("UnlockTip").gameObject.SetActive(false);
        }
        


    }
    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
