/*
 * Shows a list row for one family, chosen by the GameObject name: "-2" and "-1" are special rows,
 * and any other name is an index into Mainload.ShiJia_Now. Start wires the click, then runs
 * initSize, initData and initShow in that order, since initShow prints the RealxNum that initData
 * computes. ShowID names the screen hosting the row. It decides which number initData reads, which
 * Text_UIA template initShow uses and which ancestor ClickBT calls. Those ancestors are reached by
 * fixed counts of transform.parent, so the row must sit at the depth its ShowID expects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class PerShijiaBT : MonoBehaviour {
    public int ShowID; // 0=成员132Act_MemberOtherOrQuF 1=成员132Act_MemberOtherOrQuE（编辑家臣 ）2=县城House7 3=成员通缉 4成员查看他们73Act_MemberOtherOrQu 5王管事住宅王城2 6景城4负责人13 7景城4负责人15 8成员淮淼求娶域外人 9成员淮淼妾4 10成员王家帮管家 11成员王家帮下人 12成员淮森草原管家 13成员淮森草原下人 14成员淮淼求娶景城人
    /// <summary>
    /// Value printed in the Relax label. It stays 0 when initData finds no source, as for ShowID 10
    /// to 13, for a row named "-1" and when no key matches.
    /// </summary>
    private float RealxNum;

    // Use this for initialization
    void Start () {
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);
        initSize();
        initData();
        initShow();
    }

    private void initSize()
    {
        // SetData[4] also selects the column in every AllText lookup. Column 0 gets size 18 for
        // all three labels; every other column gets 16.
        if(Mainload.SetData[4]==0){
            transform.Find("Name").GetComponent<Text>().fontSize=18;
            transform.Find("Lv").GetComponent<Text>().fontSize=18;
            transform.Find("Relax").GetComponent<Text>().fontSize=18;
        }else{
              transform.Find("Name").GetComponent<Text>().fontSize=16;
            transform.Find("Lv").GetComponent<Text>().fontSize=16;
            transform.Find("Relax").GetComponent<Text>().fontSize=16;
        }
    }

    private void initData()
    {
        
        if (ShowID == 0 || ShowID == 1 || ShowID == 4)
        {
            if (name == "-2")
            {
                if (Mainload.ShiJia_king[5] != "null")
                {
                    string[] L_1 = Mainload.ShiJia_king[5].Split('|');
                    for (int i = 0; i < L_1.Length; i++)
                    {
                        if (L_1[i].Split('@')[0] == Mainload.ShijiaIndex_click.ToString())
                        {
                            RealxNum = float.Parse(L_1[i].Split('@')[1]);
                            break;
                        }
                    }
                }
            }else{
                // A name of "-1" fails this test and reads nothing. Non-negative names scan field
                // 8 of their own ShiJia_Now entry in the same key@value form.
                if(int.Parse(name)>=0){
                    if(Mainload.ShiJia_Now[int.Parse(name)][8]!="null"){
                        string[] L_2=Mainload.ShiJia_Now[int.Parse(name)][8].Split('|');
                        for (int i = 0; i < L_2.Length; i++)
                        {
                             if (L_2[i].Split('@')[0] == Mainload.ShijiaIndex_click.ToString())
                        {
                            RealxNum = float.Parse(L_2[i].Split('@')[1]);
                            break;
                        }
                        }
                    }
                }
            }
           
        }else if(ShowID==2||ShowID==3||ShowID==5||ShowID==6||ShowID==7||ShowID==8||ShowID==9||ShowID==14){
            // These screens read one plain number instead: ShiJia_king[2] for "-2", or field 3 of
            // the entry otherwise. ShowID 10 to 13 match neither branch above.
            if (name == "-2")
            {
               
                RealxNum = float.Parse(Mainload.ShiJia_king[2]);

            }
            else
            {
                if (int.Parse(name) >= 0)
                {
                    RealxNum = float.Parse(Mainload.ShiJia_Now[int.Parse(name)][3]);
                }
            }
        }
    
    }

    private void initShow()
    {
        // "-2" gets an orange colour tag and its level from ShiJia_king[1]. "-1" takes its level
        // from FamilyData[2] and hides Relax. Other rows use field 2 of their entry.
        if (name == "-2")
        {
            transform.Find("Name").GetComponent<Text>().text = "<color=#FF5A00ff>" + FormulaData.GetShijiaName(int.Parse(name), false) + "</color>";
            transform.Find("Lv").GetComponent<Text>().text = AllText.Text_UIA[106][Mainload.SetData[4]].Replace("@", Mainload.ShiJia_king[1]);

        }
        else if (name == "-1")
        {
            transform.Find("Name").GetComponent<Text>().text =  FormulaData.GetShijiaName(int.Parse(name), false);
            transform.Find("Lv").GetComponent<Text>().text = AllText.Text_UIA[28][Mainload.SetData[4]].Replace("@", Mainload.FamilyData[2]);
            transform.Find("Relax").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("Name").GetComponent<Text>().text =  FormulaData.GetShijiaName(int.Parse(name), false);
            transform.Find("Lv").GetComponent<Text>().text = AllText.Text_UIA[28][Mainload.SetData[4]].Replace("@", Mainload.ShiJia_Now[int.Parse(name)][2]);
        }
        // Each template's "@" receives the value. ShowID 0, 1 and 4 print RealxNum to one decimal
        // with template 946; 2, 3, 5, 8, 9 and 14 do the same with template 60.
        if (ShowID == 0 || ShowID == 1 || ShowID == 4)
        {
            transform.Find("Relax").GetComponent<Text>().text = AllText.Text_UIA[946][Mainload.SetData[4]].Replace("@", RealxNum.ToString("f1"));

        }else if(ShowID==2||ShowID==3||ShowID==5||ShowID==8||ShowID==9||ShowID==14){
            transform.Find("Relax").GetComponent<Text>().text = AllText.Text_UIA[60][Mainload.SetData[4]].Replace("@", RealxNum.ToString("f1"));
        }
        else if (ShowID == 6)
        {
            //$在城邑担任负责人 "
            if (Mainload.Guan_JingCheng[0][6].Split('|')[0] == "-1")
            {
                // When the first '|' field of Guan_JingCheng[0][6] is "-1", ShowID 6 prints
                // RealxNum with no decimals using template 60. Otherwise it shows the keyed
                // ShiJia_king[5] value with template 1706.
                transform.Find("Relax").GetComponent<Text>().text = AllText.Text_UIA[60][Mainload.SetData[4]].Replace("@", RealxNum.ToString("f0"));
            }
            else
            {
                float Num = 0;

                string[] Array1 = Mainload.ShiJia_king[5].Split('|');
                for (int i = 0; i < Array1.Length; i++)
                {
                    if (Array1[i].Split('@')[0] == name)
                    {
                        Num = float.Parse(Array1[i].Split('@')[1]);
                        break;
                    }
                }
                transform.Find("Relax").GetComponent<Text>().text = AllText.Text_UIA[1706][Mainload.SetData[4]].Replace("@", Num.ToString("f0"));
            }
            
        }
        else if (ShowID == 7)
        {
            
            // ShowID 7 replaces the level text with template 1573, filled from the first '|' field
            // of field 11. Its Relax text follows the same rule as ShowID 6.
            transform.Find("Lv").GetComponent<Text>().text = AllText.Text_UIA[1573][Mainload.SetData[4]].Replace("@", Mainload.ShiJia_Now[int.Parse(name)][11].Split('|')[0]);
            if (Mainload.Guan_JingCheng[0][6].Split('|')[0] == "-1")
            {
                transform.Find("Relax").GetComponent<Text>().text = AllText.Text_UIA[60][Mainload.SetData[4]].Replace("@", RealxNum.ToString("f0"));
            }
            else
            {
                float Num = 0;

                string[] Array1 = Mainload.ShiJia_king[5].Split('|');
                for (int i = 0; i < Array1.Length; i++)
                {
                    if (Array1[i].Split('@')[0] == name)
                    {
                        Num = float.Parse(Array1[i].Split('@')[1]);
                        break;
                    }
                }
                transform.Find("Relax").GetComponent<Text>().text = AllText.Text_UIA[1706][Mainload.SetData[4]].Replace("@", Num.ToString("f0"));
            }
            // Relax moves to x = 50 in its parent for ShowID 7, 10 and 12, the screens whose Lv
            // comes from template 1573.
            transform.Find("Relax").transform.localPosition=new Vector3(50,0,0);
        }
        else if (ShowID == 10||ShowID==12)
        {
            
            // ShowID 10 and 12 show the same Lv and keyed value as ShowID 7, but skip the
            // Guan_JingCheng check.
            transform.Find("Lv").GetComponent<Text>().text = AllText.Text_UIA[1573][Mainload.SetData[4]].Replace("@", Mainload.ShiJia_Now[int.Parse(name)][11].Split('|')[0]);
            float Num = 0;

                string[] Array1 = Mainload.ShiJia_king[5].Split('|');
                for (int i = 0; i < Array1.Length; i++)
                {
                    if (Array1[i].Split('@')[0] == name)
                    {
                        Num = float.Parse(Array1[i].Split('@')[1]);
                        break;
                    }
                }
                transform.Find("Relax").GetComponent<Text>().text = AllText.Text_UIA[1706][Mainload.SetData[4]].Replace("@", Num.ToString("f0"));
                transform.Find("Relax").transform.localPosition=new Vector3(50,0,0);

        }else if(ShowID==11){
            // ShowID 11 and 13 keep the Lv set above and show only the keyed ShiJia_king[5] value.
            float Num = 0;

                string[] Array1 = Mainload.ShiJia_king[5].Split('|');
                for (int i = 0; i < Array1.Length; i++)
                {
                    if (Array1[i].Split('@')[0] == name)
                    {
                        Num = float.Parse(Array1[i].Split('@')[1]);
                        break;
                    }
                }
                transform.Find("Relax").GetComponent<Text>().text = AllText.Text_UIA[1706][Mainload.SetData[4]].Replace("@", Num.ToString("f0"));
                
        }
        else if (ShowID == 13)
        {
            float Num = 0;

            string[] Array1 = Mainload.ShiJia_king[5].Split('|');
            for (int i = 0; i < Array1.Length; i++)
            {
                if (Array1[i].Split('@')[0] == name)
                {
                    Num = float.Parse(Array1[i].Split('@')[1]);
                    break;
                }
            }
            transform.Find("Relax").GetComponent<Text>().text = AllText.Text_UIA[1706][Mainload.SetData[4]].Replace("@",Num.ToString("f0"));

        }
        
    }

	void ClickBT () {
        // "-2" rows cannot be selected; clicking one queues tip 278 in Tip_Show and calls no
        // panel.
        if (name != "-2")
        {
            // Each branch passes the parsed name to a handler on an ancestor four levels up,
            // unless noted. ShowID 10 and 11 call the same Act_MemberHD_BN method, and 12 and 13
            // the same Act_MemberHZPanelK method, so the call itself does not tell them apart.
            if (ShowID == 0)
            {
                //关系成员界面
                transform.parent.parent.parent.parent.GetComponent<Act_MemberOtherOrQuF>().SelectShijia(int.Parse(name));
            }
            else if (ShowID == 1)
            {
                //编辑农家界面
                Mainload.ShijiaIndex_click = int.Parse(name);
                // ShowID 1 stores the choice in the global ShijiaIndex_click, which initData of
                // ShowID 0, 1 and 4 rows reads. It then hides the ancestor five levels up.
                transform.parent.parent.parent.parent.parent.gameObject.SetActive(false);

            }
            else if (ShowID == 2)
            {
                //县城叔娩
                transform.parent.parent.parent.parent.GetComponent<CityXianNoShouPanelC>().SelectBT(int.Parse(name));
            }

            else if (ShowID == 3)
            {
                //成员东宫
                transform.parent.parent.parent.parent.GetComponent<Act_MemberHZ_BB>().SelectBT(int.Parse(name));
            }

            else if (ShowID == 4)
            {
                //点击成员或者曲
                transform.parent.parent.parent.parent.parent.parent.Find("PanelL").GetComponent<ShiJiaPanelL>().Show_ID = 2;
                // ShowID 4 copies the member indices from Act_MemberOtherOrQu and the Baifang
                // fields from PanelA into PanelL, along with Show_ID 2 and this row's index. Only
                // after that does it show PanelL and hide PerMemberShijiaQuPanel and the list.
                transform.parent.parent.parent.parent.parent.parent.Find("PanelL").GetComponent<ShiJiaPanelL>().ShijiaIndexA = transform.parent.parent.parent.parent.parent.GetComponent<Act_MemberOtherOrQu>().ShijiaIndexA;
                transform.parent.parent.parent.parent.parent.parent.Find("PanelL").GetComponent<ShiJiaPanelL>().MemberiNdexA = transform.parent.parent.parent.parent.parent.GetComponent<Act_MemberOtherOrQu>().MemberIndexA;
                transform.parent.parent.parent.parent.parent.parent.Find("PanelL").GetComponent<ShiJiaPanelL>().MemberClassBaifang = transform.parent.parent.parent.parent.parent.parent.Find("PanelA").GetComponent<ShiJiaPanelA>().MemberClass_Baifang;
                transform.parent.parent.parent.parent.parent.parent.Find("PanelL").GetComponent<ShiJiaPanelL>().MemberIndexBaifang = transform.parent.parent.parent.parent.parent.parent.Find("PanelA").GetComponent<ShiJiaPanelA>().MemberIndex_Baifang;

                transform.parent.parent.parent.parent.parent.parent.Find("PanelL").GetComponent<ShiJiaPanelL>().ShijiaIndexC = int.Parse(name);
                transform.parent.parent.parent.parent.parent.parent.Find("PanelL").gameObject.SetActive(true);
                transform.parent.parent.parent.parent.parent.parent.Find("PerMemberShijiaQuPanel").gameObject.SetActive(false);
                transform.parent.parent.parent.parent.parent.gameObject.SetActive(false);


            }

            else if (ShowID == 5)
            {
                //王管事
                transform.parent.parent.parent.parent.GetComponent<WangGPanelD>().SelectShijiaBT(int.Parse(name));
            }
            else if (ShowID == 6 || ShowID == 7)
            {
                //王城负责人
                transform.parent.parent.parent.parent.GetComponent<KingCityDataPanelW>().Shijia_Select(int.Parse(name));
            }else if(ShowID==8){
                //成员淮淼求娶
                transform.parent.parent.parent.parent.GetComponent<Act_MemberHDQiuCiHun>().ShijiaSelect(int.Parse(name));
            }else if(ShowID==9){
                //成员淮淼B刺许
                transform.parent.parent.parent.parent.GetComponent<Act_MemberHD_BCiHun>().ShijiaSelect(int.Parse(name));
            } else if (ShowID == 10)
            {
                //成员王家帮管家
                transform.parent.parent.parent.parent.GetComponent<Act_MemberHD_BN>().Shijia_Select(int.Parse(name));
            }
            else if (ShowID == 11)
            {
                //成员王家帮下人
                transform.parent.parent.parent.parent.GetComponent<Act_MemberHD_BN>().Shijia_Select(int.Parse(name));
            }
            else if (ShowID == 12)
            {
                //成员淮森草原管家
                transform.parent.parent.parent.parent.GetComponent<Act_MemberHZPanelK>().Shijia_Select(int.Parse(name));
            }
            else if (ShowID == 13)
            {
                //成员淮森草原下人
                transform.parent.parent.parent.parent.GetComponent<Act_MemberHZPanelK>().Shijia_Select(int.Parse(name));
            }else if(ShowID==14){
                //成员淮淼求娶
                transform.parent.parent.parent.parent.GetComponent<Act_MemberHZPanelL>().ShijiaSelect(int.Parse(name));
            }

          
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[278][Mainload.SetData[4]] });
        }
	}
}
