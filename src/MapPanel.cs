/*
 * Shows two child panels when enabled and, each frame, lets the first fast key clear the shared
 * map-open flag.
 */
using UnityEngine;

public class MapPanel : MonoBehaviour
{
    private void OnEnable()
    {
        base.transform.Find("PanelA").gameObject.SetActive(value: true);
        base.transform.Find("MapCXInfoPanel").gameObject.SetActive(value: true);
    }

    private void Update()
    {
        // Ignored while BackB is visible; otherwise it needs Guide_order above 100 or, on a first
        // game, exit permission.
        if (Input.GetKeyDown(Mainload.FastKey[0]) && !base.transform.parent.Find("BackB").gameObject.activeSelf 
            && (!Mainload.isFirstGame && 100 < Mainload.Guide_order || Mainload.isFirstGame && Mainload.isCanExit_FastKey))
        {
            if (Mainload.isFirstGame)
            {
                Mainload.PreOrderIndex++;
            }
            Mainload.isMapPanelOpen = false;
        }
    }
}
