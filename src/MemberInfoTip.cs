/*
 * Toggles the child "Show" each physics step: it is hidden while any build, edit or ShiFei mode
 * flag is set, and otherwise shown only when Mainload.MemberData_Enter is not the string "null".
 * SetActive is called only when the state actually differs.
 */
using UnityEngine;
using UnityEngine.UI;

public class MemberInfoTip : MonoBehaviour {

    private void FixedUpdate() {
        if (Mainload.isBuildEdit || Mainload.isBuildMode || Mainload.isShiFeiMode) {
            if (transform.Find("Show").gameObject.activeSelf) {
                transform.Find("Show").gameObject.SetActive(false);
            }
        }else if(Mainload.MemberData_Enter != "null") {
            if (!transform.Find("Show").gameObject.activeSelf) {
                transform.Find("Show").gameObject.SetActive(true);
            }
        }else {
            if (transform.Find("Show").gameObject.activeSelf) {
                transform.Find("Show").gameObject.SetActive(false);
            }
        }
    }
}
