/*
 * Handles pointer events on a building's clickable image. On enter, outside build and edit modes,
 * it stores the hovered building's class ID and a 0/1 flag in Mainload.BuildID_IsYour_Enter,
 * caches BuildClassID and StateID from the row in one of four tables picked by the scene's
 * BuildBigClass letter, and darkens the building sprites; exit resets the ID, the camera flag and
 * the tint. Press, drag and release count drag callbacks so a release with little dragging acts as
 * a click, which uses the StateID cached on enter and column 5 of Mainload.AllBuilddata to raise
 * one panel-open flag or queue a tip.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BuildOpenBT : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    /// <summary>
    /// Row index into Mainload.AllBuilddata, parsed from column 1 of the building's row.
    /// </summary>
    int BuildClassID;
    /// <summary>
    /// Read from a per-table state column on enter; a negative value blocks opening on click.
    /// </summary>
    int StateID;
    /// <summary>
    /// Number of OnDrag calls since the last press.
    /// </summary>
    int dragNum;
    // Start is called before the first frame update
    void Start()
    {
        // Pixels with alpha below 0.005 fail the raycast, so only the visible part of the sprite
        // reacts to the pointer.
        transform.GetComponent<Image>().alphaHitTestMinimumThreshold = 0.005f;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Hover is ignored entirely in build or edit mode: no highlight, no cached IDs.
        if (Mainload.isBuildMode == false && Mainload.isBuildEdit == false)
        {
            Mainload.isCanMoveCamera = true;
            // OnPointerExit sets this slot back to -1.
            Mainload.BuildID_IsYour_Enter[0] = int.Parse(transform.parent.parent.GetComponent<PerBuildShow>().buildClassID);
            // Three levels up is the PerBuildScene; its sibling index selects the row in the table
            // for its letter, and the state column differs per table (M 6, Z 4, S 5, C 4).
            if (transform.parent.parent.parent.GetComponent<PerBuildScene>().BuildBigClass == "M")
            {
                BuildClassID = int.Parse(Mainload.BuildInto_m[transform.parent.parent.parent.GetSiblingIndex()][1]);
                StateID = int.Parse(Mainload.BuildInto_m[transform.parent.parent.parent.GetSiblingIndex()][6]);
                // Only when the class type in column 5 is "8" are both member lists scanned for
                // this building.
                if (Mainload.AllBuilddata[BuildClassID][5] == "8")
                {
                    bool isworkfind = false;
                    // Starting from the "null" sentinel lets the first match replace it and later
                    // ones append with ", ".
                    Mainload.MemberName_ZhuZhaiEnter = "null";
                    string buildID = Mainload.BuildInto_m[transform.parent.parent.parent.GetSiblingIndex()][0];
                    for (int i=0;i< Mainload.Member_now.Count;i++)
                    {
                        // Member_now matches on the second '|' part of column 3 and takes the name
                        // from column 4; Member_qu uses column 4 and column 2 instead.
                        if (Mainload.Member_now[i][3].Split('|')[1] == buildID)
                        {
                            isworkfind = true;
                            if (Mainload.MemberName_ZhuZhaiEnter == "null")
                            {
                                Mainload.MemberName_ZhuZhaiEnter = Mainload.Member_now[i][4].Split('|')[0];
                            }
                            else
                            {
                                // For example, matches named "A" then "B" give "A, B".
                                Mainload.MemberName_ZhuZhaiEnter = Mainload.MemberName_ZhuZhaiEnter + ", " + Mainload.Member_now[i][4].Split('|')[0];
                            }

                        }
                    }
                    for (int i = 0; i < Mainload.Member_qu.Count; i++)
                    {
                        if (Mainload.Member_qu[i][4].Split('|')[1] == buildID)
                        {
                            isworkfind = true;
                            if (Mainload.MemberName_ZhuZhaiEnter == "null")
                            {
                                Mainload.MemberName_ZhuZhaiEnter = Mainload.Member_qu[i][2].Split('|')[0];
                            }
                            else
                            {
                                Mainload.MemberName_ZhuZhaiEnter = Mainload.MemberName_ZhuZhaiEnter + ", " + Mainload.Member_qu[i][2].Split('|')[0];
                            }

                        }
                    }
                    // The flag becomes 1 if any record in either list matched.
                    if (isworkfind)
                    {
                        Mainload.BuildID_IsYour_Enter[1] = 1;
                    }
                    else
                    {
                        Mainload.BuildID_IsYour_Enter[1] = 0;
                    }
                }
                else
                {
                    Mainload.BuildID_IsYour_Enter[1] = 0;

                }
            }
            else if (transform.parent.parent.parent.GetComponent<PerBuildScene>().BuildBigClass == "Z")
            {
                BuildClassID = int.Parse(Mainload.BuildInto_z[transform.parent.parent.parent.GetSiblingIndex()][1]);
                StateID = int.Parse(Mainload.BuildInto_z[transform.parent.parent.parent.GetSiblingIndex()][4]);
                Mainload.BuildID_IsYour_Enter[1] = 0;
            }
            else if (transform.parent.parent.parent.GetComponent<PerBuildScene>().BuildBigClass == "S")
            {
                BuildClassID = int.Parse(Mainload.BuildInto_s[transform.parent.parent.parent.GetSiblingIndex()][1]);
                StateID = int.Parse(Mainload.BuildInto_s[transform.parent.parent.parent.GetSiblingIndex()][5]);
                // For S rows the flag is 1 only when column 6 is exactly "-1".
                if (Mainload.BuildInto_s[transform.parent.parent.parent.GetSiblingIndex()][6] == "-1")
                {
                    Mainload.BuildID_IsYour_Enter[1] = 1;
                }
                else
                {
                    Mainload.BuildID_IsYour_Enter[1] = 0;
                }
            }
            else if (transform.parent.parent.parent.GetComponent<PerBuildScene>().BuildBigClass == "C")
            {
                BuildClassID = int.Parse(Mainload.BuildInto_c[transform.parent.parent.parent.GetSiblingIndex()][1]);
                StateID = int.Parse(Mainload.BuildInto_c[transform.parent.parent.parent.GetSiblingIndex()][4]);
                // For C rows any value other than "0" in column 5 sets the flag.
                if(Mainload.BuildInto_c[transform.parent.parent.parent.GetSiblingIndex()][5] != "0")
                {
                    Mainload.BuildID_IsYour_Enter[1] = 1;
                }
                else
                {
                    Mainload.BuildID_IsYour_Enter[1] = 0;
                }
            }
            // Every child of the grandparent's "Build" object must carry a SpriteRenderer; the 0.6
            // grey tint is reversed to white on exit.
            for (int i=0;i< transform.parent.parent.Find("Build").childCount;i++)
            {
                transform.parent.parent.Find("Build").GetChild(i).GetComponent<SpriteRenderer>().color=new Color(0.6f,0.6f,0.6f);
            }
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // Exit runs whatever the mode, so the hover state is always cleared.
        Mainload.BuildID_IsYour_Enter[0] = -1;
        Mainload.isCanMoveCamera = false;
        for (int i = 0; i < transform.parent.parent.Find("Build").childCount; i++)
        {
            transform.parent.parent.Find("Build").GetChild(i).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        // Reset on each press so drag counts never carry over between clicks.
        dragNum = 0;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // A release after at most one OnDrag counts as a click; longer drags open nothing.
        if (dragNum < 2)
        {
            // StateID is the value cached by the last OnPointerEnter, so a click relies on a prior
            // hover.
            if (StateID >= 0)
            {
                // The clicked building's row index goes into shared state, and BuildClassID is
                // re-read from that row.
                Mainload.BuildIndex_click = transform.parent.parent.parent.GetSiblingIndex();
                if (transform.parent.parent.parent.GetComponent<PerBuildScene>().BuildBigClass == "M")
                {
                    BuildClassID=int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]);
                }
                else if (transform.parent.parent.parent.GetComponent<PerBuildScene>().BuildBigClass == "Z")
                {
                    BuildClassID = int.Parse(Mainload.BuildInto_z[Mainload.BuildIndex_click][1]);
                }
                else if (transform.parent.parent.parent.GetComponent<PerBuildScene>().BuildBigClass == "S")
                {
                    BuildClassID = int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1]);
                }
                else if (transform.parent.parent.parent.GetComponent<PerBuildScene>().BuildBigClass == "C")
                {
                    BuildClassID = int.Parse(Mainload.BuildInto_c[Mainload.BuildIndex_click][1]);
                }
                // Column 5 of the class row selects the single flag to raise; values not listed
                // open nothing.
                if (Mainload.AllBuilddata[BuildClassID][5] == "0")
                {
                    Mainload.isH_CiTang_PanelOpen = true;
                }
                else if (Mainload.AllBuilddata[BuildClassID][5] == "2")
                {
                    Mainload.isH_Miao_PanelOpen = true;
                }
                else if (Mainload.AllBuilddata[BuildClassID][5] == "3")
                {
                    // When Mainload.isFirstGame is set, opening this panel also advances
                    // Mainload.PreOrderIndex by one.
                    if (Mainload.isFirstGame)
                    {
                        Mainload.PreOrderIndex = Mainload.PreOrderIndex + 1;
                    }
                    Mainload.isH_SiShu_PanelOpen = true;
                }
                else if (Mainload.AllBuilddata[BuildClassID][5] == "4")
                {
                    Mainload.isH_XiTai_PanelOpen = true;
                }
                else if (Mainload.AllBuilddata[BuildClassID][5] == "5")
                {
                    Mainload.isH_CangShuGe_PanelOpen = true;
                }
                else if (Mainload.AllBuilddata[BuildClassID][5] == "8")
                {
                    if (Mainload.isFirstGame)
                    {
                        Mainload.PreOrderIndex = Mainload.PreOrderIndex + 1;
                    }
                    Mainload.isH_ZhuZhai_PanelOpen = true;
                }
                else if (Mainload.AllBuilddata[BuildClassID][5] == "10")
                {
                    Mainload.isH_PuRoom_PanelOpen = true;
                }
                else if (Mainload.AllBuilddata[BuildClassID][5] == "33")
                {
                    Mainload.isH_NongFang_PanelOpen = true;
                }
                else if (Mainload.AllBuilddata[BuildClassID][5] == "11")
                {
                    Mainload.isH_AniamlRoom_PanelOpen = true;
                }
                else if (Mainload.AllBuilddata[BuildClassID][5] == "6")
                {
                    Mainload.isH_HorseRoom_PanelOpen = true;
                }
                else if (Mainload.AllBuilddata[BuildClassID][5] == "7")
                {
                    Mainload.isH_KuFangM_PanelOpen = true;
                }
                else if (Mainload.AllBuilddata[BuildClassID][5] == "13" || Mainload.AllBuilddata[BuildClassID][5] == "14" || Mainload.AllBuilddata[BuildClassID][5] == "15" || Mainload.AllBuilddata[BuildClassID][5] == "16" || Mainload.AllBuilddata[BuildClassID][5] == "17" || Mainload.AllBuilddata[BuildClassID][5] == "18" || Mainload.AllBuilddata[BuildClassID][5] == "19"||Mainload.AllBuilddata[BuildClassID][5] == "31"|| Mainload.AllBuilddata[BuildClassID][5] == "32")
                {
                    Mainload.isShopPanelOpen = true;
                }
                else if (Mainload.AllBuilddata[BuildClassID][5] == "28")
                {
                    // Built from the second '|' part of SceneID plus "|-1"; SceneID "x|4" gives
                    // "4|-1".
                    Mainload.City_XianIndex_Click = Mainload.SceneID.Split('|')[1] + "|" + "-1";
                    Mainload.isCityDataPanelOpen = true;
                }
                else if (Mainload.AllBuilddata[BuildClassID][5] == "27")
                {
                    // The panel opens if any one of the three checks passes; otherwise a tip is
                    // queued instead.
                    if (Mainload.CityData_now[int.Parse(Mainload.SceneID.Split('|')[1])][0][1].Split('|')[0]== "-1"|| Mainload.FamilyData[9]=="1"|| Mainload.Guan_JingCheng[0][4].Split('|')[0]=="-1")
                    {
                        Mainload.isH_CityXueYuanPanelOpen = true;
                    }
                    else
                    {
                        // Tip entries are two-item lists: "1" and a text picked from the tip table
                        // by Mainload.SetData[4].
                        Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[393][Mainload.SetData[4]] });
                    }
                }
                else if (Mainload.AllBuilddata[BuildClassID][5] == "30")
                {
                    Mainload.isCityShangHuiPanelOpen = true;
                }
                else if (Mainload.AllBuilddata[BuildClassID][5] == "1")
                {
                    // Types "1" and "34" raise this same flag.
                    Mainload.isJiHuiPanelOpen = true;
                }
                else if (Mainload.AllBuilddata[BuildClassID][5] == "26")
                {
                    Mainload.isHMinJuPanelOpen = true;
                }
                else if (Mainload.AllBuilddata[BuildClassID][5] == "34")
                {
                    Mainload.isJiHuiPanelOpen = true;
                }
            }
            else
            {
                // A negative StateID queues tip 274 instead of opening any panel.
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[274][Mainload.SetData[4]] });
            }         
        }
    }
    public void OnDrag(PointerEventData eventData)
    {
        // One increment per drag callback; OnPointerUp compares this against 2.
        dragNum = dragNum + 1;
    }
}
