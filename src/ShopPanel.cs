/*
 * Runs a shop panel. On enable it clears the shared member-hover indices in Mainload and hides
 * every sub-panel. It then opens either the purchase panel PanelA or one panel chosen by the
 * clicked building's type code. Each frame it watches for a close request, which resets the panel
 * and marks the shop as closed. It also keeps four member info panels in step with the Mainload
 * indices and their stored positions. The two calls in OnEnable must stay in order, because
 * ShopShow only switches panels on and relies on OnEnbleShow having switched everything off.
 */
using UnityEngine;

public class ShopPanel : MonoBehaviour
{
    int SceneIndex;
    /// <summary>
    /// These last-seen copies of the Mainload hover indices let updateShow detect when the hovered
    /// member changes.
    /// </summary>
    string MemberShijiaIndex_Enter_Last;
    int MemberQingLouIndex_Enter_Last;
    int MemberNowIndex_Enter_Last;
    int MemberQuIndex_Enter_Last;
    void OnEnable()
    {
        OnEnbleShow();
        ShopShow();
    }
    void Update()
    {
        KeyAct();
        updateShow();
    }
    void OnEnbleShow()
    {
        // The string "null" is the empty value for the Shijia index, and -1 is the empty value for
        // the other three. The globals are cleared before the Last fields copy them, so updateShow
        // starts with no info panel shown and no pending change.
        Mainload.MemberShijiaIndex_Enter = "null";
        Mainload.MemberQingLouIndex_Enter = -1;
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberQuIndex_Enter = -1;
        MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
        MemberQingLouIndex_Enter_Last = Mainload.MemberQingLouIndex_Enter;
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
        // This throws if SceneID has no '|'.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        // PanelA is not in this list; ShopShow decides whether it is shown.
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);
        transform.Find("PanelE").gameObject.SetActive(false);
        transform.Find("PanelF").gameObject.SetActive(false);
        transform.Find("PanelH").gameObject.SetActive(false);
        transform.Find("PanelJ").gameObject.SetActive(false);
        transform.Find("PanelL").gameObject.SetActive(false);
        transform.Find("PanelM").gameObject.SetActive(false);
        transform.Find("PanelN").gameObject.SetActive(false);
        transform.Find("PanelO").gameObject.SetActive(false);
        transform.Find("PanelP").gameObject.SetActive(false);
        
        transform.Find("PanelT").gameObject.SetActive(false);
        transform.Find("PanelU").gameObject.SetActive(false);
        transform.Find("PanelV").gameObject.SetActive(false);
        transform.Find("PanelW").gameObject.SetActive(false);
        transform.Find("PanelX").gameObject.SetActive(false);
        transform.Find("PanelY").gameObject.SetActive(false);
        transform.Find("PanelZ").gameObject.SetActive(false);

        transform.Find("PanelBC").gameObject.SetActive(false);
        transform.Find("PanelCD").gameObject.SetActive(false);
        transform.Find("PanelJK").gameObject.SetActive(false);
        transform.Find("PanelKL").gameObject.SetActive(false);
        transform.Find("PanelLM").gameObject.SetActive(false);
        transform.Find("PanelEF").gameObject.SetActive(false);
        transform.Find("PanelFG").gameObject.SetActive(false);
        transform.Find("PanelGH").gameObject.SetActive(false);
        transform.Find("PanelHI").gameObject.SetActive(false);
        transform.Find("PanelOP").gameObject.SetActive(false);
        transform.Find("PanelPQ").gameObject.SetActive(false);
        transform.Find("PanelQR").gameObject.SetActive(false);
        transform.Find("PanelRS").gameObject.SetActive(false);
        
        transform.Find("Act_MemberOtherOrQu").gameObject.SetActive(false);
        transform.Find("PerMemberShijiaPanel").gameObject.SetActive(false);

