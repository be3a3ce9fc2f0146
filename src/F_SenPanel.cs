/*
 * Controls which child panels of a view are shown, plus a floating member-info panel. Each enable,
 * and each press of Mainload.FastKey[0] or a set isClick_NullA flag, restores the starting layout
 * with only PanelA and PropInfoPanel visible. Every frame the member-info panel follows
 * Mainload.MemberNowIndex_Enter and Mainload.MemberNowInfoPanelPosi. It stays hidden while the
 * index is -1 and otherwise is shown at that position.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class F_SenPanel : MonoBehaviour {

    private int MemberNowIndex_Enter_Last;

    private void OnEnable () {
        this.OnEnableShow ();
    }
    // Update is called once per frame
    void Update () {
        this.KeyAct ();

        this.upateShow ();
    }
    #region 开启时的显示情况
    private void OnEnableShow () {
        // Setting -1 clears any member selection, which upateShow reads as a request to hide the
        // info panel.
        Mainload.MemberNowIndex_Enter = -1;
        this.MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;

        this.transform.Find ("PanelA").gameObject.SetActive (true);
        this.transform.Find ("PropInfoPanel").gameObject.SetActive (true);
        this.transform.Find ("PanelB").gameObject.SetActive (false);
        this.transform.Find ("PanelC").gameObject.SetActive (false);
        this.transform.Find ("PanelD").gameObject.SetActive (false);
        this.transform.Find ("PanelE").gameObject.SetActive (false);
        this.transform.Find ("PanelF").gameObject.SetActive (false);
        this.transform.Find ("PanelG").gameObject.SetActive (false);

        this.transform.Find ("MemberNowInfoPanel").gameObject.SetActive (false);
    }

    #endregion
    //更新显示内容
    private void upateShow () {
        if (Mainload.MemberNowIndex_Enter != -1) {
            // Turning the panel off and then on makes Unity run its OnEnable again, so it redraws
            // for the new member or position.
            if (this.transform.Find ("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi || this.MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter) {
                this.MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                this.transform.Find ("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                this.transform.Find ("MemberNowInfoPanel").gameObject.SetActive (false);
                this.transform.Find ("MemberNowInfoPanel").gameObject.SetActive (true);
            }
            if (!this.transform.Find ("MemberNowInfoPanel").gameObject.activeSelf) {
                this.transform.Find ("MemberNowInfoPanel").gameObject.SetActive (true);
            }
        } else {
            if (this.transform.Find ("MemberNowInfoPanel").gameObject.activeSelf) {
                this.transform.Find ("MemberNowInfoPanel").gameObject.SetActive (false);
            }

        }
    }

    #region 监听按键
    //监听按键
    private void KeyAct () {
        if (Input.GetKeyDown (Mainload.FastKey[0]) || Mainload.isClick_NullA) {
						// The flag is cleared at once, so one click resets the layout only once.
						Mainload.isClick_NullA = false;
            this.OnEnableShow ();
						Mainload.isFSenPanelOpen =  false;
        }
    }
    #endregion
}
