/*
 * Shows a loading tip, then clears isSwichPanelOpen 0.05 seconds after isCreatSceneFinish is
 * raised.
 */
using UnityEngine;
using UnityEngine.UI;
public class SwichPanel : MonoBehaviour
{
    void Start()
    {
        InitShow();
    }
    void FixedUpdate()
    {
        if (Mainload.isCreatSceneFinish == true)
        {
            // The flag is reset first, so each finish signal schedules EndShow only once.
            Mainload.isCreatSceneFinish = false;
            Invoke("EndShow", 0.05f);
        }
    }
    void InitShow()
    {
        transform.Find("LoadTip").GetComponent<Text>().text = AllText.Text_UIA[50][Mainload.SetData[4]];
    }
    void EndShow()
    {
        Mainload.isSwichPanelOpen = false;
    }
}
