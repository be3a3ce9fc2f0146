/*
 * Resets the pause menu on each enable so that only PanelA shows, hiding PanelB, SetPanel and
 * PanelC from any earlier visit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePausePanel : MonoBehaviour
{
    private void OnEnable()
    {
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("SetPanel").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
    }



}
