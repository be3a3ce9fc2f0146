/*
 * Names a new NongZ_now entry and places it on the clicked Kong_now tile of the current scene. On
 * enable, the panel scales in and the name field gets a random name, while NongZName resets to the
 * sentinel "null". Confirming with an accepted name appends a 27-field row built from the tile and
 * saves it. It then adds matching ZhuangTou_now and NongzHaveData entries, removes the tile and
 * closes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class F_KongPanelD : MonoBehaviour
{
    private int SceneIndex;

    private string NongZName;

    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate{SureBT();});
        transform.Find("RandBT").GetComponent<Button>().onClick.AddListener(delegate { RandBT(); });
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate { CloseBT(); });
        initShow();
    }

    private void OnEnable()
    {
        transform.localScale = new Vector3(0,0,0);
        OnEnableData();
        OnEnableShow();

        transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    private void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[638][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("NameInPut").Find("Placeholder").GetComponent<Text>().text = AllText.Text_UIA[639][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        // NongZName stays "null" until GetName reads the field or RandBT sets it.
        NongZName = "null";
    }

    private void OnEnableShow()
    {
        transform.Find("NameInPut").GetComponent<InputField>().text = RandName.GetNongZName();
    }

    public void GetName()
    {
        NongZName = transform.Find("NameInPut").GetComponent<InputField>().text;
    }

    private void RandBT()
    {
        NongZName = RandName.GetNongZName();
        transform.Find("NameInPut").GetComponent<InputField>().text = NongZName;
    }

    private void SureBT()
    {
        // Rejects the sentinel "null", null, empty text and a single space; a rejection queues tip
        // 66 and keeps the panel open.
        if (NongZName != "null" && NongZName != null && NongZName != "" && NongZName != " ")
        {
            // Fields 2, 4 and 5 copy the tile's fields 5, 0 and 1. Field 10 is 20 plus
            // TrueRandom.GetRanom(80), and fields 17 and 25 take Mainload.Time_now[0] and one less
            // than it.
            Mainload.NongZ_now[SceneIndex].Add(new List<string>() { "-1", "null",Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][5], "1",Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][0], Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][1]
            ,NongZName,"0","0","null",(TrueRandom.GetRanom(80)+20).ToString(),"0","0","0","null","null","null",Mainload.Time_now[0].ToString(),"null","null","null","null","null","null","0|0|0",(Mainload.Time_now[0]-1).ToString(),"5|3|2"});
            // Count - 1 is the index of the row just added, so the save and the "scene|index" key
            // in NongzHaveData both refer to it.
            SaveData.SaveBuild("Z", SceneIndex.ToString(), (Mainload.NongZ_now[SceneIndex].Count - 1).ToString(), true);
            Mainload.ZhuangTou_now[SceneIndex].Add(new List<List<string>>());
            Mainload.NongzHaveData.Add(SceneIndex.ToString() + "|" + (Mainload.NongZ_now[SceneIndex].Count - 1).ToString());
            // The tile is removed last because the row above reads its fields through
            // DiXingIndex_click; removing it shifts later tiles down by one index.
            Mainload.Kong_now[SceneIndex].RemoveAt(Mainload.DiXingIndex_click);
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[65][Mainload.SetData[4]].Replace("@",NongZName) });
            Mainload.isFKongPanelOpen = false;
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[66][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Closing only hides the panel; Mainload.isFKongPanelOpen is left unchanged.
    /// </summary>
    private void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
