/*
 * Lists candidates from Mainload.Member_now who may marry one member of Mainload.Member_King or
 * Mainload.Member_King_qu, and records the marriage once one is picked. The public
 * MemberClass_Maryy chooses the list and MemberKingIndex_Marry the row; together they give the
 * value every candidate is compared against. Each enable runs SelectA, so the list opens on the
 * first filter with SelectA disabled as the active tab, and SelectB switches to the second filter.
 * Picking a candidate marries through FormulaData, refreshes the sibling PanelO and hides this
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class KingCityDataPanelQ : MonoBehaviour
{
    /// <summary>
    /// A value of 0 reads Mainload.Member_King and 1 reads Mainload.Member_King_qu; any other value
    /// leaves the comparison value at "0".
    /// </summary>
    public int MemberClass_Maryy;
    /// <summary>
    /// Row index into the list chosen by MemberClass_Maryy.
    /// </summary>
    public int MemberKingIndex_Marry;
    private GameObject PerMemberBTA;
    // Awake is called when the script instance is being loaded.
    void Awake()
    {
        PerMemberBTA = (GameObject)Resources.Load("PerMemberBT");
    }
    // Start is called before the first frame update
    void Start()
    {
        this.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        this.transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        this.transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
        InitShow();
    }

    private void InitShow()
    {
        this.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[886][Mainload.SetData[4]];
        this.transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[887][Mainload.SetData[4]];
        this.transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[888][Mainload.SetData[4]];
    }

    private void OnEnable()
    {
        OnEnableShow();
    }

    private void OnEnableShow()
    {
        SelectA();
    }

    //id=0为高归属阶级能与自己婚配的，id=1为低归属阶级能与自己婚配的，
    private void MemberShow(int id)
    {
        // Destroy is deferred, so the count holds and each previous entry is removed while the new
        // ones are added after it.
        for(int i =0;i<this.transform.Find("AllMember").Find("Viewport").Find("Content").childCount;i++)
        {
            Destroy(this.transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        int Num_Show = 0;
        string KingId_Now = "0";
        // This is the fifth '|' part of field 2 of the chosen row; candidates whose field 4 has
        // the same fifth part are left out.
        if(MemberClass_Maryy == 0)
        {
            KingId_Now = Mainload.Member_King[MemberKingIndex_Marry][2].Split('|')[4];
        }
        else if(MemberClass_Maryy == 1)
        {
            KingId_Now = Mainload.Member_King_qu[MemberKingIndex_Marry][2].Split('|')[4];
        }
        if(id == 0)//高归属阶级能与自己婚配的，男方高
        {
            for(int i =0;i<Mainload.Member_now.Count;i++)
            {
                if(Mainload.Member_now[i][4].Split('|')[4] != KingId_Now)//和亲戚弄是乱伦
                {
                    // int.Parse throws if field 6 is not a whole number, which ends the rebuild
                    // partway through.
                    if(int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])//女性身份够
                    {
                        if(Mainload.Member_now[i][26] != "1"&& Mainload.Member_now[i][26] != "3")//不是巨魔是根本条件
                        {
                            // Field 15 must be exactly "0" or "16"; both branches apply the same
                            // test and differ only in the field 26 check.
                            if(Mainload.Member_now[i][15] == "0" || Mainload.Member_now[i][15] == "16")
                            {
                                GameObject Member_A = Instantiate(PerMemberBTA);
                                // The name carries the row's index in Mainload.Member_now.
                                Member_A.name = i.ToString();
                                Member_A.transform.GetComponent<PerMemberBT>().ShowId = 176;
                                Member_A.transform.SetParent(this.transform.Find("AllMember").Find("Viewport").Find("Content"));
                                Member_A.transform.localScale = new Vector3(1f,1f,1f);
                                // Four entries per row: the sixth match (Num_Show 5) sits in
                                // column 1, row 1, at (144, -180).
                                Member_A.transform.localPosition = new Vector3(52+92*(Num_Show%4),-65-115*Mathf.FloorToInt(Num_Show/4),0f);
                                Num_Show++;
                            }
                        }
                    }
                }
            }
        }
        else if(id == 1)//低归属阶级能与自己婚配的，男方低
        {
            for(int i =0;i<Mainload.Member_now.Count;i++)
            {
                if(Mainload.Member_now[i][4].Split('|')[4] != KingId_Now)//和亲戚弄是乱伦
                {
                    if(int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])//女性身份够
                    {
                        if(Mainload.Member_now[i][26] == "1"|| Mainload.Member_now[i][26] == "3")//是巨魔是根本条件
                        {
                            if(Mainload.Member_now[i][15] == "0" || Mainload.Member_now[i][15] == "16")
                            {
                                GameObject Member_A = Instantiate(PerMemberBTA);
                                Member_A.name = i.ToString();
                                Member_A.transform.GetComponent<PerMemberBT>().ShowId = 176;
                                Member_A.transform.SetParent(this.transform.Find("AllMember").Find("Viewport").Find("Content"));
                                Member_A.transform.localScale = new Vector3(1f,1f,1f);
                                Member_A.transform.localPosition = new Vector3(52+92*(Num_Show%4),-65-115*Mathf.FloorToInt(Num_Show/4),0f);
                                Num_Show++;
                            }
                        }
                    }
                }
            }
        }
        // Five matches fill 2 rows for a height of 295; no matches leave 65.
        this.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,65+115*Mathf.CeilToInt(Num_Show/4f));
        

    }

    public void SelectMemberBT(int MemberIndex)
    {
        // Only MemberIndex and the two public fields vary here; the other arguments are the same
        // for every pick from this panel.
        FormulaData.MemberMarry_act(-1, MemberIndex, -2, MemberKingIndex_Marry, MemberClass_Maryy, "null", 0, true);
        // PanelO is refreshed after the marriage so it reads the updated data.
        this.transform.parent.Find("PanelO").GetComponent<KingCityDataPanelO>().UpdateShow();
        this.gameObject.SetActive(false);
    }

    private void SelectA()
    {
        // Disabling the pressed tab marks it as active and keeps it from rebuilding the same list
        // again.
        this.transform.Find("SelectA").GetComponent<Button>().interactable=false;
        this.transform.Find("SelectB").GetComponent<Button>().interactable=true;
        MemberShow(0);
    }
    private void SelectB()
    {
        this.transform.Find("SelectA").GetComponent<Button>().interactable=true;
        this.transform.Find("SelectB").GetComponent<Button>().interactable=false;
        MemberShow(1);
    }
    private void CloseBT()
    {
        this.gameObject.SetActive(false);
    }
}
