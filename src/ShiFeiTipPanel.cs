/*
 * Shows a floating tip for Mainload.FeiWoNum_Enter: a negative value hides the "InfoShow" child,
 * and any other value shows it at Mainload.ShiFeiTipPosi. The two static labels are filled once in
 * Start. The two number labels are rewritten in FixedUpdate only when the value changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ShiFeiTipPanel : MonoBehaviour
{
    int FeiWoNum_Enter_Last;
    // Start is called before the first frame update
    void Start()
    {
        initData();

        initShow();

    }

    void FixedUpdate()
    {
        updateShow();


    }


    void initData()
    {
        // -10 can never equal a value of zero or more, so the first physics step that shows the
        // tip always writes both number labels.
        FeiWoNum_Enter_Last = -10;
        return;
    }
    void initShow()
    {
        // Text_UIA is indexed by text row, then by the column chosen by Mainload.SetData[4].
        transform.Find("InfoShow").Find("FeiLiao").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[127][Mainload.SetData[4]];
        transform.Find("InfoShow").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[973][Mainload.SetData[4]];
        return;
    }
    void updateShow()
    {
        if (Mainload.FeiWoNum_Enter >= 0)
        {
            if (transform.Find("InfoShow").gameObject.activeSelf == false)
            {
                transform.Find("InfoShow").gameObject.SetActive(true);
            }
            if (transform.Find("InfoShow").position != Mainload.ShiFeiTipPosi)
            {
                transform.Find("InfoShow").position = Mainload.ShiFeiTipPosi;
            }
            // Labels are rewritten only on change. For example, staying at 3 for many steps writes
            // them once.
            if (FeiWoNum_Enter_Last != Mainload.FeiWoNum_Enter)
            {
                FeiWoNum_Enter_Last = Mainload.FeiWoNum_Enter;
                // The "@" in the template text is replaced with the current count.
                transform.Find("InfoShow").Find("FeiWoNum").GetComponent<Text>().text = AllText.Text_UIA[974][Mainload.SetData[4]].Replace("@", Mainload.FeiWoNum_Enter.ToString());
                transform.Find("InfoShow").Find("FeiLiao").Find("Num").GetComponent<Text>().text = FormulaData.GetFeiLiaoNum(Mainload.FeiWoNum_Enter).ToString();
            }
        }
        else
        {
            if (transform.Find("InfoShow").gameObject.activeSelf == true)
            {
                transform.Find("InfoShow").gameObject.SetActive(false);
            }
        }

        return;
    }
}
