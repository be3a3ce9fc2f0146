/*
 * A confirmation panel that drops in from above and, on confirm, resets guide progress, deletes
 * the saved "FW" directory, queues a tip and quits shortly after; otherwise it returns to the
 * start screen.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ClearDataPanel : MonoBehaviour
{
    private void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("Back").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
    }
    private void OnEnable()
    {
        // Resetting to 500 before each tween makes every opening replay the drop, even after a
        // previous open left it at 0.
        transform.localPosition = new Vector3(0, 500, 0);
        OnEnableShow();
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void Update()
    {
        if (Input.GetKeyDown(Mainload.FastKey[0]))
        {
            CloseBT();
        }
    }
    void OnEnableShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1334][Mainload.SetData[4]];

        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1361][Mainload.SetData[4]];

    }
    void SureBT()
    {
        Mainload.IsPreGuideFinish = false;
        Mainload.Guide_order = 0;
        ES3.DeleteDirectory("FW");
        Mainload.isFirstGame = true;
        Mainload.Tip_Show.Add(new System.Collections.Generic.List<string> { "0", AllText.Text_TipShow[270][Mainload.SetData[4]] });
        Invoke(nameof(QuitGame), 0.5f);
    }
    void QuitGame()
    {
        Application.Quit();
    }
    void CloseBT()
    {
        // StartGameUI is found as a sibling, so this panel must share its parent.
        transform.parent.Find("StartGameUI").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
