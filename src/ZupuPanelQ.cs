/*
 * Lists members as buttons in a four-column grid and passes the clicked one, with ShowID, on to
 * PanelR. On each enable the grid is rebuilt from Member_now, only for rows whose field [6] is at
 * least OldFenjie[1], followed by every Member_qu entry. AddNum is the shared slot counter across
 * both passes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class ZupuPanelQ : MonoBehaviour
{
    public int ShowID;
    int AddNum;
    GameObject PerMemberA;
    void Awake()
    {
        // The prefab is loaded once and then instantiated for every button.
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        initShow();
    }
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[514][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        AddNum = 0;
    }
    void OnEnableShow()
    {
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {

            if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])
            {
                GameObject A = Instantiate(PerMemberA);
                // The button name is the index into its own source list; ShowId 47 for Member_now
                // and 80 for Member_qu tells the two sources apart, since the indexes can repeat.
                A.name = i.ToString();
                A.transform.GetComponent<PerMemberBT>().ShowId = 47;
                A.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                A.transform.localScale = new Vector3(1, 1, 1);
                // Column is AddNum % 4 and row is AddNum / 4; for example AddNum = 5 gives x = 48
                // + 94 = 142 and y = -60 - 115 = -175.
                A.transform.localPosition = new Vector3(48 + 94 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0);
                AddNum++;
            }
        }
        for (int i = 0; i < Mainload.Member_qu.Count; i++)
        {
            GameObject A = Instantiate(PerMemberA);
            A.name = i.ToString();
            A.transform.GetComponent<PerMemberBT>().ShowId = 80;
            A.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
            A.transform.localScale = new Vector3(1, 1, 1);
            A.transform.localPosition = new Vector3(48 + 94 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0);
            AddNum++;
        }

        // Height covers all slots; for example 5 buttons give ceil(1.25) = 2 rows, which is 60 +
        // 230 = 290.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(AddNum / 4f));
    }
    public void SelectBT(int MemberClass, int MemberIndex)
    {
        // Fields are set before PanelR is activated so that its enable sees them; PerMenKePanel,
        // PanelA and this panel are then hidden.
        transform.parent.Find("PanelR").GetComponent<ZupuPanelR>().ShowID = ShowID;
        transform.parent.Find("PanelR").GetComponent<ZupuPanelR>().MemberClass = MemberClass;
        transform.parent.Find("PanelR").GetComponent<ZupuPanelR>().MemberIndex = MemberIndex;
        transform.parent.Find("PanelR").gameObject.SetActive(true);
        transform.parent.Find("PerMenKePanel").gameObject.SetActive(false);
        transform.parent.Find("PanelA").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
