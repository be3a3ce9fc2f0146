using System;
using UnityEngine;

/// <summary>
/// Opens and closes the main scene's top panels by their Mainload flags. An opener only sets a
/// panel's flag and the panel only clears it as it closes; each frame this shows the panel of a
/// flag that has just turned on and hides the panel of one that has just turned off. Only a flag's
/// change moves its panel, so code that shows or hides a panel itself is left alone.
/// While one of these panels is shown, Mainload.isShowPanel is true (the clock stands).
/// </summary>
public class PanelOpenByFlag : MonoBehaviour
{
    // Each flag and the panel beside this object under the Canvas that it opens. The panel's name
    // does not always follow the flag's (isJiaZuDataPanelOpen opens JiazuDataPanel).
    private readonly (Func<bool> Flag, string PanelName)[] PanelFlags =
    {
        (() => Mainload.isShopPanelOpen, "ShopPanel"),
        (() => Mainload.isZupuPanelOpen, "ZupuPanel"),
        (() => Mainload.isH_ZhuZhai_PanelOpen, "H_ZhuZhai_Panel"),
        (() => Mainload.isH_PuRoom_PanelOpen, "H_PuRoom_Panel"),
        (() => Mainload.isH_KuFangM_PanelOpen, "H_KuFangM_Panel"),
        (() => Mainload.isH_HorseRoom_PanelOpen, "H_HorseRoom_Panel"),
        (() => Mainload.isH_SiShu_PanelOpen, "H_SiShu_Panel"),
        (() => Mainload.isH_CangShuGe_PanelOpen, "H_CangShuGe_Panel"),
        (() => Mainload.isH_XiTai_PanelOpen, "H_XiTai_Panel"),
        (() => Mainload.isH_Miao_PanelOpen, "H_Miao_Panel"),
        (() => Mainload.isH_CiTang_PanelOpen, "H_CiTang_Panel"),
        (() => Mainload.isH_NongFang_PanelOpen, "H_NongRoom_Panel"),
        (() => Mainload.isH_AniamlRoom_PanelOpen, "H_AnimalRoom_Panel"),
        (() => Mainload.isMapPanelOpen, "MapPanel"),
        (() => Mainload.isKunAllCunPanelOpen, "AllKuCunPanel"),
        (() => Mainload.isFengdiPanelOpen, "FengdiPanel"),
        (() => Mainload.isFNongZPanelOpen, "F_NongZPanel"),
        (() => Mainload.isFNongZOtherPanelOpen, "F_NongZOtherPanel"),
        (() => Mainload.isShijiaPanelOpen, "ShijiaPanel"),
        (() => Mainload.isBuildPanelOpen, "BuildPanel"),
        (() => Mainload.isAllHorsePanelOpen, "AllHorsePanel"),
        (() => Mainload.isJiaZuDataPanelOpen, "JiazuDataPanel"),
        (() => Mainload.isFKuangPanelOpen, "F_KuangPanel"),
        (() => Mainload.isFKuangOtherPanelOpen, "F_KuangOtherPanel"),
        (() => Mainload.isFShanPanelOpen, "F_ShanPanel"),
        (() => Mainload.isFHuPanelOpen, "F_HuPanel"),
        (() => Mainload.isFKongPanelOpen, "F_KongPanel"),
        (() => Mainload.isFSenPanelOpen, "F_SenPanel"),
        (() => Mainload.isFJunYingPanelOpen, "F_JunYingPanel"),
        (() => Mainload.isGetFudiPanelOpen, "GetFudiPanel"),
        (() => Mainload.isZhangMuPanelOpen, "ZhangMuPanel"),
        (() => Mainload.isXianDataPanelOpen, "XianDataPanel"),
        (() => Mainload.isCityDataPanelOpen, "CityDataPanel"),
        (() => Mainload.isMemberMeetPanelOpen, "MemberMeetPanel"),
        (() => Mainload.isWarEventInfoPanelOpen, "WarEventInfoPanel"),
        (() => Mainload.isEventGInfoPanelOpen, "EventGInfoPanel"),
        (() => Mainload.isEventZYGInfoPanelOpen, "EventZYGInfoPanel"),
        (() => Mainload.isCityXianNoShouPanelOpen, "CityXianNoShouPanel"),
        (() => Mainload.isGameEndPanelOpen, "GameEndPanel"),
        (() => Mainload.isCityXianWarPanelOpen, "CityXianWarPanel"),
        (() => Mainload.isWorkPanelOpen, "WorkPanel"),
        (() => Mainload.isQMemberNowQuPanelOpen, "QMemberNowQuPanel"),
        (() => Mainload.isMemberHanMenPanelOpen, "MemberHanMenPanel"),
        (() => Mainload.isGamePausePanelOpen, "GamePausePanel"),
        (() => Mainload.isSwichPanelOpen, "SwichPanel"),
        (() => Mainload.isTradePanelOpen, "TradePanel"),
        (() => Mainload.isTaskOrderPanelOpen, "TaskOrderPanel"),
        (() => Mainload.isCityShangHuiPanelOpen, "CityShangHuiPanel"),
        (() => Mainload.isTaskJiShiPanelOpen, "TaskJiShiPanel"),
        (() => Mainload.isTaskInfoPanelOpen, "TaskInfoPanel"),
        (() => Mainload.isJiHuiPanelOpen, "JiHuiPanel"),
        (() => Mainload.isEventTipInfoPanelOpen, "EventTipInfoPanel"),
        (() => Mainload.isMinJuEventPanelOpen, "MinJuEventPanel"),
        (() => Mainload.isHMinJuPanelOpen, "H_MinJuPanel"),
        (() => Mainload.isCityManagePanelOpen, "CityManagePanel"),
        (() => Mainload.isKingCityDataPanelOpen, "KingCityDataPanel"),
        (() => Mainload.isKingPostMeetPanelOpen, "KingPostMeetPanel"),
        (() => Mainload.isLanTuPanelOpen, "LanTuPanel"),
        (() => Mainload.isYaMenPanelOpen, "YaMenPanel"),
        (() => Mainload.IsManageFudiPanelOpen, "ManageFudiPanel"),
        (() => Mainload.isKingMemberPanelOpen, "KingMemberPanel"),
        (() => Mainload.isWangGPanelOpen, "WangGPanel"),
        (() => Mainload.isH_CityXueYuanPanelOpen, "H_CityXueYuanPanel"),
    };

