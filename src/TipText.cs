/*
 * Scales a tip in from zero at half its target height while easing it over two seconds to half the
 * scaled screen height minus 50, then destroys it after 2.5 seconds.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class TipText : MonoBehaviour
{
    void Start()
    {
        initShow();
    }
    //初始化显示
    void initShow()
    {
        // For example, 1080 px at scaler 1 gives (1080 + 1) / 2 - 50 = 490.5, so the tip starts at
        // 245.25.
        float height = (Screen.height*(1f/Mainload.UIScaler) +1)/2-50;
        float endHeight = height / 2;
        transform.localScale = new Vector3(0, 0, 0);
        transform.localPosition = new Vector3(0, endHeight, 0);
        transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);
        transform.DOLocalMoveY(height, 2f).SetEase(Ease.OutCubic);
        Invoke("EndShow", 2.5f);
    }
    void EndShow()
    {
        Destroy(gameObject);
    }
}
