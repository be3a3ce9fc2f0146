/*
 * Runs the pause menu's main page, which slides in on each enable. Its buttons either switch to a
 * sibling page under the same parent (PanelB, SetPanel or PanelC) and hide this one, clear the
 * pause flag, or save settings and go back to the StartGame scene. PanelB is opened for two
 * buttons, which differ only in the ShowID written to it first.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePausePanelA : MonoBehaviour
{
    private void Start()
    {
        transform.Find("S_ExitBT").GetComponent<Button>().onClick.AddListener(ExitBT);
        transform.Find("S_ContiBT").GetComponent<Button>().onClick.AddListener(S_ContiBT);
        transform.Find("ContiBT").GetComponent<Button>().onClick.AddListener(ContiBT);
        transform.Find("SetBT").GetComponent<Button>().onClick.AddListener(SetBT);
        transform.Find("N_ExitBT").GetComponent<Button>().onClick.AddListener(N_ExitBT);
        transform.Find("BaikeBT").GetComponent<Button>().onClick.AddListener(BaikeBT);
        InitShow();
    }

    private void OnEnable()
    {
        transform.localPosition = new Vector3(0, 500, 0);
        // Starts 500 units above and eases back to 0 over 0.3 seconds with a slight overshoot, and
        // this replays on every enable.
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    private void InitShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[316][Mainload.SetData[4]];
        transform.Find("S_ExitBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[317][Mainload.SetData[4]];
        transform.Find("S_ContiBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[318][Mainload.SetData[4]];
        transform.Find("ContiBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[319][Mainload.SetData[4]];
        transform.Find("SetBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1392][Mainload.SetData[4]];
        transform.Find("N_ExitBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1389][Mainload.SetData[4]];
        transform.Find("BaikeBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1807][Mainload.SetData[4]];
    }

    private void ExitBT()
    {
        // ShowID is written before activation so it is already set when PanelB's OnEnable runs
        // inside SetActive(true); the S_ContiBT path writes 1 instead of 0.
        transform.parent.Find("PanelB").GetComponent<GamePausePanelB>().ShowID = 0;
        transform.parent.Find("PanelB").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    private void S_ContiBT()
    {
        transform.parent.Find("PanelB").GetComponent<GamePausePanelB>().ShowID = 1;
        transform.parent.Find("PanelB").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    private void SetBT()
    {
        transform.parent.Find("SetPanel").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    private void ContiBT()
    {
        // This only clears the open flag and deactivates no object here.
        Mainload.isGamePausePanelOpen = false;
    }

    private void N_ExitBT()
    {
        // Settings are saved first, since loading a single scene unloads this scene's objects.
        SaveData.SaveSetData();
        Mainload.isGamePausePanelOpen = false;
        SceneManager.LoadScene("StartGame");
        // LoadScene finishes on a later frame, so this line still runs and hides the page
        // meanwhile.
        gameObject.SetActive(false);
    }

    private void BaikeBT()
    {
        transform.parent.Find("PanelC").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
