/*
 * Shows, as a four-column grid of PerMemberBT buttons, the Member_King entries whose field 9 has a
 * first '|' part exactly equal to "6@4@0@-1@-1" or "6@3@0@-1@-1". The picked index goes to PanelQ
 * as MemberIndex_To_TaiZi with ShowID 5. The grid is rebuilt on every activation, and the close
 * button returns to the parent's PanelH.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Act_MemberHZPanelM : MonoBehaviour
{
    private void Awake()
    {
        this.perMemberBTA = (Resources.Load("PerMemberBT") as GameObject);
    }

    private void Start()
    {
        base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.CloseBT));
        // The title is set once in Start. Start runs after the first OnEnable, and the text is not
        // refreshed on later activations.
        this.InitShow();
    }

    private void OnEnable()
    {
        this.OnEnableShow();
    }

    private void InitShow()
    {
        base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1821][Mainload.SetData[4]];
    }

    private void OnEnableShow()
    {
        // Destroy is deferred, so the child indices stay valid during the loop.
        for (int i = 0; i < base.transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            UnityEngine.Object.Destroy(base.transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        int num = 0;
        for (int j = 0; j < Mainload.Member_King.Count; j++)
        {
            if (Mainload.Member_King[j][9].Split(new char[]
            {
                '|'
            })[0] == "6@4@0@-1@-1" || Mainload.Member_King[j][9].Split(new char[]
            {
                '|'
            })[0] == "6@3@0@-1@-1")
            {
                GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.perMemberBTA);
                gameObject.name = j.ToString();
                gameObject.transform.GetComponent<PerMemberBT>().ShowId = 205;
                gameObject.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
                gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                // Four columns 92 apart starting at x 52, and rows 115 apart starting at y -65.
                // Entry n = 4 starts the second row at y -180.
                gameObject.transform.localPosition = new Vector3((float)(52 + 92 * (num % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)num / 4f)), 0f);
                num++;
            }
        }
        // Height is 100 + 115*ceil(num/4): 0 entries give 100, 4 give 215 and 5 give 330.
        base.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(100 + 115 * Mathf.CeilToInt((float)num / 4f)));
    }

    /// <summary>
    /// Sets PanelQ's fields before activating it, then hides both member panels, PanelH when
    /// ActPosi is 0, the parent and this panel.
    /// </summary>
    public void SelectBT(int MemberIndex)
    {
        base.transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().ShowID = 5;
        base.transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().King_Index = this.MemberIndex_King;
        base.transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().KingQu_Index = this.MemberIndex_KingQu;
        base.transform.parent.parent.Find("PanelQ").GetComponent<KingMemberPanelQ>().MemberIndex_To_TaiZi = MemberIndex;
        base.transform.parent.parent.Find("PanelQ").gameObject.SetActive(true);
        base.transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
        base.transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
        if (base.transform.parent.GetComponent<Act_MemberHZ>().ActPosi == 0)
        {
            base.transform.parent.parent.Find("PanelH").gameObject.SetActive(false);
        }
        base.transform.parent.gameObject.SetActive(false);
        base.gameObject.SetActive(false);
    }

    private void CloseBT()
    {
        base.transform.parent.Find("PanelH").gameObject.SetActive(true);
        base.gameObject.SetActive(false);
    }

    public int MemberIndex_King = 0;

    public int MemberIndex_KingQu = 0;

    private GameObject perMemberBTA;
}
