/*
 * Polls each physics tick and toggles two label children, 0 and 1, acting only when
 * Mainload.CitySawSetData[1] or Mainload.isShowPanel differs from the value last seen. A state of
 * 0 hides both labels. Under state 1, each change of isShowPanel shows the label that matches
 * Mainload.SetData[4] if this building's BuildInto_c field 5 is not 0, and hides both otherwise.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;

public class MinJuHaveTip : MonoBehaviour
{


    bool isShowpanelLast;
    int SawStateLast;
    void Start()
    {
        initData();
        InitShow();
    }

    void FixedUpdate()
    {
        TipShow();
    }
    void initData()
    {
        isShowpanelLast = true;
        // -1 differs from states 0 and 1, so the first tick with either state records it and runs
        // the change branch.
        SawStateLast = -1;
    }

    void InitShow()
    {
        transform.Find("0").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1252][0];
        transform.Find("1").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1252][1];
    }
    void TipShow()
    {
        if (SawStateLast != Mainload.CitySawSetData[1])
        {
            SawStateLast = Mainload.CitySawSetData[1];
            if (SawStateLast == 0)
            {
                transform.Find("0").gameObject.SetActive(false);
                transform.Find("1").gameObject.SetActive(false);
            }
        }

        if (SawStateLast == 1)
        {
            if (isShowpanelLast != Mainload.isShowPanel)
            {
                isShowpanelLast = Mainload.isShowPanel;

                // The BuildInto_c row is chosen by the sibling index of the great-grandparent
                // transform.
                if (Mainload.BuildInto_c[transform.parent.parent.parent.GetSiblingIndex()][5] != "0")
                {
                    if (Mainload.SetData[4] == 0)
                    {
                        transform.Find("0").gameObject.SetActive(true);
                        transform.Find("1").gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.Find("1").gameObject.SetActive(true);
                        transform.Find("0").gameObject.SetActive(false);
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
}
