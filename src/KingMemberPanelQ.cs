using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The ruler's answer to a request made through a royal consort (Member_King_qu[KingQu_Index]) to the
/// ruler (Member_King[King_Index]). ShowID is the request, as the activity panels set it (0, 2–4
/// PanelG, 1 PanelJ, 5 PanelM, 6 PanelH, 7 and 8 PanelN, 8 + n PanelK, 11 PanelL); the answer and
/// its cost to the consort come from FormuAct.Result_QuAskKing. The other fields are the request's
/// subject: the vassal king, the new heir, the prisoner.
/// </summary>
public class KingMemberPanelQ : MonoBehaviour
{
    public int ShowID;
    public int King_Index;
    public int KingQu_Index;
    public int FanWangIndex;
    public int MemberKingIndex_To_FanWang;
    public int MemberIndex_To_TaiZi;
    public int MemberIndex_SiYu;
    public int MemberClass_SiYu;

    private List<string> Result;

    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
    }

    void OnEnable()
    {
        // The answer is drawn once per opening.
        Result = FormuAct.Result_QuAskKing(ShowID, King_Index, KingQu_Index);
        transform.Find("NameA").GetComponent<Text>().text = Mainload.Member_King_qu[KingQu_Index][2].Split('|')[0];
        transform.Find("NameB").GetComponent<Text>().text = Mainload.Member_King[King_Index][2].Split('|')[0];
        transform.Find("Sucess").gameObject.SetActive(Result[0] == "1");
        transform.Find("Fail").gameObject.SetActive(Result[0] != "1");
    }

    void SureBT()
    {
        if (Result[0] == "1")
        {
            // A marriage asked through PanelL is concluded by PanelL, which still holds both sides.
            if (ShowID == 11)
            {
                transform.parent.Find("Act_MemberHZ").Find("PanelL").GetComponent<Act_MemberHZPanelL>().Sucess_Ask();
            }
            // A search or commendation granted through PanelK goes on in PanelO, which goes back as
            // its ActPosi says.
            else if (ShowID == 9 || ShowID == 10)
            {
                transform.parent.Find("Act_MemberHZ").Find("PanelK").GetComponent<Act_MemberHZPanelK>().Sucess_Qiu();
                gameObject.SetActive(false);
                return;
            }
        }
        // Back to the royal member list, or out of the audience, as the activity panels do.
        if (transform.parent.Find("Act_MemberHZ").GetComponent<Act_MemberHZ>().ActPosi == 0)
        {
            transform.parent.Find("PanelH").gameObject.SetActive(true);
        }
        else
        {
            Mainload.isKingPostMeetPanelOpen = false;
        }
        gameObject.SetActive(false);
    }
}
