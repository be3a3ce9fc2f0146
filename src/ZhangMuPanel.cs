/*
 * Re-activates PanelA whenever this panel is enabled. On the first shortcut key or a set
 * Mainload.isClick_NullA, it clears that flag, restores PanelA and clears
 * Mainload.isZhangMuPanelOpen.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZhangMuPanel : MonoBehaviour
{
//---------------------------------------------------------------------
	void OnEnable()
	{
		OnEnableShow();
	}
//---------------------------------------------------------------------
	void Update()
    {
    	KeyAct();
    }
//---------------------------------------------------------------------
	void OnEnableShow()
	{
		transform.Find("PanelA").gameObject.SetActive(true);  
	}
//---------------------------------------------------------------------
    private void KeyAct()
    {

        if (Input.GetKeyDown(Mainload.FastKey[0])||Mainload.isClick_NullA)//包含esc
        {
          Mainload.isClick_NullA=false;
          OnEnableShow();
          Mainload.isZhangMuPanelOpen=false;   
        }

    }
    
}
