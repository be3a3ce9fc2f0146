/*
 * Sizes the canvas from screen width over 1920 and shares the result through Mainload.UIScaler.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoScaleUI : MonoBehaviour
{
    private void Awake()
    {
        // Screens narrower than 1.7 aspect also scale by aspect/1.7, so 1440x1080 gives about
        // 0.59.
        if ((float)Screen.width / (float)Screen.height < 1.7f)
        {
            base.transform.GetComponent<CanvasScaler>().scaleFactor = (float)Screen.width * ((float)Screen.width / (float)Screen.height / 1.7f) / 1920f;
        }
        else
        {
            base.transform.GetComponent<CanvasScaler>().scaleFactor = (float)Screen.width / 1920f;
        }
        Mainload.UIScaler = base.transform.GetComponent<CanvasScaler>().scaleFactor;
    }
}
