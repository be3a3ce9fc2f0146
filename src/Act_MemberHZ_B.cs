/*
 * Each time this component is enabled, it resets its child panels so PanelA shows and the nine
 * other named panels are hidden.
 */
using UnityEngine;

public class Act_MemberHZ_B : MonoBehaviour
{
    public int ActPosi = 0;
    private void OnEnable()
    {
        // Find returns null for a missing child name, so a renamed panel throws here and leaves
        // later panels unchanged.
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);
        transform.Find("PanelE").gameObject.SetActive(false);
        transform.Find("PanelF").gameObject.SetActive(false);
        transform.Find("PanelG").gameObject.SetActive(false);
        transform.Find("PanelH").gameObject.SetActive(false);
        transform.Find("PanelJ").gameObject.SetActive(false);
        transform.Find("PanelK").gameObject.SetActive(false);
    }
}
