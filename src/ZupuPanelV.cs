/*
 * Shows five action buttons for the member at Mainload.MemberIndex_click in Member_qu. The first
 * four are enabled only when that member and a linked Member_now entry both reach 30 in the
 * matching stat. Start wires the buttons and sets the labels and font size once. OnEnable reloads
 * the stats and re-gates the buttons each time the panel appears. Each action button passes an
 * index from 0 to 4 to the sibling PanelW through ZupuPanelW.ShowID, then hides PerMemberQuPanel
 * and itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZupuPanelV : MonoBehaviour
{
    /// <summary>
    /// The _Qi fields hold columns 6–9 of the clicked Member_qu row. The _Fu fields hold columns
    /// 7–10 of the Member_now row whose column 0 equals part 9 of that row's column 2. OnEnableData
    /// fills them and OnEnableShow reads them.
    /// </summary>
    private float Wen_Fu = 0;
    private float Wen_Qi = 0;
    private float Wu_Fu = 0;
    private float Wu_Qi = 0;
    private float Shang_Fu = 0;
    private float Shang_Qi = 0;
    private float Yi_Fu = 0;
    private float Yi_Qi = 0;

    private void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("Act_A_BT").GetComponent<Button>().onClick.AddListener(Act_A_BT);
        transform.Find("Act_B_BT").GetComponent<Button>().onClick.AddListener(Act_B_BT);
        transform.Find("Act_C_BT").GetComponent<Button>().onClick.AddListener(Act_C_BT);
        transform.Find("Act_D_BT").GetComponent<Button>().onClick.AddListener(Act_D_BT);
        transform.Find("Act_E_BT").GetComponent<Button>().onClick.AddListener(Act_E_BT);

        // Unity calls OnEnable before Start, so on the first activation the buttons are gated
        // before their labels and sizes are set.
        InitShow();
        InitSize();
    }

    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    private void InitSize()
    {
        // SetData[4] also picks the column of every AllText row used here. A value of 0 gives
        // 20-point labels and any other value gives 16.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("Act_A_BT").Find("Text").GetComponent<Text>().fontSize = 20;
            transform.Find("Act_B_BT").Find("Text").GetComponent<Text>().fontSize = 20;
            transform.Find("Act_C_BT").Find("Text").GetComponent<Text>().fontSize = 20;
            transform.Find("Act_D_BT").Find("Text").GetComponent<Text>().fontSize = 20;
            transform.Find("Act_E_BT").Find("Text").GetComponent<Text>().fontSize = 20;
        }
        else
        {
            transform.Find("Act_A_BT").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("Act_B_BT").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("Act_C_BT").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("Act_D_BT").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("Act_E_BT").Find("Text").GetComponent<Text>().fontSize = 16;
        }
    }

    private void InitShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1594][Mainload.SetData[4]];
        transform.Find("Act_A_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1595][Mainload.SetData[4]];
        transform.Find("Act_B_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1596][Mainload.SetData[4]];
        transform.Find("Act_C_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1597][Mainload.SetData[4]];
        transform.Find("Act_D_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1598][Mainload.SetData[4]];
        transform.Find("Act_E_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1599][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        // float.Parse throws on non-numeric text, so these columns must hold numbers.
        Wen_Qi = float.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][6]);
        Wu_Qi = float.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][7]);
        Shang_Qi = float.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][8]);
        Yi_Qi = float.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][9]);

        // This linear search stops at the first match. If nothing matches, the _Fu fields keep the
        // values from the previous opening.
        for (int a = 0; a < Mainload.Member_now.Count; a++)
        {
            if (Mainload.Member_now[a][0] == Mainload.Member_qu[Mainload.MemberIndex_click][2].Split('|')[9])
            {
                Wen_Fu = float.Parse(Mainload.Member_now[a][7]);
                Wu_Fu = float.Parse(Mainload.Member_now[a][8]);
                Shang_Fu = float.Parse(Mainload.Member_now[a][9]);
                Yi_Fu = float.Parse(Mainload.Member_now[a][10]);
                break;
            }
        }
    }

    private void OnEnableShow()
    {
        // Both values must be at least 30. For example, Wen_Qi 35 with Wen_Fu 28 leaves Act_A_BT
        // disabled. Only buttons A to D are gated, and Act_E_BT keeps whatever state it has.
        if (Wen_Qi >= 30 && Wen_Fu >= 30)
        {
            transform.Find("Act_A_BT").GetComponent<Button>().interactable = true;
        }
        else
        {
            transform.Find("Act_A_BT").GetComponent<Button>().interactable = false;
        }

        if (Wu_Qi >= 30 && Wu_Fu >= 30)
        {
            transform.Find("Act_B_BT").GetComponent<Button>().interactable = true;
        }
        else
        {
            transform.Find("Act_B_BT").GetComponent<Button>().interactable = false;
        }

        if (Shang_Qi >= 30 && Shang_Fu >= 30)
        {
            transform.Find("Act_C_BT").GetComponent<Button>().interactable = true;
        }
        else
        {
            transform.Find("Act_C_BT").GetComponent<Button>().interactable = false;
        }

        if (Yi_Qi >= 30 && Yi_Fu >= 30)
        {
            transform.Find("Act_D_BT").GetComponent<Button>().interactable = true;
        }
        else
        {
            transform.Find("Act_D_BT").GetComponent<Button>().interactable = false;
        }
    }

    private void Act_A_BT()
    {
        // ShowID must be written before PanelW is activated, because ZupuPanelW.OnEnable reads it
        // at once to choose its data and text. Act_B_BT to Act_E_BT repeat this pattern with 1 to
        // 4.
        transform.parent.Find("PanelW").GetComponent<ZupuPanelW>().ShowID = 0;
        transform.parent.Find("PanelW").gameObject.SetActive(true);
        // PerMemberQuPanel stays hidden while PanelW runs, and PanelW's SureBT shows it again.
        transform.parent.Find("PerMemberQuPanel").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    private void Act_B_BT()
    {
        transform.parent.Find("PanelW").GetComponent<ZupuPanelW>().ShowID = 1;
        transform.parent.Find("PanelW").gameObject.SetActive(true);
        transform.parent.Find("PerMemberQuPanel").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    private void Act_C_BT()
    {
        transform.parent.Find("PanelW").GetComponent<ZupuPanelW>().ShowID = 2;
        transform.parent.Find("PanelW").gameObject.SetActive(true);
        transform.parent.Find("PerMemberQuPanel").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    private void Act_D_BT()
    {
        transform.parent.Find("PanelW").GetComponent<ZupuPanelW>().ShowID = 3;
        transform.parent.Find("PanelW").gameObject.SetActive(true);
        transform.parent.Find("PerMemberQuPanel").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    private void Act_E_BT()
    {
        transform.parent.Find("PanelW").GetComponent<ZupuPanelW>().ShowID = 4;
        transform.parent.Find("PanelW").gameObject.SetActive(true);
        transform.parent.Find("PerMemberQuPanel").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    private void CloseBT()
    {
        // Closing only hides the panel. The cached stats are read again on the next OnEnable.
        gameObject.SetActive(false);
    }
}
