/*
 * Plays a timed reveal for the count chosen in PanelT: three fixed lines, then a result line from
 * FormuAct.ZhaoShopMan, then a confirm button. ZhaoShopMan is given RenNum and
 * Mainload.BuildIndex_click. The result step also calls FormulaData.CityShopLiRunUpdate for the
 * current street. Child labels named "0" to "3" let TipShow find each line by its counter. Confirm
 * asks PanelA to update its data and hides this panel.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.UI.Button;

public class ShopPanelU : MonoBehaviour
{
    /// <summary>
    /// ShopPanelT sets this before activating the panel; ResultShow reads it when it fires.
    /// </summary>
    public int RenNum;
    private List<string> ShowTip;
    private int TipShowIndex;
    /// <summary>
    /// Parsed once in initData from the second '|' segment of Mainload.SceneID, and not reread on
    /// later enables.
    /// </summary>
    private int ShopStreetIndex;

    void Start()
    {
        this.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() => { SureBT(); });

        initSize();
        initData();
        initShow();
    }

    private void OnEnable()
    {
        // Resets to x -960, y 0. The tween below only moves y to -540 over 0.3 s, leaving x at
        // -960.
        this.transform.localPosition = new Vector3(-960, 0, 0);
        OnEnableData();
        OnEnableShow();

        this.transform.DOLocalMoveY(-540, 0.3f).SetEase(Ease.OutBack);
    }

    private void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            this.transform.Find("0").GetComponent<Text>().fontSize = 18;
            this.transform.Find("1").GetComponent<Text>().fontSize = 18;
            this.transform.Find("2").GetComponent<Text>().fontSize = 18;
            this.transform.Find("3").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            this.transform.Find("0").GetComponent<Text>().fontSize = 16;
            this.transform.Find("1").GetComponent<Text>().fontSize = 16;
            this.transform.Find("2").GetComponent<Text>().fontSize = 16;
            this.transform.Find("3").GetComponent<Text>().fontSize = 16;
        }
    }

    private void initData()
    {
        ShopStreetIndex = int.Parse(Mainload.SceneID.Split('|')[1]);

        ShowTip = new List<string> { AllText.Text_UIA[827][Mainload.SetData[4]],
            AllText.Text_UIA[828][Mainload.SetData[4]],
            AllText.Text_UIA[829][Mainload.SetData[4]]};
    }


    private void initShow()
    {
        this.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        TipShowIndex = 0;
    }
    private void OnEnableShow()
    {

        this.transform.Find("0").gameObject.SetActive(false);
        this.transform.Find("1").gameObject.SetActive(false);
        this.transform.Find("2").gameObject.SetActive(false);
        this.transform.Find("3").gameObject.SetActive(false);
        this.transform.Find("SureBT").gameObject.SetActive(false);
        // The first tip is queued with zero delay and the rest follow at 0.5 s steps. Each TipShow
        // call advances TipShowIndex, so children "0", "1" and "2" appear in order.
        this.Invoke("TipShow", 0f);
        this.Invoke("TipShow", 0.5f);
        this.Invoke("TipShow", 1.0f);
        this.Invoke("ResultShow", 1.5f);
        this.Invoke("ShowBT", 2.0f);
    }

    private void TipShow()
    {
        this.transform.Find(TipShowIndex.ToString()).gameObject.SetActive(true);
        this.transform.Find(TipShowIndex.ToString()).GetComponent<Text>().text = ShowTip[TipShowIndex];

        TipShowIndex += 1;
    }

    private void ResultShow()
    {
        this.transform.Find("3").gameObject.SetActive(true);
        // The result text and the CityShopLiRunUpdate call run 1.5 s after enabling, whether or
        // not confirm is pressed.
        this.transform.Find("3").GetComponent<Text>().text = FormuAct.ZhaoShopMan(RenNum, Mainload.BuildIndex_click);
        FormulaData.CityShopLiRunUpdate(ShopStreetIndex); 
    }

    private void ShowBT()
    {
        this.transform.Find("SureBT").gameObject.SetActive(true);
    }

    private void SureBT()
    {
        this.transform.parent.Find("PanelA").GetComponent<ShopPanelA>().UpdateData();
        this.gameObject.SetActive(false);
    }
}
