/*
 * Slides in a panel that lists family members who can be picked for the current shop, split across
 * two tabs, and hands the chosen member's index to the sibling PanelFG. Each enable resets the
 * position, reads the scene ID from Mainload.SceneID, shows tab A and animates the panel in.
 * MemberShow rebuilds the member tiles from Mainload.Member_now according to is_CitySame, which
 * SelectA and SelectB set together with Mainload.TiliCostIndex.
 */
using UnityEngine;
using DG.Tweening;

public class ShopPanelEF : MonoBehaviour
{
    GameObject perMemberBTA;
    /// <summary>
    /// Count of tiles placed; drives grid positions and the content height.
    /// </summary>
    int AddNum;
    bool is_CitySame;
    string MemberOtherCityID;

    private void Awake()
    {
        // The prefab is loaded in Awake, which runs before the first OnEnable that uses it.
        perMemberBTA = (GameObject)Resources.Load("PerMemberBT");
    }

    // Start is called before the first frame update
    void Start()
    {
        transform.Find("CloseBT").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(SelectA);
        transform.Find("SelectB").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(SelectB);

        InitShow();
    }

    void OnEnable()
    {
        // Starting off to the right at x=500 and tweening x to 0 over 0.3 s with OutBack slides
        // the panel in with a small overshoot.
        transform.localPosition = new Vector3(500, -460, 0);
        // Must run before SelectA, whose MemberShow compares against MemberOtherCityID.
        OnEnableData();
        SelectA();

        transform.DOLocalMoveX(0, 0.3f, false).SetEase(Ease.OutBack, 1f);
    }

    void InitShow()
    {
        transform.Find("TipA").GetComponent<UnityEngine.UI.Text>().text = AllText.Text_UIA[864][Mainload.SetData[4]];
        transform.Find("SelectA").Find("Text").GetComponent<UnityEngine.UI.Text>().text = AllText.Text_UIA[265][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<UnityEngine.UI.Text>().text = AllText.Text_UIA[266][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        MemberOtherCityID = Mainload.SceneID.Split('|')[1];
    }

    void MemberShow()
    {
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        AddNum = 0;
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            // Tab A keeps members whose location matches the scene ID, and tab B keeps those whose
            // location differs. With field 15 "0", the location is the first field of their
            // Fudi_now entry. With "16", it is the fourth '@' field of field 12, which must also
            // start with "5" and have a third field other than "0".
            if ((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0")
                || (is_CitySame && MemberOtherCityID == Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16")
                || (!is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0")
                || (!is_CitySame && MemberOtherCityID != Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16"))
            {
                // Members whose field 6 is below Mainload.OldFenjie[1] are left out.
                if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])
                {
                    GameObject NewObj = (GameObject)Instantiate(perMemberBTA);
                    // The tile is named by its index in Member_now, so that index stays attached
                    // to the tile.
                    NewObj.name = i.ToString();
                    NewObj.transform.GetComponent<PerMemberBT>().ShowId = 26;

                    NewObj.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    NewObj.transform.localScale = new Vector3(1, 1, 1);
                    // Four tiles per row, 92 units apart, with 115 units per row: the fifth tile
                    // (AddNum 4) sits at x=52, y=-180.
                    NewObj.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -65 - 115 * Mathf.FloorToInt(AddNum / 4.0f), 0);

                    AddNum++;
                }
            }
        }

        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 65 + 115 * Mathf.CeilToInt(AddNum / 4.0f));
    }

    void SelectA()
    {
        is_CitySame = true;
        Mainload.TiliCostIndex = 0;
        // The active tab's button is disabled so it reads as selected.
        transform.Find("SelectA").GetComponent<UnityEngine.UI.Button>().interactable = false;
        transform.Find("SelectB").GetComponent<UnityEngine.UI.Button>().interactable = true;
        MemberShow();
    }
    void SelectB()
    {
        is_CitySame = false;
        Mainload.TiliCostIndex = 1;
        transform.Find("SelectA").GetComponent<UnityEngine.UI.Button>().interactable = true;
        transform.Find("SelectB").GetComponent<UnityEngine.UI.Button>().interactable = false;
        MemberShow();
    }

    public void SelectMember(int MemberIndex)
    {
        // The index is set before PanelFG is activated.
        transform.parent.Find("PanelFG").GetComponent<ShopPanelFG>().MemberIndex_Now = MemberIndex;
        transform.parent.Find("PanelFG").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    void CloseBT()
    {
        // A field 6 of "-1" returns to PanelA; otherwise the whole shop flow closes and
        // isShopPanelOpen is cleared.
        if (Mainload.BuildInto_s[Mainload.BuildIndex_click][6] == "-1")
        {
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.isShopPanelOpen = false;
            gameObject.SetActive(false);
        }
    }
}
