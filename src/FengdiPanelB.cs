/*
 * Lets the player pick laws for the fief named in SceneID; it runs alongside PanelA under the same
 * parent. Each time it is enabled, it splits every index of AllFengdiLawdata into adopted IDs,
 * read from Fengdi_now[index][3], and candidates. It then lists the candidates as PerLawBT
 * buttons. AddLawBT and RemoveLawBT change both lists and the stored "id|id" string, then redraw
 * this list and PanelA's.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class FengdiPanelB : MonoBehaviour
{
    /// <summary>
    /// Law_CanSelect is the shown candidates; Law_Selected mirrors the stored string in the same
    /// order.
    /// </summary>
    List<int> Law_CanSelect;
    List<int> Law_Selected;
    int FengdiIndex;
    GameObject PerLawA;

    private void Awake()
    {
        PerLawA = (GameObject)Resources.Load("PerLawBT");
    }

    // Start is called before the first frame update
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        initShow();
    }

    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[120][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        FengdiIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        Law_CanSelect = new List<int>();
        Law_Selected = new List<int>();
        for (int i = 0; i < Mainload.AllFengdiLawdata.Count; i++)
        {
            Law_CanSelect.Add(i);
        }
        // "null" splits into one "null" element, which the check below skips.
        string[] IDData = Mainload.Fengdi_now[FengdiIndex][3].Split('|');
        for (int i = 0; i < IDData.Length; i++)
        {
            if (IDData[i] != "null")
            {
                // List.Remove only drops the first match and ignores IDs it does not hold, but the
                // ID is still added to Law_Selected.
                Law_CanSelect.Remove(int.Parse(IDData[i]));
                Law_Selected.Add(int.Parse(IDData[i]));
            }
        }
    }

    void OnEnableShow()
    {
        LawShow();
    }

    void LawShow()
    {
        for (int i = 0; i < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Same layout as PanelA: 30 plus 40 per row, with rows starting at y -30.
        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 30 + 40 * Law_CanSelect.Count);
        for (int i = 0; i < Law_CanSelect.Count; i++)
        {
            GameObject PerL = Instantiate(PerLawA);
            PerL.name = Law_CanSelect[i].ToString();
            PerL.transform.GetComponent<PerLawBT>().ShowID = 1;//代表在fengdiB面板显示
            PerL.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
            PerL.transform.localScale = new Vector3(1, 1, 1);
            PerL.transform.localPosition = new Vector3(0, -30 - 40 * i, 0);
        }
    }

    /// <summary>
    /// Only runs while fewer than 3 laws are adopted. It replaces "null" or appends "|id", so
    /// adding 5 to "2" gives "2|5". Past the cap, it queues a tip entry of {"1", text} instead.
    /// </summary>
    public void AddLawBT(int lawID)
    {
        if (Law_Selected.Count < 3)
        {
            if (Mainload.Fengdi_now[FengdiIndex][3] == "null")
            {
                Mainload.Fengdi_now[FengdiIndex][3] = lawID.ToString();
            }
            else
            {
                Mainload.Fengdi_now[FengdiIndex][3] = Mainload.Fengdi_now[FengdiIndex][3] + "|" + lawID.ToString();
            }
            Law_CanSelect.Remove(lawID);
            Law_Selected.Add(lawID);
            LawShow();
            transform.parent.Find("PanelA").GetComponent<FengdiPanelA>().LawShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[72][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Rebuilds the string from Law_Selected in order: [4, 7, 9] minus 7 gives "4|9", and removing
    /// the last law leaves "null". The freed ID goes to the end of the candidates until the next
    /// enable rebuilds the list.
    /// </summary>
    public void RemoveLawBT(int lawID)
    {
        Law_Selected.Remove(lawID);
        Law_CanSelect.Add(lawID);
        Mainload.Fengdi_now[FengdiIndex][3] = "null";
        for (int i = 0; i < Law_Selected.Count; i++)
        {
            if (Mainload.Fengdi_now[FengdiIndex][3] == "null")
            {
                Mainload.Fengdi_now[FengdiIndex][3] = Law_Selected[i].ToString();
            }
            else
            {
                Mainload.Fengdi_now[FengdiIndex][3] = Mainload.Fengdi_now[FengdiIndex][3] + "|" + Law_Selected[i].ToString();
            }
        }
        LawShow();
        transform.parent.Find("PanelA").GetComponent<FengdiPanelA>().LawShow();
    }

    void CloseBT()
    {
        // Closing hides only this panel; PanelA stays open.
        gameObject.SetActive(false);
    }

}
