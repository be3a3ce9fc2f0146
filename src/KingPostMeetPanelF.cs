/*
 * Shows a brief animation for the member chosen in PanelE, then settles the result. On enable it
 * scales the panel in, shows the icon named from a rank prefix plus the member's sex field, and
 * schedules Result after 1.5 seconds. Result asks FormulaData whether the member may proceed. On
 * success it unlocks and refreshes the matching king panel and returns the stamina cost; otherwise
 * it opens PanelA. Either way, it hides itself.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class KingPostMeetPanelF : MonoBehaviour//接受出发
{
    string SexID_BaiFang;
    string ShenFenBeiBaifang;

    void Start()
    {
        initShow();
    }

    void OnEnable()
    {
        // Starting at zero scale lets the DOScale tween grow the panel to full size with an
        // OutBack overshoot over 0.3 seconds.
        transform.localScale = new Vector3(0, 0, 0);

        OnEnableData();
        OnEnableShow();

        Invoke("Result", 1.5f);

        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void initShow()
    {
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[289][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        if (Mainload.MemberClass_BaifangKing == 0)
        {
            SexID_BaiFang = Mainload.Member_now[Mainload.MemberIndex_BaifangKing][4].Split('|')[4];
        }
        else if (Mainload.MemberClass_BaifangKing == 1)
        {
            SexID_BaiFang = Mainload.Member_qu[Mainload.MemberIndex_BaifangKing][2].Split('|')[4];
        }

        ShenFenBeiBaifang = "HZ_";
        // KingClick holds "type|index"; for type 0, "HD_" replaces "HZ_" when the part after '@'
        // in the first '|' group of that Member_King record's field 9 equals "5", so a sex value
        // of 1 gives icon HD_1.
        if (Mainload.KingClick.Split('|')[0] == "0" && Mainload.Member_King[int.Parse(Mainload.KingClick.Split('|')[1])][9].Split('|')[0].Split('@')[1] == "5")
        {
            ShenFenBeiBaifang = "HD_";
        }
        ShenFenBeiBaifang += SexID_BaiFang;
    }

    void OnEnableShow()
    {
        // Hides every icon first so only the one named by ShenFenBeiBaifang stays visible.
        for (int i = 0; i < transform.Find("ShowIcon").childCount; i++)
        {
            transform.Find("ShowIcon").GetChild(i).gameObject.SetActive(false);
        }

        transform.Find("ShowIcon").Find(ShenFenBeiBaifang).gameObject.SetActive(true);
    }

    void Result()
    {
        if (FormulaData.isCanKingMemberPost(Mainload.MemberClass_BaifangKing, Mainload.MemberIndex_BaifangKing, int.Parse(Mainload.KingClick.Split('|')[0]), int.Parse(Mainload.KingClick.Split('|')[1])))
        {
            if (Mainload.KingClick.Split('|')[0] == "0")
            {
                transform.parent.Find("PerMemberKingPanel").GetComponent<PerMemberKingPanel>().isCanVisit = true;
                transform.parent.Find("PerMemberKingPanel").GetComponent<PerMemberKingPanel>().updateAll();

                FormulaData.TaskOrder_AddNum(77, 1);
            }
            else if (Mainload.KingClick.Split('|')[0] == "1")
            {
                transform.parent.Find("PerMemberKingQuPanel").GetComponent<PerMemberKingQuPanel>().isCanVisit = true;
                transform.parent.Find("PerMemberKingQuPanel").GetComponent<PerMemberKingQuPanel>().updateAll();
            }

            // Sets the same cost entry PanelE's OnEnable sets, so success adds back what SelectBT
            // subtracted.
            Mainload.TiliCostIndex = 1;

            int Class = Mainload.MemberClass_BaifangKing;
            int index = Mainload.MemberIndex_BaifangKing;

            if (Class == 0)
            {
                Mainload.Member_now[index][30] = (int.Parse(Mainload.Member_now[index][30]) + Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            }
            else if (Class == 1)
            {
                Mainload.Member_qu[index][20] = (int.Parse(Mainload.Member_qu[index][20]) + Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            }
        }
        else
        {
            // On failure the deducted cost is kept and PanelA opens instead.
            transform.parent.Find("PanelA").gameObject.SetActive(true);
        }

        this.gameObject.SetActive(false);
    }
}
