/*
 * Drives a group of child UI panels from shared static fields on Mainload. OnEnableShow resets the
 * six selection fields to their "none" values ("null" text or -1), copies them into private _Last
 * fields, shows PanelA and hides the other named children. Every frame, KeyAct runs before
 * UpdateShow. KeyAct can reset the panel. UpdateShow shows each info panel while its Mainload
 * index is set and hides it otherwise. When an index or its target position changes, UpdateShow
 * moves that panel and refreshes it. The _Last fields are the only state this class keeps between
 * frames.
 */
using UnityEngine;
using UnityEngine.UI;

/***
 *GG的面板逻辑
 *Member人，Menke门客，Shijia世家，Qu区，HanMen寒门，Now当前的
 ***/
 
 public class EventGInfoPanel : MonoBehaviour
{
    /// <summary>
    /// These are last-seen copies of the Mainload selection fields. UpdateShow compares them
    /// against Mainload to notice a new selection even when the target position has not moved. The
    /// string fields use the text "null" for none, and the int fields use -1.
    /// </summary>
    private string MemberShijiaIndex_Enter_Last;
    private string MemberShijiaQuIndex_Enter_Last;
    private int MemberNowIndex_Enter_Last;
    private int MemberQuIndex_Enter_Last;
    private int MemberHanMenIndex_Enter_Last;
    private int MenkeIndex_Enter_Last;


    /// <summary>
    /// Each time this object is enabled it starts clean: nothing is selected and only PanelA is
    /// visible.
    /// </summary>
    private void OnEnable()
    {
        OnEnableShow();
    }

    /// <summary>
    /// Order matters here. If KeyAct resets the fields first, UpdateShow sees the cleared indices
    /// in the same frame and hides every info panel.
    /// </summary>
    private void Update()
    {
        KeyAct();
        UpdateShow();
    }


    /// <summary>
    /// This is also the close and reset routine that KeyAct calls. The sentinel is the four-letter
    /// string "null", not a null reference, so the != "null" tests in UpdateShow compare text.
    /// </summary>
    private void OnEnableShow()
    {
        Mainload.MemberShijiaIndex_Enter = "null";
        Mainload.MemberShijiaQuIndex_Enter = "null";

        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberQuIndex_Enter = -1;
        Mainload.MemberHanMenIndex_Enter = -1;
        Mainload.MenkeIndex_Enter = -1;

        // Syncing the _Last fields to the sentinels means the first real selection differs from
        // them, so it triggers a move and a refresh.
        MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
        MemberShijiaQuIndex_Enter_Last = Mainload.MemberShijiaQuIndex_Enter;
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
        MemberHanMenIndex_Enter_Last = Mainload.MemberHanMenIndex_Enter;
        MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
        
        // transform.Find only searches direct children by name. If a child is missing it returns
        // null and the gameObject access throws, so these names must match the hierarchy.
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);
        transform.Find("PanelE").gameObject.SetActive(false);
        transform.Find("PanelF").gameObject.SetActive(false);
        transform.Find("PanelG").gameObject.SetActive(false);
        transform.Find("PanelH").gameObject.SetActive(false);
        transform.Find("PanelJ").gameObject.SetActive(false);
        transform.Find("PanelK").gameObject.SetActive(false);

        transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(false);
        transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);

        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
    }




    /// <summary>
    /// The same block repeats once per info panel. For example, if MemberNowIndex_Enter goes from
    /// -1 to 3, then 3 != -1 and _Last (-1) != 3, so _Last becomes 3 and the panel moves to
    /// MemberNowInfoPanelPosi and is toggled off and on. On the next frame both values match, so
    /// only the activeSelf check runs.
    /// </summary>
    private void UpdateShow()
    {
        if (Mainload.MemberShijiaIndex_Enter != "null")
        {

            // Unity's Vector3 != is an approximate comparison, so tiny float differences in
            // position do not cause a refresh every frame.
            if (transform.Find("MemberShijiaInfoPanel").position != Mainload.MemberShijiaInfoPanelPosi 
                || MemberShijiaIndex_Enter_Last != Mainload.MemberShijiaIndex_Enter)
            {
                MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
                transform.Find("MemberShijiaInfoPanel").position = Mainload.MemberShijiaInfoPanelPosi;
                // Turning the panel off and then on makes Unity send OnDisable and OnEnable to its
                // components. This reruns their enable-time setup for the new selection even
                // though the panel was already visible.
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
            }
            // If the index is set but the panel is inactive with nothing changed, this turns it
            // back on without the off-and-on refresh.
            if (!transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
            }

        }
        else
        {
            // SetActive(false) is called only when the panel is active, so an idle frame makes no
            // activation calls.
            if (transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
            }
        }


        // The district panel follows the same pattern, keyed by a string index and its own
        // position field.
        if (Mainload.MemberShijiaQuIndex_Enter != "null")
        {

            if (transform.Find("MemberShijiaQuInfoPanel").position != Mainload.MemberShijiaQuInfoPanelPosi 
                || MemberShijiaQuIndex_Enter_Last != Mainload.MemberShijiaQuIndex_Enter)
            {
               
                MemberShijiaQuIndex_Enter_Last = Mainload.MemberShijiaQuIndex_Enter;
                transform.Find("MemberShijiaQuInfoPanel").position = Mainload.MemberShijiaQuInfoPanelPosi;
                transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(true);


            }
            if (!transform.Find("MemberShijiaQuInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(true);
            }

        }
        else
        {
            if (transform.Find("MemberShijiaQuInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(false);
            }
        }


        // The Menke selection drives the child named MenKeNowInfoPanel, placed at
        // MenkeInfoPanelPosi.
        if (Mainload.MenkeIndex_Enter != -1)
        {

            if (transform.Find("MenKeNowInfoPanel").position != Mainload.MenkeInfoPanelPosi
                || MenkeIndex_Enter_Last != Mainload.MenkeIndex_Enter)
            {
               
                MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
                transform.Find("MenKeNowInfoPanel").position = Mainload.MenkeInfoPanelPosi;
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);


            }
            if (!transform.Find("MenKeNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
            }

        }
        else
        {
            if (transform.Find("MenKeNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
            }
        }



        // This is the int-keyed panel for the current member, where -1 means none.
        if (Mainload.MemberNowIndex_Enter != -1)
        {

            if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi
                || MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter)
            {
               
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);


            }
            if (!transform.Find("MemberNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }

        }
        else
        {
            if (transform.Find("MemberNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
            }
        }



        // This panel is keyed by the district member index, where -1 means none.
        if (Mainload.MemberQuIndex_Enter != -1)
        {

            if (transform.Find("MemberQuInfoPanel").position != Mainload.MemberQuInfoPanelPosi
                || MemberQuIndex_Enter_Last != Mainload.MemberQuIndex_Enter)
            {
               
                MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
                transform.Find("MemberQuInfoPanel").position = Mainload.MemberQuInfoPanelPosi;
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(true);


            }
            if (!transform.Find("MemberQuInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(true);
            }

        }
        else
        {
            if (transform.Find("MemberQuInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
            }
        }

        // This panel is keyed by the HanMen member index, where -1 means none.
        if (Mainload.MemberHanMenIndex_Enter != -1)
        {

            if (transform.Find("MemberHanMenInfoPanel").position != Mainload.MemberHanMenInfoPanelPosi
                || MemberHanMenIndex_Enter_Last != Mainload.MemberHanMenIndex_Enter)
            {
               
                MemberHanMenIndex_Enter_Last = Mainload.MemberHanMenIndex_Enter;
                transform.Find("MemberHanMenInfoPanel").position = Mainload.MemberHanMenInfoPanelPosi;
                transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(true);


            }
            if (!transform.Find("MemberHanMenInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("MemberHanMenInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberHanMenInfoPanel").gameObject.SetActive(false);
            }
        }


    }

    /// <summary>
    /// Closes the panel when the first FastKey is pressed or the isClick_NullB flag is raised. It
    /// resets through OnEnableShow and clears isEventGInfoPanelOpen, but this method does not
    /// deactivate its own GameObject.
    /// </summary>
    private void KeyAct()  
    {
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullB)
        {
            // The flag is cleared first so one click triggers a single reset instead of a reset on
            // every frame.
            Mainload.isClick_NullB = false;
            OnEnableShow();
            Mainload.isEventGInfoPanelOpen = false;
        }
    }
}
