/*
 * Resets the layout to PanelA and PropInfoPanel shown and PanelB hidden. It does this on enable,
 * and when the first Mainload.FastKey is pressed or Mainload.isClick_NullA is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class H_CangShuGe_Panel : MonoBehaviour
{
	void OnEnable()
	{
        OnEnableShow();
	}
	
	void Update()
	{
        KeyAct();
	}

    void OnEnableShow()
		{
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PropInfoPanel").gameObject.SetActive(true);
		}
    void KeyAct()
		{
            if(Input.GetKeyDown(Mainload.FastKey[0])||Mainload.isClick_NullA)
			{
                Mainload.isClick_NullA=false;
                OnEnableShow();
                // This runs after the reset, so PanelA is already active when its
                // H_CangShuGe_PanelA.CloseBT is called.
                transform.Find("PanelA").GetComponent<H_CangShuGe_PanelA>().CloseBT();

			}
		}

}
