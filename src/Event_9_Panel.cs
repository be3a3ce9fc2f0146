using UnityEngine;

/// <summary>
/// Holds the palace event's steps (kind "9": the throne is empty), PanelA to PanelG. Each opening
/// shows PanelA alone; each step opens the next and the last one closes this panel.
/// </summary>
public class Event_9_Panel : MonoBehaviour
{
    void OnEnable()
    {
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);
        transform.Find("PanelE").gameObject.SetActive(false);
        transform.Find("PanelF").gameObject.SetActive(false);
        transform.Find("PanelG").gameObject.SetActive(false);
    }
}
