/*
 * Plays a short staged result each time the panel is enabled: three fixed tips appear at 0.5, 1
 * and 1.5 seconds, a roll for a helping entry of Mainload.ShiJia_Now is shown at 2 seconds, and
 * the matching buttons appear at 2.5 seconds. The roll stores the helper's index, troop count and
 * strength in fields that GetBT passes on to the sibling PanelL. SureBT and CancelBT instead set
 * PanelL's JunNum_Help to 0. All three reopen PanelL and hide this panel. Start fills ShowTip
 * before the first Invoke fires, since Start runs before the first frame update.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using DG.Tweening;


public class KingCityDataPanelR : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        this.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(()=>{SureBT();});
        this.transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(()=>{CancelBT();});
        this.transform.Find("GetBT").GetComponent<Button>().onClick.AddListener(()=>{GetBT();});
        initSize();
        initData();
        initShow();
    }

    void OnEnable()
    {
        // Hiding every tip and button first means each run starts blank, even if an earlier run
        // had shown them.
        this.transform.localScale = new Vector3(0f,0f,0f);
        OnEnableData();
        OnEnableShow();
        this.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    private void initSize()
    {
        // SetData[4] picks the column of every text table here, and the tips use a larger font for
        // column 0.
        if(Mainload.SetData[4] == 0)
        {
            this.transform.Find("TipA").GetComponent<Text>().fontSize = 18;
            this.transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            this.transform.Find("TipC").GetComponent<Text>().fontSize = 18;
            this.transform.Find("TipD").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            this.transform.Find("TipA").GetComponent<Text>().fontSize = 16;
            this.transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            this.transform.Find("TipC").GetComponent<Text>().fontSize = 16;
            this.transform.Find("TipD").GetComponent<Text>().fontSize = 16;
        }
    }

    private void initData()
    {
        ShowTip=new List<string>{AllText.Text_JiaoHuJinDu[521][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[522][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[523][Mainload.SetData[4]]};
    }

    private void initShow()
    {
        this.transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[482][Mainload.SetData[4]];
        this.transform.Find("GetBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[483][Mainload.SetData[4]];
        this.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        TipShowIndex = 0;
    }

    private void OnEnableShow()
    {
        this.transform.Find("TipA").gameObject.SetActive(false);
        this.transform.Find("TipB").gameObject.SetActive(false);
        this.transform.Find("TipC").gameObject.SetActive(false);
        this.transform.Find("TipD").gameObject.SetActive(false);
        this.transform.Find("SureBT").gameObject.SetActive(false);
        this.transform.Find("CancelBT").gameObject.SetActive(false);
        this.transform.Find("GetBT").gameObject.SetActive(false);
        // Each call reveals the next tip in order, so these three calls must match the three
        // entries of ShowTip and the reset in OnEnableData.
        Invoke("TipShow",0.5f);
        Invoke("TipShow",1f);
        Invoke("TipShow",1.5f);
        Invoke("ResultShow",2f);
        Invoke("ShowBT",2.5f);

    }

    private void TipShow()
    {
        if (TipShowIndex == 0)
        {
            this.transform.Find("TipA").gameObject.SetActive(true);
            this.transform.Find("TipA").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if (TipShowIndex == 1)
        {
            this.transform.Find("TipB").gameObject.SetActive(true);
            this.transform.Find("TipB").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if (TipShowIndex == 2)
        {
            this.transform.Find("TipC").gameObject.SetActive(true);
            this.transform.Find("TipC").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        // A fourth call would only advance the index without showing anything.
        TipShowIndex++;
    }

    private void ResultShow()
    {
        // These are reset before the roll so a run with no helper reports none; ZhanLi_Help is
        // only read when an index was found.
        ShijiaIndex_Help = -1;
        JunNumHelp = 0;
        for(int i=0;i<Mainload.ShiJia_Now.Count;i++)
        {
            if(float.Parse(Mainload.ShiJia_Now[i][3])>=80f)
            {
                // Lower values pass more often: a value of 90 needs a draw below 60, and a value
                // of 100 needs a draw below 50.
                if(TrueRandom.GetRanom(100)<50f+(100f-float.Parse(Mainload.ShiJia_Now[i][3])))
                {
                    if(int.Parse(Mainload.ShiJia_Now[i][11].Split('|')[0]) > 0)
                    {
                        // The troop part of field 11 is scaled by (draw + 3) / 10 and rounded up,
                        // so 1000 troops with a draw of 2 give 500. The break keeps the first
                        // entry that passes all three checks.
                        JunNumHelp = Mathf.CeilToInt(float.Parse(Mainload.ShiJia_Now[i][11].Split('|')[0])*((TrueRandom.GetRanom(4)+3)/10f));
                        ShijiaIndex_Help = i;
                        ZhanLi_Help = float.Parse(Mainload.ShiJia_Now[i][11].Split('|')[1]);
                        break;
                    }
                }
            }
        }
        this.transform.Find("TipD").gameObject.SetActive(true);
        if(ShijiaIndex_Help >= 0)
        {
            // In the text, "@" becomes the entry's name and "$" the troop count.
            this.transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[525][Mainload.SetData[4]].Replace("@",FormulaData.GetShijiaName(ShijiaIndex_Help)).Replace("$",JunNumHelp.ToString());
        }
        else
        {
            this.transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[524][Mainload.SetData[4]];
        }


    }

    private void ShowBT()
    {
        // When a helper was found, the panel offers accept or decline; otherwise only the confirm
        // button shows.
        if(ShijiaIndex_Help >= 0)
        {
            this.transform.Find("CancelBT").gameObject.SetActive(true);
            this.transform.Find("GetBT").gameObject.SetActive(true);
        }
        else
        {
            this.transform.Find("SureBT").gameObject.SetActive(true);
        }
    }

    private void CancelBT()
    {
        // Declining clears only JunNum_Help on PanelL; its index and strength keep whatever they
        // held.
        this.transform.parent.Find("PanelL").GetComponent<KingCityDataPanelL>().JunNum_Help = 0;
        this.transform.parent.Find("PanelL").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

    private void GetBT()
    {
        this.transform.parent.Find("PanelL").GetComponent<KingCityDataPanelL>().Zhanli_Help = ZhanLi_Help;
        this.transform.parent.Find("PanelL").GetComponent<KingCityDataPanelL>().ShijiaIndex_Help = ShijiaIndex_Help;
        this.transform.parent.Find("PanelL").GetComponent<KingCityDataPanelL>().JunNum_Help = JunNumHelp;
        this.transform.parent.Find("PanelL").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

    private void SureBT()
    {
        this.transform.parent.Find("PanelL").GetComponent<KingCityDataPanelL>().JunNum_Help = 0;
        this.transform.parent.Find("PanelL").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Tip texts for TipA to TipC, loaded once in Start.
    /// </summary>
    private List<string> ShowTip;
    /// <summary>
    /// Selects which tip the next TipShow call reveals; values 0 to 2 show a tip, and the index is
    /// reset on each enable.
    /// </summary>
    private int TipShowIndex;
    private int JunNumHelp;
    private int ShijiaIndex_Help;
    private float ZhanLi_Help;
}
