/*
 * Names a new JunYing_now entry and places it on the clicked Kong_now tile of the current scene,
 * using the same open, rename and confirm flow as F_KongPanelD. Confirming appends a nine-field
 * row that copies the tile's fields 0 and 1, followed by five "0" fields, the name and "100". It
 * then removes the tile, queues text 336 as a type "0" tip, clears Mainload.isFKongPanelOpen and
 * closes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class F_KongPanelE : MonoBehaviour
{
    private int SceneIndex;

    private string JunYingName;

    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate { SureBT(); });
        transform.Find("RandBT").GetComponent<Button>().onClick.AddListener(delegate { RandBT(); });
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate { CloseBT(); });
        initShow();
    }

    private void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();

        transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    private void initShow()
    {

        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1537][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("NameInPut").Find("Placeholder").GetComponent<Text>().text = AllText.Text_UIA[639][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        // JunYingName starts as "null", which SureBT rejects until GetName or RandBT sets a name.
        JunYingName = "null";
    }

    private void OnEnableShow()
    {
        transform.Find("NameInPut").GetComponent<InputField>().text = RandName.GetJunYingName();
    }

    public void GetName()
    {
        JunYingName = transform.Find("NameInPut").GetComponent<InputField>().text;
    }

    private void RandBT()
    {
        JunYingName = RandName.GetJunYingName();
        transform.Find("NameInPut").GetComponent<InputField>().text = JunYingName;
    }

    private void SureBT()
    {
        // Refuses the same four values as F_KongPanelD; a refusal queues tip 66 and keeps the
        // panel open.
        if (JunYingName != "null" && JunYingName != null && JunYingName != "" && JunYingName != " ")
        {
            Mainload.JunYing_now[SceneIndex].Add(new List<string>() {Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][0], Mainload.Kong_now[SceneIndex][Mainload.DiXingIndex_click][1],"0","0","0","0","0",
            JunYingName,"100"});
            // Removed only after the new row has copied its fields, since removal shifts the
            // indices of later tiles.
            Mainload.Kong_now[SceneIndex].RemoveAt(Mainload.DiXingIndex_click);
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[336][Mainload.SetData[4]] });
            Mainload.isFKongPanelOpen = false;
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[66][Mainload.SetData[4]] });
        }
    }

    private void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
