/*
 * Shows one record of Mainload.HanMenData_ShuoMei, picked by
 * Mainload.MemberHanMenShuoMeiIndex_Enter, each time the panel is enabled. OnEnableData first
 * caches the record's fields as strings, and OnEnableShow then reads those fields, so the two must
 * run in that order. OnEnableShow writes templates from AllText.Text_UIA into child Text
 * components, swapping "@" and "$" for the values. It also rebuilds a portrait from the
 * PerLiHuiBig prefab and a two-column list of PerCiTiao entries. Awake loads both prefabs before
 * the first OnEnable, and Start sets font sizes once after it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HanMenShuoMeiInfoPanel : MonoBehaviour
{
    /// <summary>
    /// Pipe-split field 2 of the record. Index 0 is the shown name, and indexes 1, 2, 6 and 8
    /// select rows of AllText tables. Index 4 picks the TipA text, indexes 3 and 7 are shown as
    /// they stand, and index 5 only feeds the formula call.
    /// </summary>
    private string[] Data_A;
    /// <summary>
    /// Raw field 3, shown as is and later parsed with int.Parse, so it must hold an integer string.
    /// </summary>
    private string OldNow;
    /// <summary>
    /// Field 17 floored to a whole number, so "12.7" becomes "12".
    /// </summary>
    private string ShengYu;
    private string Meili;
    private string SkillLv;
    private string Wen;
    private string Wu;
    private string Shang;
    private string Yi;
    private string JiMou;
    private string XinQing;
    private string bodyNum;

    /// <summary>
    /// Both prefab fields are filled in Awake and instantiated again on every enable.
    /// </summary>
    private GameObject MemberIconShow;
    private GameObject PerCiTiao;

    void Awake()
    {
        PerCiTiao = (GameObject)Resources.Load("PerCiTiao");
        MemberIconShow = (GameObject)Resources.Load("PerLiHuiBig");
    }

    void Start()
    {
        initSize();
    }

    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }


    /// <summary>
    /// SetData[4] equal to 0 gives every listed label size 16, and any other value gives size 15.
    /// </summary>
    void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("Info").Find("Data_SY").GetComponent<Text>().fontSize = 16;
            transform.Find("Info").Find("Data_NL").GetComponent<Text>().fontSize = 16;
            transform.Find("Info").Find("Data_XF").GetComponent<Text>().fontSize = 16;
            transform.Find("Info").Find("Data_ML").GetComponent<Text>().fontSize = 16;
            transform.Find("Info").Find("Data_PX").GetComponent<Text>().fontSize = 16;
            transform.Find("Info").Find("Data_JN").GetComponent<Text>().fontSize = 16;
            transform.Find("Info").Find("Data_Wen").GetComponent<Text>().fontSize = 16;
            transform.Find("Info").Find("Data_Wu").GetComponent<Text>().fontSize = 16;
            transform.Find("Info").Find("Data_Shang").GetComponent<Text>().fontSize = 16;
            transform.Find("Info").Find("Data_Yi").GetComponent<Text>().fontSize = 16;
            transform.Find("Info").Find("Data_JM").GetComponent<Text>().fontSize = 16;
            transform.Find("Info").Find("Data_body").GetComponent<Text>().fontSize = 16;
            transform.Find("Info").Find("Data_XH").GetComponent<Text>().fontSize = 16;
            transform.Find("Info").Find("Data_TF").GetComponent<Text>().fontSize = 16;
            transform.Find("Info").Find("Data_XY").GetComponent<Text>().fontSize = 16;
            transform.Find("TipA").GetComponent<Text>().fontSize = 16;
        }
        else
        {
            transform.Find("Info").Find("Data_SY").GetComponent<Text>().fontSize = 15;
            transform.Find("Info").Find("Data_NL").GetComponent<Text>().fontSize = 15;
            transform.Find("Info").Find("Data_XF").GetComponent<Text>().fontSize = 15;
            transform.Find("Info").Find("Data_ML").GetComponent<Text>().fontSize = 15;
            transform.Find("Info").Find("Data_PX").GetComponent<Text>().fontSize = 15;
            transform.Find("Info").Find("Data_JN").GetComponent<Text>().fontSize = 15;
            transform.Find("Info").Find("Data_Wen").GetComponent<Text>().fontSize = 15;
            transform.Find("Info").Find("Data_Wu").GetComponent<Text>().fontSize = 15;
            transform.Find("Info").Find("Data_Shang").GetComponent<Text>().fontSize = 15;
            transform.Find("Info").Find("Data_Yi").GetComponent<Text>().fontSize = 15;
            transform.Find("Info").Find("Data_JM").GetComponent<Text>().fontSize = 15;
            transform.Find("Info").Find("Data_body").GetComponent<Text>().fontSize = 15;
            transform.Find("Info").Find("Data_XH").GetComponent<Text>().fontSize = 15;
            transform.Find("Info").Find("Data_TF").GetComponent<Text>().fontSize = 15;
            transform.Find("Info").Find("Data_XY").GetComponent<Text>().fontSize = 15;
            transform.Find("TipA").GetComponent<Text>().fontSize = 15;
        }
    }

    private void OnEnableData()
    {
        // Every field comes from the same row, which must have at least 30 entries because index
        // 29 is read later.
        Data_A = Mainload.HanMenData_ShuoMei[Mainload.MemberHanMenShuoMeiIndex_Enter][2].Split('|');
        OldNow = Mainload.HanMenData_ShuoMei[Mainload.MemberHanMenShuoMeiIndex_Enter][3];
        ShengYu = Mathf.FloorToInt(float.Parse(Mainload.HanMenData_ShuoMei[Mainload.MemberHanMenShuoMeiIndex_Enter][17])).ToString();
        SkillLv = Mainload.HanMenData_ShuoMei[Mainload.MemberHanMenShuoMeiIndex_Enter][24];
        Meili = Mainload.HanMenData_ShuoMei[Mainload.MemberHanMenShuoMeiIndex_Enter][19];
        // The "f0" format rounds to a whole number, so "7.6" shows as "8".
        Wen = float.Parse(Mainload.HanMenData_ShuoMei[Mainload.MemberHanMenShuoMeiIndex_Enter][4]).ToString("f0");
        Wu = float.Parse(Mainload.HanMenData_ShuoMei[Mainload.MemberHanMenShuoMeiIndex_Enter][5]).ToString("f0");
        Shang = float.Parse(Mainload.HanMenData_ShuoMei[Mainload.MemberHanMenShuoMeiIndex_Enter][6]).ToString("f0");
        Yi = float.Parse(Mainload.HanMenData_ShuoMei[Mainload.MemberHanMenShuoMeiIndex_Enter][7]).ToString("f0");
        JiMou = Mainload.HanMenData_ShuoMei[Mainload.MemberHanMenShuoMeiIndex_Enter][22];
        XinQing = Mainload.HanMenData_ShuoMei[Mainload.MemberHanMenShuoMeiIndex_Enter][8];
        bodyNum = Mainload.HanMenData_ShuoMei[Mainload.MemberHanMenShuoMeiIndex_Enter][20];
    }

    private void OnEnableShow()
    {
        // Replacing "@" in "@" yields Data_A[0] unchanged.
        transform.Find("Name").GetComponent<Text>().text = "@".Replace("@", Data_A[0]);
        // Data_A[4] equal to "0" shows template 1115, and any other value shows 1116.
        if (Data_A[4] == "0")
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1115][Mainload.SetData[4]];
        }
        else
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1116][Mainload.SetData[4]];
        }
        int i;
        //插入头像图片
        for (i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            Destroy(transform.Find("IconShow").GetChild(i).gameObject);
        }
        GameObject Image = Instantiate(MemberIconShow) as GameObject;
        // The portrait object is named after the record index.
        Image.name = Mainload.MemberHanMenShuoMeiIndex_Enter.ToString();
        Image.transform.GetComponent<PerLiHuiBig>().ShowID = 9;
        Image.transform.GetComponent<PerLiHuiBig>().isShowInfo = false;
        // The portrait is configured before parenting, then reset to unit scale at the parent's
        // origin.
        Image.transform.SetParent(transform.Find("IconShow"));
        Image.transform.localScale = new Vector3(1f, 1, 1);
        Image.transform.localPosition = new Vector3(0, 0, 0);
        transform.Find("Info").Find("Data_SY").GetComponent<Text>().text = AllText.Text_UIA[1061][Mainload.SetData[4]].Replace("@", ShengYu);
        transform.Find("Info").Find("Data_NL").GetComponent<Text>().text = AllText.Text_UIA[1063][Mainload.SetData[4]].Replace("@", OldNow);
        transform.Find("Info").Find("Data_body").GetComponent<Text>().text = AllText.Text_UIA[1064][Mainload.SetData[4]].Replace("@", bodyNum);
        transform.Find("Info").Find("Data_XH").GetComponent<Text>().text = AllText.Text_UIA[1065][Mainload.SetData[4]].Replace("@", AllText.Text_AllLike[int.Parse(Data_A[1])][Mainload.SetData[4]]);
        // When SetData[4] is 1, a nonzero skill or TianFu index shows only the first two
        // characters in upper case, so "abcd" becomes "AB". Those entries must have at least two
        // characters, while index 0 is shown whole.
        if (Mainload.SetData[4] == 1)
        {
            if (Data_A[6] == "0")
            {
                transform.Find("Info").Find("Data_JN").GetComponent<Text>().text = AllText.Text_UIA[1066][Mainload.SetData[4]].Replace("@", AllText.Text_AllMemberSkill[int.Parse(Data_A[6])][Mainload.SetData[4]]).Replace("$", SkillLv);
            }
            else
            {
                transform.Find("Info").Find("Data_JN").GetComponent<Text>().text = AllText.Text_UIA[1066][Mainload.SetData[4]].Replace("@", AllText.Text_AllMemberSkill[int.Parse(Data_A[6])][Mainload.SetData[4]].Substring(0, 2).ToUpper()).Replace("$", SkillLv);
            }
            if (Data_A[2] == "0")
            {
                transform.Find("Info").Find("Data_TF").GetComponent<Text>().text = AllText.Text_UIA[1067][Mainload.SetData[4]].Replace("@", AllText.Text_AllTianFu[int.Parse(Data_A[2])][Mainload.SetData[4]]).Replace("$", Data_A[3]);
            }
            else
            {
                transform.Find("Info").Find("Data_TF").GetComponent<Text>().text = AllText.Text_UIA[1067][Mainload.SetData[4]].Replace("@", AllText.Text_AllTianFu[int.Parse(Data_A[2])][Mainload.SetData[4]].Substring(0, 2).ToUpper()).Replace("$", Data_A[3]);
            }
        }
        else
        {
            transform.Find("Info").Find("Data_JN").GetComponent<Text>().text = AllText.Text_UIA[1066][Mainload.SetData[4]].Replace("@", AllText.Text_AllMemberSkill[int.Parse(Data_A[6])][Mainload.SetData[4]]).Replace("$", SkillLv);
            transform.Find("Info").Find("Data_TF").GetComponent<Text>().text = AllText.Text_UIA[1067][Mainload.SetData[4]].Replace("@", AllText.Text_AllTianFu[int.Parse(Data_A[2])][Mainload.SetData[4]]).Replace("$", Data_A[3]);
        }
        transform.Find("Info").Find("Data_Wen").GetComponent<Text>().text = AllText.Text_UIA[1068][Mainload.SetData[4]].Replace("@", Wen);
        transform.Find("Info").Find("Data_Wu").GetComponent<Text>().text = AllText.Text_UIA[1069][Mainload.SetData[4]].Replace("@", Wu);
        transform.Find("Info").Find("Data_Shang").GetComponent<Text>().text = AllText.Text_UIA[1070][Mainload.SetData[4]].Replace("@", Shang);
        transform.Find("Info").Find("Data_Yi").GetComponent<Text>().text = AllText.Text_UIA[1071][Mainload.SetData[4]].Replace("@", Yi);
        transform.Find("Info").Find("Data_ML").GetComponent<Text>().text = AllText.Text_UIA[1072][Mainload.SetData[4]].Replace("@", Meili);
        transform.Find("Info").Find("Data_XY").GetComponent<Text>().text = AllText.Text_UIA[1073][Mainload.SetData[4]].Replace("@", Data_A[7]);
        transform.Find("Info").Find("Data_XF").GetComponent<Text>().text = AllText.Text_UIA[1074][Mainload.SetData[4]].Replace("@", XinQing);
        transform.Find("Info").Find("Data_JM").GetComponent<Text>().text = AllText.Text_UIA[1075][Mainload.SetData[4]].Replace("@", JiMou);
        // Data_A[8] must parse as an int that is a valid row of Text_PinXing.
        transform.Find("Info").Find("Data_PX").GetComponent<Text>().text = AllText.Text_UIA[1076][Mainload.SetData[4]].Replace("@", AllText.Text_PinXing[int.Parse(Data_A[8])][Mainload.SetData[4]]);
        //插入刺条
        for (i = 0; i < transform.Find("AllCiTiao").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllCiTiao").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // ks counts placed entries and is shared by both loops, so formula entries continue the
        // grid after the buff entries.
        int ks = 0;
        // The literal "null" in field 29 means no entries. Otherwise the field holds '|'-separated
        // items whose part before '@' is a row index into AllBuffData and Text_AllBuff.
        if (Mainload.HanMenData_ShuoMei[Mainload.MemberHanMenShuoMeiIndex_Enter][29] != "null")
        {
            string[] bigG = Mainload.HanMenData_ShuoMei[Mainload.MemberHanMenShuoMeiIndex_Enter][29].Split('|');
            for (int si = 0; si < bigG.Length; si++)
            {
                // An entry shows only when field 3 is at least column 1 of its AllBuffData row.
                // For example, field 3 = 20 and a threshold of 18 shows the entry, while a
                // threshold of 25 skips it.
                if ((int.Parse(Mainload.HanMenData_ShuoMei[Mainload.MemberHanMenShuoMeiIndex_Enter][3])) >= int.Parse(Mainload.AllBuffData[int.Parse(bigG[si].Split('@')[0])][1]))
                {
                    GameObject Text = Instantiate(PerCiTiao) as GameObject;
                    Text.transform.Find("Text").GetComponent<Text>().text = AllText.Text_AllBuff[int.Parse(bigG[si].Split('@')[0])][Mainload.SetData[4]];
                    Text.transform.SetParent(transform.Find("AllCiTiao").Find("Viewport").Find("Content"));
                    Text.transform.localScale = new Vector3(1, 1, 1);
                    // Even ks goes in the left column (x = -95) and odd ks in the right (x = 95),
                    // and rows step down 30 from -20. For example, ks = 3 gives x 95, y -50.
                    Text.transform.localPosition = new Vector3(-95 + 190 * (ks % 2), -20 - 30 * Mathf.FloorToInt((float)ks / 2), 0);
                    ks += 1;
                }
            }
        }
        // Every returned string becomes one more entry. Most arguments are the cached fields
        // re-parsed as numbers, so each must be numeric text.
        List<string> minS = FormulaData.GetShuXingCiTiao(int.Parse(OldNow), float.Parse(Wen), float.Parse(Wu), float.Parse(Shang), float.Parse(Yi), float.Parse(JiMou), float.Parse(Meili), float.Parse(Data_A[7]), float.Parse(ShengYu), float.Parse(Data_A[5]), int.Parse(Data_A[2]), int.Parse(Data_A[3]), 0);
        for (int tt = 0; tt < minS.Count; tt++)
        {
            GameObject Text = Instantiate(PerCiTiao) as GameObject;
            Text.transform.Find("Text").GetComponent<Text>().text = minS[tt];
            Text.transform.SetParent(transform.Find("AllCiTiao").Find("Viewport").Find("Content"));
            Text.transform.localScale = new Vector3(1, 1, 1);
            Text.transform.localPosition = new Vector3(-95 + 190 * (ks % 2), -20 - 30 * Mathf.FloorToInt((float)ks / 2), 0);
            ks += 1;
        }
        // Content height is 30 plus 30 per started row. ks = 5 gives 30 + 30*3 = 120, and ks = 0
        // leaves 30.
        transform.Find("AllCiTiao").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 30 + 30 * Mathf.CeilToInt((float)ks / 2));
    }
}
