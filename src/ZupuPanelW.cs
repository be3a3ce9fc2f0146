/*
 * Plays a short timed result view for the action index that ZupuPanelV stored in ShowID. On every
 * enable the panel scales in from zero and reads the stat pair for ShowID. It then shows the
 * matching icon, a waiting tip and a locked SureBT. One second later ResultShow replaces the tip
 * with text from FormulaData.FuQi_HuDong. Half a second after that SureBT unlocks, and pressing it
 * returns to PerMemberQuPanel.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ZupuPanelW : MonoBehaviour
{
    /// <summary>
    /// ZupuPanelV sets this before activating the panel. Values 0–3 select a stat pair, and values
    /// 0–5 have tip text. A value of 4 leaves both stats at 0.
    /// </summary>
    public int ShowID;
    private int MemberIndex_Fu;
    private float Data_Fu;
    private float Data_Qi;

    private void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        initSize();
        InitShow();
    }

    private void OnEnable()
    {
        // Starting at zero scale and tweening to 1 over 0.3 s with OutBack gives a pop-in with a
        // slight overshoot.
        transform.localScale = new Vector3(0f, 0f, 0f);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    private void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 16;
        }
    }

    private void InitShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        Data_Fu = 0;
        Data_Qi = 0;
        // MemberIndex_Fu becomes the Member_now row whose column 0 matches part 9 of the clicked
        // Member_qu row's column 2, which is the same lookup ZupuPanelV uses.
        for (int a = 0; a < Mainload.Member_now.Count; a++)
        {
            if (Mainload.Member_qu[Mainload.MemberIndex_click][2].Split('|')[9] == Mainload.Member_now[a][0])
            {
                MemberIndex_Fu = a;
                break;
            }
        }
        // The column pairs mirror ZupuPanelV. For example, ShowID 2 reads Member_now column 9 and
        // Member_qu column 8.
        if (ShowID == 0)
        {
            Data_Fu = float.Parse(Mainload.Member_now[MemberIndex_Fu][7]);
            Data_Qi = float.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][6]);
        }
        else if (ShowID == 1)
        {
            Data_Fu = float.Parse(Mainload.Member_now[MemberIndex_Fu][8]);
            Data_Qi = float.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][7]);
        }
        else if (ShowID == 2)
        {
            Data_Fu = float.Parse(Mainload.Member_now[MemberIndex_Fu][9]);
            Data_Qi = float.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][8]);
        }
        else if (ShowID == 3)
        {
            Data_Fu = float.Parse(Mainload.Member_now[MemberIndex_Fu][10]);
            Data_Qi = float.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][9]);
        }
    }

    private void OnEnableShow()
    {
        // All icons are hidden first, so only the child named after ShowID, such as "2", remains
        // visible.
        for (int a = 0; a < transform.Find("IconShow").childCount; a++)
        {
            transform.Find("IconShow").GetChild(a).gameObject.SetActive(false);
        }
        transform.Find("IconShow").Find(ShowID.ToString()).gameObject.SetActive(true);

        if (ShowID == 0)
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[532][Mainload.SetData[4]];
        }
        else if (ShowID == 1)
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[533][Mainload.SetData[4]];
        }
        else if (ShowID == 2)
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[534][Mainload.SetData[4]];
        }
        else if (ShowID == 3)
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[535][Mainload.SetData[4]];
        }
        else if (ShowID == 4)
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[536][Mainload.SetData[4]];
        }
        else if (ShowID == 5)
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[537][Mainload.SetData[4]];
        }

        transform.Find("SureBT").GetComponent<Button>().interactable = false;

        // The two Invoke calls chain ResultShow at 1 s and ShowBT 0.5 s after it, so SureBT stays
        // locked for 1.5 s after each opening.
        Invoke("ResultShow", 1f);
    }

    private void ResultShow()
    {
        // The result is built from the stats captured at enable time and the clicked member's
        // column 0.
        transform.Find("TipA").GetComponent<Text>().text = FormulaData.FuQi_HuDong(ShowID, Mainload.Member_qu[Mainload.MemberIndex_click][0], Data_Fu, Data_Qi);
        Invoke("ShowBT", 0.5f);
    }

    private void ShowBT()
    {
        transform.Find("SureBT").GetComponent<Button>().interactable = true;
    }

    private void SureBT()
    {
        transform.parent.Find("PerMemberQuPanel").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
