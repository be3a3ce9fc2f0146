/*
 * Shows the outcome of one action on a war event. ShowID picks one of four icon prefabs, three
 * lines of text and one FormuAct call. The member selected by MemberClass and MemberIndex supplies
 * the name and the sex id used in the prefab path. Each enable pops the panel in with a scale
 * tween and replays a timed sequence through Invoke: three lines half a second apart, the result
 * line at 1.5 s and the button at 2 s. The confirm button then reads Mainload.isTingZhan, which
 * OnEnableData clears, to decide whether to return members, change stored values, hand over to
 * PanelC or remove the event.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WarEventInfoPanelD : MonoBehaviour
{
    /// <summary>
    /// Index into Mainload.WarEvent_Now that MemberBack reads and the FormuAct calls receive.
    /// SureBT instead removes the event at Mainload.WarEventIndex_Click.
    /// </summary>
    public int WarEventIndex;
    public int MemberIndex;
    /// <summary>
    /// 0 reads the member from Member_now, 1 from Member_qu and 2 from MenKe_Now. Other values
    /// leave the name and sex id from the previous enable.
    /// </summary>
    public int MemberClass;
    /// <summary>
    /// Values 0 to 3 each have their own texts, icon and result call. Any other value starts no
    /// sequence, so the button is never revealed.
    /// </summary>
    public int ShowID;
    /// <summary>
    /// Position in ShowText of the next line AddText writes; reset to 0 on each enable.
    /// </summary>
    private int showIndex;
    private string SexID;
    private List<string> ShowText;
    private string MemberName;
    // Start is called before the first frame update
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initSize();
        initShow();
    }
    void OnEnable()
    {
        // Starting from zero scale lets DOScale grow the panel to full size over 0.3 s with an
        // OutBack ease, which overshoots slightly before settling.
        this.transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        this.transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void initSize()
    {
        // A value of 0 in this setting gives 18-point tip text; every other value gives 16.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 18;
            transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("TipC").GetComponent<Text>().fontSize = 18;
            transform.Find("TipD").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 16;
            transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            transform.Find("TipC").GetComponent<Text>().fontSize = 16;
            transform.Find("TipD").GetComponent<Text>().fontSize = 16;
        }

    }
    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        // Cleared before the result is computed, and SureBT reads it afterwards. Nothing in this
        // class sets it to true, so a true value there was set outside this class after this
        // point.
        Mainload.isTingZhan = false;
        if (MemberClass == 0)
        {
            // The member's field is '|'-separated, with part 0 the display name and part 4 the sex
            // id. Member_now keeps it at index 4; Member_qu and MenKe_Now keep it at index 2.
            MemberName = Mainload.Member_now[MemberIndex][4].Split('|')[0];
            SexID = Mainload.Member_now[MemberIndex][4].Split('|')[4];
        }
        else if (MemberClass == 1)
        {
            MemberName = Mainload.Member_qu[MemberIndex][2].Split('|')[0];
            SexID = Mainload.Member_qu[MemberIndex][2].Split('|')[4];
        }
        else if (MemberClass == 2)
        {
            MemberName = Mainload.MenKe_Now[MemberIndex][2].Split('|')[0];
            SexID = Mainload.MenKe_Now[MemberIndex][2].Split('|')[4];
        }
    }
    void OnEnableShow()
    {
        // Clears the lines left from the previous run. TipD is rewritten only by ResultShow.
        transform.Find("TipA").GetComponent<Text>().text = " ";
        transform.Find("TipB").GetComponent<Text>().text = " ";
        transform.Find("TipC").GetComponent<Text>().text = " ";
        transform.Find("TipD").GetComponent<Text>().text = " ";
        showIndex = 0;
        // Hidden until BTShow runs, 0.5 s after ResultShow, so SureBT cannot run before the result
        // line is written.
        transform.Find("SureBT").gameObject.SetActive(false);
        if (ShowID == 0)
        {
            for (int i = 0; i < transform.Find("IconShow").childCount; i++)
            {
                Destroy(transform.Find("IconShow").GetChild(i).gameObject);
            }
            // The prefab path is ShowID, '_' and the sex id; for example, ShowID 0 with sex id 1
            // loads "AllWarAct/0_1".
            GameObject ShowIconA = Instantiate((GameObject)Resources.Load("AllWarAct/0_" + SexID));
            ShowIconA.transform.SetParent(transform.Find("IconShow"));
            ShowIconA.transform.localScale = new Vector3(1, 1, 1);
            ShowIconA.transform.localPosition = new Vector3(0, 0, 0);

            // ShowID 0, 1 and 3 share texts 76 and 77 and differ only in the third line (78, 79,
            // 80). ShowID 2 uses 81 to 83.
            ShowText = new List<string>();
            ShowText.Add(AllText.Text_JiaoHuJinDu[76][Mainload.SetData[4]]);
            ShowText.Add(AllText.Text_JiaoHuJinDu[77][Mainload.SetData[4]]);
            ShowText.Add(AllText.Text_JiaoHuJinDu[78][Mainload.SetData[4]]);
            // Each Invoke fires AddText once, so TipA, TipB and TipC are written in that order at
            // 0, 0.5 and 1 s.
            Invoke("AddText", 0);
            Invoke("AddText", 0.5f);
            Invoke("AddText", 1f);
            Invoke("ResultShow", 1.5f);
        }
        else if (ShowID == 1)
        {
            for (int i = 0; i < transform.Find("IconShow").childCount; i++)
            {
                Destroy(transform.Find("IconShow").GetChild(i).gameObject);
            }
            GameObject ShowIconA = Instantiate((GameObject)Resources.Load("AllWarAct/1_" + SexID));
            ShowIconA.transform.SetParent(transform.Find("IconShow"));
            ShowIconA.transform.localScale = new Vector3(1, 1, 1);
            ShowIconA.transform.localPosition = new Vector3(0, 0, 0);

            ShowText = new List<string>();
            ShowText.Add(AllText.Text_JiaoHuJinDu[76][Mainload.SetData[4]]);
            ShowText.Add(AllText.Text_JiaoHuJinDu[77][Mainload.SetData[4]]);
            ShowText.Add(AllText.Text_JiaoHuJinDu[79][Mainload.SetData[4]]);
            Invoke("AddText", 0);
            Invoke("AddText", 0.5f);
            Invoke("AddText", 1f);
            Invoke("ResultShow", 1.5f);
        }
        else if (ShowID == 2)
        {
            for (int i = 0; i < transform.Find("IconShow").childCount; i++)
            {
                Destroy(transform.Find("IconShow").GetChild(i).gameObject);
            }
            GameObject ShowIconA = Instantiate((GameObject)Resources.Load("AllWarAct/2_" + SexID));
            ShowIconA.transform.SetParent(transform.Find("IconShow"));
            ShowIconA.transform.localScale = new Vector3(1, 1, 1);
            ShowIconA.transform.localPosition = new Vector3(0, 0, 0);

            ShowText = new List<string>();
            ShowText.Add(AllText.Text_JiaoHuJinDu[81][Mainload.SetData[4]]);
            ShowText.Add(AllText.Text_JiaoHuJinDu[82][Mainload.SetData[4]]);
            ShowText.Add(AllText.Text_JiaoHuJinDu[83][Mainload.SetData[4]]);
            Invoke("AddText", 0);
            Invoke("AddText", 0.5f);
            Invoke("AddText", 1f);
            Invoke("ResultShow", 1.5f);
        }
        else if (ShowID == 3)
        {
            for (int i = 0; i < transform.Find("IconShow").childCount; i++)
            {
                Destroy(transform.Find("IconShow").GetChild(i).gameObject);
            }
            GameObject ShowIconA = Instantiate((GameObject)Resources.Load("AllWarAct/3_" + SexID));
            ShowIconA.transform.SetParent(transform.Find("IconShow"));
            ShowIconA.transform.localScale = new Vector3(1, 1, 1);
            ShowIconA.transform.localPosition = new Vector3(0, 0, 0);

            ShowText = new List<string>();
            ShowText.Add(AllText.Text_JiaoHuJinDu[76][Mainload.SetData[4]]);
            ShowText.Add(AllText.Text_JiaoHuJinDu[77][Mainload.SetData[4]]);
            ShowText.Add(AllText.Text_JiaoHuJinDu[80][Mainload.SetData[4]]);
            Invoke("AddText", 0);
            Invoke("AddText", 0.5f);
            Invoke("AddText", 1f);
            Invoke("ResultShow", 1.5f);
        }
    }



    void AddText()
    {
        if (showIndex == 0)
        {
            // '@' in each text is replaced by the member name read in OnEnableData.
            transform.Find("TipA").GetComponent<Text>().text = ShowText[showIndex].Replace("@", MemberName);
        }
        else if (showIndex == 1)
        {
            transform.Find("TipB").GetComponent<Text>().text = ShowText[showIndex].Replace("@", MemberName);
        }
        else if (showIndex == 2)
        {
            transform.Find("TipC").GetComponent<Text>().text = ShowText[showIndex].Replace("@", MemberName);
        }
        // Advances even past 2, so any extra call writes nothing.
        showIndex++;
    }
    void ResultShow()
    {
        if (ShowID == 0)
        {
            // The text returned by the FormuAct call becomes the result line. The ShowID 2 call
            // below takes no MemberClass.
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.Dong_Yao_Jun_Xin(MemberClass, MemberIndex, WarEventIndex);
        }
        else if (ShowID == 1)
        {
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.Qian_Shi_Qiu_He(MemberClass, MemberIndex, WarEventIndex);
        }
        else if (ShowID == 2)
        {
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.Chao_Ting_Yi_He(MemberIndex, WarEventIndex);
        }
        else if (ShowID == 3)
        {
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.Quan_Other_Yi_He(MemberClass, MemberIndex, WarEventIndex);
        }
        // The button appears 0.5 s after the result, which is 2 s after enabling.
        Invoke("BTShow", 0.5f);
    }
    void BTShow()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }

    void SureBT()
    {
        // ShowID 0 restores PanelA and clears the open flag whatever isTingZhan holds; the event
        // stays in WarEvent_Now.
        if (ShowID == 0)
        {
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            Mainload.isWarEventInfoPanelOpen = false;
        }
        if (Mainload.isTingZhan)
        {
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            if (ShowID == 1)
            {
                MemberBack();
                transform.parent.Find("PanelB").gameObject.SetActive(false);
                transform.parent.Find("PanelC").gameObject.SetActive(false);
                // PanelC is deactivated first because SetActive(true) on an already active object
                // does not run OnEnable again, so the toggle makes PanelC rebuild its list. Its
                // AllJunNum_Back is set from event field 4 before activation. The event is left in
                // place for PanelC's confirm button to remove.
                transform.parent.Find("PanelC").GetComponent<WarEventInfoPanelC>().AllJunNum_Back = int.Parse(Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][4]);
                transform.parent.Find("PanelC").gameObject.SetActive(true);
            }
            else if (ShowID == 2)
            {
                transform.parent.Find("PanelB").gameObject.SetActive(false);
                transform.parent.Find("PanelC").gameObject.SetActive(false);
                // Event field 0 decides where field 4 is added. "-2" adds it to the first '|' part
                // of KingCityData_now[0], so "100|x" with 25 becomes "125|x". "-3" adds it to
                // field 5 of the WangGData_now entry indexed by the first part of event field 3,
                // unless that entry's field 0 is "null".
                if (Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][0] == "-2")
                {
                    Mainload.KingCityData_now[0] = (int.Parse(Mainload.KingCityData_now[0].Split('|')[0]) + int.Parse(Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][4])).ToString() + "|" + Mainload.KingCityData_now[0].Split('|')[1];
                }
                else if (Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][0] == "-3")
                {
                    int WangIndex = int.Parse(Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][3].Split('|')[0]);
                    if (Mainload.WangGData_now[WangIndex][0] != "null")
                    {
                        Mainload.WangGData_now[WangIndex][5] = (int.Parse(Mainload.WangGData_now[WangIndex][5]) + int.Parse(Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][4])).ToString();
                    }
                }
                // MemberBack reads the event, so it must run before RemoveAt.
                MemberBack();
                Mainload.WarEvent_Now.RemoveAt(Mainload.WarEventIndex_Click);
                Mainload.isWarEventInfoPanelOpen = false;
            }
            else if (ShowID == 3)
            {
                transform.parent.Find("PanelB").gameObject.SetActive(false);
                transform.parent.Find("PanelC").gameObject.SetActive(false);
                MemberBack();
                Mainload.WarEvent_Now.RemoveAt(Mainload.WarEventIndex_Click);
                Mainload.isWarEventInfoPanelOpen = false;
            }
        }
        else
        {
            // Without isTingZhan the panel only clears the flag: the event is not removed and no
            // members are returned.
            Mainload.isWarEventInfoPanelOpen = false;
        }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Looks up the members of the event at WarEventIndex: first the id in part 1 of field 1, then
    /// each id in field 11, skipping a field whose value is "null". For each id, only the first
    /// matching Member_now entry gets AddWuForCongjun followed by MemberDataChangeForState(0, 1,
    /// -1, 0, index). Ids with no match are ignored.
    /// </summary>
    void MemberBack()
    {
        if (Mainload.WarEvent_Now[WarEventIndex][1] != "null")
        {
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                if (Mainload.Member_now[i][0] == Mainload.WarEvent_Now[WarEventIndex][1].Split('|')[1])
                {
                    FormulaData.AddWuForCongjun(i);
                    FormulaData.MemberDataChangeForState(0, 1, -1, 0, i);
                    break;
                }
            }
        }
        if (Mainload.WarEvent_Now[WarEventIndex][11] != "null")
        {
            string[] XieZhuA = Mainload.WarEvent_Now[WarEventIndex][11].Split('|');
            for (int i = 0; i < XieZhuA.Length; i++)
            {
                for (int j = 0; j < Mainload.Member_now.Count; j++)
                {
                    if (Mainload.Member_now[j][0] == XieZhuA[i])
                    {
                        FormulaData.AddWuForCongjun(j);
                        FormulaData.MemberDataChangeForState(0, 1, -1, 0, j);
                        break;
                    }
                }
            }
        }
    }
}
