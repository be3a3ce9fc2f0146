/*
 * Lists eligible members as PerMemberBT buttons in a four-column grid. A member qualifies when
 * field 6 parses to at least OldFenjie[0] and field 15 is "0", "10", "11", "15" or "16". The
 * public SelectBT marks the chosen member by setting field 22 to "1" and queues tip 309. It then
 * ends the current event in the same way as PanelJ: it clears isShowPanel, hides "Back", removes
 * Event_now[0] and deactivates the parent. CloseBT returns to PanelA's selection buttons without
 * changing any member.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;



public class Event_20_PanelJK : MonoBehaviour
{
    private GameObject perMemberBTA;
    private void Awake()
    {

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
    private void initShow()
    {

        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1450][Mainload.SetData[4]];
    }

    private void OnEnableShow()
    {



        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // AddNum counts only the buttons actually placed, not the loop index, so skipped members
        // leave no gaps in the grid.
        int AddNum = 0;

        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            // int.Parse throws if field 6 of any member is not numeric.
            if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[0])
            {
                if ((Mainload.Member_now[i][15] == "0")
                || (Mainload.Member_now[i][15] == "10")
                || (Mainload.Member_now[i][15] == "11")
                || (Mainload.Member_now[i][15] == "15")
                || (Mainload.Member_now[i][15] == "16"))
                {
                    GameObject a = Instantiate(perMemberBTA);
                    // The button name is the member's Member_now index, the same kind of index
                    // that SelectBT takes.
                    a.name = i.ToString();
                    a.transform.GetComponent<PerMemberBT>().ShowId = 153;
                    a.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    a.transform.localScale = new Vector3(1, 1, 1);
                    // For example, AddNum = 5 gives column 1 and row 1, so the button sits at x =
                    // 144, y = −180.
                    a.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -65 - 115 * Mathf.FloorToInt(AddNum / 4f), 0);

                    AddNum++;

                }
            }
        }
        // The height is set after the loop because it depends on the final AddNum. With 0 members
        // it is 70, and with 5 it is 70 + 115·2 = 300.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 70 + 115 * Mathf.CeilToInt(AddNum / 4f));

    }

    public void SelectBT(int MemberIndex)
    {
        Mainload.Member_now[MemberIndex][22] = "1";
        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[309][Mainload.SetData[4]] });
        Mainload.isShowPanel = false;
        transform.parent.parent.Find("Back").gameObject.SetActive(false);
        Mainload.Event_now.RemoveAt(0);
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
    private void CloseBT()
    {

        transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();
        gameObject.SetActive(false);
    }
}
