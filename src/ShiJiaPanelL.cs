/*
 * Plays a timed reveal for one of four actions chosen by Show_ID (0 to 3). It shows the matching
 * icon, brings up three text lines half a second apart, then the text returned by a FormuAct
 * function, then the confirm button. Callers set the public fields before enabling the panel.
 * OnEnable resets the tip counter, hides the texts and the button, schedules TipShow three times
 * and ResultShow and ShowBT with Invoke, and scales the panel in from zero with DOTween. SureBT
 * reactivates the sibling PanelA and hides this panel.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class ShiJiaPanelL : MonoBehaviour
{
    //0球馆
    //1吧馆
    //2挑泊
    //3喇笼


    public int Show_ID;//识别值
    public int CityID;//球馆属性
    public int XianID;//球馆属性
    public int Lv_Guan;//球馆属性
    public int Index_Guan;//球馆属性
    public int MemberClassBaifang;//拜访对象
    public int MemberIndexBaifang;
    public int ShijiaIndexA;//球馆所在或者战棋者
    public int MemberiNdexA;//球馆所在或者战棋者
    public int ShijiaIndexC;//挑泊的目标

    /// <summary>
    /// ShowTip is filled in Start. On the first opening Start has already run by the time the first
    /// TipShow fires, 0.5 s after OnEnable.
    /// </summary>
    private List<string> ShowTip;//展示文本
    /// <summary>
    /// TipShowIndex selects both the ShowTip entry and which Tip object to fill, and it is reset to
    /// 0 on each opening.
    /// </summary>
    private int TipShowIndex;//当前显示的文本序号


    // Start is called before the first frame update
    void Start()
    {
        //确定按钮
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            SureBT();
        });

        initSize();
        initData();
        initShow();
    }

    //打开时
    private void OnEnable()
    {
        // Scaling starts at zero so the DOScale below grows the panel to full size over 0.3 s,
        // with an OutBack overshoot of 1.
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();

        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    //初始化字体大小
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
    //初始化数据
    private void initData()
    {

        //初始化序列文本
        ShowTip = new List<string>() {
            AllText.Text_JiaoHuJinDu[547][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[548][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[549][Mainload.SetData[4]]
        };
    }

    //初始化显示
    private void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    //载入数据
    private void OnEnableData()
    {
        TipShowIndex = 0;

    }
    //载入显示
    private void OnEnableShow()
    {
        //打开对应显示
        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            transform.Find("IconShow").GetChild(i).gameObject.SetActive(false);
        }
        // The icon shown is the IconShow child whose name is Show_ID as text, for example "2". If
        // no child has that name, Find returns null and this line throws.
        transform.Find("IconShow").Find(Show_ID.ToString()).gameObject.SetActive(true);
        //关闭文本显示
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        //关闭确定按钮显示
        transform.Find("SureBT").gameObject.SetActive(false);

        // Invoke calls by method name, timed from the moment the panel is enabled. TipShow runs at
        // 0.5 s, 1 s and 1.5 s, ResultShow at 2 s and ShowBT at 2.5 s.
        Invoke("TipShow",0.5f);
        Invoke("TipShow", 1f);
        Invoke("TipShow", 1.5f);
        Invoke("ResultShow", 2f);
        Invoke("ShowBT", 2.5f);
    }

    //文本显示
    private void TipShow()
    {
        if (TipShowIndex == 0)
        {
            transform.Find("TipA").gameObject.SetActive(true);
            // "@" is replaced with field 0 of the '|'-split field 2 of the Member_Other_qu record
            // at ShijiaIndexA and MemberiNdexA, and all three lines use that same record.
            transform.Find("TipA").GetComponent<Text>().text = ShowTip[TipShowIndex].Replace("@", Mainload.Member_Other_qu[ShijiaIndexA][MemberiNdexA][2].Split('|')[0]);

        }
        else if (TipShowIndex == 1)
        {
            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").GetComponent<Text>().text = ShowTip[TipShowIndex].Replace("@", Mainload.Member_Other_qu[ShijiaIndexA][MemberiNdexA][2].Split('|')[0]);

        }
        else if (TipShowIndex == 2)
        {
            transform.Find("TipC").gameObject.SetActive(true);
            transform.Find("TipC").GetComponent<Text>().text = ShowTip[TipShowIndex].Replace("@", Mainload.Member_Other_qu[ShijiaIndexA][MemberiNdexA][2].Split('|')[0]);
        }
        // The counter advances after each call, so the three scheduled calls fill TipA, TipB and
        // TipC in order; a fourth call would show nothing.
        TipShowIndex++;
    }

    //结果展示
    private void ResultShow()
    {
        transform.Find("TipD").gameObject.SetActive(true);
        // A Show_ID outside 0 to 3 leaves TipD visible with whatever text it last held.
        if (Show_ID == 0)//球馆
        {
            // Each FormuAct call takes a different set and order of the public fields, so the
            // caller must fill the ones its Show_ID uses.
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.QiuGuan_Fu(ShijiaIndexA, MemberiNdexA, MemberIndexBaifang, Lv_Guan, Index_Guan, CityID,XianID);
        }
        else if (Show_ID == 1)//吧馆
        {
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.BaGuan_Fu(ShijiaIndexA, MemberiNdexA, Lv_Guan, Index_Guan, CityID, XianID, MemberClassBaifang, MemberIndexBaifang);
        }
        else if (Show_ID == 2)//挑泊
        {
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.Tiao_Bo_Fu(MemberiNdexA, ShijiaIndexA,ShijiaIndexC, MemberClassBaifang, MemberIndexBaifang);
        }
        else if (Show_ID == 3)//喇笼
        {
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.La_Long_Fu(MemberiNdexA, ShijiaIndexA, MemberClassBaifang, MemberIndexBaifang);
        }
    }


    //展示
    private void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }

    //确定键执行
    private void SureBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }


    
    
}
