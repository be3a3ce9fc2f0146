/*
 * Plays a short timed sequence that ends with the text FormuAct.ZhanBu_War returns for CityID_War,
 * XianID_War and the chosen member, then hands back to PanelA. Each enable reads the member's name
 * and sex id and shows the matching icon. It then reveals three text lines at 0, 0.5 and 1 s,
 * writes the result at 1.5 s and shows the confirm button at 2 s.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class WarEventInfoPanelE : MonoBehaviour
{
    public int CityID_War;
    public int XianID_War;
    /// <summary>
    /// 0 reads from Member_now at field 4, 1 from Member_qu and 2 from MenKe_Now at field 2. Other
    /// values keep the previous name and sex id.
    /// </summary>
    public int MemberClass;
    public int MemberIndex;
    private List<string> AllTipText;
    /// <summary>
    /// Index into AllTipText of the next line TipTextShow reveals; reset to 0 with the list on each
    /// enable.
    /// </summary>
    private int TipShowIndex;
    private string SexA;
    private string Membername_A;
    // Start is called before the first frame update
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitShow();
    }
    void OnEnable()
    {
        this.transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        this.transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void InitShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        TipShowIndex = 0;
        AllTipText = new List<string>();
        AllTipText.Add(AllText.Text_JiaoHuJinDu[555][Mainload.SetData[4]]);
        AllTipText.Add(AllText.Text_JiaoHuJinDu[556][Mainload.SetData[4]]);
        AllTipText.Add(AllText.Text_JiaoHuJinDu[557][Mainload.SetData[4]]);
        if (MemberClass == 0)
        {
            SexA = Mainload.Member_now[MemberIndex][4].Split('|')[4];
            Membername_A = Mainload.Member_now[MemberIndex][4].Split('|')[0];
        }
        else if (MemberClass == 1)
        {
            SexA = Mainload.Member_qu[MemberIndex][2].Split('|')[4];
            Membername_A = Mainload.Member_qu[MemberIndex][2].Split('|')[0];
        }
        else if (MemberClass == 2)
        {
            SexA = Mainload.MenKe_Now[MemberIndex][2].Split('|')[4];
            Membername_A = Mainload.MenKe_Now[MemberIndex][2].Split('|')[0];
        }
    }
    void OnEnableShow()
    {
        for (int i = 0; i < transform.Find("ShowIcon").childCount; i++)
        {
            transform.Find("ShowIcon").GetChild(i).gameObject.SetActive(false);
        }
        // The sex id is used as a child name under ShowIcon. Transform.Find returns null when no
        // child has that name, and the gameObject access then throws.
        transform.Find("ShowIcon").Find(SexA).gameObject.SetActive(true);
        // The tips and button stay hidden until their Invoke fires, so text from the previous run
        // is never seen.
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);
        Invoke("TipTextShow", 0);
        Invoke("TipTextShow", 0.5f);
        Invoke("TipTextShow", 1f);
        Invoke("ResultShow", 1.5f);
        Invoke("ShowBT", 2f);
    }
    void TipTextShow()
    {
        if (TipShowIndex == 0)
        {
            transform.Find("TipA").gameObject.SetActive(true);
            transform.Find("TipA").GetComponent<Text>().text = AllTipText[TipShowIndex].Replace("@", Membername_A);
        }
        else if (TipShowIndex == 1)
        {
            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").GetComponent<Text>().text = AllTipText[TipShowIndex].Replace("@", Membername_A);
        }
        else if (TipShowIndex == 2)
        {
            transform.Find("TipC").gameObject.SetActive(true);
            transform.Find("TipC").GetComponent<Text>().text = AllTipText[TipShowIndex].Replace("@", Membername_A);
        }
        // Advances even past 2, so any extra call changes nothing.
        TipShowIndex++;
    }
    void ResultShow()
    {
        transform.Find("TipD").gameObject.SetActive(true);
        transform.Find("TipD").GetComponent<Text>().text = FormuAct.ZhanBu_War(CityID_War, XianID_War, MemberClass, MemberIndex);
    }
    void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }
    void SureBT()
    {
        // Returns to PanelA; no event or member data is changed here.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
