/*
 * Lets the player rename the Mainload.Fudi_now entry whose index comes from segment 1 of SceneID.
 * Each enable reloads the stored name into the input field and pops the panel in with a 0.3 s
 * scale tween from zero. Confirming writes the name back, sets Mainload.isKuaiToSceneInit and
 * refreshes the sibling PanelA.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class ChangeFudiNamePanel : MonoBehaviour
{
    private string FudiName;
    private int SceneIndex;//FudiID

    // Start is called before the first frame update
    private void Start()
    {
        this.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate () { SureBT(); });
        this.transform.Find("RandBT").GetComponent<Button>().onClick.AddListener(delegate () { RandBT(); });
        this.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        this.transform.Find("Back").GetComponent<Button>().onClick.AddListener(CloseBT);
        initShow();
    }
    private void OnEnable()
    {
        this.transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        DG.Tweening.Tweener t2 = this.transform.DOScale(1, 0.3F).SetEase(Ease.OutBack, 1f);
    }

    private void initShow()
    {
        // Labels come from AllText.Text_UIA rows, indexed by Mainload.SetData[4]. They are set
        // once in Start, which Unity runs after the first OnEnable.
        this.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[632][Mainload.SetData[4]];
        this.transform.Find("NameInPut").Find("Placeholder").GetComponent<Text>().text = AllText.Text_UIA[633][Mainload.SetData[4]];
        this.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        FudiName = Mainload.Fudi_now[SceneIndex][1];
    }

    private void OnEnableShow()
    {
        this.transform.Find("NameInPut").GetComponent<InputField>().text = FudiName;
    }
    /// <summary>
    /// This is the only path from the input field to FudiName. SureBT saves FudiName, so typed text
    /// counts only after this runs.
    /// </summary>
    public void GetName()
    {
        FudiName = this.transform.Find("NameInPut").GetComponent<InputField>().text;
    }
    private void RandBT()
    {
        FudiName = RandName.GetFudiName();
        this.transform.Find("NameInPut").GetComponent<InputField>().text = FudiName;
    }
    private void SureBT()
    {
        // The literal string "null" is refused with a tip entry, while an empty name is accepted.
        if (FudiName != "null")
        {
            Mainload.Fudi_now[SceneIndex][1] = FudiName;
            Mainload.isKuaiToSceneInit = true;
            this.transform.parent.Find("PanelA").GetComponent<ManageFudiPanelA>().UpdateNameShow();
            this.gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[82][Mainload.SetData[4]] });
        }
    }
    private void CloseBT()
    {
        this.gameObject.SetActive(false);
    }
}
