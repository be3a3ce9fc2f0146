using System.Collections.Generic;
using UnityEngine;

public partial class Mainload : MonoBehaviour
{
    /// <summary>
    /// The reference data: the tables (Mainload.Tables.cs), the game's fixed numbers and the id
    /// lists that the code draws from. Plain values: the real figures are not known.
    /// </summary>
    public static void InitAllData()
    {
        InitAllTables();

        //版本
        Vision_now = "1.0";
        GongGaoID = "1";

        //数值
        UIScal = 1f;
        ButtonLongDownCD = 10;
        RenNumYaoyiPerAdd = 10;
        YuanbaoToCoins = 1000;
        BuildLvMax = 10;
        TeacherAddData = 10f;
        MaxAddPerM_XueYuan = 1f;
        PerTradeAddPropNum = 10;
        GongZiPerAdd = 10;
        PerCoinsJieDai = 1000;
        HealthWarnNum = 20;
        TaxPerRen = 1;
        ChengHaoLvNum = 10;
        TaskOrderShowNum = 5;
        JunNumMax_FanWang = 10000;
        FeiWoMax = 10;
        TimeForUpdateLuRenIncity = 60;
        AllTimeUpDateLuRen = 60;
        YearsMemberCiCun = 80;
        AllHorseShowNum = 5;

        // Age bands: child below [0], grown from [1], old from [2].
        OldFenjie = new List<int> { 6, 16, 50 };
        // [0] last age for a child, [1] most children.
        OldShengYu = new List<int> { 45, 6 };
        TiliCost = new List<int> { 10, 10 };
        MemberQShowNum = new List<int> { 5, 5 };
        ChaGuanCost = new List<int> { 100, 500, 1000 };
        JunMax_ForWuGuan = new List<int> { 1000, 2000, 3000, 5000, 8000, 10000 };

        //分辨率: width, height
        AllFenBData = new List<List<int>>
        {
            new List<int> { 1920, 1080 },
            new List<int> { 1600, 900 },
            new List<int> { 1280, 720 }
        };

        // Portrait parts of each kind of person (Create_LiHuiID): how many of each of four parts.
        AllLookNum = new List<List<int>>();
        for (int i = 0; i < 5; i++)
        {
            AllLookNum.Add(new List<int> { 2, 2, 2, 2 });
        }

        // Counties of each city where a local clan can rise.
        ShijiaOutXianPoint = new List<List<int>>();
        AllCityAdd_YouLi = new List<List<float>>();
        for (int i = 0; i < 12; i++)
        {
            ShijiaOutXianPoint.Add(new List<int> { 0, 1, 2, 3 });
            AllCityAdd_YouLi.Add(new List<float> { 1f, 1f, 1f, 1f });
        }

        TaxData_FanWang = new List<List<int>>();
        for (int i = 0; i < 10; i++)
        {
            TaxData_FanWang.Add(new List<int> { i, 100 });
        }

        // Goods of each class, by AllPropdata column 1.
        PropIndexAllClass = new List<List<int>>();
        for (int i = 0; i < 23; i++)
        {
            PropIndexAllClass.Add(new List<int>());
        }
        for (int i = 0; i < AllPropdata.Count; i++)
        {
            PropIndexAllClass[int.Parse(AllPropdata[i][1])].Add(i);
        }

        //道具分类
        PropIDFuFood = new List<int> { 1, 24, 47 };
        PropIDForHanMen = new List<int> { 2, 25 };
        PropIDForShijia = new List<int> { 3, 26 };
        PropIDForFuZhou = new List<int> { 4, 27 };
        PropIDForDanYao = new List<int> { 5, 28 };
        PropIDForBaoWu = new List<int> { 6, 29 };
        PropIDLiangCao = new List<int> { 7, 30 };
        Prop_FeiXuHave = new List<int> { 8, 31 };
        PropID_JiHui = new List<int> { 9, 32 };
        Buff_SuanMing = new List<int> { 1, 2 };

        //事件
        CanAddMementEventID = new List<int> { 1, 2 };
        CanTanHeEventID = new List<string> { "1|0", "2|0" };

        //建筑形状
        BuildIDAutoShape = new List<string> { "138" };
        BuildIDOneShape = new List<string> { "0" };
        BuildIDSelectShang = new List<string> { "9" };
        BuildIDCanDieJiaShang = new List<string> { "10" };
        BuildIDCanDieJiaXia = new List<string> { "11" };
        BuildIDBianYuan = new List<string> { "138" };
    }
}
