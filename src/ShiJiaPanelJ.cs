/*
 * Lists household members as a grid of buttons so that one can be picked for the marriage
 * described by the public fields, then applies the choice and closes. Start wires the close button
 * and the two tab buttons and fills in the label texts. Each OnEnable goes through SelectA, which
 * rebuilds the grid with MemberShow(0). MemberShow filters Mainload.Member_now, skips anyone whose
 * key matches the marriage target's, and places PerMemberBT instances by a running count.
 * SelectMemberBT runs FormulaData.MemberMarry_act, refreshes the sibling PanelF and hides this
 * panel. The public fields must be set before the panel is enabled, because OnEnable reads them at
 * once.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ShiJiaPanelJ : MonoBehaviour
{
    public int ShijiaIndex_maryy;//世家ID
    public int MemberClass_Maryy;//要成亲人员来源
    public int MemberIndex_Marry;//要成亲人员ID

    /// <summary>
    /// MemberID_Marry is not used to build the list; it is only passed to PanelF's RemoveMember
    /// after a member is chosen.
    /// </summary>
    public string MemberID_Marry;//要成亲人员ID

    private GameObject PerMemberBTA;//人物按钮

    /// <summary>
    /// Awake runs before the first OnEnable, so the prefab is loaded before MemberShow instantiates
    /// it.
    /// </summary>
    private void Awake()
    {
        //人物按钮
        PerMemberBTA = (GameObject)Resources.Load("PerMemberBT");

    }
    // Start is called before the first frame update
    void Start()
    {
        //关闭按钮
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);

        //门客按钮
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        //宗族按钮
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);

        InitShow();
    }

    //打开面板时执行
    private void OnEnable()
    {
        OnEnableShow();
    }

    //初始化显示
    private void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[886][Mainload.SetData[4]];
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[887][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[888][Mainload.SetData[4]];

    }

    //打开时执行
    private void OnEnableShow()
    {
        SelectA();
    }

    //成员展示
    private void MemberShow(int id)
    {
        // Destroy is deferred to the end of the frame, so childCount stays fixed during this loop
        // and every old button is queued for removal.
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // hang counts the buttons placed so far and drives both each button's grid position and
        // the final content height.
        int hang = 0;
        //排除要迎娶的人
        string man_inde_s = "0";
        // The exclusion key is field 4 of the '|'-split field 2 of the target's record, taken from
        // Member_other when the class is 0 or Member_Other_qu when it is 1. Any other class leaves
        // "0", so only members whose key is "0" are excluded.
        if (MemberClass_Maryy == 0)
        {
            man_inde_s = Mainload.Member_other[ShijiaIndex_maryy][MemberIndex_Marry][2].Split('|')[4];
        }
        else if (MemberClass_Maryy == 1)
        {
            man_inde_s = Mainload.Member_Other_qu[ShijiaIndex_maryy][MemberIndex_Marry][2].Split('|')[4];
        }
        if (id == 0)//门客
        {
            for (int i = 0; i < Mainload.Member_now.Count; i++)//主角
            {
                // The first tab keeps members whose key differs from the target's, whose field 6
                // parses to at least OldFenjie[1], and whose field 26 is neither "1" nor "3".
                // int.Parse throws if field 6 is not an integer.
                if (Mainload.Member_now[i][4].Split('|')[4] != man_inde_s && int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1] && Mainload.Member_now[i][26] != "1" && Mainload.Member_now[i][26] != "3")//排除私塾
                {
                    // Only members whose field 15 is exactly "0" or "16" get a button.
                    if (Mainload.Member_now[i][15] == "0" || Mainload.Member_now[i][15] == "16")
                    {
                        GameObject b = Instantiate(PerMemberBTA);
                        // The name carries the Member_now index i, not the grid slot hang, so it
                        // still identifies the record when earlier members were filtered out.
                        b.name = i.ToString();
                        b.transform.GetComponent<PerMemberBT>().ShowId = 168;
                        b.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        b.transform.localScale = new Vector3(1, 1, 1);
                        // The grid has four columns. For example, hang = 5 gives x = 52 + 92 * 1 =
                        // 144 and y = -65 - 115 * 1 = -180.
                        b.transform.localPosition = new Vector3((float)(52 + 92 * (hang % 4)), (float)(-65 - 115 * Mathf.FloorToInt(hang / 4f)), 0);
                        hang++;
                    }
                }
            }
        }
        else if (id == 1)//私塾
        {
            for (int i = 0; i < Mainload.Member_now.Count; i++)//主角
            {
                if (Mainload.Member_now[i][4].Split('|')[4] != man_inde_s && int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])//排除要成亲的
                {
                    // The second tab is the reverse of the first on field 26: only "1" or "3"
                    // pass, under the same key, field 6 and field 15 checks.
                    if (Mainload.Member_now[i][26] == "1" || Mainload.Member_now[i][26] == "3")
                    {
                        if (Mainload.Member_now[i][15] == "0" || Mainload.Member_now[i][15] == "16")
                        {
                            GameObject b = Instantiate(PerMemberBTA);
                            b.name = i.ToString();
                            b.transform.GetComponent<PerMemberBT>().ShowId = 168;
                            b.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                            b.transform.localScale = new Vector3(1, 1, 1);
                            b.transform.localPosition = new Vector3((float)(52 + 92 * (hang % 4)), (float)(-65 - 115 * Mathf.FloorToInt(hang / 4f)), 0);
                            hang++;
                        }
                    }
                }
            }
        }
        // The height is 65 + 115 * rows. For example, 5 buttons give CeilToInt(1.25) = 2 rows and
        // a height of 295; no buttons leave a height of 65.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 65 + 115 * Mathf.CeilToInt(hang / 4f));

    }
    //某个成员按钮执行
    public void SelectMemberBT(int MemberIndex)
    {
        // The marriage action runs first, then PanelF drops MemberID_Marry and redraws, and only
        // then is this panel hidden.
        FormulaData.MemberMarry_act(-1,MemberIndex, ShijiaIndex_maryy, MemberIndex_Marry, MemberClass_Maryy, "null",0,true);//各种下场
        transform.parent.Find("PanelF").GetComponent<ShiJiaPanelF>().RemoveMember(MemberID_Marry);//刷新界面
        transform.parent.Find("PanelF").GetComponent<ShiJiaPanelF>().UpdateShow();//刷新界面

        gameObject.SetActive(false);
    }

    //选择门客或者私塾人员
    private void SelectA()
    {

        // Turning off the active tab's own button marks which list is showing and stops it from
        // being rebuilt by a second click.
        transform.Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        
        MemberShow(0);
    }

    //选择宗族
    private void SelectB()
    {

        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = false;
        MemberShow(1);
    }

    //关闭按钮
    private void CloseBT()
    {
        gameObject.SetActive(false);
    }
    
    
}
