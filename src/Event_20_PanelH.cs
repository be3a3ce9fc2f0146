/*
 * Plays a short timed reveal and then computes results for the members chosen in PanelG. On
 * enable, the panel scales from 0 to 1 with a DOTween OutBack ease and blanks four tips. Invoke
 * then fills TipA to TipD at 0.5 s intervals and calls EndShow at 2.5 s. EndShow turns each
 * selected Member_now index into its ID (field 0), runs FormulaData.XuanXiu_Result on each, keeps
 * the non-negative results and opens PanelJ with them.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;


public class Event_20_PanelH : MonoBehaviour
{
    /// <summary>
    /// Set by PanelG's SureBT before activation. Its entries are Member_now indices, so Member_now
    /// must not be reordered before EndShow runs.
    /// </summary>
    public List<int> MemberIndex_selected;

    private List<string> ShowText;

    private int showIndex;


    void Start()
    {

        initSize();
        // Start runs after the first OnEnable but before the first Invoke fires at 0.5 s, so
        // ShowText is filled in time.
        initData();
    }
    private void OnEnable()
    {
        // Setting the scale to zero before DOScale makes each opening pop in from nothing.
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableShow();

        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    private void initData()
    {
        ShowText = new List<string>();
        ShowText.Add(AllText.Text_JiaoHuJinDu[0][Mainload.SetData[4]]);
        ShowText.Add(AllText.Text_JiaoHuJinDu[1][Mainload.SetData[4]]);
        ShowText.Add(AllText.Text_JiaoHuJinDu[2][Mainload.SetData[4]]);
        ShowText.Add(AllText.Text_JiaoHuJinDu[3][Mainload.SetData[4]]);
    }



    private void initSize()
    {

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

    private void OnEnableShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = " ";
        transform.Find("TipB").GetComponent<Text>().text = " ";
        transform.Find("TipC").GetComponent<Text>().text = " ";
        transform.Find("TipD").GetComponent<Text>().text = " ";


        // Resetting the index makes every opening start again at TipA. Each AddText call writes
        // one tip and then advances the index.
        showIndex = 0;
        Invoke("AddText", 0.5f);
        Invoke("AddText", 1f);
        Invoke("AddText", 1.5f);
        Invoke("AddText", 2f);

        Invoke("EndShow", 2.5f);
    }

    private void AddText()
    {
        // Index values above 3 write nothing, but the index is still incremented.
        if (showIndex == 0)
        {
            transform.Find("TipA").GetComponent<Text>().text = ShowText[showIndex];
        }
        else if (showIndex == 1)
        {
            transform.Find("TipB").GetComponent<Text>().text = ShowText[showIndex];
        }
        else if (showIndex == 2)
        {
            transform.Find("TipC").GetComponent<Text>().text = ShowText[showIndex];

        }
        else if (showIndex == 3)
        {
            transform.Find("TipD").GetComponent<Text>().text = ShowText[showIndex];
        }
        showIndex += 1;
    }

    private void EndShow()
    {



        List<int> allMember = new List<int>();
        List<string> allMember_ID = new List<string>();
        for (int i = 0; i < MemberIndex_selected.Count; i++)
        {
            allMember_ID.Add(Mainload.Member_now[MemberIndex_selected[i]][0]);
        }

        for (int i = 0; i < allMember_ID.Count; i++)
        {
            int isZhuogaoyoufaxiu = FormulaData.XuanXiu_Result(allMember_ID[i]);
            // A negative result is dropped, so the list passed on can be shorter than the
            // selection, or even empty.
            if (isZhuogaoyoufaxiu >= 0)
            {
                allMember.Add(isZhuogaoyoufaxiu);
            }
        }


        // The results must be assigned before SetActive, because PanelJ's OnEnable builds its grid
        // from them immediately.
        transform.parent.Find("PanelJ").GetComponent<Event_20_PanelJ>().AllXuanxiuReSult = allMember;
        transform.parent.Find("PanelJ").gameObject.SetActive(true);



        gameObject.SetActive(false);
    }



}
