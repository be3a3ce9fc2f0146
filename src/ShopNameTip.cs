/*
 * Shows a building's name label in one of two variants while Mainload.CitySawSetData[0] is 1. The
 * variant is chosen by Mainload.SetData[4]. The text is set once in Start, and visibility is only
 * reapplied when the city flag changes value.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopNameTip : MonoBehaviour
{
    int BuildClassID;
    private int SawStateLast;
    void Start()
    {
        initData();
        InitShow();
    }

    void FixedUpdate()
    {
        UpdateShow();
    }
    void initData()
    {
        // -1 forces the first FixedUpdate to apply visibility, unless the flag itself is -1.
        SawStateLast = -1;
    }
    void InitShow()
    {
        // The class ID comes from the PerBuildShow component two levels up. Both labels get the
        // first '|' field of the entry selected by SetData[4].
        BuildClassID = int.Parse(transform.parent.parent.GetComponent<PerBuildShow>().buildClassID);
        transform.Find("0").Find("Text").GetComponent<Text>().text = AllText.Text_AllBuild[BuildClassID][Mainload.SetData[4]].Split('|')[0];
        transform.Find("1").Find("Text").GetComponent<Text>().text = AllText.Text_AllBuild[BuildClassID][Mainload.SetData[4]].Split('|')[0];
    }
    void UpdateShow()
    {
        // Visibility is applied only when the flag changes, so a change to SetData[4] alone does
        // not switch the variant.
        if (SawStateLast != Mainload.CitySawSetData[0])
        {
            SawStateLast = Mainload.CitySawSetData[0];
            if(Mainload.CitySawSetData[0] == 1)
            {
                // A value of 0 shows child "0"; any other value shows child "1".
                if(Mainload.SetData[4] == 0)
                {
                    transform.Find("0").gameObject.SetActive(true);
                    transform.Find("1").gameObject.SetActive(false);
                }
                else
                {
                    transform.Find("0").gameObject.SetActive(false);
                    transform.Find("1").gameObject.SetActive(true);
                }
            }
            else
            {
                transform.Find("0").gameObject.SetActive(false);
                transform.Find("1").gameObject.SetActive(false);
            }
        }
    }
}
