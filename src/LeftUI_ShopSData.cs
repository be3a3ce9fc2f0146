/*
 * Shows six values from Mainload.CityData_now[SceneIndex][0], where SceneIndex is the second
 * '|'-separated field of Mainload.SceneID, read on each enable. Awake caches the six Num labels
 * once. FixedUpdate then refreshes them on every eleventh call and writes a label only when its
 * composed string differs. OnEnable preloads the counter so the first FixedUpdate after enabling
 * refreshes at once, and the buttons only raise Mainload panel flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeftUI_ShopSData : MonoBehaviour
{
    private int SceneIndex;
    /// <summary>
    /// Counts 0 to 10 between refreshes.
    /// </summary>
    private int CD_Now = 0;

    private Text _DataA;
    private Text _DataB;
    private Text _DataC;
    private Text _DataD;
    private Text _DataE;
    private Text _DataF;

    private void Awake()
    {
        // Awake runs before OnEnable, so the cached labels exist before any refresh, and no Find
        // runs per frame.
        _DataA = transform.Find("DataA").Find("Num").GetComponent<Text>();
        _DataB = transform.Find("DataB").Find("Num").GetComponent<Text>();
        _DataC = transform.Find("DataC").Find("Num").GetComponent<Text>();
        _DataD = transform.Find("DataD").Find("Num").GetComponent<Text>();
        _DataE = transform.Find("DataE").Find("Num").GetComponent<Text>();
        _DataF = transform.Find("DataF").Find("Num").GetComponent<Text>();
    }

    void Start()
    {
        // Added once in Start, so re-enabling does not duplicate handlers.
        transform.Find("ManageBT").GetComponent<Button>().onClick.AddListener(ManageBT);
        transform.Find("MemberCityBT").GetComponent<Button>().onClick.AddListener(MemberCityBT);

        initShow();
    }

    private void OnEnable()
    {
        OnEnableData();
    }

    void FixedUpdate()
    {
        UpdateShow();
    }

    private void initShow()
    {
        transform.Find("ManageBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[962][Mainload.SetData[4]];
        transform.Find("MemberCityBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1394][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        // Starting at 10 makes the next UpdateShow skip its wait and refresh right away.
        CD_Now = 10;
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
    }

    private void UpdateShow()
    {
        if (CD_Now < 10)
        {
            CD_Now += 1;
            return;
        }
        CD_Now = 0;
        // Field 7 is parsed as an integer and formatted through FormulaData.NumShow; int.Parse
        // throws if the text is not an integer.
        if (_DataA.text != AllText.Text_UIA[958][Mainload.SetData[4]] + FormulaData.NumShow(int.Parse(Mainload.CityData_now[SceneIndex][0][7])))
        {
            _DataA.text = AllText.Text_UIA[958][Mainload.SetData[4]] + FormulaData.NumShow(int.Parse(Mainload.CityData_now[SceneIndex][0][7]));
        }
        // Field 8 replaces the "@" placeholder instead of being appended.
        if (_DataB.text != AllText.Text_UIA[79][Mainload.SetData[4]].Replace("@", Mainload.CityData_now[SceneIndex][0][8]))
        {
            _DataB.text = AllText.Text_UIA[79][Mainload.SetData[4]].Replace("@", Mainload.CityData_now[SceneIndex][0][8]);
        }
        // Fields 10, 11, 13 and 14 are appended after their labels, and field 12 is not shown.
        if (_DataC.text != AllText.Text_UIA[963][Mainload.SetData[4]]+ Mainload.CityData_now[SceneIndex][0][10])
        {
            _DataC.text = AllText.Text_UIA[963][Mainload.SetData[4]] + Mainload.CityData_now[SceneIndex][0][10];
        }
        if (_DataD.text != AllText.Text_UIA[964][Mainload.SetData[4]] + Mainload.CityData_now[SceneIndex][0][11])
        {
            _DataD.text = AllText.Text_UIA[964][Mainload.SetData[4]] + Mainload.CityData_now[SceneIndex][0][11];
        }
        if (_DataE.text != AllText.Text_UIA[965][Mainload.SetData[4]] + Mainload.CityData_now[SceneIndex][0][13])
        {
            _DataE.text = AllText.Text_UIA[965][Mainload.SetData[4]] + Mainload.CityData_now[SceneIndex][0][13];
        }
        if (_DataF.text != AllText.Text_UIA[954][Mainload.SetData[4]] + Mainload.CityData_now[SceneIndex][0][14])
        {
            _DataF.text = AllText.Text_UIA[954][Mainload.SetData[4]] + Mainload.CityData_now[SceneIndex][0][14];
        }

    }

    private void ManageBT()
    {
        Mainload.isCityManagePanelOpen = true;
    }

    private void MemberCityBT()
    {
        Mainload.isYaMenPanelOpen = true;
    }
}
