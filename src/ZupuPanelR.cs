/*
 * Plays a short timed sequence for an interaction between a family member and the clicked MenKe
 * entry, then hands control back to PanelA. On each enable the panel pops in from zero scale. It
 * reads the member's name and sex from Member_now or Member_qu, depending on MemberClass, and the
 * MenKe entry's sex. It then loads a matching animation prefab and reveals three text lines half a
 * second apart. At 1.5 seconds the outcome text from FormuAct fills TipD, the confirm button
 * appears at 2 seconds, and pressing it switches to PanelA.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ZupuPanelR : MonoBehaviour
{
    /// <summary>
    /// ShowID picks the interaction (0 or 1). MemberClass picks the source table (0 for Member_now,
    /// any other value Member_qu) and MemberIndex the row in it. All three must be set before the
    /// panel is enabled, because OnEnable reads them at once.
    /// </summary>
    public int ShowID, MemberClass ,MemberIndex;
    List<string> ShowText;
    string MemberName_Now;
    string MemberID_MenKe;
    string SexA, SexB;
    int showIndex;

    void Start()
    {
        gameObject.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initSize();
        InitShow();
    }

    void OnEnable()
    {
        // Starting from zero scale lets the DOScale tween below grow the panel to full size with
        // an OutBack overshoot over 0.3 seconds.
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData(); 
        OnEnableShow();
        transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void initSize()
    {
        // The same SetData[4] value indexes every text lookup in these panels; 0 gives 18-point
        // tips and any other value 16.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 18;
            transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("TipC").GetComponent<Text>().fontSize = 18;
            transform.Find("TipD").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 16;
            transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            transform.Find("TipC").GetComponent<Text>().fontSize = 16;
            transform.Find("TipD").GetComponent<Text>().fontSize = 16;
        }
    }
 

    void InitShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        if (MemberClass == 0)
        {
            // The member record's field is a '|'-separated string whose first part is the name and
            // fifth part the sex code; the MenKe record keeps the same layout in its field 2.
            MemberName_Now = Mainload.Member_now[MemberIndex][4].Split('|')[0];
            SexA = Mainload.Member_now[MemberIndex][4].Split('|')[4];
        }
        else
        {
            MemberName_Now = Mainload.Member_qu[MemberIndex][2].Split('|')[0];
            SexA = Mainload.Member_qu[MemberIndex][2].Split('|')[4];
        }

        MemberID_MenKe = Mainload.MenKe_Now[Mainload.MenkeIndex_Click][0];
        SexB = Mainload.MenKe_Now[Mainload.MenkeIndex_Click][2].Split('|')[4];
    }
    void OnEnableShow()
    {
        // Destroy is deferred to the end of the frame, so childCount stays fixed while the loop
        // runs and indexing by i reaches every old icon.
        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            Destroy(transform.Find("IconShow").GetChild(i).gameObject);
        }

        transform.Find("TipA").GetComponent<Text>().text = " ";
        transform.Find("TipB").GetComponent<Text>().text = " ";
        transform.Find("TipC").GetComponent<Text>().text = " ";
        transform.Find("TipD").GetComponent<Text>().text = " ";
        showIndex = 0;
        transform.Find("SureBT").gameObject.SetActive(false);

        if (ShowID == 0)
        {
            // The path joins the MenKe sex and then the member sex, so SexB "1" and SexA "0" load
            // AllAct/22_1_0.
            GameObject asd = (GameObject)Instantiate(Resources.Load("AllAct/22_" + SexB + "_" + SexA));
            asd.transform.SetParent(transform.Find("IconShow"));
            asd.transform.localScale = new Vector3(1, 1, 1);
            asd.transform.localPosition = new Vector3(0f, 0f, 0f);

            ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[172][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[154][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[173][Mainload.SetData[4]]
            };
            // Invoke calls by method name, so renaming AddText, ResultShow or ShowBT stops the
            // sequence. The three AddText calls fill TipA, TipB and TipC in order because each
            // call advances showIndex.
            Invoke("AddText", 0);
            Invoke("AddText", 0.5f);
            Invoke("AddText", 1f);
            Invoke("ResultShow", 1.5f);
        }
        else if (ShowID == 1)
        {
            GameObject asd = (GameObject)Instantiate(Resources.Load("AllAct/23_" + SexB + "_" + SexA));
            asd.transform.SetParent(transform.Find("IconShow"));
            asd.transform.localScale = new Vector3(1, 1, 1);
            asd.transform.localPosition = new Vector3(0f, 0f, 0f);

            ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[174][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[154][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[173][Mainload.SetData[4]]
            };
            Invoke("AddText", 0);
            Invoke("AddText", 0.5f);
            Invoke("AddText", 1f);
            Invoke("ResultShow", 1.5f);
        }
    }
    void AddText()
    {
        // Each template's @ is replaced by the member name; a call after the third only increments
        // showIndex.
        if (showIndex == 0) transform.Find("TipA").GetComponent<Text>().text = ShowText[showIndex].Replace("@", MemberName_Now);
        else if (showIndex == 1) transform.Find("TipB").GetComponent<Text>().text = ShowText[showIndex].Replace("@", MemberName_Now);
        else if (showIndex == 2) transform.Find("TipC").GetComponent<Text>().text = ShowText[showIndex].Replace("@", MemberName_Now);
        showIndex++;
    }
    void ResultShow()
    {
        // The outcome string comes from FormuAct with the same member and MenKe indexes. The
        // button follows half a second later, two seconds into the sequence.
        if (ShowID == 0) transform.Find("TipD").GetComponent<Text>().text = FormuAct.Tiao_Xi_Tiao_Dou_Menke(MemberClass, MemberIndex, Mainload.MenkeIndex_Click);
        else if (ShowID == 1) transform.Find("TipD").GetComponent<Text>().text = FormuAct.You_Hui_Tou_Qing_MenKe(MemberClass, MemberIndex, Mainload.MenkeIndex_Click);
        Invoke("ShowBT", 0.5f);
    }
    void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }
    void SureBT()
    {
        // NewShow(2) is called before PanelA is activated, then this panel hides itself.
        transform.parent.Find("PanelA").GetComponent<ZupuPanelA>().NewShow(2);
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
