/*
 * Builds, once in Start, a vertical list with one prefab per Mainload.AllSchooldata entry, each
 * loaded from the Resources path "AllSchool/" plus its index.
 */
using UnityEngine;
using UnityEngine.UI;

//宗族管理-展示门派

public class ZupuPanelBShowC : MonoBehaviour
{
    private void Start()
    {
        initShow();
    }
    //初始化
    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[739][Mainload.SetData[4]];

        // Content height is 60 plus 115 per entry. For example, 3 entries give 405.
        transform.Find("AllSchool").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mainload.AllSchooldata.Count);
        for (int i = 0; i < Mainload.AllSchooldata.Count; i++)
        {
            // Each index needs its own prefab at that Resources path.
            GameObject aa = GameObject.Instantiate((GameObject)Resources.Load("AllSchool/" + i.ToString()));
            aa.name = i.ToString();
            aa.transform.SetParent(transform.Find("AllSchool").Find("Viewport").Find("Content"));
            aa.transform.localScale = new Vector3(1, 1, 1);
            aa.transform.localPosition = new Vector3(0, -60 - 115 * i, 0);
        }
    }
 
}
