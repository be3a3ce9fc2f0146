/*
 * Plays a short pop-up text tip each time its GameObject is enabled. Start fills the text once by
 * ShowID, and OnEnable resets and runs a one-second grow, rise and fade before the object
 * deactivates itself.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AutoWorkTip : MonoBehaviour
{
    /// <summary>
    /// 0是鸿浜帮 1是木里正
    /// </summary>
    public int ShowID;

    void Start()
    {
        //粹文轩
        if (ShowID == 0)
        {
            transform.GetComponent<Text>().text = AllText.Text_UIA[1228][Mainload.SetData[4]];
        }
        //靶子坊
        if (ShowID == 1)
        {
            transform.GetComponent<Text>().text = AllText.Text_UIA[1229][Mainload.SetData[4]];
        }
    }

    private void OnEnable()
    {
        //变大变淡
        Text text = transform.GetComponent<Text>();
        // Alpha is restored to 1 because the previous run faded it to 0.
        text.color = new Color(text.color.r, text.color.g, text.color.b, 1f);
        transform.localScale = new Vector3(0, 0, 0);
        transform.localPosition = new Vector3(0, 0, 0);
        transform.DOScale(new Vector3(0.01f, 0.01f, 1), 0.3f).SetEase(Ease.OutBack, 1f);
        transform.DOLocalMoveY(0.8f, 1f);
        // The 0.7 s delay plus the 0.3 s fade ends at 1 s, the moment TipEndShow hides the object.
        Invoke("StartFade",0.7f);
        Invoke("TipEndShow",1f);
    }
    /// <summary>
    /// 0.3s淡出
    /// </summary>
    private void StartFade()
    {
        transform.GetComponent<Text>().DOFade(0, 0.3f);
    }

    /// <summary>
    /// 强制结束Tip自身
    /// </summary>
    private void TipEndShow()
    {
        gameObject.SetActive(false);
    }

}
