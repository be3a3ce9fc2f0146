/*
 * Each time it is enabled, the panel for the clicked MinJu event jumps to x 500, sets its title,
 * shows only the AllEvent child named by the event ID, then slides to x 0 over 0.3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MinJuEventPanelA : MonoBehaviour
{

    private void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
    }

    void OnEnable()
    {
        transform.localPosition = new Vector3(500f,-460f,0);
        OnEnableShow();
        transform.DOLocalMoveX(0.0f,0.3f,false).SetEase(Ease.OutBack, 1f);
    }
    void OnEnableShow()
    {

        transform.Find("Title").GetComponent<Text>().text = AllText.Text_AllEvent_MinJu[Mainload.EventIDMinJu_Click][Mainload.SetData[4]];

        // Hiding every child first leaves exactly one event visible.
        for (int i = 0; i < transform.Find("AllEvent").childCount; i++)
        {
            transform.Find("AllEvent").GetChild(i).gameObject.SetActive(false);
        }
        transform.Find("AllEvent").Find(Mainload.EventIDMinJu_Click.ToString()).gameObject.SetActive(true);
    }

    void CloseBT()
    {
        // Only clears the open flag.
        Mainload.isMinJuEventPanelOpen = false;
    }
}
