/*
 * Shows the first page of an event in which a member has died, built from the event record at
 * Mainload.Event_now[0]. On enable it splits that record and looks up the other party by id in the
 * member lists. It then finds the dead member in Mainload.Member_qu, saves the index, name,
 * partner id, a value from field 5 and the Fudi index, and fills a text template. One button
 * removes the member and opens PanelB to pick someone. PanelB calls back into SelectMemberToBG,
 * which passes data on to PanelC. The other button removes the member and either closes the whole
 * event or moves on to PanelD.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Event_6_PanelA : MonoBehaviour
{
    GameObject MemberIconShow;
    string DeadClassID;
    int ShijiaIndex_XiongShou;
    bool isDead_XiongShou;
    string MemberId_XiongShou;
    string MemberName_XiongShou;
    string ShijiaName_XiongShou;

    /// <summary>
    /// Position of the dead member in Mainload.Member_qu, found in OnEnableData and used later by
    /// the buttons; it is only valid until that entry is removed.
    /// </summary>
    int MemberIndex;
    string memberID;
    string lihuiID;
    string MemberName;
    string Old_Dead;
    string DeadYin;
    string PeiOuID;
    string PeiOuName;
    /// <summary>
    /// Taken from the member's record while it still exists, so SelectMemberToBG can still use it
    /// after BaoGuanBT has removed the entry.
    /// </summary>
    int FudiIndex;

    void Awake()
    {
        MemberIconShow = Resources.Load("PerLiHuiBig") as GameObject;
    }
    void Start()
    {
        // Start runs once, after the first OnEnable, so listeners and fixed labels are set up
        // once, while data and layout are refreshed on every enable.
        transform.Find("BaoGuanBT").GetComponent<Button>().onClick.AddListener(BaoGuanBT);
        transform.Find("EndEventBT").GetComponent<Button>().onClick.AddListener(EndEventBT);
        initSize();
        initShow();
    }

    void OnEnable()
    {
        // Puts the panel off to the right, then eases local X from 500 to 0 over 0.3 s with an
        // OutBack overshoot.
        transform.localPosition = new Vector3(500f, -460f, 0f);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveX(0f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[376][Mainload.SetData[4]];
        transform.Find("BaoGuanBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[344][Mainload.SetData[4]];
        transform.Find("EndEventBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[345][Mainload.SetData[4]];
    }
    void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("Info").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("Info").GetComponent<Text>().fontSize = 16;
        }
    }
    void OnEnableData()
    {
        // Event_now[0][1] is a '|' separated record: part 0 is the dead member's id, 1 is stored
        // in DeadClassID, 2 is an int index into Member_other or negative, and 3 is the other
        // party's member id.
        memberID = Mainload.Event_now[0][1].Split('|')[0];
        DeadClassID = Mainload.Event_now[0][1].Split('|')[1];
        ShijiaIndex_XiongShou = int.Parse(Mainload.Event_now[0][1].Split('|')[2]);
        MemberId_XiongShou = Mainload.Event_now[0][1].Split('|')[3];

        // Defaults that stay in place if the id is not found in any list searched below.
        MemberName_XiongShou = AllText.Text_UIA[346][Mainload.SetData[4]];
        isDead_XiongShou = true;

        ShijiaName_XiongShou = FormulaData.GetShijiaName(ShijiaIndex_XiongShou, false);

        // A non-negative index searches Member_other[index] and then Member_Other_qu[index]. A
        // negative one searches Member_King and then Member_King_qu. Either way the second list is
        // read only when the first has no match.
        if (ShijiaIndex_XiongShou >= 0)
        {
            bool isFind = false;

            for (int i = 0; i < Mainload.Member_other[ShijiaIndex_XiongShou].Count; i++)
            {
                if (Mainload.Member_other[ShijiaIndex_XiongShou][i][0] == MemberId_XiongShou)
                {
                    isDead_XiongShou = false;
                    isFind = true;
                    MemberName_XiongShou = Mainload.Member_other[ShijiaIndex_XiongShou][i][2].Split('|')[0];
                    break;
                }
            }
            if (!isFind)
            {
                for (int i = 0; i < Mainload.Member_Other_qu[ShijiaIndex_XiongShou].Count; i++)
                {
                    if (Mainload.Member_Other_qu[ShijiaIndex_XiongShou][i][0] == MemberId_XiongShou)
                    {
                        isDead_XiongShou = false;
                        MemberName_XiongShou = Mainload.Member_Other_qu[ShijiaIndex_XiongShou][i][2].Split('|')[0];
                        break;
                    }
                }
            }
        }
        else
        {
            bool isFind = false;
            for (int i = 0; i < Mainload.Member_King.Count; i++)
            {
                if (Mainload.Member_King[i][0] == MemberId_XiongShou)
                {
                    isDead_XiongShou = false;
                    isFind = true;
                    MemberName_XiongShou = Mainload.Member_King[i][2].Split('|')[0];
                    break;
                }
            }
            if (!isFind)
            {
                for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
                {
                    if (Mainload.Member_King_qu[i][0] == MemberId_XiongShou)
                    {
                        isDead_XiongShou = false;
                        MemberName_XiongShou = Mainload.Member_King_qu[i][2].Split('|')[0];
                        break;
                    }
                }
            }
        }
        // Fills the template with the name from GetShijiaName for "@" and the resolved member name
        // for "$".
        DeadYin = AllText.Text_UIA[349][Mainload.SetData[4]].Replace("@", ShijiaName_XiongShou).Replace("$", MemberName_XiongShou);

        for (int i = 0; i < Mainload.Member_qu.Count; i++)
        {
            // If no entry matches, MemberIndex and the other fields keep whatever values they had
            // from a previous enable.
            if (Mainload.Member_qu[i][0] == memberID )
            {
                MemberIndex = i;
                lihuiID = Mainload.Member_qu[i][1];
                MemberName = Mainload.Member_qu[i][2].Split('|')[0];
                // Part 9 of field 2 is the partner's id; it is looked up in Member_now below to
                // get the partner's name.
                PeiOuID = Mainload.Member_qu[i][2].Split('|')[9];
                Old_Dead = Mainload.Member_qu[i][5];
                FudiIndex = int.Parse(Mainload.Member_qu[i][4].Split('|')[0]);
                break;
            }
        }

        // Falls back to text 377 unless the partner id matches an entry in Member_now; in that
        // case template 378 is filled with the first part of that entry's field 4.
        PeiOuName = AllText.Text_UIA[377][Mainload.SetData[4]];
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            if (PeiOuID == Mainload.Member_now[i][0])
            {
                PeiOuName = AllText.Text_UIA[378][Mainload.SetData[4]].Replace("@", Mainload.Member_now[i][4].Split('|')[0]);
                break;
            }
        }

    }
    void OnEnableShow()
    {
        // Destroy is deferred until the end of the frame, so counting up through childCount still
        // reaches every old icon.
        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            Destroy(transform.Find("IconShow").GetChild(i).gameObject);
        }
        GameObject PerMember = Instantiate(MemberIconShow);
        // The instance is named after the member's list index and given ShowID 3; PerLiHuiBig
        // presumably reads these to pick what to draw.
        PerMember.name = MemberIndex.ToString();
        PerMember.transform.GetComponent<PerLiHuiBig>().ShowID = 3;
        PerMember.transform.GetComponent<PerLiHuiBig>().isShowInfo = false;
        PerMember.transform.SetParent(transform.Find("IconShow"));
        PerMember.transform.localScale = new Vector3(1f, 1f, 1f);
        PerMember.transform.localPosition = new Vector3(0f, 0f, 0f);

        // Template 379 gets the member name for "@", the partner text for "$", field 5 for "*" and
        // the death-cause sentence for "…".
        transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[379][Mainload.SetData[4]].Replace("@", MemberName).Replace("$", PeiOuName).Replace("*", Old_Dead).Replace("…", DeadYin);
    }

    //打开下一步部分


    public void SelectMemberToBG(int MemberClass, int MemberIndex, string ZhiZedata)
    {
        // City and county ids come from parts 0 and 1 of the first field of the dead member's Fudi
        // entry.
        int CityID = int.Parse(Mainload.Fudi_now[FudiIndex][0].Split('|')[0]);
        int XianID = int.Parse(Mainload.Fudi_now[FudiIndex][0].Split('|')[1]);

        // MemberClass 0 reads from Member_now and 1 from Member_qu; any other value leaves the
        // string "null".
        string MemberIDBaoGuan = "null";
        if (MemberClass == 0)
        {
            MemberIDBaoGuan = Mainload.Member_now[MemberIndex][0];

        }
        else  if (MemberClass == 1)
        {
            MemberIDBaoGuan = Mainload.Member_qu[MemberIndex][0];
        }

        // Every field is set before PanelC is activated, because PanelC's OnEnable reads them
        // straight away.
        transform.parent.Find("PanelC").GetComponent<Event_6_PanelC>().ZhiZeData = ZhiZedata;
        transform.parent.Find("PanelC").GetComponent<Event_6_PanelC>().CityID = CityID;
        transform.parent.Find("PanelC").GetComponent<Event_6_PanelC>().XianID = XianID;
        transform.parent.Find("PanelC").GetComponent<Event_6_PanelC>().MemberIDBaoGuan = MemberIDBaoGuan;
        transform.parent.Find("PanelC").GetComponent<Event_6_PanelC>().ShijiaIndex_XiongShou = ShijiaIndex_XiongShou;
        transform.parent.Find("PanelC").GetComponent<Event_6_PanelC>().MemberId_XiongShou = MemberId_XiongShou;

        transform.parent.Find("PanelC").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    //打开下一步部分
    void BaoGuanBT()
    {
        // Field 32 is copied before RemoveAt, because after the removal MemberIndex would point at
        // a different entry or past the end of the list.
        transform.parent.Find("PanelB").GetComponent<Event_6_PanelB>().ZhiZeData = Mainload.Member_qu[MemberIndex][32];
        Mainload.Member_qu.RemoveAt(MemberIndex);
        transform.parent.Find("PanelB").gameObject.SetActive(true);
    }

    void EndEventBT()
    {
        // The stored value is compared with "-1|0|0" while the entry still exists. If it matches,
        // the event ends here; otherwise PanelD gets the value to handle next.
        if (Mainload.Member_qu[MemberIndex][32] == "-1|0|0")
        {
            Mainload.Member_qu.RemoveAt(MemberIndex);
            FormulaData.ShijiaOut_Update(-1);
            Mainload.isShowPanel = false;
            transform.parent.parent.Find("Back").gameObject.SetActive(false);
            // Removing the event at index 0 lets the next queued event become Event_now[0].
            Mainload.Event_now.RemoveAt(0);
            transform.parent.gameObject.SetActive(false);
        }
        else
        {
            transform.parent.Find("PanelD").GetComponent<Event_6_PanelD>().ZhiZeData = Mainload.Member_qu[MemberIndex][32];
            transform.parent.Find("PanelD").gameObject.SetActive(true);

            // As in the other branch, the entry is removed only after field 32 has been read.
            Mainload.Member_qu.RemoveAt(MemberIndex);
            FormulaData.ShijiaOut_Update(-1);
            gameObject.SetActive(false);
        }

    }
}
