/*
 * Shows the king's city surname, member count, relax value and march info on the left UI. Each
 * value is compared with its last cached copy every FixedUpdate, and a label is rewritten only on
 * change.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeftUI_KingCityData : MonoBehaviour
{
    private string King_XingShi_Last;
    private int MemberNum_Last;
    
    private string JinJun_Last;
    private string RelaxNum_last;

    private void Start() 
    {
        transform.Find("InfoBT").GetComponent<Button>().onClick.AddListener(InfoBT);
        transform.Find("KingBT").GetComponent<Button>().onClick.AddListener(KingBT);

        initData();
        initShow();
    }

    //数据初始化
    private void initData(){
        // The starting values are ones the live data is not expected to match, so the first
        // updateShow fills every label.
        King_XingShi_Last = "null";
        MemberNum_Last = -1;

        JinJun_Last = "-1";
        MemberNum_Last = -1;
        RelaxNum_last = "-1";
    }

    //基础数据
    private void initShow(){
        transform.Find("InfoBT").Find("Text").GetComponent<Text>().text =  AllText.Text_UIA[1378][Mainload.SetData[4]];
        transform.Find("KingBT").Find("Text").GetComponent<Text>().text =  AllText.Text_UIA[53][Mainload.SetData[4]];
    }

    //持续数据变更
    private void FixedUpdate() {
        updateShow();
    }
    private void updateShow(){
        //国王姓氏
        if(King_XingShi_Last != Mainload.ShiJia_king[0]){
            King_XingShi_Last = Mainload.ShiJia_king[0];
            transform.Find("DataA").Find("Num").GetComponent<Text>().text = AllText.Text_UIA[105][Mainload.SetData[4]].Replace("@",Mainload.ShiJia_king[0]);
        }
        //成员人数
        if(MemberNum_Last != Mainload.Member_King.Count + Mainload.Member_King_qu.Count){
            MemberNum_Last = Mainload.Member_King.Count + Mainload.Member_King_qu.Count;
            transform.Find("DataB").Find("Num").GetComponent<Text>().text = AllText.Text_UIA[1187][Mainload.SetData[4]].Replace("@",MemberNum_Last.ToString());
        }
        //国王宽裕度
        if(RelaxNum_last != Mainload.ShiJia_king[2]){
            RelaxNum_last = Mainload.ShiJia_king[2];
            // Shown with one decimal, e.g. "3.14159" becomes "3.1".
            transform.Find("DataC").Find("Num").GetComponent<Text>().text = AllText.Text_UIA[60][Mainload.SetData[4]].Replace("@",float.Parse(Mainload.ShiJia_king[2]).ToString("f1"));
        }
        //进军信息
        if(JinJun_Last != Mainload.KingCityData_now[0]){
            JinJun_Last = Mainload.KingCityData_now[0];
            // Only the part of KingCityData_now[0] before the first '|' is shown.
            transform.Find("DataD").Find("Num").GetComponent<Text>().text = AllText.Text_UIA[107][Mainload.SetData[4]].Replace("@",Mainload.KingCityData_now[0].Split('|')[0]);
        }
    }

    //按钮
    private void KingBT(){
        Mainload.isKingMemberPanelOpen = true;
    }
    private void InfoBT(){
        Mainload.isKingCityDataPanelOpen = true;
    }
}
