/*
 * Resets a multi-panel view each time it is enabled by showing PanelA and hiding the other twelve
 * panels. The public fields hold the acting members, their class ids, the slot and the selected
 * items. Because OnEnableShow is public, the same reset can also be triggered while the object is
 * already active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberHZ : MonoBehaviour {
    public int ActPosi;
    public int MemberA_ClassID;
    public int MemberIndexA;
    public int ShijiaIndexB;
    public int MemberIndexB;
    public int MemberB_ClassID;
    public string ActID_Click;
    public List<List<string>> PropSelect;
    void OnEnable(){
        OnEnableShow();
    }

    public void OnEnableShow(){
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
        transform.Find("PanelL").gameObject.SetActive(false);
        transform.Find("PanelM").gameObject.SetActive(false);
        transform.Find("PanelN").gameObject.SetActive(false);
    }
}
