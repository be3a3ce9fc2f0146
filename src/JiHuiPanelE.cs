/*
 * Shows each entry of Mainload.XiQuHave_Now as a button to choose from; PanelC fills
 * ShjiaIndex_Selected before activating it. The grid is rebuilt on every enable, while the TipA
 * text is set once in Start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class JiHuiPanelE : MonoBehaviour
{
    public List<int> ShjiaIndex_Selected;
    private void Start()
    {
        InitShow();
    }

    private void OnEnable()
    {
        OnEnbleShow();
    }
    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[295][Mainload.SetData[4]];
    }
    private void OnEnbleShow()
    {
        for (int i = 0; i < transform.Find("AllXiQu").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllXiQu").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Three per row, 130 per row plus an 80 margin: 4 entries need 2 rows, so the height is
        // 340.
        transform.Find("AllXiQu").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 80 + 130 * Mathf.CeilToInt(Mainload.XiQuHave_Now.Count / 3.0f));
        for (int i = 0; i < Mainload.XiQuHave_Now.Count; i++)
        {
            // The prefab is loaded from Resources under AllQu/BT/ by the entry's column 0, and the
            // same value names the instance.
            GameObject PerB = Instantiate((GameObject)Resources.Load("AllQu/BT/" + Mainload.XiQuHave_Now[i][0]));
            PerB.name = Mainload.XiQuHave_Now[i][0];
            PerB.transform.GetComponent<PerQu>().ShowId = 3;//选择曲目
            PerB.transform.SetParent(transform.Find("AllXiQu").Find("Viewport").Find("Content"));
            PerB.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            // The fourth entry (i=3) sits at column 0, row 1: (70, -210).
            PerB.transform.localPosition = new Vector3(70 + 120 * (i % 3), -80 - 130 * Mathf.FloorToInt(i / 3.0f), 0);
        }
    }

}
