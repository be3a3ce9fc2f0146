using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Result of a minister's search that found a crime: the family ShijiaIndex and the crime
/// ZuiID_SouCha (an index into ShijiaZui_KingSouCha), as KingMemberPanelO hands them on. The
/// button goes back as KingMemberPanelO does when nothing is found.
/// </summary>
public class KingMemberPanelP : MonoBehaviour
{
    public int ShijiaIndex;
    public int ZuiID_SouCha;

    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
    }

    void OnEnable()
    {
        transform.Find("Name").GetComponent<Text>().text = FormulaData.GetShijiaName(ShijiaIndex, false);
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[605][Mainload.SetData[4]].Replace("@", AllText.ShijiaZui_KingSouCha[ZuiID_SouCha][Mainload.SetData[4]]);
    }

    void SureBT()
    {
        if (transform.parent.Find("PanelO").GetComponent<KingMemberPanelO>().ActPosi == 0)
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
