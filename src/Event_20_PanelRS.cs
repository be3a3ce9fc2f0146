/*
 * Shows one message built from two names from FormulaData.GetShijiaName, after a 0.3 s scale-in.
 * Confirming clears Mainload.isShowPanel, hides Back and the parent, and drops the head of
 * Mainload.Event_now.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Event_20_PanelRS : MonoBehaviour
{
    public int ShijiaIndex_Help;
    public int ShijiaIndex_Enemy;

    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitShow();
    }

    void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void InitShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableShow()
    {
        // This is rebuilt on every enable, so both index fields must be set before activation. "@"
        // takes the helper's name and "$" the enemy's.
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1583][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex_Help, false)).Replace("$", FormulaData.GetShijiaName(ShijiaIndex_Enemy, false));
    }

    void SureBT()
    {
        Mainload.isShowPanel = false;
        transform.parent.parent.Find("Back").gameObject.SetActive(false);
        Mainload.Event_now.RemoveAt(0);
        transform.parent.gameObject.SetActive(false);
    }
}
