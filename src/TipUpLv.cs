/*
 * Scales a tip in from zero at 70% of half the scaled screen height, waits two seconds, eases it
 * up to that half height over two seconds, and destroys it 1.5 seconds later.
 */
using UnityEngine;
using DG.Tweening;

public class TipUpLv : MonoBehaviour
{
    private float endY;
    private float startY;

    void Start()
    {
        AnimeA();
    }
    //初始化显示
   void AnimeA()
    {
        endY = (Screen.height * (1f / Mainload.UIScaler) + 1) / 2;
        startY = endY * 0.7f;
        transform.localScale = new Vector3(0, 0, 0);
        transform.localPosition = new Vector3(0, startY, 0);
         transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);
        Invoke("AnimeB",2f);
    }
    void AnimeB()
    {
        transform.DOLocalMoveY(endY, 2f).SetEase(Ease.OutCubic);
        Invoke("EndShow", 1.5f);
    }
    void EndShow()
    {
        Destroy(gameObject);
    }
}
