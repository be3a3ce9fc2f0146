/*
 * Grants relax to one member and shows the member with the amount gained. On Start, the object's
 * own name, in the form "ShijiaIndex|MemberClass|MemberIndex", is parsed into indices. A
 * ShijiaIndex of -1 computes a random gain here and adds it to Mainload.Member_now or
 * Mainload.Member_qu. A ShijiaIndex of 0 or more takes the amount from
 * FormulaData.RelaxChangeShiJia. InitData must run before InitShow, which displays MemberAddRelax.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PerMemberJiHui : MonoBehaviour
{
    public float RelaxInitData;// 不同时机，放松度获得数量不同
    /// <summary>
    /// Filled by InitData and shown by InitShow. A ShijiaIndex below -1 leaves it at 0.
    /// </summary>
    float MemberAddRelax;

    int ShijiaIndex;
    int MemberClass;
    int MemberIndex;
    GameObject PerMemberA;

    private void Awake()
    {
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }
    private void Start()
    {
        initSize();
        InitData();
        InitShow();
    }
    void initSize()
    {
        // Column 4 gets font size 16, and every other value gets 15.
        if (Mainload.SetData[4] == 4)
        {
            transform.Find("Relax").GetComponent<Text>().fontSize = 16;
        }
        else
        {
            transform.Find("Relax").GetComponent<Text>().fontSize = 15;
        }
    }
    void InitData()
    {
        // The name needs at least three integer parts, otherwise int.Parse or the index throws.
        ShijiaIndex = int.Parse(name.Split('|')[0]);
        MemberClass = int.Parse(name.Split('|')[1]);
        MemberIndex = int.Parse(name.Split('|')[2]);
        if (ShijiaIndex == -1)
        {
            // The gain is the ceiling of (r + 1) * 50 * RelaxInitData for the random value r. For
            // example, r = 1 and RelaxInitData = 0.5 gives 50.
            MemberAddRelax = Mathf.CeilToInt((TrueRandom.GetRanom(2) + 1) * 50 * RelaxInitData);
            if (MemberClass == 0)
            {
                // Relax is stored as a string at index 11 for class 0 and index 10 for class 1, so
                // it is parsed, increased, and written back.
                Mainload.Member_now[MemberIndex][11] = (int.Parse(Mainload.Member_now[MemberIndex][11]) + MemberAddRelax).ToString();
            }
            else if (MemberClass == 1)
            {
                Mainload.Member_qu[MemberIndex][10] = (int.Parse(Mainload.Member_qu[MemberIndex][10]) + MemberAddRelax).ToString();
            }
        }
        else if (ShijiaIndex >= 0)
        {
           MemberAddRelax = FormulaData.RelaxChangeShiJia(MemberIndex, RelaxInitData, ShijiaIndex, MemberClass);
        }
    
    }
    void InitShow()
    {
        GameObject perrs = Instantiate(PerMemberA);
        perrs.name = MemberIndex.ToString();
        // ShowId depends on both the table side (-1 or 0 and above) and MemberClass.
        if (ShijiaIndex == -1 && MemberClass == 0)
        {
            perrs.transform.GetComponent<PerMemberBT>().ShowId =15;
        }
        else if(ShijiaIndex == -1 && MemberClass == 1)
        {
            perrs.transform.GetComponent<PerMemberBT>().ShowId = 7;
        }
        else if (ShijiaIndex >= 0 && MemberClass == 0)
        {
            perrs.transform.GetComponent<PerMemberBT>().ShowId = 14;
        }
        else if (ShijiaIndex >= 0 && MemberClass == 1)
        {
            perrs.transform.GetComponent<PerMemberBT>().ShowId = 61;
        }
        
        perrs.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;

        perrs.transform.SetParent(transform.Find("MemberShow"));
        perrs.transform.localScale = new Vector3(1, 1, 1);
        perrs.transform.localPosition = new Vector3(0, 0, 0);
        if (ShijiaIndex == -1)
        {
            // "@" in the text is replaced by the amount, and the text id differs for -1 and for 0
            // and above.
            transform.Find("Relax").GetComponent<Text>().text = AllText.Text_UIA[1169][Mainload.SetData[4]].Replace("@", MemberAddRelax.ToString());
        }
        else if (ShijiaIndex >= 0)
        {
            transform.Find("Relax").GetComponent<Text>().text = AllText.Text_UIA[1170][Mainload.SetData[4]].Replace("@", MemberAddRelax.ToString());
        }
    }

}
