/*
 * Plays out the result of the step chosen in PanelB, then closes the event or moves on to PanelD.
 * PanelA fills the public fields before activating this panel. On each enable the panel finds the
 * chosen member's name and the value stored as SexMember in Member_now or Member_qu. It then
 * reveals three tip lines half a second apart, shows the text returned by
 * FormuAct.BaoGuanForDeadMember and finally the confirm button. The confirm button uses the same
 * "-1|0|0" test as PanelA to decide whether the event ends.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Event_6_PanelC : MonoBehaviour
{
    public string ZhiZeData;
    public int CityID;
    public int XianID;
    public string MemberIDBaoGuan;
    public int ShijiaIndex_XiongShou;
    public string MemberId_XiongShou;

    List<string> ShowText;
    string MemberName_Baoguan;
    /// <summary>
    /// Which tip line the next TipTextShow call reveals; reset to 0 on every enable.
    /// </summary>
    int TipShowIndex;

    string SexMember;

    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initData();
        InitShow();
    }

    void OnEnable()
    {
        // Grows from nothing to full size over 0.3 s with an OutBack overshoot.
        transform.localScale = new Vector3(0f, 0f, 0f);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void initData()
    {
        ShowText = new List<string>();
        ShowText.Add(AllText.Text_JiaoHuJinDu[199][Mainload.SetData[4]]);
        ShowText.Add(AllText.Text_JiaoHuJinDu[200][Mainload.SetData[4]]);
        ShowText.Add(AllText.Text_JiaoHuJinDu[201][Mainload.SetData[4]]);
    }
    void InitShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text =AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        TipShowIndex = 0;
        // Stays "null" if the id is in neither list; SexMember is not reset, so it keeps its
        // previous value in that case.
        MemberName_Baoguan = "null";

        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            if (Mainload.Member_now[i][0] == MemberIDBaoGuan)
            {
                MemberName_Baoguan = Mainload.Member_now[i][4].Split('|')[0];
                SexMember = Mainload.Member_now[i][4].Split('|')[4];
                break;
            }
        }
        // Member_qu is searched only when Member_now had no match.
        if (MemberName_Baoguan == "null")
        {
            for (int i = 0; i < Mainload.Member_qu.Count; i++)
            {
                if (Mainload.Member_qu[i][0] == MemberIDBaoGuan)
                {
                    MemberName_Baoguan = Mainload.Member_qu[i][2].Split('|')[0];
                    SexMember = Mainload.Member_qu[i][2].Split('|')[4];
                    break;
                }
            }
        }
    }

    void OnEnableShow()
    {
        //头像显示
        for (int i = 0; i < transform.Find("ShowIcon").childCount; i++)
        {
            Destroy(transform.Find("ShowIcon").GetChild(i).gameObject);
        }

        // The prefab path is built from the SexMember value plus a fixed suffix under
        // AllActForShijiaEventAuto.
        GameObject Imageshow = Instantiate(Resources.Load("AllActForShijiaEventAuto/" + SexMember + "_0_17") as GameObject);
        Imageshow.transform.SetParent(transform.Find("ShowIcon"));
        Imageshow.transform.localScale = new Vector3(1f, 1f, 1f);
        Imageshow.transform.localPosition = new Vector3(0f, 0f, 0f);

        //信息显示
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);

        // The confirm button stays hidden until the timed sequence finishes, so it cannot be
        // pressed before the result is shown.
        transform.Find("SureBT").gameObject.SetActive(false);
        // Calls at 0, 0.5 and 1 s see TipShowIndex 0, 1 and 2 in turn and reveal TipA, TipB and
        // TipC; the result follows at 1.5 s and the button at 2 s.
        Invoke("TipTextShow", 0f);
        Invoke("TipTextShow", 0.5f);
        Invoke("TipTextShow", 1f);
        Invoke("ResultShow", 1.5f);
        Invoke("ShowBT", 2f);
    }

    void TipTextShow()
    {
        if (TipShowIndex == 0)
        {
            transform.Find("TipA").gameObject.SetActive(true);
            transform.Find("TipA").GetComponent<Text>().text = ShowText[TipShowIndex].Replace("@", MemberName_Baoguan);
        }
        else if (TipShowIndex == 1)
        {
            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").GetComponent<Text>().text = ShowText[TipShowIndex].Replace("@", MemberName_Baoguan);
        }
        else if (TipShowIndex == 2)
        {
            transform.Find("TipC").gameObject.SetActive(true);
            transform.Find("TipC").GetComponent<Text>().text = ShowText[TipShowIndex].Replace("@", MemberName_Baoguan);
        }
        TipShowIndex++;
    }

    void ResultShow()
    {
        transform.Find("TipD").gameObject.SetActive(true);
        // The result text is whatever FormuAct.BaoGuanForDeadMember returns for the stored city,
        // county, chosen member and other party.
        transform.Find("TipD").GetComponent<Text>().text = FormuAct.BaoGuanForDeadMember(CityID, XianID, MemberIDBaoGuan, ShijiaIndex_XiongShou.ToString(), MemberId_XiongShou);
    }
    void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }

    void SureBT()
    {

        // Same branch as PanelA's end button, except nothing is removed from Member_qu here,
        // because BaoGuanBT already removed that entry.
        if (ZhiZeData == "-1|0|0")
        {
            FormulaData.ShijiaOut_Update(-1);
            Mainload.isShowPanel = false;
            transform.parent.parent.Find("Back").gameObject.SetActive(false);
            Mainload.Event_now.RemoveAt(0);
            transform.parent.gameObject.SetActive(false);
        }
        else
        {
            transform.parent.Find("PanelD").GetComponent<Event_6_PanelD>().ZhiZeData = ZhiZeData;
            transform.parent.Find("PanelD").gameObject.SetActive(true);

            FormulaData.ShijiaOut_Update(-1);
            gameObject.SetActive(false);
        }
    }
}
