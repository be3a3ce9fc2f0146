/*
 * Second step after prop selection: lists every index of Mainload.ShiJia_Now as a PerShijiaJiHui
 * row and watches ShjiaIndex_Selected, with TipA showing its count out of 3. Each enable recreates
 * both index lists and the rows, and FixedUpdate refreshes the counter text whenever the selected
 * count changes. SureBT sends JiHuiID 3 to PanelE and any other value to PanelD, and refuses an
 * empty selection with a tip.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class JiHuiPanelC : MonoBehaviour
{
    public int JiHuiID;
    public List<List<int>> PropSelected;
    public List<int> ShjiaIndex_Selected;
    private List<int> ShijiaIndex_CanSelect;

    private int SceneIndex;

    GameObject PerShijiaJiHuiA;
    /// <summary>
    /// Last count drawn in TipA; compared each fixed step so the text is rebuilt only when the
    /// count changes.
    /// </summary>
    private int ShijiaSelectedNum_Last;
    private void Awake()
    {
        PerShijiaJiHuiA = (GameObject)Resources.Load("PerShijiaJiHui");
    }
    private void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitShow();
    }
    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    private void FixedUpdate()
    {
        if (ShijiaSelectedNum_Last != ShjiaIndex_Selected.Count)
        {
            ShijiaSelectedNum_Last = ShjiaIndex_Selected.Count;
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[569][Mainload.SetData[4]] + " (" + ShjiaIndex_Selected.Count.ToString() + "/3)";
        }
    }

    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[569][Mainload.SetData[4]] + " (0/3)";
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    private void OnEnableData()
    {
        ShijiaIndex_CanSelect = new List<int>();
        ShjiaIndex_Selected = new List<int>();
        // Takes the second '|'-separated field of Mainload.SceneID as an int; a SceneID without a
        // '|' throws.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
        {
            ShijiaIndex_CanSelect.Add(i);
        }
    }
    private void OnEnableShow()
    {
        for (int i = 0; i < transform.Find("AllShijia").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllShijia").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // A 60 margin plus 85 per row; rows sit at y -50 - 85*i, so row 2 is at -220.
        transform.Find("AllShijia").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 85 * ShijiaIndex_CanSelect.Count);
        for (int i = 0; i < ShijiaIndex_CanSelect.Count; i++)
        {
            GameObject PerB = Instantiate(PerShijiaJiHuiA);
            // The row's name is its index in Mainload.ShiJia_Now.
            PerB.name = ShijiaIndex_CanSelect[i].ToString();
            PerB.transform.SetParent(transform.Find("AllShijia").Find("Viewport").Find("Content"));
            PerB.transform.localScale = new Vector3(1, 1, 1);
            PerB.transform.localPosition = new Vector3(0, -50 - 85 * i, 0);
        }
    }

    private void SureBT()
    {
        if (ShjiaIndex_Selected.Count > 0)
        {
            if (JiHuiID == 3)
            {
                // Only the selection is passed on here; PanelA stays active in this branch.
                transform.parent.Find("PanelE").GetComponent<JiHuiPanelE>().ShjiaIndex_Selected = ShjiaIndex_Selected;
                transform.parent.Find("PanelE").gameObject.SetActive(true);
            }
            else
            {
                // Fields are assigned before SetActive(true) because PanelD reads them in its
                // OnEnable at once.
                transform.parent.Find("PanelD").GetComponent<JiHuiPanelD>().JiHuiID = JiHuiID;
                transform.parent.Find("PanelD").GetComponent<JiHuiPanelD>().PropSelected = PropSelected;
                transform.parent.Find("PanelD").GetComponent<JiHuiPanelD>().ShjiaIndex_Selected = ShjiaIndex_Selected;
                transform.parent.Find("PanelD").gameObject.SetActive(true);
                transform.parent.Find("PanelA").gameObject.SetActive(false);
            }
            gameObject.SetActive(false);
        }
        else
        {
            // The "1" entry and the message text are queued on Mainload.Tip_Show, and the panel
            // stays open.
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[297][Mainload.SetData[4]] });
        }
    }
    private void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
