/*
 * Turns pointer input on a build surface into building placement, reading and writing only the
 * shared static fields of Mainload, FormulaData and AllText. In build mode, a press and release
 * with fewer than two drag events places one build. Holding the left button while dragging in
 * fast-build mode places a build on each new cell the pointer reaches. A held hotkey can lock that
 * drag to one straight row or column. Each placement checks the cost for the current category
 * (BuildLanID_now), deducts it, records the cell and build ID, and may bump task counters.
 * Failures queue a tip in Mainload.Tip_Show, and CheckCanBuild clears isNoBuild 0.05 s after most
 * placements.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The five EventSystems interfaces deliver these callbacks only while the object can be hit by an
/// EventSystem raycast, for example a UI Graphic with raycast target on. Apart from its four
/// private fields, all state it reads and writes is static and shared with the rest of the game.
/// </summary>
public class AddClickBack : MonoBehaviour, IPointerUpHandler, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IDragHandler
{
    /// <summary>
    /// Second '|' field of Mainload.SceneID, parsed once in Start and used as the first index into
    /// CityData_now, Fudi_now and NongZ_now. It is not refreshed if SceneID changes while this
    /// component is alive.
    /// </summary>
    int SceneIndex = 0;

    /// <summary>
    /// Number of OnDrag calls since the last press. OnPointerDown resets it, and OnPointerUp treats
    /// a count below 2 as a click.
    /// </summary>
    int DragNum = 0;
    /// <summary>
    /// Set on every press and cleared by the first failed fast-build attempt. Insufficient-funds
    /// tips therefore appear at most once per press-and-drag gesture, not once per drag event.
    /// </summary>
    bool isCoinsTip;
    /// <summary>
    /// During a hotkey line drag, the last coordinate reached along the free axis. It limits each
    /// drag event to a move of at most one cell from there.
    /// </summary>
    int PosiIDLast_Fast = 0;

    /// <summary>
    /// Start runs once before the first Update, so SceneIndex is set before any pointer callback
    /// can use it.
    /// </summary>
    void Start()
    {
        InitData();
    }

    /// <summary>
    /// Polls every frame, so ShopIDBuildPlan is re-read continuously and not only when it changes.
    /// </summary>
    void Update()
    {
        UpdateShow();
    }
    /// <summary>
    /// Reads only SceneID. int.Parse throws if the field is missing or not numeric, which would
    /// leave SceneIndex at 0.
    /// </summary>
    void InitData()
    {
        // For example, a SceneID of "X|3|1" gives SceneIndex 3. The third field, 1 here, is read
        // separately as ZHIndex in the click checks for builds 155 to 164.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
    }

    /// <summary>
    /// While build mode is on and the first field of ShopIDBuildPlan is zero or more, its second
    /// field overwrites BuildID_CreatNow every frame. OnPointerUp writes "-100|id" there for
    /// category 8, and that negative prefix stops the copy.
    /// </summary>
    void UpdateShow()
    {
        // Outside build mode, ShopIDBuildPlan is ignored and BuildID_CreatNow is left as it is.
        if (Mainload.isBuildMode)
        {
            if (int.Parse(Mainload.ShopIDBuildPlan.Split('|')[0]) >= 0)
            {
                Mainload.BuildID_CreatNow = Mainload.ShopIDBuildPlan.Split('|')[1];
            }
        }
    }
    /// <summary>
    /// Camera movement is allowed only while the pointer is over this object. isBuildTipShow
    /// changes only in build mode, and OnDrag uses it to tell whether fast-build placement may
    /// happen.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)//进入
    {
        if (Mainload.isBuildMode)
        {
            Mainload.isBuildTipShow = true;
        }
        Mainload.isCanMoveCamera = true;
    }

    /// <summary>
    /// Mirrors OnPointerEnter. When the pointer leaves, camera movement is blocked and, in build
    /// mode, the build tip flag is cleared.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)//退出
    {
        if (Mainload.isBuildMode)
        {
            Mainload.isBuildTipShow = false;
        }
        Mainload.isCanMoveCamera = false;
    }

    /// <summary>
    /// Starts a new gesture. The line-lock anchor goes back to "null", the once-per-gesture tip
    /// flag is re-armed, and the drag count is zeroed.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)//按下
    {
        // Clearing the anchor here means a hotkey line drag always locks to the first cell of this
        // gesture, not to one from an earlier drag.
        Mainload.isPoisID_Gu = "null";

        isCoinsTip = true;
        DragNum = 0;
        if (Mainload.isBuildMode)
        {
            // GetKeyDown is true only in the frame the left button went down, so right or middle
            // presses never set isDragBuiltNow. OnPointerUp clears it again on any release.
            if (Input.GetKeyDown(KeyCode.Mouse0))
            {
                Mainload.isDragBuiltNow = true;
            }
        }
    }

    /// <summary>
    /// DragNum is counted on every call, even outside build mode, so any drag of two or more events
    /// stops OnPointerUp from treating the release as a click.
    /// </summary>
    public void OnDrag(PointerEventData eventData)//拖拽
    {
        DragNum++;
        if (Mainload.isBuildMode)
        {
            // GetKey requires the left button to still be held, so drags made with other buttons
            // place nothing.
            if (Input.GetKey(KeyCode.Mouse0))
            {
                // Without fast build, a drag places nothing, and placement happens only on a click
                // release in OnPointerUp.
                if (Mainload.isFastBuild)
                {
                    // Placement goes ahead while the pointer is inside this area (isBuildTipShow)
                    // or while isChongDie_DragBuildID is set. Otherwise the else branch at the end
                    // only records the current cell.
                    if (Mainload.isBuildTipShow || Mainload.isChongDie_DragBuildID)
                    {
                        // With isChongDie_DragBuildID set, isCanBuildChongdieFast must also be
                        // true. In every case the cell must differ from the one placed last, and
                        // isNoBuild must be false. This class only ever clears isNoBuild, in
                        // CheckCanBuild.
                        if (((Mainload.isChongDie_DragBuildID && Mainload.isCanBuildChongdieFast) || (!Mainload.isChongDie_DragBuildID)) && (Mainload.BuildPosiID_CreatNow != Mainload.BuildPosiID_Now && !Mainload.isNoBuild))
                        {
                            // The cost comes from AllBuilddata[selected id][1] as "a|b".
                            // Categories 6 and below need coins of at least a and CGNum[1] of at
                            // least b. Category 8 is free, categories 7 and 9 check
                            // CityData_now[SceneIndex][0][9] against a, and categories 10 and up
                            // check KingCityData_now[13] against a. Every int value falls in
                            // exactly one case.
                            bool isCanCreat = false;
                            if (Mainload.BuildLanID_now <= 6)
                            {
                                // Both parts must be covered. For example, a cost of "500|2" with
                                // 600 coins and CGNum[1] "1" fails on the second part.
                                if (FormulaData.GetCoinsNum() >= int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildID_Creatselect)][1].Split('|')[0])
                                    && int.Parse(Mainload.CGNum[1]) >= int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildID_Creatselect)][1].Split('|')[1])
                                    )
                                {
                                    isCanCreat = true;
                                }
                            }
                            else if (Mainload.BuildLanID_now == 8)
                            {
                                isCanCreat = true;
                            }
                            else
                            {
                                // Categories 7 and 9 share one city-level value, index [0][9] for
                                // the current scene, which is also the value deducted below.
                                if (Mainload.BuildLanID_now == 7 || Mainload.BuildLanID_now == 9)
                                {
                                    if (int.Parse(Mainload.CityData_now[SceneIndex][0][9]) >= int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildID_Creatselect)][1].Split('|')[0]))
                                    {
                                        isCanCreat = true;
                                    }
                                }
                                if (Mainload.BuildLanID_now >= 10)
                                {
                                    // This total is parsed as long, so it can hold values beyond
                                    // int range. The cost it is compared with is still an int.
                                    if (long.Parse(Mainload.KingCityData_now[13]) >= int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildID_Creatselect)][1].Split('|')[0]))
                                    {
                                        isCanCreat = true;
                                    }
                                }
                            }

                            // Only when the cost is covered does the code go on to the optional
                            // line lock, the deduction and the placement. Otherwise it falls to
                            // the tip branch.
                            if (isCanCreat)
                            {
                                // While the hotkey at FastKey[hotBarXiangLian] is held, the drag
                                // is locked to a straight line from the gesture's first placed
                                // cell. Cell IDs are "first|second" integer pairs, and the anchor
                                // string moves from "null" to a raw cell and then to a lock tag.
                                if (Input.GetKey(Mainload.FastKey[(int)KeyCodeOwn.hotBarXiangLian]))
                                {
                                    // The first placed cell of the gesture becomes the anchor
                                    // unchanged. No clamping happens on this call, so the build
                                    // goes at the pointer's cell.
                                    if (Mainload.isPoisID_Gu == "null")
                                    {
                                        Mainload.isPoisID_Gu = Mainload.BuildPosiID_Now;
                                    }
                                    else
                                    {
                                        // Once the anchor has an "L" or "R" tag, the lock
                                        // direction is fixed for the rest of the gesture.
                                        if (Mainload.isPoisID_Gu.Split('|')[0] != "L" && Mainload.isPoisID_Gu.Split('|')[0] != "R")
                                        {
                                            // If the pointer's first coordinate differs from the
                                            // anchor, the lock becomes "R|<anchor second>". The
                                            // second coordinate stays fixed, and the first
                                            // coordinate moves, starting from the anchor's.
                                            if (Mainload.isPoisID_Gu.Split('|')[0] != Mainload.BuildPosiID_Now.Split('|')[0])
                                            {
                                                // The free axis starts from the anchor's first
                                                // coordinate, so the first clamped step is measured
                                                // from the anchor.
                                                PosiIDLast_Fast = int.Parse(Mainload.isPoisID_Gu.Split('|')[0]);
                                                Mainload.isPoisID_Gu = "R|" + Mainload.isPoisID_Gu.Split('|')[1];
                                            }
                                            else if (Mainload.isPoisID_Gu.Split('|')[1] != Mainload.BuildPosiID_Now.Split('|')[1])
                                            {
                                                // If only the second coordinate differs, the lock
                                                // becomes "L|<anchor first>". The first coordinate
                                                // stays fixed and the second starts from the
                                                // anchor's. When both coordinates differ, the first
                                                // coordinate decides and "R" wins.
                                                PosiIDLast_Fast = int.Parse(Mainload.isPoisID_Gu.Split('|')[1]);
                                                Mainload.isPoisID_Gu = "L|" + Mainload.isPoisID_Gu.Split('|')[0];
                                            }
                                        }
                                    }

                                    // In "L" mode the second coordinate moves at most one step
                                    // from PosiIDLast_Fast per drag event. Anchor "5|3" and
                                    // pointer "5|6" give "L|5" with last 3. Since 6 − 3 = 3 > 1,
                                    // the cell becomes "5|4", and the next events give "5|5" and
                                    // then "5|6".
                                    if (Mainload.isPoisID_Gu.Split('|')[0] == "L")
                                    {
                                        // BuildPosiID_Now is shared state, so rewriting it here
                                        // also changes the cell any other code reads as the
                                        // current one.
                                        if (PosiIDLast_Fast - int.Parse(Mainload.BuildPosiID_Now.Split('|')[1]) > 1)
                                        {
                                            Mainload.BuildPosiID_Now = Mainload.isPoisID_Gu.Split('|')[1] + "|" + (PosiIDLast_Fast - 1).ToString();
                                        }
                                        else if (int.Parse(Mainload.BuildPosiID_Now.Split('|')[1]) - PosiIDLast_Fast > 1)
                                        {
                                            Mainload.BuildPosiID_Now = Mainload.isPoisID_Gu.Split('|')[1] + "|" + (PosiIDLast_Fast + 1).ToString();
                                        }
                                        else
                                        {
                                            // Within one step, the pointer's own second coordinate
                                            // is used, and the first coordinate is still forced to
                                            // the locked value.
                                            Mainload.BuildPosiID_Now = Mainload.isPoisID_Gu.Split('|')[1] + "|" + Mainload.BuildPosiID_Now.Split('|')[1];
                                        }

                                        // Records the clamped coordinate so the next drag event
                                        // steps on from here and not from the pointer.
                                        PosiIDLast_Fast = int.Parse(Mainload.BuildPosiID_Now.Split('|')[1]);
                                    }
                                    else if (Mainload.isPoisID_Gu.Split('|')[0] == "R")
                                    {
                                        // "R" mode mirrors "L" mode with the axes swapped. The
                                        // first coordinate moves one step at a time and the second
                                        // stays at the locked value. For example, a last of 2 and
                                        // a pointer first coordinate of 0 give 2 − 0 = 2 > 1, so
                                        // the cell uses 1.
                                        if (PosiIDLast_Fast - int.Parse(Mainload.BuildPosiID_Now.Split('|')[0]) > 1)
                                        {
                                            Mainload.BuildPosiID_Now = (PosiIDLast_Fast - 1).ToString() + "|" + Mainload.isPoisID_Gu.Split('|')[1];
                                        }
                                        else if (int.Parse(Mainload.BuildPosiID_Now.Split('|')[0]) - PosiIDLast_Fast > 1)
                                        {
                                            Mainload.BuildPosiID_Now = (PosiIDLast_Fast + 1).ToString() + "|" + Mainload.isPoisID_Gu.Split('|')[1];
                                        }
                                        else
                                        {
                                            Mainload.BuildPosiID_Now = Mainload.BuildPosiID_Now.Split('|')[0] + "|" + Mainload.isPoisID_Gu.Split('|')[1];
                                        }

                                        // Same bookkeeping as in "L" mode, but on the first
                                        // coordinate.
                                        PosiIDLast_Fast = int.Parse(Mainload.BuildPosiID_Now.Split('|')[0]);
                                    }

                                    // The clamped cell may be the one placed last.
                                    if (Mainload.BuildPosiID_Now == Mainload.BuildPosiID_CreatNow)
                                    {
                                        // Returning before the deduction means the player pays
                                        // nothing when the clamped cell lands back on the cell
                                        // already built.
                                        return;
                                    }
                                }

                                // The deduction mirrors the affordability branches above. Category
                                // 8 has no branch here, so it is placed for free.
                                if (Mainload.BuildLanID_now <= 6)
                                {
                                    FormulaData.ChangeCoins(-int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildID_Creatselect)][1].Split('|')[0]));
                                    Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) - int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildID_Creatselect)][1].Split('|')[1])).ToString();
                                }
                                else if (Mainload.BuildLanID_now == 7 || Mainload.BuildLanID_now == 9)
                                {
                                    Mainload.CityData_now[SceneIndex][0][9] = (int.Parse(Mainload.CityData_now[SceneIndex][0][9]) - int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildID_Creatselect)][1].Split('|')[0])).ToString();
                                }
                                else if (Mainload.BuildLanID_now >= 10)
                                {
                                    // Categories 10 and up are charged through
                                    // FormulaData.CostKing_FromGuoKu with the fixed first argument
                                    // 7 and the cost a.
                                    FormulaData.CostKing_FromGuoKu(7, int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildID_Creatselect)][1].Split('|')[0]));
                                }


                                // These two shared fields are what a fast placement writes.
                                // Because the next drag event compares BuildPosiID_CreatNow with
                                // the current cell, the pointer must reach a new cell before
                                // another build is placed.
                                Mainload.BuildPosiID_CreatNow = Mainload.BuildPosiID_Now;
                                Mainload.BuildID_CreatNow = Mainload.BuildID_Creatselect;

                                // The drag path bumps only task counter 16, only for the listed
                                // IDs, and only in categories 2 and below. It does not check
                                // TaskOrderData_Now.Count, unlike the click path.
                                if (Mainload.BuildLanID_now <= 2)
                                {
                                    if (Mainload.BuildID_CreatNow == "18"
                                        || Mainload.BuildID_CreatNow == "87"
                                        || Mainload.BuildID_CreatNow == "88"
                                        || Mainload.BuildID_CreatNow == "89"
                                        || Mainload.BuildID_CreatNow == "174"
                                        || Mainload.BuildID_CreatNow == "175"
                                        || Mainload.BuildID_CreatNow == "176"
                                        || Mainload.BuildID_CreatNow == "177"
                                        )
                                    {
                                        FormulaData.TaskOrder_AddNum(16, 1);
                                    }
                                }
                                // Invoke finds the method by its name string, so renaming
                                // CheckCanBuild without updating this string makes the call
                                // silently do nothing.
                                Invoke("CheckCanBuild", 0.05f);

                            }
                            else
                            {
                                // isCoinsTip is re-armed only on press, so holding the drag across
                                // many unaffordable cells shows a single tip.
                                if (isCoinsTip)
                                {
                                    isCoinsTip = false;

                                    // For categories 6 and below, the coin shortfall is reported
                                    // first. The CGNum tip appears only when coins suffice but
                                    // CGNum[1] does not. Category 8 never reaches this branch,
                                    // because it is always affordable.
                                    if (Mainload.BuildLanID_now <= 6)
                                    {
                                        if (FormulaData.GetCoinsNum() < int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildID_Creatselect)][1].Split('|')[0]))
                                        {
                                            // Each tip entry is a two-string list: a leading "1"
                                            // and a text from Text_TipShow[n], where the variant
                                            // is chosen by SetData[(int)KeyCodeOwn.XuanHBBack].
                                            // Every tip in this class uses this same shape.
                                            Mainload.Tip_Show.Add(new List<string>{
                                            "1",
                                            AllText.Text_TipShow[8][Mainload.SetData[(int)KeyCodeOwn.XuanHBBack]],
                                            });
                                        }
                                        else if (int.Parse(Mainload.CGNum[1]) < int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildID_Creatselect)][1].Split('|')[1]))
                                        {
                                            Mainload.Tip_Show.Add(new List<string>{
                                            "1",
                                            AllText.Text_TipShow[9][Mainload.SetData[(int)KeyCodeOwn.XuanHBBack]],
                                            });
                                        }
                                    }
                                    else
                                    {
                                        if (Mainload.BuildLanID_now >= 10)
                                        {
                                            // Categories 10 and up show tip 258 without rechecking
                                            // the shortfall, because failing affordability is the
                                            // only way to get here.
                                            Mainload.Tip_Show.Add(new List<string>
                                            {
                                        "1",
                                        AllText.Text_TipShow[258][Mainload.SetData[(int)KeyCodeOwn.XuanHBBack]],
                                            });
                                        }
                                        else if (Mainload.BuildLanID_now == 7 || Mainload.BuildLanID_now == 9)
                                        {
                                            Mainload.Tip_Show.Add(new List<string>{
                                            "1",
                                            AllText.Text_TipShow[11][Mainload.SetData[(int)KeyCodeOwn.XuanHBBack]],
                                            });
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // While the pointer is outside the area, the current cell is marked as
                        // already placed. After coming back in, the first build happens only once
                        // the pointer reaches a different cell.
                        Mainload.BuildPosiID_CreatNow = Mainload.BuildPosiID_Now;
                    }
                }
            }
        }
    }

    /// <summary>
    /// isDragBuiltNow is cleared before the build-mode check, so it is reset even if build mode was
    /// turned off during the drag.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)//抬起
    {
        Mainload.isDragBuiltNow = false;
        if (Mainload.isBuildMode)
        {
            // GetKeyUp is true only in the frame the left button was released. Releasing other
            // buttons skips all the placement logic below.
            if (Input.GetKeyUp(KeyCode.Mouse0))
            {
                // Clearing the anchor and the last placed cell means the next gesture's first cell
                // cannot be rejected as a repeat of this one.
                Mainload.isPoisID_Gu = "null";

                Mainload.BuildPosiID_CreatNow = "null";
                // A click is a release after at most one drag event, which allows a little jitter.
                // A fast-build drag of two or more events has already placed its builds in OnDrag,
                // so its release adds none.
                if (DragNum < 2)
                {
                    // While isNoBuild is set, a click gives only tip 12 from the else branch
                    // below.
                    if (!Mainload.isNoBuild)
                    {
                        // Same affordability rules as the drag path: categories 6 and below need
                        // coins and CGNum[1], 8 is free, 7 and 9 use the city value, and 10 and up
                        // use KingCityData_now[13].
                        bool isCanCreat = false;
                        if (Mainload.BuildLanID_now <= 6)
                        {
                            if (FormulaData.GetCoinsNum() >= int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildID_Creatselect)][1].Split('|')[0])
                                && int.Parse(Mainload.CGNum[1]) >= int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildID_Creatselect)][1].Split('|')[1])
                                )
                            {
                                isCanCreat = true;
                            }
                        }
                        else if (Mainload.BuildLanID_now == 8)
                        {
                            isCanCreat = true;
                        }
                        else
                        {
                            if (Mainload.BuildLanID_now == 7 || Mainload.BuildLanID_now == 9)
                            {
                                if (int.Parse(Mainload.CityData_now[SceneIndex][0][9]) >= int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildID_Creatselect)][1].Split('|')[0]))
                                {
                                    isCanCreat = true;
                                }
                            }
                            if (Mainload.BuildLanID_now >= 10)
                            {
                                if (long.Parse(Mainload.KingCityData_now[13]) >= int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildID_Creatselect)][1].Split('|')[0]))
                                {
                                    isCanCreat = true;
                                }
                            }
                        }

                        if (isCanCreat)
                        {
                            // Caps come first. Category 6 is limited by
                            // CityData_now[SceneIndex][0][5] against ShopNumMaxPerCity, build "0"
                            // by Fudi_now[39] against CiTangMaxNum, and builds "2" to "4" by
                            // Fudi_now[38] against MiaoMaxNum. Because this is an else-if chain,
                            // category 6 builds skip the ID caps.
                            bool isCanBuild = true;
                            if (Mainload.BuildLanID_now == 6)
                            {
                                if (int.Parse(Mainload.CityData_now[SceneIndex][0][5]) >= FormulaData.ShopNumMaxPerCity())
                                {
                                    isCanBuild = false;
                                }
                            }
                            else if (Mainload.BuildID_Creatselect == "0")
                            {
                                if (int.Parse(Mainload.Fudi_now[SceneIndex][39]) >= FormulaData.CiTangMaxNum())
                                {
                                    isCanBuild = false;
                                }
                            }
                            else if (Mainload.BuildID_Creatselect == "2" || Mainload.BuildID_Creatselect == "3" || Mainload.BuildID_Creatselect == "4")
                            {
                                if (int.Parse(Mainload.Fudi_now[SceneIndex][38]) >= FormulaData.MiaoMaxNum())
                                {
                                    isCanBuild = false;
                                }
                            }
                            // Set to 1 when a build-specific rule below has already queued its own
                            // tip. The generic failure tip further down is then suppressed, so one
                            // click never shows two tips.
                            int Nei2Xian3Num = 0;
                            // Build 155 needs enough supply in the current holding, with ZHIndex
                            // taken from the third SceneID field. The default requirement is
                            // NongZZuoFangOut(x, NongZ_now[..][3], 1), where x comes from
                            // AllBuilddata[155][3]: third '|' field, then first '@' part, then
                            // second '~' part. A field "p|q|r~40@s" gives x = 40.
                            if (Mainload.BuildID_Creatselect == "155")
                            {
                                int ZHIndex = int.Parse(Mainload.SceneID.Split('|')[2]);

                                int OutLiangSudu = 0;
                                int NeedLiangSudu = FormulaData.NongZZuoFangOut(int.Parse(Mainload.AllBuilddata[155][3].Split('|')[2].Split('@')[0].Split('~')[1]), int.Parse(Mainload.NongZ_now[SceneIndex][ZHIndex][3]), 1);

                                // Field [14] is a '|' list of "id@value" entries, and the string
                                // "null" means no entries. With no entries, supply stays 0, so the
                                // build is refused unless the default requirement is 0 or less.
                                if (Mainload.NongZ_now[SceneIndex][ZHIndex][14] != "null")
                                {
                                    string[] BuildItem = Mainload.NongZ_now[SceneIndex][ZHIndex][14].Split('|');
                                    // Values of entries with ids 8 to 14 are added into the
                                    // supply. An entry with id 7 replaces the requirement, and if
                                    // several appear, the last one wins. For example,
                                    // "8@30|12@20|7@60" gives a supply of 50 against 60, so the
                                    // build is refused with tip 286.
                                    for (int i = 0; i < BuildItem.Length; i++)
                                    {
                                        if (int.Parse(BuildItem[i].Split('@')[0]) >= 8 && int.Parse(BuildItem[i].Split('@')[0]) <= 14)
                                        {
                                            OutLiangSudu += int.Parse(BuildItem[i].Split('@')[1]);
                                        }
                                        if (BuildItem[i].Split('@')[0] == "7")
                                        {
                                            NeedLiangSudu = int.Parse(BuildItem[i].Split('@')[1]);
                                        }
                                    }
                                }

                                if (OutLiangSudu < NeedLiangSudu)
                                {
                                    isCanBuild = false;
                                    Nei2Xian3Num = 1;
                                    Mainload.Tip_Show.Add(new List<string>{
                                      "1",
                                      AllText.Text_TipShow[286][Mainload.SetData[(int)KeyCodeOwn.XuanHBBack]],
                                     });
                                }
                            }
                            else if (Mainload.BuildID_Creatselect == "156")
                            {
                                // Build 156 follows the same pattern, with supply from id 10002
                                // and requirement from id 6. The supply must reach twice the
                                // requirement: a supply of 50 with a requirement of 30 fails,
                                // since 50 < 60.
                                int ZHIndex = int.Parse(Mainload.SceneID.Split('|')[2]);

                                int OutLiangSudu = 0;
                                int NeedLiangSudu = FormulaData.NongZZuoFangOut(int.Parse(Mainload.AllBuilddata[156][3].Split('|')[2].Split('@')[0].Split('~')[1]), int.Parse(Mainload.NongZ_now[SceneIndex][ZHIndex][3]), 1);

                                if (Mainload.NongZ_now[SceneIndex][ZHIndex][14] != "null")
                                {
                                    string[] BuildItem = Mainload.NongZ_now[SceneIndex][ZHIndex][14].Split('|');
                                    for (int i = 0; i < BuildItem.Length; i++)
                                    {
                                        if (BuildItem[i].Split('@')[0] == "10002")
                                        {
                                            OutLiangSudu += int.Parse(BuildItem[i].Split('@')[1]);
                                        }
                                        if (BuildItem[i].Split('@')[0] == "6")
                                        {
                                            NeedLiangSudu = int.Parse(BuildItem[i].Split('@')[1]);
                                        }
                                    }
                                }

                                if (OutLiangSudu < (NeedLiangSudu * 2))
                                {
                                    isCanBuild = false;
                                    Nei2Xian3Num = 1;
                                    Mainload.Tip_Show.Add(new List<string>{
                                      "1",
                                      AllText.Text_TipShow[287][Mainload.SetData[(int)KeyCodeOwn.XuanHBBack]],
                                     });
                                }

                            }
                            else if (Mainload.BuildID_Creatselect == "157")
                            {
                                // Build 157 reverses the doubling. The sum of id 67 entries is
                                // doubled and compared with the requirement from id 17. A sum of
                                // 20 against a requirement of 50 fails, since 40 < 50, and gives
                                // tip 289.
                                int ZHIndex = int.Parse(Mainload.SceneID.Split('|')[2]);

                                int NeedZhongzi = 0;
                                int NeedLiangSudu = FormulaData.NongZZuoFangOut(int.Parse(Mainload.AllBuilddata[157][3].Split('|')[2].Split('@')[0].Split('~')[1]), int.Parse(Mainload.NongZ_now[SceneIndex][ZHIndex][3]), 1);

                                if (Mainload.NongZ_now[SceneIndex][ZHIndex][14] != "null")
                                {
                                    string[] BuildItem = Mainload.NongZ_now[SceneIndex][ZHIndex][14].Split('|');
                                    for (int i = 0; i < BuildItem.Length; i++)
                                    {
                                        if (BuildItem[i].Split('@')[0] == "67")
                                        {
                                            NeedZhongzi += int.Parse(BuildItem[i].Split('@')[1]);
                                        }
                                        if (BuildItem[i].Split('@')[0] == "17")
                                        {
                                            NeedLiangSudu = int.Parse(BuildItem[i].Split('@')[1]);
                                        }
                                    }
                                }

                                if ((NeedZhongzi * 2) < NeedLiangSudu)
                                {
                                    isCanBuild = false;
                                    Nei2Xian3Num = 1;
                                    Mainload.Tip_Show.Add(new List<string>{
                                      "1",
                                      AllText.Text_TipShow[289][Mainload.SetData[(int)KeyCodeOwn.XuanHBBack]],
                                     });
                                }
                            }
                            else if (Mainload.BuildID_Creatselect == "158")
                            {
                                // Build 158 compares the plain sum of id 2 entries with a
                                // requirement from id 138, and a shortfall gives tip 290.
                                int ZHIndex = int.Parse(Mainload.SceneID.Split('|')[2]);

                                int OutWater = 0;
                                int NeedLiangSudu = FormulaData.NongZZuoFangOut(int.Parse(Mainload.AllBuilddata[158][3].Split('|')[2].Split('@')[0].Split('~')[1]), int.Parse(Mainload.NongZ_now[SceneIndex][ZHIndex][3]), 1);

                                if (Mainload.NongZ_now[SceneIndex][ZHIndex][14] != "null")
                                {
                                    string[] BuildItem = Mainload.NongZ_now[SceneIndex][ZHIndex][14].Split('|');
                                    for (int i = 0; i < BuildItem.Length; i++)
                                    {
                                        if (BuildItem[i].Split('@')[0] == "2")
                                        {
                                            OutWater += int.Parse(BuildItem[i].Split('@')[1]);
                                        }
                                        if (BuildItem[i].Split('@')[0] == "138")
                                        {
                                            NeedLiangSudu = int.Parse(BuildItem[i].Split('@')[1]);
                                        }
                                    }
                                }

                                if (OutWater < NeedLiangSudu)
                                {
                                    isCanBuild = false;
                                    Nei2Xian3Num = 1;
                                    Mainload.Tip_Show.Add(new List<string>{
                                      "1",
                                      AllText.Text_TipShow[290][Mainload.SetData[(int)KeyCodeOwn.XuanHBBack]],
                                     });
                                }

                            }
                            else if (Mainload.BuildID_Creatselect == "159")
                            {
                                // Build 159 compares the plain sum of id 10001 entries with a
                                // requirement from id 18, and a shortfall gives tip 288.
                                int ZHIndex = int.Parse(Mainload.SceneID.Split('|')[2]);

                                int OutLD = 0;
                                int NeedLiangSudu = FormulaData.NongZZuoFangOut(int.Parse(Mainload.AllBuilddata[159][3].Split('|')[2].Split('@')[0].Split('~')[1]), int.Parse(Mainload.NongZ_now[SceneIndex][ZHIndex][3]), 1);

                                if (Mainload.NongZ_now[SceneIndex][ZHIndex][14] != "null")
                                {
                                    string[] BuildItem = Mainload.NongZ_now[SceneIndex][ZHIndex][14].Split('|');
                                    for (int i = 0; i < BuildItem.Length; i++)
                                    {
                                        if (BuildItem[i].Split('@')[0] == "10001")
                                        {
                                            OutLD += int.Parse(BuildItem[i].Split('@')[1]);
                                        }
                                        if (BuildItem[i].Split('@')[0] == "18")
                                        {
                                            NeedLiangSudu = int.Parse(BuildItem[i].Split('@')[1]);
                                        }
                                    }
                                }

                                if (OutLD < NeedLiangSudu)
                                {
                                    isCanBuild = false;
                                    Nei2Xian3Num = 1;
                                    Mainload.Tip_Show.Add(new List<string>{
                                      "1",
                                      AllText.Text_TipShow[288][Mainload.SetData[(int)KeyCodeOwn.XuanHBBack]],
                                     });
                                }

                            }
                            else if (Mainload.BuildID_Creatselect == "160")
                            {
                                // Build 160 doubles the sum of id 5 entries and compares it with a
                                // requirement from id 73. A sum of 10 against 25 fails, since 20 <
                                // 25, with tip 291.
                                int ZHIndex = int.Parse(Mainload.SceneID.Split('|')[2]);

                                int OutZZ = 0;
                                int NeedLiangSudu = FormulaData.NongZZuoFangOut(int.Parse(Mainload.AllBuilddata[160][3].Split('|')[2].Split('@')[0].Split('~')[1]), int.Parse(Mainload.NongZ_now[SceneIndex][ZHIndex][3]), 1);

                                if (Mainload.NongZ_now[SceneIndex][ZHIndex][14] != "null")
                                {
                                    string[] BuildItem = Mainload.NongZ_now[SceneIndex][ZHIndex][14].Split('|');
                                    for (int i = 0; i < BuildItem.Length; i++)
                                    {
                                        if (BuildItem[i].Split('@')[0] == "5")
                                        {
                                            OutZZ += int.Parse(BuildItem[i].Split('@')[1]);
                                        }
                                        if (BuildItem[i].Split('@')[0] == "73")
                                        {
                                            NeedLiangSudu = int.Parse(BuildItem[i].Split('@')[1]);
                                        }
                                    }
                                }

                                if ((OutZZ * 2) < NeedLiangSudu)
                                {
                                    isCanBuild = false;
                                    Nei2Xian3Num = 1;
                                    Mainload.Tip_Show.Add(new List<string>{
                                      "1",
                                      AllText.Text_TipShow[291][Mainload.SetData[(int)KeyCodeOwn.XuanHBBack]],
                                     });
                                }

                            }
                            else if (Mainload.BuildID_Creatselect == "162")
                            {
                                // Build 162 doubles the sum of id 12 entries against a requirement
                                // from id 19, and a shortfall gives tip 292.
                                int ZHIndex = int.Parse(Mainload.SceneID.Split('|')[2]);

                                int OutCrop = 0;
                                int NeedLiangSudu = FormulaData.NongZZuoFangOut(int.Parse(Mainload.AllBuilddata[162][3].Split('|')[2].Split('@')[0].Split('~')[1]), int.Parse(Mainload.NongZ_now[SceneIndex][ZHIndex][3]), 1);

                                if (Mainload.NongZ_now[SceneIndex][ZHIndex][14] != "null")
                                {
                                    string[] BuildItem = Mainload.NongZ_now[SceneIndex][ZHIndex][14].Split('|');
                                    for (int i = 0; i < BuildItem.Length; i++)
                                    {
                                        if (BuildItem[i].Split('@')[0] == "12")
                                        {
                                            OutCrop += int.Parse(BuildItem[i].Split('@')[1]);
                                        }
                                        if (BuildItem[i].Split('@')[0] == "19")
                                        {
                                            NeedLiangSudu = int.Parse(BuildItem[i].Split('@')[1]);
                                        }
                                    }
                                }

                                if ((OutCrop * 2) < NeedLiangSudu)
                                {
                                    isCanBuild = false;
                                    Nei2Xian3Num = 1;
                                    Mainload.Tip_Show.Add(new List<string>{
                                      "1",
                                      AllText.Text_TipShow[292][Mainload.SetData[(int)KeyCodeOwn.XuanHBBack]],
                                     });
                                }

                            }
                            else if (Mainload.BuildID_Creatselect == "163")
                            {
                                // Build 163 starts as refused and is allowed only for listed
                                // values. When SceneIndex is 0 or less, the value is the first '|'
                                // field of NongZ_now[SceneIndex][ZHIndex][4]. Otherwise it is
                                // SceneIndex itself. This overwrites any result of the cap checks
                                // above.
                                isCanBuild = false;
                                int ZHIndex = int.Parse(Mainload.SceneID.Split('|')[2]);

                                if (SceneIndex <= 0)
                                {
                                    var terrain = Mainload.NongZ_now[SceneIndex][ZHIndex][4].Split('|')[0];
                                    if (terrain == "0" || terrain == "2" || terrain == "7" || terrain == "8" || terrain == "11")
                                        isCanBuild = true;
                                }
                                else
                                {
                                    if (SceneIndex == 0 || SceneIndex == 2 || SceneIndex == 7 || SceneIndex == 8 || SceneIndex == 11)
                                        isCanBuild = true;
                                }

                                // A refusal here carries its own tip, 293, and marks Nei2Xian3Num
                                // so the generic tip is skipped.
                                if (!isCanBuild)
                                {
                                    Nei2Xian3Num = 1;
                                    Mainload.Tip_Show.Add(new List<string>{
                                      "1",
                                      AllText.Text_TipShow[293][Mainload.SetData[(int)KeyCodeOwn.XuanHBBack]],
                                     });
                                }


                            }
                            else if (Mainload.BuildID_Creatselect == "164")
                            {
                                // Build 164 uses the same two-way test as 163 with a different
                                // allowed list, 4, 6, 7 and 10, and tip 294.
                                isCanBuild = false;
                                int ZHIndex = int.Parse(Mainload.SceneID.Split('|')[2]);

                                if (SceneIndex <= 0)
                                {
                                    var terrain = Mainload.NongZ_now[SceneIndex][ZHIndex][4].Split('|')[0];
                                    if (terrain == "4" || terrain == "6" || terrain == "7" || terrain == "10")
                                        isCanBuild = true;
                                }
                                else
                                {
                                    if (SceneIndex == 4 || SceneIndex == 6 || SceneIndex == 7 || SceneIndex == 10)
                                        isCanBuild = true;
                                }

                                if (!isCanBuild)
                                {
                                    Nei2Xian3Num = 1;
                                    Mainload.Tip_Show.Add(new List<string>{
                                      "1",
                                      AllText.Text_TipShow[294][Mainload.SetData[(int)KeyCodeOwn.XuanHBBack]],
                                     });
                                }

                            }

                            // The cost is deducted only after all caps and build-specific rules
                            // pass. A refused click never charges the player.
                            if (isCanBuild)
                            {
                                // Only click placements advance PreOrderIndex while isFirstGame is
                                // set, and drag placements leave it unchanged.
                                if (Mainload.isFirstGame)
                                {
                                    Mainload.PreOrderIndex++;
                                }
                                // Same deduction as the drag path, so the two paths stay
                                // consistent only if both are edited together.
                                if (Mainload.BuildLanID_now <= 6)
                                {
                                    FormulaData.ChangeCoins(-int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildID_Creatselect)][1].Split('|')[0]));
                                    Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) - int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildID_Creatselect)][1].Split('|')[1])).ToString();
                                }
                                else if (Mainload.BuildLanID_now == 7 || Mainload.BuildLanID_now == 9)
                                {
                                    Mainload.CityData_now[SceneIndex][0][9] = (int.Parse(Mainload.CityData_now[SceneIndex][0][9]) - int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildID_Creatselect)][1].Split('|')[0])).ToString();
                                }
                                else if (Mainload.BuildLanID_now >= 10)
                                {
                                    FormulaData.CostKing_FromGuoKu(7, int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildID_Creatselect)][1].Split('|')[0]));
                                }

                                // Category 8 stores "-100|id" in ShopIDBuildPlan and records the
                                // cell, then returns. It skips BuildID_CreatNow, the cap counters,
                                // the task counters and the CheckCanBuild call. The negative
                                // prefix keeps UpdateShow from copying the ID.
                                if (Mainload.BuildLanID_now == 8)
                                {
                                    Mainload.ShopIDBuildPlan = "-100|" + Mainload.BuildID_Creatselect;
                                    Mainload.BuildPosiID_CreatNow = Mainload.BuildPosiID_Now;
                                    return;
                                }

                                // These two shared fields are the placement's output, and they
                                // match what the drag path writes.
                                Mainload.BuildPosiID_CreatNow = Mainload.BuildPosiID_Now;
                                Mainload.BuildID_CreatNow = Mainload.BuildID_Creatselect;


                                // These increments feed the caps checked at the top of this
                                // method. Fudi_now[39] going from "2" to "3" with a CiTangMaxNum
                                // of 3 makes the next click of build "0" fail with tip 272.
                                if (Mainload.BuildID_CreatNow == "0")
                                {
                                    Mainload.Fudi_now[SceneIndex][39] = (int.Parse(Mainload.Fudi_now[SceneIndex][39]) + 1).ToString();
                                }
                                else if (Mainload.BuildID_CreatNow == "2" || Mainload.BuildID_CreatNow == "3" || Mainload.BuildID_CreatNow == "4")
                                {
                                    Mainload.Fudi_now[SceneIndex][38] = (int.Parse(Mainload.Fudi_now[SceneIndex][38]) + 1).ToString();
                                }


                                // Task counters advance only while TaskOrderData_Now has entries,
                                // and only the first matching branch runs, so one placement bumps
                                // at most one counter. Order matters: ID 67 is both in the first
                                // list and in the 52 to 67 range, and it counts only toward 24.
                                if (Mainload.TaskOrderData_Now.Count > 0)
                                {
                                    // int.Parse on BuildID_CreatNow in these conditions throws if
                                    // the selected build ID is not numeric. Earlier lookups of
                                    // AllBuilddata already require a numeric ID.
                                    if (Mainload.BuildID_CreatNow == "49"
                                        || Mainload.BuildID_CreatNow == "50"
                                        || Mainload.BuildID_CreatNow == "67"
                                        || Mainload.BuildID_CreatNow == "133"
                                        )
                                    {
                                        FormulaData.TaskOrder_AddNum(24, 1);
                                    }
                                    else if ((int.Parse(Mainload.BuildID_CreatNow) >= 52 && int.Parse(Mainload.BuildID_CreatNow) <= 67)
                                        || Mainload.BuildID_CreatNow == "135"
                                        || Mainload.BuildID_CreatNow == "136"
                                        || Mainload.BuildID_CreatNow == "154"
                                        )
                                    {
                                        // IDs 52 to 67 (except 67, taken above), 135, 136 and 154
                                        // advance counter 7.
                                        FormulaData.TaskOrder_AddNum(7, 1);
                                    }
                                    else if (Mainload.BuildID_CreatNow == "18"
                                        || Mainload.BuildID_CreatNow == "87"
                                        || Mainload.BuildID_CreatNow == "88"
                                        || Mainload.BuildID_CreatNow == "89"
                                        || Mainload.BuildID_CreatNow == "174"
                                        || Mainload.BuildID_CreatNow == "175"
                                        || Mainload.BuildID_CreatNow == "176"
                                        || Mainload.BuildID_CreatNow == "177"
                                        )
                                    {
                                        // These are the same IDs the drag path counts toward 16,
                                        // but here only when task orders exist and no earlier
                                        // branch matched.
                                        FormulaData.TaskOrder_AddNum(16, 1);
                                    }
                                    else if (Mainload.BuildID_CreatNow == "5"
                                        || Mainload.BuildID_CreatNow == "6"
                                        )
                                    {
                                        FormulaData.TaskOrder_AddNum(43, 1);
                                    }
                                    else if ((int.Parse(Mainload.BuildID_CreatNow) >= 19 && int.Parse(Mainload.BuildID_CreatNow) <= 22)
                                        || (int.Parse(Mainload.BuildID_CreatNow) >= 147 && int.Parse(Mainload.BuildID_CreatNow) <= 150)
                                        )
                                    {
                                        // Two ranges, 19 to 22 and 147 to 150, share counter 37.
                                        FormulaData.TaskOrder_AddNum(37, 1);
                                    }
                                    else if (Mainload.BuildID_CreatNow == "8"
                                        )
                                    {
                                        FormulaData.TaskOrder_AddNum(55, 1);
                                    }
                                    else if (Mainload.BuildID_CreatNow == "9"
                                        )
                                    {
                                        FormulaData.TaskOrder_AddNum(41, 1);
                                    }
                                    else if (Mainload.BuildID_CreatNow == "3"
                                        )
                                    {
                                        FormulaData.TaskOrder_AddNum(78, 1);
                                    }
                                    else if (Mainload.BuildID_CreatNow == "2"
                                        )
                                    {
                                        FormulaData.TaskOrder_AddNum(79, 1);
                                    }
                                    else if (Mainload.BuildID_CreatNow == "81"
                                        )
                                    {
                                        FormulaData.TaskOrder_AddNum(69, 1);
                                    }
                                    else if ((int.Parse(Mainload.BuildID_CreatNow) >= 43 && int.Parse(Mainload.BuildID_CreatNow) <= 48)
                                        || Mainload.BuildID_CreatNow == "65"
                                        || Mainload.BuildID_CreatNow == "66"
                                        || (int.Parse(Mainload.BuildID_CreatNow) >= 155 && int.Parse(Mainload.BuildID_CreatNow) <= 160)
                                        || (int.Parse(Mainload.BuildID_CreatNow) >= 162 && int.Parse(Mainload.BuildID_CreatNow) <= 164)
                                        )
                                    {
                                        // Builds 155 to 160 and 162 to 164, which passed their
                                        // supply or terrain rules above, advance counter 25 here.
                                        FormulaData.TaskOrder_AddNum(25, 1);
                                    }
                                    else if (Mainload.BuildID_CreatNow == "117"
                                        || Mainload.BuildID_CreatNow == "118"
                                        | Mainload.BuildID_CreatNow == "119"
                                        || Mainload.BuildID_CreatNow == "121"
                                        || Mainload.BuildID_CreatNow == "122"
                                        || Mainload.BuildID_CreatNow == "123"
                                        || Mainload.BuildID_CreatNow == "124"
                                        )
                                    {
                                        // IDs 117 to 119 and 121 to 124 advance counter 67. ID 120
                                        // is not in the list.
                                        FormulaData.TaskOrder_AddNum(67, 1);
                                    }
                                }

                                // Same delayed clear of isNoBuild as the drag path, called by name
                                // after 0.05 seconds.
                                Invoke("CheckCanBuild", 0.05f);

                            }
                            else
                            {
                                // The generic tip appears only when no build-specific rule has
                                // already queued one. An over-cap build "0" gets 272, an over-cap
                                // build "2" to "4" gets 273, and everything else, including the
                                // category 6 shop cap, gets tip 10.
                                if (Nei2Xian3Num == 0)
                                {
                                    if (Mainload.BuildID_Creatselect == "0" && int.Parse(Mainload.Fudi_now[SceneIndex][39]) >= FormulaData.CiTangMaxNum())
                                    {
                                        Mainload.Tip_Show.Add(new List<string>
                                          {
                                            "1",
                                            AllText.Text_TipShow[272][Mainload.SetData[(int)KeyCodeOwn.XuanHBBack]],
                                          });
                                    }
                                    else if (Mainload.BuildID_Creatselect == "2" || Mainload.BuildID_Creatselect == "3" || Mainload.BuildID_Creatselect == "4")
                                    {
                                        if (int.Parse(Mainload.Fudi_now[SceneIndex][38]) >= FormulaData.MiaoMaxNum())
                                        {
                                            Mainload.Tip_Show.Add(new List<string>
                                          {
                                            "1",
                                            AllText.Text_TipShow[273][Mainload.SetData[(int)KeyCodeOwn.XuanHBBack]],
                                          });
                                        }
                                        else
                                        {
                                            Mainload.Tip_Show.Add(new List<string>
                                          {
                                            "1",
                                            AllText.Text_TipShow[10][Mainload.SetData[(int)KeyCodeOwn.XuanHBBack]],
                                          });
                                        }
                                    }
                                    else
                                    {
                                        Mainload.Tip_Show.Add(new List<string>
                                          {
                                            "1",
                                            AllText.Text_TipShow[10][Mainload.SetData[(int)KeyCodeOwn.XuanHBBack]],
                                          });
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Unlike the drag path, an unaffordable click shows its tip every
                            // time, because each click is one event. Category 8 never reaches
                            // here.
                            if (Mainload.BuildLanID_now <= 6)
                            {
                                if (FormulaData.GetCoinsNum() < int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildID_Creatselect)][1].Split('|')[0]))
                                {
                                    Mainload.Tip_Show.Add(new List<string>{
                                    "1",
                                    AllText.Text_TipShow[8][Mainload.SetData[(int)KeyCodeOwn.XuanHBBack]],
                                    });
                                }
                                else if (int.Parse(Mainload.CGNum[1]) < int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildID_Creatselect)][1].Split('|')[1]))
                                {
                                    Mainload.Tip_Show.Add(new List<string>{
                                    "1",
                                    AllText.Text_TipShow[9][Mainload.SetData[(int)KeyCodeOwn.XuanHBBack]],
                                    });
                                }
                            }
                            else
                            {
                                if (Mainload.BuildLanID_now >= 10)
                                {
                                    Mainload.Tip_Show.Add(new List<string>
                                        {
                                        "1",
                                        AllText.Text_TipShow[258][Mainload.SetData[(int)KeyCodeOwn.XuanHBBack]],
                                        });
                                }
                                else if (Mainload.BuildLanID_now == 7 || Mainload.BuildLanID_now == 9)
                                {
                                    Mainload.Tip_Show.Add(new List<string>{
                                    "1",
                                    AllText.Text_TipShow[11][Mainload.SetData[(int)KeyCodeOwn.XuanHBBack]],
                                    });
                                }
                            }
                        }
                    }
                    else
                    {
                        // Tip 12 answers a click made while isNoBuild is set.
                        Mainload.Tip_Show.Add(new List<string>{
                            "1",
                            AllText.Text_TipShow[12][Mainload.SetData[(int)KeyCodeOwn.XuanHBBack]],
                            });
                    }
                }

            }
        }
    }

    /// <summary>
    /// Called by name through Invoke 0.05 seconds after each drag placement and each click
    /// placement except category 8. Its only effect is to clear isNoBuild, which lets the checks in
    /// OnDrag and OnPointerUp allow placing again.
    /// </summary>
    void CheckCanBuild()
    {
        Mainload.isNoBuild = false;
    }
}
