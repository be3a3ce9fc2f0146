using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The matchmaker's find for Member_now[Memberindex_Qiu], after MinJuEven_1 has been paid: one
/// commoner of the other sex with the asked Wen, Wu, Shang and Yi, made into HanMenData_ShuoMei as
/// the matchmaking page of the private school makes its candidate. The sure button goes on to the
/// bride price (PanelH) for that candidate; the close button goes back to the events.
/// </summary>
public class MinJuEventPanelG : MonoBehaviour
{
    public int Memberindex_Qiu;
    public float Wen_need;
    public float Wu_need;
    public float Shang_need;
    public float Yi_need;

    private GameObject PerLiHuiA;

    void Awake()
    {
        PerLiHuiA = (GameObject)Resources.Load("PerLiHuiBig");
    }

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
    }

    void OnEnable()
    {
        Mainload.HanMenData_ShuoMei = new List<List<string>>();
        // The candidate is a man ("1") when the member is a woman (part 4 of column 4 is "0").
        string MaleB = "0";
        if (Mainload.Member_now[Memberindex_Qiu][4].Split('|')[4] == "0")
        {
            MaleB = "1";
        }
        Mainload.HanMenData_ShuoMei.Add(FormulaData.CreatHanMen_ShuoMei(MaleB, Wen_need, Wu_need, Shang_need, Yi_need, 1));

        if (Mainload.HanMenData_ShuoMei[0][2].Split('|')[4] == "0")
        {
            transform.Find("Data").GetComponent<Text>().text = AllText.Text_UIA[1482][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(-100, false)).Replace("$", Mainload.HanMenData_ShuoMei[0][2].Split('|')[0]);
        }
        else
        {
            transform.Find("Data").GetComponent<Text>().text = AllText.Text_UIA[1483][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(-100, false)).Replace("$", Mainload.HanMenData_ShuoMei[0][2].Split('|')[0]);
        }

        for (int i = 0; i < transform.Find("LiHuiShow").childCount; i++)
        {
            Destroy(transform.Find("LiHuiShow").GetChild(i).gameObject);
        }
        GameObject G_m = Instantiate(PerLiHuiA);
        G_m.name = "0";
        G_m.transform.GetComponent<PerLiHuiBig>().ShowID = 9;
        G_m.transform.GetComponent<PerLiHuiBig>().isShowInfo = true;
        G_m.transform.SetParent(transform.Find("LiHuiShow"));
        G_m.transform.localScale = new Vector3(1.3f, 1.3f, 1);
        G_m.transform.localPosition = new Vector3(0, 0, 0);
    }

    void SureBT()
    {
        transform.parent.Find("PanelH").GetComponent<MinJuEventPanelH>().ShijiaIndex_Qu = -100;
        transform.parent.Find("PanelH").GetComponent<MinJuEventPanelH>().MemberIndex_Qu = 0;
        transform.parent.Find("PanelH").GetComponent<MinJuEventPanelH>().MemberIndex_Qiu = Memberindex_Qiu;
        transform.parent.Find("PanelH").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    void CloseBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
