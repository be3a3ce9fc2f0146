/*
 * Slides the tip to local x 0 over 0.3 seconds with a slight overshoot, then destroys it four
 * seconds later.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class PerEventNoActTip : MonoBehaviour {
    void Start() {
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);
        Invoke("EndShow", 4f);
    }
    void EndShow() {
        Destroy(gameObject);
    }
}
