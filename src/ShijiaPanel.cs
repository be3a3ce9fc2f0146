/*
 * Root controller of the record window. It chooses the start view, and each frame it shows or
 * hides five floating detail panels according to hover indices kept in `Mainload`. On enable,
 * `OnEnableData` resets those indices to "nothing hovered" before `OnEnableShow` picks `GoInPanel`
 * or `LostPanel` and hides the sub-panels. `Update` first handles the close key, then syncs the
 * detail panels. Other scripts write the hover indices and target positions into `Mainload`. This
 * class only reads them and keeps a copy of the last value it acted on, in the `_Last` fields, to
 * detect changes. String indices use the text "null" for "nothing hovered", and integer indices
 * use -1.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShijiaPanel : MonoBehaviour
{
    /// <summary>
    /// 上帧状态
    /// </summary>
    string MemberShijiaIndex_Enter_Last;
    /// <summary>
    /// Each `_Last` field holds the value that its detail panel was last shown for. A difference
    /// from the current `Mainload` value means the hovered item changed.
    /// </summary>
    string MemberShijiaQuIndex_Enter_Last;
    int MemberNowIndex_Enter_Last;
    int MemberQuIndex_Enter_Last;
    int MenkeIndex_Enter_Last;

    //打开
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }


    void Update()
    {
        KeyAct();
        UpdateShow();
    }



    //初始化数据
    void OnEnableData()
    {
        // Resets every hover index to its "nothing hovered" sentinel, so no detail panel stays
        // open from a previous session.
        Mainload.MemberShijiaIndex_Enter = "null";
        Mainload.MemberShijiaQuIndex_Enter = "null";
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberQuIndex_Enter = -1;
        Mainload.MenkeIndex_Enter = -1;

        // Syncs the `_Last` copies to the sentinels, so the first `UpdateShow` does not see a
        // change.
        MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;
        MemberShijiaQuIndex_Enter_Last = Mainload.MemberShijiaQuIndex_Enter;
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
        MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
    }


    //初始化显示
    void OnEnableShow()
    {
        // Field 0 equal to "0" opens the entry view. Any other value opens `LostPanel` instead.
        if (Mainload.ShiJia_Now[Mainload.ShijiaIndex_click][0] == "0")
        {
            transform.Find("GoInPanel").gameObject.SetActive(true);
            transform.Find("LostPanel").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("GoInPanel").gameObject.SetActive(false);
            transform.Find("LostPanel").gameObject.SetActive(true);
        }


        transform.Find("PanelA").gameObject.SetActive(false);
        transform.Find("PanelB").gameObject.SetActive(false);

        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);
        transform.Find("PanelE").gameObject.SetActive(false);

        transform.Find("PanelF").gameObject.SetActive(false);
        transform.Find("PanelG").gameObject.SetActive(false);

        transform.Find("PanelJ").gameObject.SetActive(false);
        transform.Find("PanelK").gameObject.SetActive(false);
        transform.Find("PanelL").gameObject.SetActive(false);

        // `PropInfoPanel` is the only sub-panel left visible at start.
        transform.Find("PropInfoPanel").gameObject.SetActive(true);

        transform.Find("MemberEventPanel").gameObject.SetActive(false);

        transform.Find("Act_MemberOtherOrQu").gameObject.SetActive(false);
        transform.Find("ActShowPanelA").gameObject.SetActive(false);





        transform.Find("PerMemberShijiaPanel").gameObject.SetActive(false);
        transform.Find("PerMemberShijiaQuPanel").gameObject.SetActive(false);
        transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberShijiaQuInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
        transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);



    }


    /// <summary>
    /// The same pattern repeats for each of the five detail panels. While its index is set, the
    /// panel follows its target position in `Mainload` and is reopened when either the position or
    /// the index changes. When the index returns to its sentinel, the panel is hidden. Checking
    /// `activeSelf` before `SetActive` avoids calling it every frame.
    /// </summary>
    void UpdateShow()
    {
        //事迹详情
        if (Mainload.MemberShijiaIndex_Enter != "null")
        {
            //如果位置有变化，那么移动面板
            if ((transform.Find("MemberShijiaInfoPanel").position != Mainload.MemberShijiaInfoPanelPosi) || (MemberShijiaIndex_Enter_Last != Mainload.MemberShijiaIndex_Enter))
            {
                // Stores the new index first, so that the reopen below happens once per change and
                // not on every frame.
                MemberShijiaIndex_Enter_Last = Mainload.MemberShijiaIndex_Enter;

                transform.Find("MemberShijiaInfoPanel").position = Mainload.MemberShijiaInfoPanelPosi;
                // Disables and re-enables the panel in the same frame. This makes Unity run any
                // `OnDisable`/`OnEnable` handlers on it again for the new item, even though it was
                // already visible.
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberShijiaInfoPanel").gameObject.SetActive(true);
            }

            // Covers the case where the index was already current but the panel had been hidden
            // elsewhere.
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

        //虚相事迹详情

        if (Mainload.MemberShijiaQuIndex_Enter != "null")
        {

            //如果位置有变化，那么移动面板
            if ((transform.Find("MemberShijiaQuInfoPanel").position != Mainload.MemberShijiaQuInfoPanelPosi) || (MemberShijiaQuIndex_Enter_Last != Mainload.MemberShijiaQuIndex_Enter))
            {
                // Same steps as the detail panel above, for the second string index with its own
                // position.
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


        //详细信息

        if (Mainload.MemberNowIndex_Enter != -1)
        {
            //如果位置有变化，那么移动面板
            if ((transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi) || (MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter))
            {
                // Same steps for the integer index, with -1 meaning nothing hovered.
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


        //虚相详细信息

        if (Mainload.MemberQuIndex_Enter != -1)
        {
            //如果位置有变化，那么移动面板
            if ((transform.Find("MemberQuInfoPanel").position != Mainload.MemberQuInfoPanelPosi) || (MemberQuIndex_Enter_Last != Mainload.MemberQuIndex_Enter))
            {
                // Same steps for the second integer index.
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


        //门客详细信息
        if (Mainload.MenkeIndex_Enter != -1)
        {
            //如果位置有变化，那么移动面板
            if ((transform.Find("MenKeNowInfoPanel").position != Mainload.MenkeInfoPanelPosi) || (MenkeIndex_Enter_Last != Mainload.MenkeIndex_Enter))
            {
                // Same steps for the last index, whose panel is named `MenKeNowInfoPanel`.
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
    }



    void CloseMemberPanel()
    {
        transform.Find("PerMemberShijiaPanel").gameObject.gameObject.SetActive(false);
        transform.Find("PerMemberShijiaQuPanel").gameObject.gameObject.SetActive(false);
    }

    //快捷键
    void KeyAct()
    {
        //E(关闭界面)
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullB)
        {
            // The click flag is cleared as soon as it is read, so one click is handled only once
            // even if closing is refused below.
            Mainload.isClick_NullB = false;
            // Outside the first-game sequence, closing is always allowed. Inside it, closing needs
            // `isCanExit_FastKey`.
            if ((!Mainload.isFirstGame) || (Mainload.isFirstGame && Mainload.isCanExit_FastKey))
            {
                if (Mainload.isFirstGame)
                {
                    // This step advances whenever closing is allowed, even when `PanelE` then
                    // blocks the close.
                    Mainload.PreOrderIndex++;
                }
                // While `PanelE` is open, the key or click does nothing more.
                if (!transform.Find("PanelE").gameObject.activeSelf)
                {
                    HuanYuanShow();
                    // Only the global flag is cleared here.
                    Mainload.isShijiaPanelOpen = false;
                }
            }
        }
    }

    //还原展示

    void HuanYuanShow()
    {
        // Restores the entry view no matter what field 0 of the record holds, unlike
        // `OnEnableShow`. It leaves `PanelC` through `PanelL` and the detail panels as they are.
        transform.Find("GoInPanel").gameObject.SetActive(true);
        transform.Find("LostPanel").gameObject.SetActive(false);

        transform.Find("PanelA").gameObject.SetActive(false);
        transform.Find("PanelB").gameObject.SetActive(false);

        transform.Find("PropInfoPanel").gameObject.SetActive(true);

        transform.Find("MemberEventPanel").gameObject.SetActive(false);

        transform.Find("Act_MemberOtherOrQu").gameObject.SetActive(false);
        transform.Find("ActShowPanelA").gameObject.SetActive(false);





        transform.Find("PerMemberShijiaPanel").gameObject.SetActive(false);
        transform.Find("PerMemberShijiaQuPanel").gameObject.SetActive(false);
    }

}
