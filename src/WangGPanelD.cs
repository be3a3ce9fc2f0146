/*
 * Lists the Mainload.ShiJia_Now entries tied to the clicked index, creating one PerShijiaBT row
 * for each. Each row is named with its list index. SelectShijiaBT passes that index to PanelE,
 * activates PanelE and hides this panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class WangGPanelD : MonoBehaviour
{
    GameObject PerShijiaA;
    //Main
    void Awake()
    {
        PerShijiaA = (GameObject)Resources.Load("PerShijiaBT");
    }
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        initShow();
    }
    void OnEnable()
    {
        OnEnableShow();
    }
    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1628][Mainload.SetData[4]];
    }
    void OnEnableShow()
    {
        for (int i = 0; i < transform.Find("AllShijia").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllShijia").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        int Num = 0;
        for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
        {
            // An entry is kept only when its column 0 is "0" and the first '|' field of its column
            // 5 equals WangGIndex_click as a string.
            if (Mainload.ShiJia_Now[i][0] == "0" && Mainload.ShiJia_Now[i][5].Split('|')[0] == Mainload.WangGIndex_click.ToString())
            {
                GameObject A = Instantiate(PerShijiaA) as GameObject;
                A.transform.GetComponent<PerShijiaBT>().ShowID = 5;
                A.name = i.ToString();
                A.transform.SetParent(transform.Find("AllShijia").Find("Viewport").Find("Content"));
                A.transform.localScale = new Vector3(1f, 1f, 1f);
                // Rows are placed 55 apart from y -30. The content height is 50 plus 55 per row,
                // so 2 rows give 160.
                A.transform.localPosition = new Vector3(0f, -30 - 55 * Num, 0f);
                Num++;
            }
        }
        transform.Find("AllShijia/Viewport/Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50f + 55 * Num);
    }
    public void SelectShijiaBT(int ShijiaIndex)
    {
        // The index is written before PanelE is activated, so it is set when PanelE is enabled.
        transform.parent.Find("PanelE").GetComponent<WangGPanelE>().ShijiaIndex = ShijiaIndex;
        transform.parent.Find("PanelE").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
