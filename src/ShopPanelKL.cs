/*
 * Plays a short seat scene and then applies the chosen seat. Each enable pops the panel in by
 * scale, reads the scene index and the member's SexID, shows the matching icon, and 2 seconds
 * later calls FormuAct with the member and SeatID. Seat 0 may then hand a result string to
 * PanelLM. Every other path clears Mainload.isShopPanelOpen and closes the panel.
 */
using Tween = DG.Tweening.Tween;
using DOTween = DG.Tweening.DOTween;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System;

public class ShopPanelKL : MonoBehaviour
{
    public int MemberClassID;
    public int MemberIndex;
    public int SeatID;

    private string SexID_Member;//性别
    private int SceneIndex;

    // Use this for initialization
    void Start()
    {
        initSize();
        InitShow();
    }
    void OnEnable()
    {
        this.transform.localScale = new Vector3(0f, 0f, 0f);

        OnEnableData();

        OnEnableShow();

        this.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void initSize()
    {
        // The font size is 18 when SetData[4] is 0 and 16 otherwise.
        if (Mainload.SetData[4] == 0)
        {
            this.transform.Find("TipA").Find("Text").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            this.transform.Find("TipA").Find("Text").GetComponent<Text>().fontSize = 16;
        }
    }
    void InitShow()
    {
        this.transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[862][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        // The scene index is the second '|' field of SceneID.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);

        // SexID is field 4 of a '|'-separated member string. Only class IDs 0 and 1 assign it.
        if (MemberClassID == 0)
        {
            SexID_Member = Mainload.Member_now[MemberIndex][4].Split('|')[4];
        }
        else if (MemberClassID == 1)
        {
            SexID_Member = Mainload.Member_qu[MemberIndex][2].Split('|')[4];
        }
    }
    void OnEnableShow()
    {
        for(int i = 0; i < this.transform.Find("ShowIcon").childCount; i++)
        {
            this.transform.Find("ShowIcon").GetChild(i).gameObject.SetActive(false);
        }
        // The icon child's name is SexID + "_" + SeatID; for example, SexID "1" with seat 2 gives
        // "1_2".
        this.transform.Find("ShowIcon").Find(SexID_Member + "_" + SeatID.ToString()).gameObject.SetActive(true);

        // Invoke calls EndShow 2 seconds later in scaled time.
        Invoke("EndShow", 2f);
    }
    void EndShow()
    {
        FormuAct.GetXingFu_ChaGuan(MemberClassID, MemberIndex, SeatID);
        KownMember();
    }
    void KownMember()
    {
        // The literal "null" means there is no result, and only seat 0 can produce any other
        // value.
        string cafGetMem = "null";
        if (SeatID == 0)
            cafGetMem = FormuAct.KonwMember_ChaGuan(MemberClassID, MemberIndex, SceneIndex);

        if (cafGetMem != "null")
        {
            //查官成功才显示礼物获得信息
            this.transform.parent.Find("PanelLM").GetComponent<ShopPanelLM>().MemberData_Get = cafGetMem;
            this.transform.parent.Find("PanelLM").gameObject.SetActive(true);
            this.gameObject.SetActive(false);
        }
        else
        {
            Mainload.isShopPanelOpen = false;
            this.gameObject.SetActive(false);
        }
    }
}
