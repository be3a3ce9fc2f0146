/*
 * Chooses which sub-panels are visible each time the object is enabled. PanelAB replaces PanelA
 * only when Show_ID is 1 and the selected Member_Other_qu entry has "-1" as the second segment of
 * its field 2. All other listed panels are hidden.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberOtherOrQu : MonoBehaviour
{
    public int Show_ID;
    public int ShijiaIndexA;
    public int MemberIndexA;
    public int MemberIndex_B;
    public int MemberB_ClassID;
    public string ActID_Click;
    public List<List<string>> PropSelect;


    private void OnEnable()
    {
        OnEnableShow();
    }
    public void OnEnableShow()
    {
        bool bo = false;
        // The count check runs before the indexing, so an out-of-range MemberIndexA falls back to
        // PanelA instead of throwing.
        if (Show_ID == 1 && MemberIndexA < Mainload.Member_Other_qu[ShijiaIndexA].Count && Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][2].Split('|')[1] == "-1")
        {
            bo = true;
        }

        if (bo)
        {
            transform.Find("PanelAB").gameObject.SetActive(true);
            transform.Find("PanelA").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("PanelA").gameObject.SetActive(true);
            transform.Find("PanelAB").gameObject.SetActive(false);
        }
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelE").gameObject.SetActive(false);
        transform.Find("PanelF").gameObject.SetActive(false);
        transform.Find("PanelG").gameObject.SetActive(false);
        transform.Find("PanelH").gameObject.SetActive(false);
        transform.Find("PanelJ").gameObject.SetActive(false);
    }
}
