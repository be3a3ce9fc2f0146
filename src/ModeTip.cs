/*
 * Each physics tick, shows the Show child while Mainload.isBuildMode, isShiFeiMode or isBuildEdit
 * is set and hides it otherwise, calling SetActive only when the state differs.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;

public class ModeTip : MonoBehaviour
{
    void FixedUpdate()
    {
        UpdateShow();
    }

    void UpdateShow()
    {
        if (Mainload.isBuildMode || Mainload.isShiFeiMode || Mainload.isBuildEdit)
        {
            if (!transform.Find("Show").gameObject.activeSelf)
            {
                transform.Find("Show").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("Show").gameObject.activeSelf)
            {
                transform.Find("Show").gameObject.SetActive(false);
            }
        }
    }
}
