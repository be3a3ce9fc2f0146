/*
 * A confirmation dialog that wires its back, cancel and confirm buttons and fills localized labels
 * on Start, and pops in with a scale tween each time it is enabled. Confirming queues either an
 * event or a tax transfer, then posts a tip, clears the open flag and hides the panel.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class KingCityDataPanelI : MonoBehaviour
{
    private void Start ()
    {
        transform.Find ("Back").GetComponent<Button> ().onClick.AddListener (CancelBT);
        transform.Find ("CancelBT").GetComponent<Button> ().onClick.AddListener (CancelBT);
        transform.Find ("SureBT").GetComponent<Button> ().onClick.AddListener (SureBT);

        initShow ();
    }

    private void OnEnable ()
    {
        // Resetting scale to zero on every enable makes the 0.3s OutBack tween replay each time
        // the panel opens.
        transform.localScale = new Vector3 (0f, 0f, 0f);
        transform.DOScale (1f, 0.3f).SetEase (Ease.OutBack, 1f);
    }

    private void initShow ()
    {
        // Mainload.SetData[4] picks the language column of each text row.
        transform.Find ("TipA").GetComponent<Text> ().text = AllText.Text_UIA[1535][Mainload.SetData[4]];
        transform.Find ("Info").GetComponent<Text> ().text = AllText.Text_UIA[1494][Mainload.SetData[4]];
        transform.Find ("CancelBT").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA[33][Mainload.SetData[4]]; //取消
        transform.Find ("SureBT").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA[34][Mainload.SetData[4]]; //确认
    }

    private void CancelBT ()
    {
        gameObject.SetActive (false);
    }

    private void SureBT ()
    {
        // A first '|' field of "-1" selects the event branch, which embeds the second field in the
        // event payload.
        if (Mainload.Guan_JingCheng[0][3].Split ('|')[0] == "-1")
        {
            Mainload.Event_now.Add (new List<string> () { "20", "94|-1@0@" + Mainload.Guan_JingCheng[0][3].Split ('|')[1] + "|null|0@" + FormulaData.AuroShuiFuContry () + "|0" });
        }
        else
        {
            FormulaData.AutoTaxToJX ();
        }

        Mainload.Tip_Show.Add (new List<string> () { "0", AllText.Text_TipShow[322][Mainload.SetData[4]] });
        // Only confirming resets this flag; cancelling just hides the panel.
        Mainload.isKingCityDataPanelOpen = false;
        gameObject.SetActive (false);
    }
}
