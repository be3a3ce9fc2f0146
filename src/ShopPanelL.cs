/*
 * Shows the item list of the clicked building in the current scene. Each enable regenerates the
 * list with FormulaData.GetShopHuaiZhang, but only when the stored update time for that scene and
 * building differs from Mainload.Time_now[1]. It then destroys the old rows and builds one
 * PerZhang row per entry. DuiBT switches to PanelBC, and updateShowZhang lets other code redraw
 * the list.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Tween = DG.Tweening.Tween;
using DOTween = DG.Tweening.DOTween;
using DG.Tweening;

public class ShopPanelL : MonoBehaviour
{
    /// <summary>
    /// OnEnableData sets this, and OnEnableShow reads it during the same enable.
    /// </summary>
    int SceneIndex;

    private GameObject PerZhangB;

    void Awake()
    {
        PerZhangB = (GameObject)Resources.Load("PerZhang");
    }
    // Use this for initialization
    void Start()
    {
        this.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() => { CloseBT(); });
        this.transform.Find("DuiBT").GetComponent<Button>().onClick.AddListener(() => { DuiBT(); });

        // Runs once because these labels are fixed. YuanBao always shows "1", next to the Coins
        // value from Mainload.YuanbaoToCoins.
        initShow();
    }

    void OnEnable()
    {
        OnEnableData();

        OnEnableShow();
    }
    void initShow()
    {
        this.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[798][Mainload.SetData[4]];

        this.transform.Find("DuiBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[799][Mainload.SetData[4]];

        this.transform.Find("YuanBao").Find("Num").GetComponent<Text>().text = "1";

        this.transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[800][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        // The list is cached per scene and building and regenerated at most once per Time_now[1]
        // value. Reopening the same building before that value changes shows the same list.
        if (Mainload.ShopData_updateTime[SceneIndex][Mainload.BuildIndex_click] != Mainload.Time_now[1])
        {
            Mainload.ShopData_updateTime[SceneIndex][Mainload.BuildIndex_click] = Mainload.Time_now[1];
            Mainload.HuaiZhang_Shop_Temp[SceneIndex][Mainload.BuildIndex_click] = FormulaData.GetShopHuaiZhang(SceneIndex, Mainload.BuildIndex_click);
        }
    }
    void OnEnableShow()
    {
        this.transform.Find("Coins").Find("Num").GetComponent<Text>().text = Mainload.YuanbaoToCoins.ToString();

        for (int i = 0; i < this.transform.Find("AllZhang").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(this.transform.Find("AllZhang").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // The content height is 60 plus 90 per row, so 3 rows give 330.
        this.transform.Find("AllZhang").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 90 * Mainload.HuaiZhang_Shop_Temp[SceneIndex][Mainload.BuildIndex_click].Count);
        for (int i = 0; i < Mainload.HuaiZhang_Shop_Temp[SceneIndex][Mainload.BuildIndex_click].Count; i++)
        {
            GameObject ZhangNew = Instantiate(PerZhangB);
            ZhangNew.name = i.ToString();
            ZhangNew.transform.SetParent(this.transform.Find("AllZhang").Find("Viewport").Find("Content"));
            ZhangNew.transform.localScale = new Vector3(1f, 1f, 1f);
            // Rows are spaced 90 apart starting at -50: row 0 is at -50, row 1 at -140 and row 2
            // at -230.
            ZhangNew.transform.localPosition = new Vector3(0f, -50f - 90 * i, 0f);
        }
    }

    /// <summary>
    /// Redraws from the cached list and leaves the update time untouched.
    /// </summary>
    public void updateShowZhang()
    {
        OnEnableShow();
    }

    void DuiBT()
    {
        // ShowID is set before PanelBC is activated, so its enable sees 0.
        this.transform.parent.Find("PanelBC").GetComponent<ShopPanelBC>().ShowID = 0;
        this.transform.parent.Find("PanelBC").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

    void CloseBT()
    {
        // Only hides the panel and does not change Mainload.isShopPanelOpen.
        this.gameObject.SetActive(false);
    }
}
