/*
 * Plays a short timed report for a minister's action against a family: a search when ShowID is 1,
 * or a commendation when ShowID is 2. After the panel is enabled, three lines appear one by one,
 * then ResultShow runs the action and writes its outcome. A search always lowers the family's
 * relation value, and any offence it returns is kept in ZuiID_SouCha. SureBT then either sends
 * that offence to PanelP or closes out to PanelH or the global flag, depending on ActPosi.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class KingMemberPanelO : MonoBehaviour {

    //行动位置-0接召大臣/1直接交谈
    public int ActPosi;
    //ID-1大臣搜查/2大臣标章
    public int ShowID;
    //对象家族ID
    public int shijiaIndex;

    List<string> ShowText;
    int showIndex;
    /// <summary>
    /// Offence index returned by the search; a negative value means nothing was found. It is set
    /// only when ShowID is 1, and SureBT reads it only then.
    /// </summary>
    int ZuiID_SouCha;

    // Use this for initialization
    void Start () {
        //加载按钮
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        //初始化大小
        initSize();
        //初始显示
        InitShow();
    }

    private void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
        //开启处理
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void initSize() {
        //英语
        if (Mainload.SetData[4] == 0) {
            transform.Find("TipA").GetComponent<Text>().fontSize = 18;
            transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("TipC").GetComponent<Text>().fontSize = 18;
            transform.Find("TipD").GetComponent<Text>().fontSize = 18;
        }
        else {
            transform.Find("TipA").GetComponent<Text>().fontSize = 16;
            transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            transform.Find("TipC").GetComponent<Text>().fontSize = 16;
            transform.Find("TipD").GetComponent<Text>().fontSize = 16;
        }
    }

    //初始显示
    void InitShow () {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableData() {
        // ShowID picks the three lines of text (601 to 603 for a search, 606 to 608 for a
        // commendation), and the same value names the icon child to show.
        if (ShowID == 1) {
            ShowText = new List<string> {
                AllText.Text_JiaoHuJinDu[601][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[602][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[603][Mainload.SetData[4]],
            };

        } else if (ShowID == 2) {
            ShowText = new List<string> {
                AllText.Text_JiaoHuJinDu[606][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[607][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[608][Mainload.SetData[4]],
            };
        }
    }

    void OnEnableShow () {
        for (int i = 0; i < transform.Find("IconShow").childCount; i++) {
            transform.Find("IconShow").GetChild(i).gameObject.SetActive(false);
        }
        transform.Find("IconShow").Find(ShowID.ToString()).gameObject.SetActive(true);

        transform.Find("TipA").GetComponent<Text>().text = " ";
        transform.Find("TipB").GetComponent<Text>().text = " ";
        transform.Find("TipC").GetComponent<Text>().text = " ";
        transform.Find("TipD").GetComponent<Text>().text = " ";
        showIndex = 0;
        transform.Find("SureBT").gameObject.SetActive(false);
        // Tips A, B and C appear half a second apart, the result at 2 seconds and the confirm
        // button half a second after that.
        Invoke("AddText", 0.5f);
        Invoke("AddText", 1f);
        Invoke("AddText", 1.5f);
        Invoke("ResultShow", 2f);
    }

    //添加提示
    void AddText() {
        if (showIndex == 0) {
            transform.Find("TipA").GetComponent<Text>().text = ShowText[showIndex];
        } else if (showIndex == 1) {
            transform.Find("TipB").GetComponent<Text>().text = ShowText[showIndex];
        } else if (showIndex == 2) {
            transform.Find("TipC").GetComponent<Text>().text = ShowText[showIndex];
        }
        showIndex++;
    }

    void ResultShow() {
        if (ShowID == 1) {
            ZuiID_SouCha = FormuAct.SouCha_King(shijiaIndex);
            // The random result plus 3 is the size of the relation loss. It is applied as a
            // negative change whether or not an offence is found.
            float Right = TrueRandom.GetRanom(3) + 3;
            FormulaData.RelaxChange_OnLyShiJia(-2, shijiaIndex, -Right);
            // If an offence is found, the "@" in text 605 becomes that offence's text. If not,
            // text 604 shows the amount the relation dropped.
            if (ZuiID_SouCha >= 0) {
                transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[605][Mainload.SetData[4]].Replace("@",AllText.ShijiaZui_KingSouCha[ZuiID_SouCha][Mainload.SetData[4]]);
            }
            else {
                transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[604][Mainload.SetData[4]].Replace("@", Right.ToString());
            }
        }
        else if (ShowID == 2) {
            // A commendation writes the string returned by FormuAct.BiaoZhang_King and changes no
            // relation value here.
            transform.Find("TipD").GetComponent<Text>().text = FormuAct.BiaoZhang_King(shijiaIndex);
        }

        Invoke("ShowBT", 0.5f);
    }

    void ShowBT() {
        transform.Find("SureBT").gameObject.SetActive(true);
    }

    void SureBT() {
        // A commendation, or a search that found nothing, returns to PanelH when ActPosi is 0 and
        // otherwise only clears the global flag. Either way this panel then hides.
        if (ShowID == 2 || (ShowID == 1 && ZuiID_SouCha <0)) {
            //标章或者搜查无罪
            if (ActPosi == 0) {
                transform.parent.Find("PanelH").gameObject.SetActive(true);
            }
            else {
                Mainload.isKingPostMeetPanelOpen = false;
            }
            gameObject.SetActive(false);
        }
        else if (ShowID == 1 && ZuiID_SouCha >= 0) {
            //有罪
            transform.parent.Find("PanelP").GetComponent<KingMemberPanelP>().ShijiaIndex = shijiaIndex;
            transform.parent.Find("PanelP").GetComponent<KingMemberPanelP>().ZuiID_SouCha = ZuiID_SouCha;
            transform.parent.Find("PanelP").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
