/*
 * Polls two global selections each frame, Mainload.XiQuID_Enter and Mainload.MenkeIndex_Enter,
 * where -1 means none. It shows, moves or hides the matching info panels. OnEnableShow resets both
 * selections and shows only PanelA. KeyAct runs before UpdataShow, so a back key press also closes
 * the info panels in the same frame.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class H_XiTai_Panel : MonoBehaviour
{
    /// <summary>
    /// Last XiQuID_Enter acted on, compared each frame to detect a new selection.
    /// </summary>
    int XiQuID_Enter_Last;
    int MenkeIndex_Enter_Last;

    void OnEnable()
    {
        OnEnableShow();
    }

    // Update is called once per frame
    void Update()
    {
        KeyAct();
        UpdataShow();
    }

    void OnEnableShow()
    {
        Mainload.XiQuID_Enter = -1;
        Mainload.MenkeIndex_Enter = -1;
        // Copied from the just-reset globals, so both start at -1.
        XiQuID_Enter_Last = Mainload.XiQuID_Enter;
        MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("XiQuInfoPanel").gameObject.SetActive(false);
        transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
    }

    void UpdataShow()
    {
        if (Mainload.XiQuID_Enter != -1)   //看看当前是否有选择值
        {
            // Moving the panel or changing the selection toggles it off and on. That gives its
            // components OnDisable and OnEnable calls to refresh for the new selection.
            if (transform.Find("XiQuInfoPanel").position != Mainload.XiQUInfoPanelPosi || XiQuID_Enter_Last != Mainload.XiQuID_Enter)  //没有选择过童家或者更换了童家
            {
                XiQuID_Enter_Last = Mainload.XiQuID_Enter;
                transform.Find("XiQuInfoPanel").position = Mainload.XiQUInfoPanelPosi;
                transform.Find("XiQuInfoPanel").gameObject.SetActive(false);
                transform.Find("XiQuInfoPanel").gameObject.SetActive(true);
            }
            else
            {
                // Same selection and position: only make sure the panel is visible.
                if (!transform.Find("XiQuInfoPanel").gameObject.activeSelf)
                {
                    transform.Find("XiQuInfoPanel").gameObject.SetActive(true);
                }
            }
        }
        else  //没有  关闭
        {
            // The activeSelf check avoids calling SetActive every frame.
            if (transform.Find("XiQuInfoPanel").gameObject.activeSelf)
            {
                transform.Find("XiQuInfoPanel").gameObject.SetActive(false);
            }
        }

        if (Mainload.MenkeIndex_Enter != -1)   //看看当前是否有选择值
        {
            // Same rule as for XiQuInfoPanel, using MenkeInfoPanelPosi and its own last index.
            if (transform.Find("MenKeNowInfoPanel").position != Mainload.MenkeInfoPanelPosi || MenkeIndex_Enter_Last != Mainload.MenkeIndex_Enter)  //没有选择过童家或者更换了童家
            {
                MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
                transform.Find("MenKeNowInfoPanel").position = Mainload.MenkeInfoPanelPosi;
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
            }
            else
            {
                if (!transform.Find("MenKeNowInfoPanel").gameObject.activeSelf)
                {
                    transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
                }
            }
        }
        else  //没有  关闭
        {
            if (transform.Find("MenKeNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
            }
        }
    }

    void KeyAct()      //按键响应
    {
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA)   //返回键
        {
            // Cleared so the flag triggers only once.
            Mainload.isClick_NullA = false;
            // The selections are reset first, so UpdataShow hides both info panels later this
            // frame.
            OnEnableShow();
            transform.Find("PanelA").GetComponent<H_XiTai_PanelA>().CloseBT();
        }
    }
}
