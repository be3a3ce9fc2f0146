/*
 * Each physics step, shows the Show child only while BuildID_IsYour_Enter[0] is zero or more.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildInfoTip : MonoBehaviour
{

    void FixedUpdate()
    {
        // Edit, build or ShiFei mode hides it regardless of the hover index.
        if(Mainload.isBuildEdit || Mainload.isBuildMode || Mainload.isShiFeiMode)
        {
            if (this.transform.Find("Show").gameObject.activeSelf)
            {
                this.transform.Find("Show").gameObject.SetActive(false);
            }
        }
        else if (Mainload.BuildID_IsYour_Enter[0] >= 0)
        {
            if (!this.transform.Find("Show").gameObject.activeSelf)
            {
                this.transform.Find("Show").gameObject.SetActive(true);
            }
        }
        else
        {
            if (this.transform.Find("Show").gameObject.activeSelf)
            {
                this.transform.Find("Show").gameObject.SetActive(false);
            }
        }
    }

}
