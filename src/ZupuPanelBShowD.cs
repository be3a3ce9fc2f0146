/*
 * Fills, once in Start, a scroll list with one PerCityYouLi instance per Mainload.All_City entry.
 * Each instance is named by its index and stacked 65 units apart.
 */
using UnityEngine;
using UnityEngine.UI;

//宗族管理-展示城市界面

public class ZupuPanelBShowD : MonoBehaviour
{
    GameObject PerCitySelectA;

    void Start()
    {
        initData();
        initShow();
    }
    //初始化数据
    void initData()
    {
        PerCitySelectA = (GameObject)Resources.Load("PerCityYouLi");
    }
    //初始化
    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[740][Mainload.SetData[4]];

        // Content height is 50 plus 65 per city. Row i sits at y = -40 - 65i; for example, i = 2
        // gives -170.
        transform.Find("AllPosi").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 65 * Mainload.All_City.Count);
        for (int i = 0; i < Mainload.All_City.Count; i++)
        {
            GameObject aa = GameObject.Instantiate(PerCitySelectA);
            aa.name = i.ToString();
            aa.transform.SetParent(transform.Find("AllPosi").Find("Viewport").Find("Content"));
            aa.transform.localScale = new Vector3(1, 1, 1);
            aa.transform.localPosition = new Vector3(0, -40 - 65 * i, 0);
        }
    }
    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
