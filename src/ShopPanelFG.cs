/*
 * Runs a building's member selection. Each enable ages and prunes the members stored for the
 * clicked building in the current scene, tops them up with new ones, then rebuilds the acting
 * member's portrait and a four-column grid. Picking one hands both indices to PanelGH, and closing
 * returns to PanelEF. The member data lives in the shared Mainload lists, so these changes outlast
 * the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System;

public class ShopPanelFG : MonoBehaviour
{
    public int MemberIndex_Now;

    GameObject perMemberBTA;
    int AddNum;
    int SceneIndex;

    List<int> MemberQingLouIndex_This;

    private void Awake()
    {
        perMemberBTA = (GameObject)Resources.Load("PerMemberBT");
    }
    // Use this for initialization
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        InitShow();
    }
    private void OnEnable()
    {
        //生成位置
        transform.localPosition = new Vector3(500f, -460f, 0f);//向后第二个数为高

        OnEnableData();
        OnEnableShow();

        // Data and grid are rebuilt before the 0.3 second slide from x = 500, so the panel moves
        // in already filled.
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void InitShow()
    {
        // Runs once from Start, so the title stays that of the first building shown; field 1 picks
        // the building type, SetData[4] the language, and only the text before the first '|' is
        // kept.
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_AllBuild[int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1])][Mainload.SetData[4]].Split('|')[0];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[865][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[866][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);

        MemberQingLouIndex_This = new List<int>();
        for (int i = 0; i < Mainload.Member_Qinglou[SceneIndex].Count; i++)
        {
            if (Mainload.Member_Qinglou[SceneIndex][i][0] == Mainload.BuildInto_s[Mainload.BuildIndex_click][0])
            {
                // Field 14 stamps the last update, and entries already stamped with Time_now[0]
                // are kept as they are; otherwise the elapsed time is added to field 4, so 18
                // stamped at 5 becomes 20 at time 7.
                if (Mainload.Member_Qinglou[SceneIndex][i][14] != Mainload.Time_now[0].ToString())
                {
                    Mainload.Member_Qinglou[SceneIndex][i][4] = (int.Parse(Mainload.Member_Qinglou[SceneIndex][i][4]) + (Mainload.Time_now[0] - int.Parse(Mainload.Member_Qinglou[SceneIndex][i][14]))).ToString();
                    Mainload.Member_Qinglou[SceneIndex][i][14] = Mainload.Time_now[0].ToString();
                    // An entry stays only while field 4 is below the sixth '|' part of field 3 and
                    // not above TrueRandom.GetRanom(12) + 20. A removal steps i back so the entry
                    // moving into slot i is not skipped, and indices already recorded, all below
                    // i, stay valid.
                    if (int.Parse(Mainload.Member_Qinglou[SceneIndex][i][4])< int.Parse(Mainload.Member_Qinglou[SceneIndex][i][3].Split('|')[5])&& (TrueRandom.GetRanom(12)+20 >=int.Parse(Mainload.Member_Qinglou[SceneIndex][i][4])))
                    {
                        MemberQingLouIndex_This.Add(i);
                    }
                    else
                    {
                        Mainload.Member_Qinglou[SceneIndex].RemoveAt(i);
                        i--;
                    }
                    
                }
                else
                {
                    MemberQingLouIndex_This.Add(i);
                }
            }


        }
        int NvZiNumThis = FormulaData.NvZiNum_QingLou(Mainload.BuildIndex_click);
        int NvZiNumAll = FormulaData.MemberQingLouNumMax(int.Parse(Mainload.CityData_now[SceneIndex][0][10]));
        // Adds members until this building holds NvZiNumThis or the scene's list reaches the cap
        // taken from the city's field 10; each is appended, so its index is Count - 1.
        while (MemberQingLouIndex_This.Count < NvZiNumThis && Mainload.Member_Qinglou[SceneIndex].Count < NvZiNumAll)
        {
            if(TrueRandom.GetRanom(100)<100)
            {
                List<string> MemberOneUp = FormulaData.CreatMemberQingLou(Mainload.BuildInto_s[Mainload.BuildIndex_click][0]);
                Mainload.Member_Qinglou[SceneIndex].Add(MemberOneUp);
                MemberQingLouIndex_This.Add(Mainload.Member_Qinglou[SceneIndex].Count - 1);
            }
        }
    }

    void OnEnableShow()
    {
        // Destroy takes effect at the end of the frame, so child indices stay stable and every old
        // child is reached.
        for (int i = 0; i < transform.Find("MemShow").childCount; i++)
        {
            Destroy(transform.Find("MemShow").GetChild(i).gameObject);
        }
        GameObject member = Instantiate(perMemberBTA);
        member.name = MemberIndex_Now.ToString(); ;
        member.transform.GetComponent<PerMemberBT>().ShowId = 15;
        member.transform.SetParent(transform.Find("MemShow"));
        member.transform.localScale = new Vector3(1f, 1f, 1f);
        member.transform.localPosition = new Vector3(0f, 0f, 0f);

        for (int i = 0; i < transform.Find("AllNvZi").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllNvZi").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        AddNum = 0;
        for (int i = 0; i < Mainload.Member_Qinglou[SceneIndex].Count; i++)
        {
            if (Mainload.Member_Qinglou[SceneIndex][i][0] == Mainload.BuildInto_s[Mainload.BuildIndex_click][0])
            {
                GameObject memberQingLou = Instantiate(perMemberBTA);
                memberQingLou.name = i.ToString();
                memberQingLou.transform.GetComponent<PerMemberBT>().ShowId = 27;
                memberQingLou.transform.SetParent(transform.Find("AllNvZi").Find("Viewport").Find("Content"));
                memberQingLou.transform.localScale = new Vector3(1f, 1f, 1f);
                // The grid rescans the scene list by building id, naming each button by its list
                // index and placing it in 92 by 115 cells from (52, -65); AddNum 5 lands at (144,
                // -180).
                memberQingLou.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -65 - 115 * Mathf.FloorToInt(AddNum / 4), 0f);
                AddNum++;
            }
        }
        // Five buttons give 65 + 115 * 2 = 295; none still give 65.
        transform.Find("AllNvZi").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 65 + 115 * (Mathf.CeilToInt((float)AddNum / 4)));
    }

    /// <summary>
    /// The fields are set before PanelGH is activated because its OnEnable reads them at once for
    /// costs and portraits.
    /// </summary>
    public void SelectMember(int MemberIndex_Qinglou)
    {
        transform.parent.Find("PanelGH").GetComponent<ShopPanelGH>().MemberIndex_now = MemberIndex_Now;
        transform.parent.Find("PanelGH").GetComponent<ShopPanelGH>().MemberIndex_QingLou = MemberIndex_Qinglou;
        transform.parent.Find("PanelGH").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    void CloseBT()
    {
        transform.parent.Find("PanelEF").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
