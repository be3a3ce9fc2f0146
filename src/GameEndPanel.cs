/*
 * Shows the game-over dialog, which slides into place on each enable and adds an achievement
 * progress entry; its texts come from the text table, and confirming clears the open flag and
 * returns to the StartGame scene.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameEndPanel : MonoBehaviour
{
    private void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitShow();
    }

    private void OnEnable()
    {
        transform.localPosition = new Vector3(0, 500, 0);
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
        //成就开局一次
        Mainload.AchDataUpdate.Add(new List<int> { 32, 1 });
    }

    private void InitShow()
    {
        // Each text row is read at the column chosen by Mainload.SetData[4].
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[321][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[322][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[323][Mainload.SetData[4]];
    }

    private void SureBT()
    {
        Mainload.isGameEndPanelOpen = false;
        SceneManager.LoadScene("StartGame");
    }
}
