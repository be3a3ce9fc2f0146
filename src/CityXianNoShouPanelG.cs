/*
 * Rebuilds a scrolling grid of buttons for qualifying Mainload.Member_now entries each time the
 * panel is shown. On a pick, it passes the member index, CityID and XianID to PanelE and opens it.
 * An entry qualifies when field 6 parses to at least Mainload.OldFenjie[1], field 15 is "0", and
 * FormulaData.is_WuGuan accepts the first '|' part of field 12.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class CityXianNoShouPanelG : MonoBehaviour
{
    public string CityID;
    public string XianID;
    GameObject perMemberBTA;
    int AddNum;
    void Awake()
    {
        // Loaded in Awake, which runs before the first OnEnable rebuilds the grid.
        perMemberBTA = (GameObject)Resources.Load("PerMemberBT");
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
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[898][Mainload.SetData[4]];//征召
    }
    void OnEnableShow()
    {
        AddNum = 0;
        // Destroy is deferred to the end of the frame, so the child count stays fixed while this
        // loop clears the old buttons.
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1] && Mainload.Member_now[i][15] == "0" && FormulaData.is_WuGuan(Mainload.Member_now[i][12].Split('|')[0]))
            {
                GameObject newPerMemberBT = Instantiate(perMemberBTA);
                // Each button is named by its index into Mainload.Member_now, not by its grid
                // position.
                newPerMemberBT.name = i.ToString();
                newPerMemberBT.transform.GetComponent<PerMemberBT>().ShowId = 85;
                newPerMemberBT.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                newPerMemberBT.transform.localScale = new Vector3(1, 1, 1);
                // Four buttons per row, 92 apart across and 115 down; the fifth button (AddNum 4)
                // starts row two at (52, -175).
                newPerMemberBT.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0f);
                AddNum++;
            }
        }
        // The height covers whole rows: five buttons make 2 rows, so 60 + 230 = 290.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(AddNum / 4f));
    }

    public void SelectBT(int memberIndex)
    {
        // MemberIndex_ZhuShuai is set before PanelE.InitStartWarData runs, while CityID and XianID
        // are set after it.
        transform.parent.Find("PanelJ").GetComponent<CityXianNoShouPanelJ>().InitShijiaUseData();
        transform.parent.Find("PanelE").GetComponent<CityXianNoShouPanelE>().MemberIndex_ZhuShuai = memberIndex;
        transform.parent.Find("PanelE").GetComponent<CityXianNoShouPanelE>().InitStartWarData();
        transform.parent.Find("PanelE").GetComponent<CityXianNoShouPanelE>().CityID = CityID;
        transform.parent.Find("PanelE").GetComponent<CityXianNoShouPanelE>().XianID = XianID;
        transform.parent.Find("PanelE").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    void CloseBT()
    {
        gameObject.SetActive(false);
    }

}
