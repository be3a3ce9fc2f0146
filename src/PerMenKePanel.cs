using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Panel of one retainer on the family-tree screen (ZupuPanel), MenKe_Now[Mainload.MenkeIndex_Click].
/// The action buttons open the sibling panels that act on the retainer.
/// </summary>
public class PerMenKePanel : MonoBehaviour
{
    private GameObject PerLiHuiA;//形象

    void Awake()
    {
        PerLiHuiA = (GameObject)Resources.Load("PerLiHuiBig");
    }

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("ActBT0").GetComponent<Button>().onClick.AddListener(ActBTA);
        transform.Find("ActBT1").GetComponent<Button>().onClick.AddListener(ActBTB);
        transform.Find("ActBT2").GetComponent<Button>().onClick.AddListener(ActBTC);
    }

    void OnEnable()
    {
        updateShow();
        transform.localPosition = new Vector3(500, -440, 0);
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    /// <summary>
    /// Shows the clicked retainer; PanelS toggles the panel after a reward so this runs again.
    /// </summary>
    void updateShow()
    {
        // Column 2 holds the name at '|' part 0; age is column 3, Wen, Wu, Shang and Yi are
        // columns 4 to 7 (copied from the hired person's row in the same places).
        transform.Find("Name").GetComponent<Text>().text = Mainload.MenKe_Now[Mainload.MenkeIndex_Click][2].Split('|')[0];

        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            Destroy(transform.Find("IconShow").GetChild(i).gameObject);
        }
        // PerLiHuiBig's ShowID 4 reads MenKe_Now at the index its name gives.
        GameObject PerLiHuiA_ = Instantiate(PerLiHuiA);
        PerLiHuiA_.name = Mainload.MenkeIndex_Click.ToString();
        PerLiHuiA_.transform.GetComponent<PerLiHuiBig>().ShowID = 4;
        PerLiHuiA_.transform.GetComponent<PerLiHuiBig>().isShowInfo = false;
        PerLiHuiA_.transform.SetParent(transform.Find("IconShow"));
        PerLiHuiA_.transform.localScale = new Vector3(1, 1, 1);
        PerLiHuiA_.transform.localPosition = new Vector3(0, 0, 0);

        transform.Find("Info").Find("Data_NL").GetComponent<Text>().text = AllText.Text_UIA[1063][Mainload.SetData[4]].Replace("@", Mainload.MenKe_Now[Mainload.MenkeIndex_Click][3]);
        transform.Find("Info").Find("Data_Wen").GetComponent<Text>().text = AllText.Text_UIA[1068][Mainload.SetData[4]].Replace("@", Mainload.MenKe_Now[Mainload.MenkeIndex_Click][4]);
        transform.Find("Info").Find("Data_Wu").GetComponent<Text>().text = AllText.Text_UIA[1069][Mainload.SetData[4]].Replace("@", Mainload.MenKe_Now[Mainload.MenkeIndex_Click][5]);
        transform.Find("Info").Find("Data_Shang").GetComponent<Text>().text = AllText.Text_UIA[1070][Mainload.SetData[4]].Replace("@", Mainload.MenKe_Now[Mainload.MenkeIndex_Click][6]);
        transform.Find("Info").Find("Data_Yi").GetComponent<Text>().text = AllText.Text_UIA[1071][Mainload.SetData[4]].Replace("@", Mainload.MenKe_Now[Mainload.MenkeIndex_Click][7]);
    }

    /// <summary>
    /// PanelQ with ShowID 0 picks a member; PanelR then plays its scene 0 with the retainer
    /// (FormuAct.Tiao_Xi_Tiao_Dou_Menke).
    /// </summary>
    private void ActBTA()
    {
        transform.parent.Find("PanelQ").gameObject.SetActive(false);
        transform.parent.Find("PanelQ").GetComponent<ZupuPanelQ>().ShowID = 0;
        transform.parent.Find("PanelQ").gameObject.SetActive(true);
    }

    /// <summary>
    /// PanelQ with ShowID 1: PanelR's scene 1 (FormuAct.You_Hui_Tou_Qing_MenKe).
    /// </summary>
    private void ActBTB()
    {
        transform.parent.Find("PanelQ").gameObject.SetActive(false);
        transform.parent.Find("PanelQ").GetComponent<ZupuPanelQ>().ShowID = 1;
        transform.parent.Find("PanelQ").gameObject.SetActive(true);
    }

    /// <summary>
    /// Gifts to the retainer: PanelS, whose SureBT rewards MenKe_Now[MenkeIndex_Click].
    /// </summary>
    private void ActBTC()
    {
        transform.parent.Find("PanelS").gameObject.SetActive(false);
        transform.parent.Find("PanelS").gameObject.SetActive(true);
    }

    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
