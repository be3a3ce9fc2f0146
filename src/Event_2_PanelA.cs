using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// First step of a death in Member_now (event kind 2, queued by FormulaData.Member_now_Dead, which
/// has already let go of the member's office, home, horse, spouse and tasks but kept the row). It
/// shows the dead member and the cause; its button removes the row, then hands the title to PanelC
/// (the succession among the children), else the duties to PanelD, else ends the event.
/// </summary>
public class Event_2_PanelA : MonoBehaviour
{
    GameObject MemberIconShow;
    int MemberIndex;
    string MemberName;
    string DeadYin;

    void Awake()
    {
        MemberIconShow = Resources.Load("PerLiHuiBig") as GameObject;
    }
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnable()
    {
        transform.localPosition = new Vector3(500f, -460f, 0f);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveX(0f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void OnEnableData()
    {
        // Event_now[0][1]: member ID | DeadClassID | the killer's Shijia index | the killer's member ID.
        string[] EventData = Mainload.Event_now[0][1].Split('|');
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            if (Mainload.Member_now[i][0] == EventData[0])
            {
                MemberIndex = i;
                MemberName = Mainload.Member_now[i][4].Split('|')[0];
                break;
            }
        }
        // The cause as the game tells a death elsewhere: a kill ("2") as Event_6_PanelA, the other
        // causes by FormulaData.Member_qu_Dead's notice rows ("~" clan, "@" name, "$" age); "3" has none.
        DeadYin = "";
        if (EventData[1] == "2")
        {
            int ShijiaIndex_XiongShou = int.Parse(EventData[2]);
            string MemberName_XiongShou = AllText.Text_UIA[346][Mainload.SetData[4]];
            foreach (List<string> Killer in Mainload.Member_other[ShijiaIndex_XiongShou].Concat(Mainload.Member_Other_qu[ShijiaIndex_XiongShou]))
            {
                if (Killer[0] == EventData[3])
                {
                    MemberName_XiongShou = Killer[2].Split('|')[0];
                    break;
                }
            }
            DeadYin = AllText.Text_UIA[349][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex_XiongShou, false)).Replace("$", MemberName_XiongShou);
        }
        else if (EventData[1] != "3")
        {
            int[] NoticeRow = { 370, 369, -1, -1, 371, 372, 373, 374, 375, 376, 443 };
            DeadYin = AllText.Text_JiaoHuJinDu[NoticeRow[int.Parse(EventData[1])]][Mainload.SetData[4]].Replace("~", FormulaData.GetShijiaName(-1, false)).Replace("@", MemberName).Replace("$", Mainload.Member_now[MemberIndex][6]);
        }
    }

    void OnEnableShow()
    {
        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            Destroy(transform.Find("IconShow").GetChild(i).gameObject);
        }
        GameObject PerMember = Instantiate(MemberIconShow);
        PerMember.name = MemberIndex.ToString();
        PerMember.transform.GetComponent<PerLiHuiBig>().ShowID = 0;
        PerMember.transform.GetComponent<PerLiHuiBig>().isShowInfo = false;
        PerMember.transform.SetParent(transform.Find("IconShow"));
        PerMember.transform.localScale = new Vector3(1f, 1f, 1f);
        PerMember.transform.localPosition = new Vector3(0f, 0f, 0f);

        transform.Find("Name").GetComponent<Text>().text = MemberName;
        transform.Find("Info").GetComponent<Text>().text = DeadYin;
    }

    void SureBT()
    {
        // Title ("title|fief", "0|0" for none), duties ("-1|0|0" for none) and children are read
        // before the row goes; PanelC's cards carry Member_now indices counted after it.
        string JueWeiID = Mainload.Member_now[MemberIndex][14];
        string ZhiZeData = Mainload.Member_now[MemberIndex][41];
        string[] ChildData = Mainload.Member_now[MemberIndex][2].Split('|');
        Mainload.Member_now.RemoveAt(MemberIndex);
        FormulaData.ShijiaOut_Update(-1);
        if (JueWeiID != "0|0")
        {
            transform.parent.Find("PanelC").GetComponent<Event_2_PanelC>().ZhiZeData = ZhiZeData;
            transform.parent.Find("PanelC").GetComponent<Event_2_PanelC>().ChildData = ChildData;
            transform.parent.Find("PanelC").GetComponent<Event_2_PanelC>().JueWeiID = JueWeiID;
            transform.parent.Find("PanelC").gameObject.SetActive(true);
        }
        else if (ZhiZeData != "-1|0|0")
        {
            transform.parent.Find("PanelD").GetComponent<Event_6_PanelD>().ZhiZeData = ZhiZeData;
            transform.parent.Find("PanelD").gameObject.SetActive(true);
        }
        else
        {
            Mainload.isShowPanel = false;
            transform.parent.parent.Find("Back").gameObject.SetActive(false);
            Mainload.Event_now.RemoveAt(0);
            transform.parent.gameObject.SetActive(false);
        }
        gameObject.SetActive(false);
    }
}
