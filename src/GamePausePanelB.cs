/*
 * Shows a saving screen each time it is enabled. It makes one random child of IconShow visible,
 * saves the game and the settings 0.1 s later, and then closes 1 s after that. ShowID decides the
 * close: 0 loads the StartGame scene and 1 returns to play. Both close paths clear
 * Mainload.isGamePausePanelOpen.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePausePanelB : MonoBehaviour
{
    //退出类型
    public int ShowID; //0，退出游戏，1，返回游戏

    // Start is called before the first frame update
    void Start()
    {
        InitShow();
    }

    private void OnEnable()
    {
        ShowIcon();
        Invoke("OnEnbaleShow", .1f);
    }

    void InitShow()
    {
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[320][Mainload.SetData[4]];
    }

    void ShowIcon()
    {
        // Hides every icon first, so exactly the one picked below stays visible on each enable.
        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            transform.Find("IconShow").GetChild(i).gameObject.SetActive(false);
        }
        transform.Find("IconShow").GetChild(TrueRandom.GetRanom(transform.Find("IconShow").childCount)).gameObject.SetActive(true);
    }

    void OnEnbaleShow()
    {
        SaveData.SaveGameData(Mainload.SceneID);
        SaveData.SaveSetData();
        Invoke("CloseThis", 1f);
    }

    void CloseThis()
    {
        // Any ShowID other than 0 or 1 leaves the panel active and the pause flag set.
        if (ShowID == 0)
        {
            Mainload.isGamePausePanelOpen = false;
            SceneManager.LoadScene("StartGame");
            gameObject.SetActive(false);
        }
        else if (ShowID == 1)
        {
            Mainload.isGamePausePanelOpen = false;
            gameObject.SetActive(false);
        }
    }
}
