/*
 * Shows PanelA again when the panel is enabled, and when the first Mainload.FastKey is pressed or
 * Mainload.isClick_NullA is set, which also clears Mainload.isH_AniamlRoom_PanelOpen.
 */
using UnityEngine;
using UnityEngine.UI;

public class H_AnimalRoom_Panel : MonoBehaviour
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
        
		}
    void KeyAct()
		{
            if(Input.GetKeyDown(Mainload.FastKey[0])||Mainload.isClick_NullA)
			{
                // This is cleared first so that one request is handled only once.
                Mainload.isClick_NullA=false;
                OnEnableShow();
                Mainload.isH_AniamlRoom_PanelOpen=false;

			}
		}

}