    private bool[] FlagLast;
    private GameObject[] Panels;
    // Whether one of the panels was shown last frame.
    private bool isShowLast;
    // The inner guide's tip bar and the step it shows (-1: hidden). It is shown while the step
    // GuideOrderNei_Now is set and not yet seen (Guide_Nei), hidden at -1 ("-1 closes it"); a tip
    // bar, not a panel, it leaves the clock running. A seen step leaves GuideOrderNei_Now set, and
    // the page reads its step as it is shown, so the step to show is compared, and a new one shows
    // the page anew.
    private GameObject NeiGuide;
    private int NeiGuideLast = -1;

    private void Start()
    {
        FlagLast = new bool[PanelFlags.Length];
        Panels = new GameObject[PanelFlags.Length];
        NeiGuide = transform.parent.Find("PerNeiGameGuide").gameObject;
    }

    private void Update()
    {
        int neiGuide = Mainload.GuideOrderNei_Now >= 0 && Mainload.Guide_Nei[Mainload.GuideOrderNei_Now] == 0 ? Mainload.GuideOrderNei_Now : -1;
        if (neiGuide != NeiGuideLast)
        {
            NeiGuideLast = neiGuide;
            NeiGuide.SetActive(false);
            NeiGuide.SetActive(neiGuide >= 0);
        }
        bool isShow = false;
        for (int i = 0; i < PanelFlags.Length; i++)
        {
            bool isOpen = PanelFlags[i].Flag();
            if (isOpen != FlagLast[i])
            {
                FlagLast[i] = isOpen;
                if (Panels[i] == null)
                {
                    Panels[i] = transform.parent.Find(PanelFlags[i].PanelName).gameObject;
                }
                Panels[i].SetActive(isOpen);
            }
            if (Panels[i] != null && Panels[i].activeSelf)
            {
                isShow = true;
            }
        }

        // 二级菜单展开: set while a panel is shown; cleared only on the frame the last one closes, so
        // that what else shows a panel (an event) keeps it set.
        if (isShow)
        {
            Mainload.isShowPanel = true;
        }
        else if (isShowLast)
        {
            Mainload.isShowPanel = false;
        }
        isShowLast = isShow;
    }
}