        // PropInfoPanel is the only info panel left active. The four member panels are controlled
        // by updateShow.
        transform.Find("PropInfoPanel").gameObject.SetActive(true);
        transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberQingLouInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
    }

    void ShopShow()
    {
        // The clicked building's field 6 equal to "-1", or the isBuyShop flag, opens the purchase
        // panel. isBuyShop is cleared here, so it applies to one opening only.
        if (Mainload.BuildInto_s[Mainload.BuildIndex_click][6] == "-1"|| Mainload.isBuyShop)
        {
            transform.Find("PanelA").gameObject.SetActive(true);
            Mainload.isBuyShop = false;
        }
        else
        {
            transform.Find("PanelA").gameObject.SetActive(false);

            // Field 1 of the building indexes AllBuilddata, and field 5 of that row is a type
            // code. Each code from 13 to 19 opens one panel, for example "14" opens PanelCD. Any
            // other code leaves only PropInfoPanel active.
            if (Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1])][5] == "13")
            {
                transform.Find("PanelM").gameObject.SetActive(true);
            }
            if (Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1])][5] == "14")
            {
                transform.Find("PanelCD").gameObject.SetActive(true);
            }
            if (Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1])][5] == "15")
            {
                transform.Find("PanelN").gameObject.SetActive(true);
            }
            if (Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1])][5] == "16")
            {
                transform.Find("PanelO").gameObject.SetActive(true);
            }
            if (Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1])][5] == "17")
            {
                transform.Find("PanelEF").gameObject.SetActive(true);
            }
            if (Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1])][5] == "18")
            {
                transform.Find("PanelP").gameObject.SetActive(true);
            }
            if (Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1])][5] == "19")
            {
                transform.Find("PanelV").gameObject.SetActive(true);
            }            
        }
    }

    /// <summary>
    /// The same pattern is repeated for four info panels. Each one is visible only while its
    /// Mainload index holds a value, and it follows the position stored in Mainload.
    /// </summary>
    void updateShow()
    {
        if (Mainload.MemberShijiaIndex_Enter != "null")
        {
            // The panel is moved when it has drifted from the stored position or when the hovered
            // entry changed. Switching it off and on runs its components' OnDisable and OnEnable,
            // so it refreshes for the new entry.
            if (transform.Find("MemberShijiaInfoPanel").position != Mainload.MemberShijiaInfoPanelPosi || MemberShijiaIndex_Enter_Last != Mainload.MemberShijiaIndex_Enter)
            {
                MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
                transform.Find("MemberShijiaInfoPanel").position = Mainload.MemberShijiaInfoPanelPosi;
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
            }
            // This branch covers an index that was cleared and then set again to the same value at
            // the same position. In that case the block above does nothing, and this re-shows the
            // panel.
            if (!transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("MemberShijiaInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
            }
        }
        // The QingLou panel works the same way, with -1 as its empty value.
        if (Mainload.MemberQingLouIndex_Enter != -1)
        {
            if (transform.Find("MemberQingLouInfoPanel").position != Mainload.MemberQingLouInfoPanelPosi || MemberQingLouIndex_Enter_Last != Mainload.MemberQingLouIndex_Enter)
            {
                MemberQingLouIndex_Enter_Last = Mainload.MemberQingLouIndex_Enter;
                transform.Find("MemberQingLouInfoPanel").position = Mainload.MemberQingLouInfoPanelPosi;
                transform.Find("MemberQingLouInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberQingLouInfoPanel").gameObject.SetActive(true);
            }
            if (!transform.Find("MemberQingLouInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberQingLouInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("MemberQingLouInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberQingLouInfoPanel").gameObject.SetActive(false);
            }
        }
        // The Now panel works the same way, with -1 as its empty value.
        if (Mainload.MemberNowIndex_Enter != -1)
        {
            if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi || MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter)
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
        // The Qu panel works the same way, with -1 as its empty value.
        if (Mainload.MemberQuIndex_Enter != -1)
        {
            if (transform.Find("MemberQuInfoPanel").position != Mainload.MemberQuInfoPanelPosi || MemberQuIndex_Enter_Last != Mainload.MemberQuIndex_Enter)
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

    }

    void CloseMemberPanel()
    {
        transform.Find("PerMemberShijiaPanel").gameObject.gameObject.SetActive(false);
    }
    void KeyAct()
    {
        // The panel closes when FastKey[0] is pressed this frame or when isClick_NullA is set. The
        // flag is cleared at once, so one click closes the panel only once.
        if (Input.GetKeyDown(Mainload.FastKey[0])|| Mainload.isClick_NullA)
        {
            Mainload.isClick_NullA = false;
            // When PanelM is open, its NoBuy runs before the reset below hides it.
            if (transform.Find("PanelM").gameObject.activeSelf)
            {
                transform.Find("PanelM").GetComponent<ShopPanelM>().NoBuy();
            }
            transform.Find("PanelU").gameObject.SetActive(false);
            // The reset reuses OnEnbleShow, so the hover indices and sub-panels return to their
            // opening state. This GameObject itself is not deactivated here; only the shared
            // isShopPanelOpen flag is cleared.
            OnEnbleShow();
            Mainload.isShopPanelOpen = false;
        }
    }
}
