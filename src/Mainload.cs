/*
 * Holds the game's shared state as static fields of the partial Mainload MonoBehaviour, and starts
 * the game when the component's Start runs. Because the fields are static, one copy belongs to the
 * type rather than to any GameObject. Other classes can read or write it as Mainload.Name, and it
 * keeps its value when scenes change. No field is initialized here: lists and strings start as
 * null, numbers as 0, flags as false and vectors as Vector3.zero, so each list must be created
 * before its Count or indexer is used. Start applies culture and frame-rate settings in AppSet,
 * then calls LoadData, ResetGame.initData and SetFenBian in that order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Globalization;
using Steamworks;
using DG.Tweening;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

public partial class Mainload : MonoBehaviour
{
    public static bool isSteamSDKInit;//是否初始化了steam sdk

    /// <summary>
    /// Starts false. As a static flag it keeps the last value written across scene loads, so
    /// reloading a scene does not put it back to false.
    /// </summary>
    public static bool isCreatSceneFinish;

    public static int TimeForUpdateLuRenIncity;
    /// <summary>
    /// Null until a list is assigned, so calling Count, Add or Contains on it before then throws a
    /// NullReferenceException.
    /// </summary>
    public static List<string> RefuseRenMingData;
    public static string ShopIDIsSellChange;

    /// <summary>
    /// Read as FindProp_FeiXu[i][j]. The inner lists are separate objects and may differ in length,
    /// so each inner Count bounds its own second index.
    /// </summary>
    public static List<List<int>> FindProp_FeiXu;

    public static string KingClick;//点击国君图标进入选取界面

    public static List<string> KingMemberID_OutBuild;

    public static List<List<int>> PropIndexAllClass;

    public static List<List<string>> HanMenData_ShuoMei;

    public static string ShopIDIsHaveChange;

    public static int GuideOrderNei_Now;

    public static bool isSaveFinish;//是否保存结束

    /// <summary>
    /// UIScal and UIScaler further down are two distinct floats. Writing one leaves the other
    /// unchanged, and both read 0 until set.
    /// </summary>
    public static float UIScal;

    public static bool isFengdiDataChange;

    public static bool isCanExit_FastKey;

    public static int PreOrderIndex;//序列索引

    public static bool isFirstGame;//是否第一局游戏

    public static bool isAutoJiaoZuThisNongZ;

    public static string ShopIDBuildPlan;

    public static int BuildLanID_now;//当前建造id
    /// <summary>
    /// A separate int from BuildLanID_now, not a reference to it, so assigning one does not update
    /// the other. Both start at 0, and a 0 read from either cannot by itself be told apart from a
    /// value that was never written.
    /// </summary>
    public static int BuildLanID_now_temp;//当前建造id

    public static List<float> LastNonghuNum_Open;

    public static int TiliCostIndex;

    /// <summary>
    /// The five BuildInto tables share the same shape but are separate objects once created, so a
    /// row added to BuildInto_h does not appear in BuildInto_z, BuildInto_m, BuildInto_s or
    /// BuildInto_c.
    /// </summary>
    public static List<List<string>> BuildInto_h;//当前建筑信息
    public static List<List<string>> BuildInto_z;//当前建筑信息
    public static List<List<string>> BuildInto_m;//当前建筑信息
    public static List<List<string>> BuildInto_s;//当前建筑信息
    public static List<List<string>> BuildInto_c;//当前建筑信息
    public static List<List<string>> BuildData_Delete_Temp;

    public static string CunDangIndex_now;//当前选中的存档索引

    public static List<string> EventTipData_Click;

    public static bool isEventTipRemove;//是否删除事件提示脚本

    public static string TaskData_Click;

    public static string TaskJiShi_Click;

    public static bool ThisCity_PropPrice;

    public static string MemberID_Select;

    /// <summary>
    /// Starts at 0, which is also the first valid list position, so a default value and a real
    /// first index look the same.
    /// </summary>
    public static int TempMemberIndex_now;

    public static List<string> QMemberID_Remove;
    public static List<string> QMemberID_Change;

    public static List<string> HanMenMemberData_Click;

    public static List<string> MemQShiJiaCanShow_Now;

    public static int PLNQCanShowNow;

    public static string Workdata_Click;//点击选中的工作ID
    public static int EventIDMinJu_Click;//点击选中的民聚事件ID

    public static string FinishworkShiliID;//工作完成领地ID

    public static List<int> KeJuTop;
    public static bool isTingZhan;
    public static string BuildCityClass;
    public static string BuildCityClass_temp;
    public static List<string> NewCreateShijia;
    public static List<string> NewCreateNongZ;

    public static bool isCanBuildChongdieFast;

    public static bool isChongDie_DragBuildID;

    public static bool isBianYuan_DragBuildID;

    public static bool isDragBuiltNow;//拖动建筑菜单中的建筑

    public static bool isFastBuild;//快速建造模式

    public static string isPoisID_Gu;

    public static string BuildMemberChangeForShow;

    public static bool isKuaiToSceneInit;

    public static bool isCanMoveCamera;//摄像机镜头跟随

    public static bool isBuildTipShow;

    public static string GEventID_Click;//点击的全局事件ID

    public static int WarEventIndex_Click;//点击的地块战争事件ID

    public static string City_XianIndex_Click;

    public static List<int> MainUITipShow_Enter;//UI 提示进入

    public static Vector3 MainUITipShowPosi_Enter;

    public static string BackPanelName;//待转换面板名称

    public static float UIScaler;//UI缩放比例

    public static int ChaoLuPosi_click;

    public static string MemberOtherData_click;//点击角色个人条目数据

    /// <summary>
    /// These click index fields all start at 0, the first valid position of any list. An unset
    /// field therefore cannot be distinguished from a click on the first entry by the value alone,
    /// and a stale value from an earlier click stays until overwritten.
    /// </summary>
    public static int MemberIndex_click;//点击的角色条目

    public static int MemberIndex_clickB;//点击的角色条目

    public static int MemberClassID_Click;//点击的角色条目

    public static int BuildIndex_click;//点击的领地条目

    public static int DiXingIndex_click;//点击的地形条目

    public static int FengdiIndex_click;//点击的封地ID

    public static string PropData_Enter;

    public static string HorseData_Enter;

    public static int BuildClassID_Enter;

    public static int ShijiaIndex_Enter;

    public static int MemberCiIndex_Enter;

    public static int MenkeIndex_Enter;

    public static int MenkeIndex_Click;

    public static string DoctorIndex_Enter;

    public static string ZhuangTouData_Enter;

    public static int MemberNowIndex_Enter;

    public static int MemberQuIndex_Enter;

    public static int MemberQingLouIndex_Enter;

    public static int MemberHanMenIndex_Enter;

    public static int MemberHanMenShuoMeiIndex_Enter;

    public static string MemberShijiaIndex_Enter;

    public static string MemberShijiaQuIndex_Enter;

    public static List<string> HenMenDataCity_Enter;

    public static int MemberKingIndex_Enter;

    public static int MemberKingQuIndex_Enter;

    public static int FengdiLawId_Enter;

    public static int XiQuID_Enter;

    public static int FeiWoNum_Enter;

    public static int TaskOderIndex_Click;

    public static int TaskOderIndex_Enter;

    /// <summary>
    /// Each panel position is its own Vector3, a struct. Copying one into a local variable copies
    /// the value, so changing the local's x, y or z leaves the stored position as it was. Every
    /// position reads (0, 0, 0) until assigned.
    /// </summary>
    public static Vector3 ShiFeiTipPosi;

    public static Vector3 BuildInfoPanelPosi;

    public static Vector3 ShijiaInfoPanelPosi;

    public static Vector3 PropInfoPanelPosi;//物品信息出现位置
    public static Vector3 HorseInfoPanelPosi;//坐骑信息出现位置

    public static Vector3 MemberCiInfoPanelPosi;//祠堂人物个人信息出现位置

    public static Vector3 MenkeInfoPanelPosi;//门客个人信息出现位置
    public static Vector3 MemberNowInfoPanelPosi;//当前人员个人信息出现位置
    public static Vector3 MemberHanMenInfoPanelPosi;

    public static Vector3 MemberHanMenShuoMeiInfoPanelPosi;

    public static Vector3 ZhuangTouInfoPanelPosi;//庄头条目个人信息出现位置
    public static Vector3 DoctorInfoPanelPosi;//医生条目个人信息出现位置
    public static Vector3 XiQUInfoPanelPosi;

    public static Vector3 MemberQuInfoPanelPosi;

    public static Vector3 MemberQingLouInfoPanelPosi;

    public static Vector3 MemberShijiaInfoPanelPosi;

    public static Vector3 MemberShijiaQuInfoPanelPosi;

    public static Vector3 HanMenInfoPanelPosi;

    public static Vector3 MemberKingInfoPanelPosi;

    public static Vector3 MemberKingQuInfoPanelPosi;

    public static Vector3 FengdiLawInfoPanelPosi;

    /// <summary>
    /// Stored as an int. A product such as 30000 * 100000 equals 3,000,000,000, which is past the
    /// 2,147,483,647 limit, so in unchecked C# it wraps to -1,294,967,296.
    /// </summary>
    public static int YuanbaoToCoins;//元宝兑换铜钱

    public static int AddBuildNum_Now;//当前领地可添加领地数量

    public static bool isNoBuild;//不可添加领地
    
    public static bool isMoveBuild;//允许移动领地

    public static bool isBuildMode;//是否是建造模式

    public static bool isBuildEdit;//建造模式

    public static bool isShiFeiMode;

    public static string EditBuildShiliID;//建造模式索引ID

    public static string BuildPosiID_Drag;//建造模式索引ID

    public static string BuildPosiID_Now;//建造模式目前选中索引ID

    public static string BuildDirID_CreatSelect;//当前建造方向id选择

    public static string BuildID_Creatselect;//当前建造物ID

    public static string BuildID_CreatNow;//当前拖住的领地id

    public static string BuildPosiID_CreatNow;//当前选中领地拖住的位置方向索引id

    public static int MemberDataInfoShowID;//当前人物数据展现方式

    public static Vector3 MemberDataInfoPanelPosi;//人物个人信息出现位置

    public static int CiTiaoID_Enter;

    public static Vector3 CiTiaoPosi_Enter;

    public static int GuanID_Enter;//关的id

    public static Vector3 GuanTipPointPosi_Enter;//关提示位置

    public static float YiShu_AutoZhiZe_Temp;

    public static int FudiIndex_ToBuy;//封地购买

    public static int ShijiaIndex_click;

    public static int ShijiaIndex_clickB;

    public static int WangGIndex_click;//点击的王国菜单

    public static bool isBuyShop;

    public static bool isNoOpenSceneBT;

    public static bool isShowPanel;//二级菜单展开

    public static bool isTimeGoDay;

    public static bool isFastDeleteBuild;//快速拆除模式

    public static int CityID_AutoGetMoney;//自动获得收入领地ID

    public static string LaoDaoChaiID;

    //面板相关：******************************

    public static bool isShopPanelOpen;

    /// <summary>
    /// The PanelOpen flags from here on are independent static bools, all false at start. Setting
    /// one true does not clear any other, so several can be true at the same moment.
    /// </summary>
    public static bool isZupuPanelOpen;

    public static bool isH_ZhuZhai_PanelOpen;

    public static bool isH_PuRoom_PanelOpen;

    public static bool isH_KuFangM_PanelOpen;

    public static bool isH_HorseRoom_PanelOpen;

    public static bool isH_SiShu_PanelOpen;

    public static bool isH_CangShuGe_PanelOpen;

    public static bool isH_XiTai_PanelOpen;

    public static bool isH_Miao_PanelOpen;

    public static bool isH_CiTang_PanelOpen;

    public static bool isH_NongFang_PanelOpen;

    public static bool isH_AniamlRoom_PanelOpen;

    public static bool isH_BuildInfo_PanelOpen;

    public static bool isMapPanelOpen;

    public static bool isKunAllCunPanelOpen;

    public static bool isFengdiPanelOpen;

    public static bool isFNongZPanelOpen;
    public static bool isFNongZOtherPanelOpen;

    public static bool isShijiaPanelOpen;

    public static bool isBuildPanelOpen;

    public static bool isAllHorsePanelOpen;

    public static bool isJiaZuDataPanelOpen;

    public static bool isFKuangPanelOpen;
    public static bool isFKuangOtherPanelOpen;

    public static bool isFShanPanelOpen;

    public static bool isFHuPanelOpen;

    public static bool isFKongPanelOpen;

    public static bool isFSenPanelOpen;

    public static bool isFJunYingPanelOpen;

    public static bool isGetFudiPanelOpen;

    public static bool isZhangMuPanelOpen;

    public static bool isXianDataPanelOpen;

    public static bool isCityDataPanelOpen;

    public static bool isMemberMeetPanelOpen;

    public static bool isWarEventInfoPanelOpen;

    public static bool isEventGInfoPanelOpen;
    public static bool isEventZYGInfoPanelOpen;

    public static bool isCityXianNoShouPanelOpen;

    public static bool isGameEndPanelOpen;

    public static bool isCityXianWarPanelOpen;

    public static bool isWorkPanelOpen;

    public static bool isQMemberNowQuPanelOpen;

    public static bool isMemberHanMenPanelOpen;

    public static bool isQMemberKingPanelOpen;

    public static bool isQMemberHuRenPanelOpen;

    public static bool isGamePausePanelOpen;

    public static bool isSwichPanelOpen;

    public static bool isTradePanelOpen;

    public static bool isTaskOrderPanelOpen;

    public static bool isCityShangHuiPanelOpen;

    public static bool isTaskJiShiPanelOpen;

    public static bool isTaskInfoPanelOpen;

    public static bool isJiHuiPanelOpen;

    public static bool isEventTipInfoPanelOpen;

    public static bool isMinJuEventPanelOpen;

    public static bool isHMinJuPanelOpen;

    public static bool isCityManagePanelOpen;
    public static bool isKingCityDataPanelOpen;

    public static bool isKingPostMeetPanelOpen;

    public static bool isLanTuPanelOpen;
    public static bool isYaMenPanelOpen;

    public static bool IsManageFudiPanelOpen;

    public static bool isKingMemberPanelOpen;

    public static bool isWangGPanelOpen;

    public static bool isH_CityXueYuanPanelOpen;

    /// <summary>
    /// List&lt;string&gt; that stays null until assigned; an empty list and a null field behave
    /// differently, since only the empty one allows Count and Add.
    /// </summary>
    public static List<string> ClanMember_City;

    public static List<List<string>> HanMen_City;

    public static List<List<int>> PropSelected;

    public static List<int> SaoRao_ShiJia;

    public static List<int> Event_EatProp;

    public static List<List<int>> AchDataUpdate;

    public static bool isNeedJiaoDuiFeiwo;

    public static bool isOpenClanList;

    public static bool isClick_NullA;

    public static bool isClick_NullB;

    public static int MemberIndex_BaifangKing;
    public static int MemberClass_BaifangKing;

    public static string MemberName_SouSuo;

    public static bool isNoCoinsForFastFixBuild;

    public static int FixBuildState_Fast;

    public static List<string> NongzHaveData;

    public static List<List<string>> Event_now;

    public static List<List<string>> Tip_Show;

    public static List<List<int>> ShopData_updateTime;

    /// <summary>
    /// Three levels of lists, so one string is reached as Prop_shop_temp[a][b][c], and each level
    /// can be null or shorter than expected.
    /// </summary>
    public static List<List<List<string>>> Prop_shop_temp;
    /// <summary>
    /// One list level deeper than Prop_shop_temp: a single string needs four indexes,
    /// Horse_Shop_Temp[a][b][c][d], and every level must exist before the next index is applied.
    /// </summary>
    public static List<List<List<List<string>>>> Horse_Shop_Temp;

    /// <summary>
    /// HuaiZhang_Shop_Temp and OtherTrade_shop_Temp have the same four-level shape as
    /// Horse_Shop_Temp but are separate fields, so filling one leaves the others null.
    /// </summary>
    public static List<List<List<List<string>>>> HuaiZhang_Shop_Temp;
    public static List<List<List<List<string>>>> OtherTrade_shop_Temp;

    public static List<List<string>> Event_Tip;

    public static List<int> BuildID_IsYour_Enter;

    public static string MemberName_ZhuZhaiEnter;

    public static string MemberData_Enter;

    //***********售卖界面
    public static int TradeSR_index;

    //***********售卖界面选取数据
    public static string TradeData_now;

    /// <summary>
    /// Holds ints while TradeData_now holds a single string, so the two cannot be compared without
    /// parsing or formatting one of them.
    /// </summary>
    public static List<int> TradeData_Click;

    public static bool isUpdateScene;
    public static bool isClearNongZBuild;
    public static bool isKingCityGuanChange;
    public static bool isChangeFeiWoNongZ;

    public static List<string> NeedTuoMei_MemberIDNow;

    public static string GongGaoID_Read;

    //引导数据======

    public static bool IsPreGuideFinish;

    public static int Guide_order;

    public static List<int> Guide_Nei;

    public static List<int> SetData;

    //***********快捷键
    public static List<KeyCode> FastKey;//快捷键

    /// <summary>
    /// float elements keep about seven significant digits. For example, 16777217 stored here reads
    /// back as 16777216.
    /// </summary>
    public static List<List<float>> CityData_XueYuan_now;
    public static List<List<int>> ZhengLing_City_now;

    public static List<string> XunXing_King;

    public static List<string> ZiBei_Now;

    public static List<int> Cost_King;

    public static List<string> ZhengLing_Now;

    public static List<float> PerData;

    public static List<int> ZhiZeData_ZhangMu;

    /// <summary>
    /// VersionID and Vision_now are two separate string fields, and both are null until assigned.
    /// </summary>
    public static string VersionID;
    public static int MemberNumWillDead;

    public static List<int> CitySawSetData;

    public static List<int> SelectNumPerAct;

    public static List<List<int>> SelectNumPer_Shop;

    public static List<int> GetMoney_Month;

    public static string BuildTaoZhuangID_SelectNow;

    public static List<string> ZuZhangJueCeID_now;
    public static List<int> CityID_CanAttack;

    public static List<int> JiHuiMeet_now;
    public static string SceneID;
    public static int VisionIndex;
    public static int NuLiNum;
    public static List<int> PlayTimeRun;

    public static List<string> KingCityData_now;
    public static List<List<string>> Guan_JingCheng;
    /// <summary>
    /// Three list levels with string cells. Each element of the outer list is itself a
    /// List&lt;List&lt;string&gt;&gt;, the same shape as WangGData_now below.
    /// </summary>
    public static List<List<List<string>>> CityData_now;
    public static List<List<string>> WangGData_now;
    public static List<List<string>> ShangHui_now;

    public static List<int> IdIndex;
    public static List<List<string>> Horse_Have;
    //***********Prop Now
    public static List<List<string>> Prop_have;
    public static List<List<string>> CangShuGeData_Now;
    public static List<int> Time_now;

    //***********当前氏族
    public static List<string> FamilyData;
    public static List<string> CGNum;
    public static List<List<string>> Member_Ci;
    public static List<List<string>> Member_King;
    public static List<List<string>> Member_King_qu;
    public static List<List<string>> Member_qu;
    public static List<List<string>> Member_now;
    /// <summary>
    /// One list level more than Member_now: each element of the outer list is a table with
    /// Member_now's shape, so one extra leading index is needed to reach a row.
    /// </summary>
    public static List<List<List<string>>> Member_other;
    public static List<List<List<string>>> Member_Other_qu;
    public static List<List<string>> Member_Hanmen;
    public static List<List<List<string>>> Member_Qinglou;
    //***********门客
    public static List<List<string>> MenKe_Now;
    //***********大夫
    public static List<List<List<string>>> Doctor_now;
    public static List<string> Member_First;
    //***********庄头
    public static List<List<List<List<string>>>> ZhuangTou_now;
    //***********封地
    public static List<List<string>> Fudi_now;
    /// <summary>
    /// Fengdi_now and the Fudi_now field just above are separate two-level string tables, while the
    /// fields that follow add a third list level.
    /// </summary>
    public static List<List<string>> Fengdi_now;
    public static List<List<List<string>>> NongZ_now;
    public static List<List<List<string>>> Kuang_now;
    public static List<List<List<string>>> Shan_now;
    public static List<List<List<string>>> Hu_Now;
    public static List<List<List<string>>> Sen_Now;
    public static List<List<List<string>>> Kong_now;
    public static List<List<List<string>>> Cun_now;
    public static List<List<List<string>>> Zhen_now;
    public static List<List<List<string>>> JunYing_now;
    public static List<List<string>> ShiJia_Now;
    public static List<string> ShiJia_king;
    public static List<List<string>> Buluo_Now;
    public static List<List<string>> JieDai_now;
    /// <summary>
    /// Four list levels with string cells, so one value is Trade_Playershop[a][b][c][d]. A missing
    /// inner list at any level throws when indexed.
    /// </summary>
    public static List<List<List<List<string>>>> Trade_Playershop;

    //***********地块战争
    public static List<List<string>> WarEvent_Now;

    public static List<List<int>> ShijiaOutXianPoint;
    //***********道具价格同步
    public static List<List<string>> PropPrice_Now;
    /// <summary>
    /// Int cells, unlike TaskYanShi_Now and TaskHD_Now below, which hold strings.
    /// </summary>
    public static List<List<int>> TaskOrderData_Now;
    public static List<List<string>> TaskYanShi_Now;
    public static List<List<string>> TaskHD_Now;

    public static List<List<string>> XiQuHave_Now;

    public static string Vision_now;

    public static string GongGaoID;

    public static int AllTimeUpDateLuRen;

    /// <summary>
    /// A single float, with the same seven-digit precision as the float lists above.
    /// </summary>
    public static float MaxAddPerM_XueYuan;

    public static int JunNumMax_FanWang;
    public static int HealthWarnNum;

    public static int TaxPerRen;

    public static List<int> MemberQShowNum;

    public static int ButtonLongDownCD;

    public static float TeacherAddData;

    public static int TaskOrderShowNum;

    public static List<int> JunMax_ForWuGuan;
    public static List<int> ChaGuanCost;
    public static int NongHuNumInit;
    public static int FeiWoMax;

    public static List<int> TiliCost;
    /// <summary>
    /// Vector3 elements are structs, so MapPosiInit[i].x = 1 does not compile. The whole element
    /// must be replaced, for example MapPosiInit[i] = new Vector3(x, y, z).
    /// </summary>
    public static List<Vector3> MapPosiInit;
    public static int YearsMemberCiCun;

    public static int PerTradeAddPropNum;

    public static int RenNumYaoyiPerAdd;
    public static int GongZiPerAdd;
    public static int AllHorseShowNum;

    public static int PerCoinsJieDai;

    public static int ChengHaoLvNum;
    public static List<int> OldShengYu;
    public static List<int> OldFenjie;
    public static int BuildLvMax;

    /// <summary>
    /// Three list levels of strings, with the same nesting depth as CityData_now.
    /// </summary>
    public static List<List<List<string>>> AllShenFenData;

    public static List<List<string>> All_GongMingData;

    //***********解读天赋资料
    public static List<List<string>> AllTianFudata;

    //***********解读建筑资料
    public static List<List<string>> AllBuilddata;

    //***********解读物品资料
    public static List<List<string>> AllPropdata;

    public static List<int> PropID_JiHui;

    //***********解读书目属性
    public static List<List<string>> AllBooks;

    public static List<List<string>> All_KeJuData;

    //***********解读封地资料
    public static List<List<string>> AllFengDiData;

    public static List<List<string>> AllFanDiData;

    public static List<List<string>> All_City;

    public static List<List<string>> AllJueWeiData;

    public static List<List<string>> BuildGroupdata;

    public static List<List<string>> AllLikeData;

    public static List<List<string>> AllShijiaTeSeData;

    public static List<List<string>> AllMemberState;

    //***********解读刑法属性
    public static List<List<string>> AllXingFaData;

    public static List<List<string>> AllZeFaData;

    //***********解读学府信息
    public static List<List<string>> AllSchooldata;

    //***********解读赋税明细
    public static List<List<string>> AllTaxdata;

    public static List<List<string>> AllWuChandata;

    public static List<List<int>> AllLookNum;

    //***********解读矿产信息
    public static List<List<string>> AllKuangdata;

    public static List<List<string>> AnimalForShouLieData;

    //***********解读事件
    public static List<List<string>> AllMemberEventData;

    //***********解读技能
    public static List<List<string>> AllMemberSkilldata;

    /// <summary>
    /// The BuildID lists are List&lt;string&gt;, so Contains uses string equality, which is ordinal
    /// and case-sensitive: "A1" and "a1" count as different entries, and a null list throws on
    /// Contains.
    /// </summary>
    public static List<string> BuildIDAutoShape;

    public static List<string> BuildIDOneShape;

    public static List<string> BuildIDFastbuilt;

    public static List<string> BuildIDCanDieJiaShang;

    public static List<string> BuildIDSelectShang;

    public static List<string> BuildIDCanDieJiaXia;

    public static List<string> BuildIDBianYuan;

    public static List<List<string>> AllFengdiLawdata;

    public static List<List<string>> AllPanJunData;

    public static List<List<string>> AllBuluodata;

    //***********解读工作Data
    public static List<List<string>> AllWorkdata;

    /// <summary>
    /// Float cells in a two-level list, unlike the string tables around it.
    /// </summary>
    public static List<List<float>> AllCityAdd_YouLi;

    public static List<List<string>> AllTaskOrderData;

    public static List<List<string>> AllShiJiaEvent_Auto;

    /// <summary>
    /// CanTanHeEventID holds strings and CanAddMementEventID holds ints, so an ID taken from one
    /// must be converted before it can be looked up in the other.
    /// </summary>
    public static List<string> CanTanHeEventID;
    public static List<int> CanAddMementEventID;

    public static List<int> PropIDForHanMen;
    public static List<int> PropIDForShijia;
    public static List<int> PropIDForFuZhou;
    public static List<int> PropIDForDanYao;
    public static List<int> PropIDForBaoWu;
    public static List<int> PropIDFuFood;
    public static List<int> PropIDLiangCao;

    /// <summary>
    /// Two-level int table, indexed AllFenBData[i][j], with each inner list sized on its own.
    /// </summary>
    public static List<List<int>> AllFenBData;

    public static List<List<string>> AllJiHuidata;
    public static List<List<string>> AllEventMinJuData;
    public static List<List<string>> AllBuffData;

    public static List<int> Buff_SuanMing;

    public static List<List<string>> ShuXingCiTiao_Member;

    public static List<List<string>> AllXiQu;

    public static List<int> Prop_FeiXuHave;
    /// <summary>
    /// Two-level int list. Like every field here, it is null until assigned.
    /// </summary>
    public static List<List<int>> TaxData_FanWang;
    /// <summary>
    /// Unity calls Start once, before the first Update of this enabled component. The four calls
    /// run in sequence, so AppSet's culture and frame-rate settings are already applied when
    /// LoadData, ResetGame.initData and SetFenBian run.
    /// </summary>
    void Start()
    {
        AppSet();
        LoadData();
        ResetGame.initData();
        SetFenBian();
    }

    /// <summary>
    /// Applies process-wide defaults and returns without touching any of the static fields above.
    /// </summary>
    private void AppSet()
    {
        // Sets the culture used by threads that have not set their own. With en-US, 1.5f formats
        // as "1.5" and float.Parse("1.5") returns 1.5, whereas a culture that uses a comma as its
        // decimal separator would format the same value as "1,5".
        System.Globalization.CultureInfo.DefaultThreadCurrentCulture = new System.Globalization.CultureInfo("en-US");//设置当前线程的区域文化,使得toString()可以按标准输出
        // Requests 60 frames per second as an upper bound, not a guarantee. Unity ignores
        // targetFrameRate while vertical sync is enabled through QualitySettings.vSyncCount.
        Application.targetFrameRate = 60;
    }
}
