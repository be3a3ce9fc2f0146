/*
 * Lists every member stored for the clicked building in the current scene, after the same aging
 * and pruning ShopPanelFG does, but with a looser keep limit and at most one new member per
 * opening. The tip shows how many are kept against the building's capacity. The grid is built from
 * the kept indices, so a newly created member appears at once. Unlike the other panels it has no
 * slide-in, and closing only hides it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System;

public class ShopPanelH : MonoBehaviour
{
    int SceneIndex;
    List<int> MemberQingLouIndex_This;

    GameObject PerMemberBTA;

    private void Awake()
    {
        PerMemberBTA = (GameObject)Resources.Load("PerMemberBT");
    }
    // Use this for initialization
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
    }
    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    void OnEnableData()
    {
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);

        MemberQingLouIndex_This = new List<int>();
        for (int i = 0; i < Mainload.Member_Qinglou[SceneIndex].Count; i++)
        {
            if (Mainload.Member_Qinglou[SceneIndex][i][0] == Mainload.BuildInto_s[Mainload.BuildIndex_click][0])
            {
                if (Mainload.Member_Qinglou[SceneIndex][i][14] != Mainload.Time_now[0].ToString())
                {
                    Mainload.Member_Qinglou[SceneIndex][i][4] = (int.Parse(Mainload.Member_Qinglou[SceneIndex][i][4]) + (Mainload.Time_now[0] - int.Parse(Mainload.Member_Qinglou[SceneIndex][i][14]))).ToString();
                    Mainload.Member_Qinglou[SceneIndex][i][14] = Mainload.Time_now[0].ToString();
                    // Here the keep limit is GetRanom(20) + 30 rather than ShopPanelFG's
                    // GetRanom(12) + 20; as there, a removal steps i back so the next entry is not
                    // skipped.
                    if (int.Parse(Mainload.Member_Qinglou[SceneIndex][i][4]) < int.Parse(Mainload.Member_Qinglou[SceneIndex][i][3].Split('|')[5]) && (TrueRandom.GetRanom(20) + 30 >= int.Parse(Mainload.Member_Qinglou[SceneIndex][i][4])))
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
        // An if, not a loop: each opening adds at most one member, so a building below NvZiNumThis
        // fills up over several visits.
        if (MemberQingLouIndex_This.Count < NvZiNumThis && Mainload.Member_Qinglou[SceneIndex].Count < NvZiNumAll)
        {
            if (TrueRandom.GetRanom(100) < 100)
            {
                List<string> MemberOneUp = FormulaData.CreatMemberQingLou(Mainload.BuildInto_s[Mainload.BuildIndex_click][0]);
                Mainload.Member_Qinglou[SceneIndex].Add(MemberOneUp);
                MemberQingLouIndex_This.Add(Mainload.Member_Qinglou[SceneIndex].Count - 1);
            }
        }
        // In the localized tip "@" becomes the kept count and "$" the building's capacity, for
        // example 3 of 6.
        transform.Find("TipA").GetComponent<Text>().text = (AllText.Text_UIA[793][Mainload.SetData[4]]).Replace("@", MemberQingLouIndex_This.Count.ToString()).Replace("$", NvZiNumThis.ToString());
    }
    void OnEnableShow()
    {
        // Destroy is deferred to the end of the frame, so stepping through childCount reaches each
        // old button.
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Sized before the buttons are made: 6 members need two rows, 65 + 115 * 2 = 295.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 65 + 115 * (Mathf.CeilToInt((float)MemberQingLouIndex_This.Count / 4)));
        for (int i = 0; i < MemberQingLouIndex_This.Count; i++)
        {
            GameObject Member = Instantiate(PerMemberBTA);
            Member.name = MemberQingLouIndex_This[i].ToString();
            Member.transform.GetComponent<PerMemberBT>().ShowId = 25;
            Member.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
            Member.transform.localScale = new Vector3(1f, 1f, 1f);
            // Position follows the order in MemberQingLouIndex_This, four per row, while the name
            // keeps the real list index.
            Member.transform.localPosition = new Vector3(52 + 92 * (i % 4), -65 - 115 * Mathf.FloorToInt(i / 4), 0f);
        }
    }

    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
