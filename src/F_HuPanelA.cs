/*
 * Shows the state of the clicked record Mainload.Hu_Now[SceneIndex][DiXingIndex_click] and lets
 * the player stop its work or open PanelB. Field 2 of the record picks the view. "0" shows ShowA
 * with the amount from field 4, while "2" shows ShowB with that amount, the two counts packed in
 * field 3 as 'a|b', and a time from FormulaData.CostTimeGongCheng. Each enable rereads the scene
 * index and slides the panel in, and StopBT hands the counts back and refreshes the view in place.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class F_HuPanelA : MonoBehaviour
{
    /// <summary>
    /// //data///
    /// </summary>
    int SceneIndex;


    // Start is called before the first frame update
    void Start()
    {
        //button///
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("ShowA").Find("RemoveBT").GetComponent<Button>().onClick.AddListener(RemoveBT);
        transform.Find("ShowB").Find("StopBT").GetComponent<Button>().onClick.AddListener(StopBT);
        //start///
        initShow();
    }

    private void OnEnable()
    {
        // Starts at x 500 before the 0.3 s OutBack move to x 0, so the panel slides in each time
        // it is enabled.
        transform.localPosition=new Vector3(500, -460, 0);
        OnEnableData();
        OnEnableShow();

        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    //h1+/
    private void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_DiXing[0][Mainload.SetData[4]];
        transform.Find("ShowA").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[234][Mainload.SetData[4]];
        transform.Find("ShowA").Find("RemoveBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[235][Mainload.SetData[4]];
        transform.Find("ShowB").Find("StopBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[236][Mainload.SetData[4]];
    }

    //h1++
    private void OnEnableData()
    {
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
    }

    //h2++
    private void OnEnableShow()
    {
        updateShowAB();
    }

    //h2++//
    private void updateShowAB()
    {
        //ShowA//
        if (Mainload.Hu_Now[SceneIndex][Mainload.DiXingIndex_click][2] == "0")
        {
            transform.Find("ShowA").gameObject.SetActive(true);
            transform.Find("ShowB").gameObject.SetActive(false);

            transform.Find("ShowA").Find("WorkNum").GetComponent<Text>().text = AllText.Text_UIA[237][Mainload.SetData[4]].Replace(
                "@", FormulaData.NumShow(int.Parse(Mainload.Hu_Now[SceneIndex][Mainload.DiXingIndex_click][4])));
        }
        //ShowB//
        if (Mainload.Hu_Now[SceneIndex][Mainload.DiXingIndex_click][2] == "2")
        {
            transform.Find("ShowA").gameObject.SetActive(false);
            transform.Find("ShowB").gameObject.SetActive(true);

            transform.Find("ShowB").Find("WorkNum").GetComponent<Text>().text = AllText.Text_UIA[231][Mainload.SetData[4]].Replace(
                "@", FormulaData.NumShow(int.Parse(Mainload.Hu_Now[SceneIndex][Mainload.DiXingIndex_click][4])));

            // '@' takes the second count of field 3 and '$' the first, so '30|12' shows 12 for @
            // and 30 for $.
            transform.Find("ShowB").Find("RenNum").GetComponent<Text>().text = AllText.Text_UIA[232][Mainload.SetData[4]].Replace(
                "@", FormulaData.NumShow(
                    int.Parse(Mainload.Hu_Now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[1]))
                    ).Replace(
                "$",FormulaData.NumShow(
                    int.Parse(Mainload.Hu_Now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[0]))
                    );

            // The time uses field 4 and the sum of both counts; for '30|12' the second argument is
            // 42.
            transform.Find("ShowB").Find("LastTime").GetComponent<Text>().text = AllText.Text_UIA[233][Mainload.SetData[4]].Replace(
                "@",FormulaData.CostTimeGongCheng(
                    int.Parse(Mainload.Hu_Now[SceneIndex][Mainload.DiXingIndex_click][4]),
                    int.Parse(Mainload.Hu_Now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[0]) + int.Parse(Mainload.Hu_Now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[1])
                    ).ToString());


        }
    }

    //Bt+/
    private void RemoveBT() {
        // PanelA stays active under PanelB, which later re-enables or refreshes it through its own
        // SureBT or CloseBT.
        transform.parent.Find("PanelB").gameObject.SetActive(true);
    }


    //Bt+/
    private void StopBT()
    {
        Mainload.Hu_Now[SceneIndex][Mainload.DiXingIndex_click][2] = "0";
        //人物回复
        FormulaData.RenBack_FengDi(SceneIndex,int.Parse(Mainload.Hu_Now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[1]));
         //奴隶退还
        Mainload.NuLiNum += int.Parse(Mainload.Hu_Now[SceneIndex][Mainload.DiXingIndex_click][3].Split('|')[0]);
        // Reset only after both counts above were read from field 3; doing it earlier would hand
        // back zeros.
        Mainload.Hu_Now[SceneIndex][Mainload.DiXingIndex_click][3] = "0|0";
        updateShowAB();
    }

    //Bt+/
    private void CloseBT() {
        // Only clears the flag; no object is deactivated here.
        Mainload.isFHuPanelOpen = false;
    }
}
