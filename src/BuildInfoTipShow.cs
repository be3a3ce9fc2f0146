/*
 * Shows a tooltip for the building under the cursor and keeps it at the mouse position.
 * Mainload.BuildID_IsYour_Enter holds the building index and an owned flag; the text is rewritten
 * only when either of those or Mainload.MemberName_ZhuZhaiEnter differs from the cached copies,
 * and PanelSize then refits the panel to the new text.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildInfoTipShow : MonoBehaviour
{
    void FixedUpdate()
    {
        if (Mainload.BuildID_IsYour_Enter[0] >= 0)
        {
            if (BuildID_last != Mainload.BuildID_IsYour_Enter[0] || isYourLast != Mainload.BuildID_IsYour_Enter[1] || MemberName_ZhuZhaiEnter_Last != Mainload.MemberName_ZhuZhaiEnter)
            {
                // Each building entry in the SetData[4] column is "name|info": the part before '|'
                // goes to Name and the part after it to Info.
                transform.Find("Name").GetComponent<Text>().text = AllText.Text_AllBuild[Mainload.BuildID_IsYour_Enter[0]][Mainload.SetData[4]].Split('|')[0];
                if (Mainload.BuildID_IsYour_Enter[1] == 1)
                {
                    // For owned buildings the Info prefix depends on the scene letter before the
                    // first '|' of SceneID: S adds Text_UIA entry 930, M adds entry 1377 with '@'
                    // replaced by the member name, Z adds nothing, and any other letter leaves
                    // Info unchanged.
                    if (Mainload.SceneID.Split('|')[0] == "S")
                    {
                        transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[930][Mainload.SetData[4]] + AllText.Text_AllBuild[Mainload.BuildID_IsYour_Enter[0]][Mainload.SetData[4]].Split('|')[1];
                    }
                    else if (Mainload.SceneID.Split('|')[0] == "M")
                    {
                        transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1377][Mainload.SetData[4]].Replace("@", Mainload.MemberName_ZhuZhaiEnter) + AllText.Text_AllBuild[Mainload.BuildID_IsYour_Enter[0]][Mainload.SetData[4]].Split('|')[1];
                    }
                    else if (Mainload.SceneID.Split('|')[0] == "Z")
                    {
                        transform.Find("Info").GetComponent<Text>().text = AllText.Text_AllBuild[Mainload.BuildID_IsYour_Enter[0]][Mainload.SetData[4]].Split('|')[1];
                    }
                }
                else
                {
                    transform.Find("Info").GetComponent<Text>().text = AllText.Text_AllBuild[Mainload.BuildID_IsYour_Enter[0]][Mainload.SetData[4]].Split('|')[1];
                }
                BuildID_last = Mainload.BuildID_IsYour_Enter[0];
                isYourLast = Mainload.BuildID_IsYour_Enter[1];
                MemberName_ZhuZhaiEnter_Last = Mainload.MemberName_ZhuZhaiEnter;
                PanelSize();
            }
        }
        // Runs even when no building is entered, so the tip keeps following the mouse, offset
        // upward by AddPosi.
        if (BuildPosi_last != Input.mousePosition + AddPosi)
        {
            transform.position = Input.mousePosition + AddPosi;
            BuildPosi_last = Input.mousePosition + AddPosi;
        }
    }

    void PanelSize()
    {
        // Forcing the layout first makes Info's sizeDelta reflect the new text before it is read.
        LayoutRebuilder.ForceRebuildLayoutImmediate(transform.Find("Info").GetComponent<RectTransform>());//更新信息框大小
        // Panel height is the Info height plus 65, and the tip is lifted by the Info height: Info
        // 40 high gives a 105-high panel raised 40.
        transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(transform.Find("Panel").GetComponent<RectTransform>().sizeDelta.x, transform.Find("Info").GetComponent<RectTransform>().sizeDelta.y + 65);
        AddPosi = new Vector3(0, transform.Find("Info").GetComponent<RectTransform>().sizeDelta.y, 0);
    }

    private int BuildID_last;
    private int isYourLast;
    private string MemberName_ZhuZhaiEnter_Last;
    private Vector3 BuildPosi_last;
    private Vector3 AddPosi;
}
