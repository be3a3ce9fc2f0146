/*
 * Drives how one placed building looks and behaves while the player views, edits, moves, rotates,
 * sells or removes it. Awake caches child objects, Start wires the buttons and runs InitData then
 * InitShow, and every FixedUpdate runs UpdateShow. State is shared through the static Mainload
 * tables: each building's row in BuildInto_m, _z, _s, _c or _h is found by the parent object's
 * sibling index, so that order must match the list order. The parent's PerBuildScene holds
 * position and rotation state. ChaiBT removes a building only after checks that depend on its
 * class.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PerBuildShow : MonoBehaviour
{
    [Header("表演相关")]
    public string buildShiliID;
    public string buildClassID;
    public string AllbuildClassID;
    public string BuildBigClass;//M||Z||S||C||H

    /// <summary>
    /// Whether the player may change this building. M and Z set it to true at start; S, C and H
    /// recompute it from city, office and family data in InitData and UpdateShow. While false,
    /// ChaiBT refuses S, C and H removals and the edit panel stays hidden.
    /// </summary>
    public bool ishave;
    /// <summary>
    /// Period of both throttling counters in FixedUpdate steps; a counter runs its work when it
    /// reaches this value and then resets to 0, so the work runs once every 31 steps.
    /// </summary>
    int UpdateCD_max = 30;
    int SceneIndex;
    int NongZindex;
    /// <summary>
    /// Running total of FeiWoNum_Now over the drag tiles, rebuilt from zero on each SetBuildFeiWo
    /// call.
    /// </summary>
    int FeiWoNumAll;
    /// <summary>
    /// True while the edit visuals are applied; UpdateShow toggles the objects only when this
    /// disagrees with the current mode, so each switch happens once.
    /// </summary>
    bool isShowEditAll;
    /// <summary>
    /// Multiplier for the fractional offsets in child sprite names when ShowBuild computes sorting
    /// orders.
    /// </summary>
    int OrderAdd;
    /// <summary>
    /// Previous isShiFeiMode value, kept so UpdateShow can react only to a change of mode.
    /// </summary>
    bool isShiFeiModeLast;
    int UpdateCD_now;
    int UpdateCD_nowB;
    /// <summary>
    /// Last selection seen by the second counter, starting as the string "null" like
    /// Mainload.EditBuildShiliID's cleared value.
    /// </summary>
    string EditBuildShiliID_last;
    /// <summary>
    /// Drives the sell button; only S buildings can set it true, from column 7 of their row.
    /// </summary>
    bool isSelling;
    private Transform _Transform;
    private GameObject _SellBT;
    private GameObject _AllSet;
    private GameObject _TouMing;
    private GameObject _AllDrag;
    private GameObject _OpenBT;
    private GameObject _RangeColliderA;
    private GameObject _RangeColliderB;
    private GameObject _NPC;
    private GameObject _OutQMember;
    private Transform _AllDrag_T;

    /// <summary>
    /// Init
    /// </summary>
    private void Awake()
    {
        // Each Find below requires the child to exist under these exact names; a missing one makes
        // the gameObject access fail in Awake.
        _Transform = transform;
        _SellBT = _Transform.Find("UIBT").Find("SellBT").gameObject;
        _AllSet = _Transform.Find("UIBT").Find("AllSet").gameObject;
        _TouMing = _Transform.Find("UI").Find("TouMing").gameObject;
        _AllDrag = _Transform.Find("UI").Find("AllDrag").gameObject;
        _OpenBT = _Transform.Find("UI").Find("OpenBT").gameObject;
        _RangeColliderA = _Transform.Find("RangeColliderA").gameObject;
        _RangeColliderB = _Transform.Find("RangeColliderB").gameObject;
        _NPC = _Transform.Find("NPC").gameObject;
        _OutQMember = _Transform.Find("OutQMember").gameObject;
        _AllDrag_T = _Transform.Find("UI").Find("AllDrag");

    }

    /// <summary>
    /// add
    /// </summary>
    private void Start()
    {
        // Each delegate calls a private handler; selectBT is public and is not wired here.
        _Transform.Find("UIBT").Find("SellBT").GetComponent<Button>().onClick.AddListener(delegate () { SellBT(); });
        _Transform.Find("UIBT").Find("AllSet").Find("ChaiBT").GetComponent<Button>().onClick.AddListener(delegate () { ChaiBT(); });
        _Transform.Find("UIBT").Find("AllSet").Find("ZhuanBT").GetComponent<Button>().onClick.AddListener(delegate () { ZhuanBT(); });
        _Transform.Find("UIBT").Find("AllSet").Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate () { SureBT(); });
        // InitData must run before InitShow because ShowBuild and the counters rely on the data it
        // sets up.
        InitData();
        InitShow();
    }

    /// <summary>
    /// UpdateShow runs at the fixed timestep, so its counters count physics steps, not rendered
    /// frames.
    /// </summary>
    private void FixedUpdate()
    {
        UpdateShow();
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    void InitData()
    {
       // Stored as the text "null" so the first comparison in UpdateShow treats a cleared
       // selection as unchanged.
       EditBuildShiliID_last = "null";
        // Both counters start at a random value, so buildings do not necessarily run their
        // periodic work on the same step.
        UpdateCD_now = TrueRandom.GetRanom(UpdateCD_max);
        UpdateCD_nowB = TrueRandom.GetRanom(UpdateCD_max);
        isShiFeiModeLast = false;
        OrderAdd = 10;
        // Set to the opposite of the current mode so the first UpdateShow sees a mismatch and
        // applies the full set of visibility toggles.
        if (Mainload.isBuildEdit || Mainload.isBuildMode)
        {
            isShowEditAll = false;
        }
        else
        {
            isShowEditAll = true;
        }
        // SceneIndex is the second '|' field of SceneID; for "a|3|7" it is 3, and Z buildings also
        // read 7 as NongZindex.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        if (BuildBigClass == "M")
        {
            ishave = true;
            // Each class writes the parent's rotation state into its own column (6 for M, 4 for Z,
            // C and H, 5 for S), so the saved row matches the spawned object.
            Mainload.BuildInto_m[_Transform.parent.GetSiblingIndex()][6] = _Transform.parent.GetComponent<PerBuildScene>().buildstateID.ToString();
        }
        else if (BuildBigClass == "Z")
        {
            ishave = true;
            NongZindex = int.Parse(Mainload.SceneID.Split('|')[2]);
            Mainload.BuildInto_z[_Transform.parent.GetSiblingIndex()][4] = _Transform.parent.GetComponent<PerBuildScene>().buildstateID.ToString();
            if (Mainload.isBuildMode)
            {
                // Delayed 0.05 seconds by name through Invoke, so the fee totals are read after
                // the drag tiles have had time to set FeiWoNum_Now.
                Invoke("SetBuildFeiWo", 0.05f);
            }
        }
        else if (BuildBigClass == "S")
        {
            Mainload.BuildInto_s[_Transform.parent.GetSiblingIndex()][5] = _Transform.parent.GetComponent<PerBuildScene>().buildstateID.ToString();
            // An S building is editable if its own column 6 is "-1", or if any of the city, office
            // or family conditions holds; C checks the same three global conditions without the
            // per-row column, and H checks only the family and office conditions.
            if (Mainload.BuildInto_s[_Transform.parent.GetSiblingIndex()][6] == "-1" || Mainload.CityData_now[SceneIndex][0][1].Split('|')[0] == "-1" || Mainload.Guan_JingCheng[0][5].Split('|')[0]=="-1"|| Mainload.FamilyData[9] == "1")
            {
                ishave = true;
            }
            else
            {
                ishave = false;
            }
            // Only the exact string "1" in column 7 turns selling on; any other value, including
            // empty, leaves it off.
            if (Mainload.BuildInto_s[_Transform.parent.GetSiblingIndex()][7] == "1")
            {
                isSelling = true;
            }
            else
            {
                isSelling = false;
            }
        }
        else if (BuildBigClass == "C")
        {
            Mainload.BuildInto_c[_Transform.parent.GetSiblingIndex()][4] = _Transform.parent.GetComponent<PerBuildScene>().buildstateID.ToString();
            if (Mainload.CityData_now[SceneIndex][0][1].Split('|')[0] == "-1" || Mainload.Guan_JingCheng[0][5].Split('|')[0] == "-1" || Mainload.FamilyData[9] == "1")
            {
                ishave = true;
            }
            else
            {
                ishave = false;
            }
        }
        else if (BuildBigClass == "H")
        {
            Mainload.BuildInto_h[_Transform.parent.GetSiblingIndex()][4] = _Transform.parent.GetComponent<PerBuildScene>().buildstateID.ToString();
            if (Mainload.FamilyData[9] == "1" || Mainload.Guan_JingCheng[0][5].Split('|')[0] == "-1")
            {
                ishave = true;
            }
            else
            {
                ishave = false;
            }
        }
    }

    /// <summary>
    /// 初始化显示
    /// </summary>
    void InitShow()
    {
        // Normal viewing uses sorting layers "2" and "3"; UpdateShow raises them to "3" and "4"
        // during edit modes.
        _Transform.Find("UI").GetComponent<Canvas>().sortingLayerName = "2";
        _Transform.Find("UIBT").GetComponent<Canvas>().sortingLayerName = "3";
        for (int i = 0; i < _AllDrag_T.childCount; i++)
        {
            // Each drag tile records the current position as "PosiA|PosiB", for example "4|7".
            _AllDrag_T.GetChild(i).GetComponent<DragBT>().BuildPosiID_last = _Transform.parent.GetComponent<PerBuildScene>().PosiA.ToString() + "|" + _Transform.parent.GetComponent<PerBuildScene>().PosiB.ToString();
        }
        // Rotation is hidden for buildings in the one-shape or auto-shape lists and for type "35"
        // (column 5 of AllBuilddata).
        if (Mainload.BuildIDOneShape.Contains(buildClassID) || Mainload.BuildIDAutoShape.Contains(buildClassID) || Mainload.AllBuilddata[int.Parse(buildClassID)][5] == "35")
        {
            _Transform.Find("UIBT").Find("AllSet").Find("ZhuanBT").gameObject.SetActive(false);
        }
        else
        {
            _Transform.Find("UIBT").Find("AllSet").Find("ZhuanBT").gameObject.SetActive(true);
        }
        ShowBuild();
    }

    /// <summary>
    /// 更新显示
    /// </summary>
    void UpdateShow()
    {
        // Any of the three modes counts as editing; the branch runs its toggles only on the
        // transition, guarded by isShowEditAll.
        if (Mainload.isBuildEdit || Mainload.isBuildMode || Mainload.isShiFeiMode)
        {
            if (isShowEditAll == false)
            {
                // Editing lifts both canvases one layer, shows the drag and transparency overlays,
                // and hides the open button, both range colliders, the NPC and the queue member
                // object.
                _Transform.Find("UI").GetComponent<Canvas>().sortingLayerName = "3";
                _Transform.Find("UIBT").GetComponent<Canvas>().sortingLayerName = "4";
                isShowEditAll = true;
                _TouMing.SetActive(true);
                _AllDrag.SetActive(true);
                _OpenBT.SetActive(false);
                _RangeColliderA.SetActive(false);
                _RangeColliderB.SetActive(false);
                _NPC.SetActive(false);
                _OutQMember.SetActive(false);
            }
        }
        else
        {
            if (isShowEditAll == true)
            {
                _Transform.Find("UI").GetComponent<Canvas>().sortingLayerName = "2";
                _Transform.Find("UIBT").GetComponent<Canvas>().sortingLayerName = "3";
                isShowEditAll = false;
                _TouMing.SetActive(false);
                _AllDrag.SetActive(false);
                _OpenBT.SetActive(true);
                _RangeColliderA.SetActive(true);
                _RangeColliderB.SetActive(true);
                _NPC.SetActive(true);
                // OutQMember comes back after a 0.1-second delay instead of together with the
                // other objects.
                Invoke("ShowOutQMember", 0.1f);
            }
        }
        // Runs only when the mode flips; recalculation happens on the true-to-false edge, that is
        // when the mode ends.
        if (isShiFeiModeLast != Mainload.isShiFeiMode)
        {
            isShiFeiModeLast = Mainload.isShiFeiMode;
            if (Mainload.isShiFeiMode == false)
            {
                // SetBuildFeiWo works on the BuildInto_z row at this object's sibling index and
                // its NongZindex.
                SetBuildFeiWo();
            }
        }
        // First throttle: permission and sell flags are refreshed once per period, not every step.
        if (UpdateCD_now < UpdateCD_max)
        {
            UpdateCD_now++;
        }
        else
        {
            UpdateCD_now = 0;
            if (BuildBigClass == "S")
            {
                if (Mainload.CityData_now[SceneIndex][0][1].Split('|')[0] == "-1" || Mainload.Guan_JingCheng[0][5].Split('|')[0] == "-1" || Mainload.FamilyData[9] == "1")
                {
                    ishave = true;
                }
                else
                {
                    // The per-row column 6 is only re-read when the shop marked as changed is this
                    // one; if a global condition already holds, ishave stays true and the marker
                    // is left for others.
                    if (Mainload.ShopIDIsHaveChange == buildShiliID || Mainload.ShopIDIsSellChange == buildShiliID)
                    {
                        if (Mainload.BuildInto_s[_Transform.parent.GetSiblingIndex()][6] == "-1")
                        {
                            ishave = true;
                        }
                        else
                        {
                            ishave = false;
                        }
                        // Clearing the marker keeps other shops and later passes from re-reading
                        // it.
                        Mainload.ShopIDIsHaveChange = "null";
                    }
                }
                // Sell state is re-read independently of ishave and, like the marker above,
                // cleared after use.
                if (Mainload.ShopIDIsSellChange == buildShiliID)
                {
                    if (Mainload.BuildInto_s[_Transform.parent.GetSiblingIndex()][7] == "1")
                    {
                        isSelling = true;
                    }
                    else
                    {
                        isSelling = false;
                    }
                    Mainload.ShopIDIsSellChange = "null";
                }
            }
            else if (BuildBigClass == "C")
            {
                if (Mainload.CityData_now[SceneIndex][0][1].Split('|')[0] == "-1" || Mainload.Guan_JingCheng[0][5].Split('|')[0] == "-1" || Mainload.FamilyData[9] == "1")
                {
                    ishave = true;
                }
                else
                {
                    ishave = false;
                }
                // Only S buildings can ever sell; every other class forces the flag off on each
                // pass.
                isSelling = false;
            }
            else if (BuildBigClass == "H")
            {
                if ( Mainload.FamilyData[9] == "1" || Mainload.Guan_JingCheng[0][5].Split('|')[0] == "-1")
                {
                    ishave = true;
                }
                else
                {
                    ishave = false;
                }
                isSelling = false;
            }
            else
            {
                isSelling = false;
            }
        }
        // Second throttle: while counting, a change in the selected building jumps the counter to
        // the maximum so the next step handles it at once. The return ends UpdateShow, which is
        // safe because this block comes last.
        if (UpdateCD_nowB < UpdateCD_max)
        {
            UpdateCD_nowB++;
            if (EditBuildShiliID_last != Mainload.EditBuildShiliID)
            {
                EditBuildShiliID_last = Mainload.EditBuildShiliID;
                UpdateCD_nowB = UpdateCD_max;
            }
            return;
        }
        else
        {
            UpdateCD_nowB = 0;
            // Editable buildings open or close their panel according to the selection; others can
            // only have it closed.
            if (ishave)
            {
                if (Mainload.isBuildEdit)
                {
                    if (Mainload.EditBuildShiliID == buildShiliID)
                    {
                        // With fast delete on, selecting the building removes it at once through
                        // ChaiBT, which also clears the selection.
                        if (Mainload.isFastDeleteBuild == true)
                        {
                            ChaiBT();
                        }
                        else
                        {
                            // Opening flags every drag tile as edited and tints it translucent
                            // green (alpha 0.2); closing below resets the flag and alpha 0.
                            if (_AllSet.activeSelf == false)
                            {
                                _AllSet.SetActive(true);
                                for (int i = 0; i < _AllDrag_T.childCount; i++)
                                {
                                    _AllDrag_T.GetChild(i).GetComponent<DragBT>().isEditThis = true;
                                    _AllDrag_T.GetChild(i).GetComponent<Image>().color = new Color(0, 1, 0, 0.2f);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (_AllSet.activeSelf == true)
                        {
                            _AllSet.SetActive(false);
                            for (int i = 0; i < _AllDrag_T.childCount; i++)
                            {
                                _AllDrag_T.GetChild(i).GetComponent<DragBT>().isEditThis = false;
                                _AllDrag_T.GetChild(i).GetComponent<Image>().color = new Color(0, 1, 0, 0);
                            }
                        }
                    }
                }
                else
                {
                    // Leaving edit mode with the panel open also drops any rotation not yet
                    // confirmed, restoring buildstateID_Last through ZhuanBuild.
                    if (_AllSet.activeSelf == true)
                    {
                        _AllSet.SetActive(false);
                        for (int i = 0; i < _AllDrag_T.childCount; i++)
                        {
                            _AllDrag_T.GetChild(i).GetComponent<DragBT>().isEditThis = false;
                            _AllDrag_T.GetChild(i).GetComponent<Image>().color = new Color(0, 1, 0, 0);
                        }
                        if (_Transform.parent.GetComponent<PerBuildScene>().buildstateID_Last != _Transform.parent.GetComponent<PerBuildScene>().buildstateID)
                        {
                            _Transform.parent.GetComponent<PerBuildScene>().buildstateID = _Transform.parent.GetComponent<PerBuildScene>().buildstateID_Last;
                            _Transform.parent.GetComponent<PerBuildScene>().ZhuanBuild(_Transform.parent.GetComponent<PerBuildScene>().buildstateID_Last);
                        }
                    }
                }
                // Hidden here, but the check below then sets the sell button to isSelling, so its
                // final state always follows isSelling.
                if (_SellBT.activeSelf == true)
                {
                    _SellBT.SetActive(false);
                }
            }
            else
            {
                if (_AllSet.activeSelf == true)
                {
                    _AllSet.SetActive(false);
                }
            }
            if (_SellBT.activeSelf != isSelling)
            {
                _SellBT.SetActive(isSelling);
            }
        }
    }

    /// <summary>
    /// 设置住宅附窝
    /// </summary>
    public void SetBuildFeiWo()
    {
        // Example: three tiles with 1, 0 and 2 give 3; if column 5 holds "5", the speed update is
        // called with new 3 and old 5, then "3" is stored.
        FeiWoNumAll = 0;
        for (int i = 0; i < _AllDrag_T.childCount; i++)
        {
            FeiWoNumAll = FeiWoNumAll + _AllDrag_T.GetChild(i).GetComponent<DragBT>().FeiWoNum_Now;
        }
        // Compared as text, so the update runs only when the total really changed; the old value
        // is read before being overwritten.
        if (FeiWoNumAll.ToString() != Mainload.BuildInto_z[_Transform.parent.GetSiblingIndex()][5])
        {
            FormulaData.UpdateFeiwo_NZSpeed(SceneIndex, NongZindex, _Transform.parent.GetSiblingIndex(), FeiWoNumAll, int.Parse(Mainload.BuildInto_z[_Transform.parent.GetSiblingIndex()][5]));
            Mainload.BuildInto_z[_Transform.parent.GetSiblingIndex()][5] = FeiWoNumAll.ToString();
        }
    }

    /// <summary>
    /// 改变位置
    /// </summary>
    /// <param name="PosiID"></param>
    public void ChangePosiID(string PosiID)
    {
        // PosiID must be "a|b" with two integers; each class stores it in its own column (5 for M,
        // 3 for Z, C and H, 4 for S).
        if (BuildBigClass == "M")
        {
            Mainload.BuildInto_m[_Transform.parent.GetSiblingIndex()][5] = PosiID;
        }
        else if (BuildBigClass == "Z")
        {
            Mainload.BuildInto_z[_Transform.parent.GetSiblingIndex()][3] = PosiID;
        }
        else if (BuildBigClass == "S")
        {
            Mainload.BuildInto_s[_Transform.parent.GetSiblingIndex()][4] = PosiID;
        }
        else if (BuildBigClass == "C")
        {
            Mainload.BuildInto_c[_Transform.parent.GetSiblingIndex()][3] = PosiID;
        }
        else if (BuildBigClass == "H")
        {
            Mainload.BuildInto_h[_Transform.parent.GetSiblingIndex()][3] = PosiID;
        }
        // The parent's position is updated from the same string so ShowBuild sorts by the new
        // cell.
        _Transform.parent.GetComponent<PerBuildScene>().PosiA = int.Parse(PosiID.Split('|')[0]);
        _Transform.parent.GetComponent<PerBuildScene>().PosiB = int.Parse(PosiID.Split('|')[1]);
        ShowBuild();
    }

    /// <summary>
    /// Sets draw order from position so buildings further along PosiA plus PosiB draw in front.
    /// Each child under "Build" must be named "x|y" with two numbers, which add fine-grained
    /// offsets.
    /// </summary>
    void ShowBuild()
    {
        for (int i = 0; i < _Transform.Find("Build").childCount; i++)
        {
            string[] Split1 = _Transform.Find("Build").GetChild(i).gameObject.name.Split('|');
            // Example: PosiA 3, PosiB 2, child "0.5|1.2" gives 30 + 20 + floor(5) + floor(12) =
            // 67.
            _Transform.Find("Build").GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = _Transform.parent.GetComponent<PerBuildScene>().PosiA * 10 + _Transform.parent.GetComponent<PerBuildScene>().PosiB * 10 + Mathf.FloorToInt(float.Parse(Split1[0]) * OrderAdd) + Mathf.FloorToInt(float.Parse(Split1[1]) * OrderAdd);
        }
        // The UI canvas sorts at (PosiA + PosiB) * 10, plus 2 for buildings in BuildIDSelectShang;
        // with 3 and 2 that is 50 or 52.
        if (Mainload.BuildIDSelectShang.Contains(buildClassID))
        {
            _Transform.Find("UI").GetComponent<Canvas>().sortingOrder = _Transform.parent.GetComponent<PerBuildScene>().PosiA * 10 + (_Transform.parent.GetComponent<PerBuildScene>().PosiB * 10 + 2);
        }
        else
        {
            _Transform.Find("UI").GetComponent<Canvas>().sortingOrder = _Transform.parent.GetComponent<PerBuildScene>().PosiA * 10 + _Transform.parent.GetComponent<PerBuildScene>().PosiB * 10;
        }
    }

    /// <summary>
    /// Removes the building when its class rules allow it and otherwise posts a tip message.
    /// Accepted removals call FormulaData.RemoveBuildNew and destroy the parent object, sometimes
    /// after a delay.
    /// </summary>
    void ChaiBT()
    {
        // Cleared first, so the selection closes even when the removal is refused.
        Mainload.EditBuildShiliID = "null";
        if (BuildBigClass == "M")
        {
            // Type "8" blocks removal while any current member's fourth field has this id in its
            // second '|' part, or any Member_qu entry's fifth field does.
            if (Mainload.AllBuilddata[int.Parse(buildClassID)][5] == "8")
            {
                bool hav = false;
                for (int i = 0; i < Mainload.Member_now.Count; i++)
                {
                    // The first match is enough, so each loop breaks as soon as one is found.
                    if (Mainload.Member_now[i][3].Split('|')[1] == buildShiliID)
                    {
                        hav = true;
                        break;
                    }
                }
                if (hav == false)
                {
                    for (int i = 0; i < Mainload.Member_qu.Count; i++)
                    {
                        if (Mainload.Member_qu[i][4].Split('|')[1] == buildShiliID)
                        {
                            hav = true;
                            break;
                        }
                    }
                }
                if (hav == false)
                {
                    FormulaData.RemoveBuildNew("M", SceneIndex, _Transform.parent.GetSiblingIndex());
                    DesTroyBuild();
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[131][Mainload.SetData[4]] });
                }
            }
            else if (Mainload.AllBuilddata[int.Parse(buildClassID)][5] == "3")
            {
                bool hav = false;
                for (int i = 0; i < Mainload.Member_now.Count; i++)
                {
                    // Type "3" checks the third '|' part of the member field and the second part
                    // of MenKe_Now column 9; type "4" checks only MenKe_Now.
                    if (Mainload.Member_now[i][3].Split('|')[2] == buildShiliID)
                    {
                        hav = true;
                        break;
                    }
                }
                if (hav == false)
                {
                    for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
                    {
                        if (Mainload.MenKe_Now[i][9].Split('|')[1] == buildShiliID)
                        {
                            hav = true;
                            break;
                        }
                    }
                }
                if (hav == false)
                {
                    FormulaData.RemoveBuildNew("M", SceneIndex, _Transform.parent.GetSiblingIndex());
                    DesTroyBuild();
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[131][Mainload.SetData[4]] });
                }
            }
            else if (Mainload.AllBuilddata[int.Parse(buildClassID)][5] == "4")
            {
                bool hav = false;
                for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
                {
                    if (Mainload.MenKe_Now[i][9].Split('|')[1] == buildShiliID)
                    {
                        hav = true;
                        break;
                    }
                }
                if (hav == false)
                {
                    FormulaData.RemoveBuildNew("M", SceneIndex, _Transform.parent.GetSiblingIndex());
                    DesTroyBuild();
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[131][Mainload.SetData[4]] });
                }
            }
            else if (Mainload.AllBuilddata[int.Parse(buildClassID)][5] == "5")
            {
                bool hav = false;
                // Type "5" looks up this building's entry by its first '|' part and stops at the
                // first match.
                for (int i = 0; i < Mainload.CangShuGeData_Now[SceneIndex].Count; i++)
                {
                    if (Mainload.CangShuGeData_Now[SceneIndex][i].Split('|')[0] == buildShiliID)
                    {
                        // The entry counts as holding something unless it is exactly the id
                        // followed by twelve "null" parts; no matching entry also allows removal.
                        if (Mainload.CangShuGeData_Now[SceneIndex][i] != buildShiliID + "|null|null|null|null|null|null|null|null|null|null|null|null")
                        {
                            hav = true;
                        }
                        break;
                    }
                }
                if (hav == false)
                {
                    FormulaData.RemoveBuildNew("M", SceneIndex, _Transform.parent.GetSiblingIndex());
                    DesTroyBuild();
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[201][Mainload.SetData[4]] });
                }
            }
            else if (Mainload.AllBuilddata[int.Parse(buildClassID)][5] == "10")
            {
                // Type "10" is refused while column 3 of its row parses above zero; "0" or a
                // negative value allows removal.
                if (int.Parse(Mainload.BuildInto_m[_Transform.parent.GetSiblingIndex()][3]) > 0)
                {
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[132][Mainload.SetData[4]] });
                }
                else
                {
                    FormulaData.RemoveBuildNew("M", SceneIndex, _Transform.parent.GetSiblingIndex());
                    DesTroyBuild();
                }
            }
            else if (Mainload.AllBuilddata[int.Parse(buildClassID)][5] == "35")
            {
                // Requires the coin count plus the first '|' part of AllBuilddata column 1 to be
                // at least 0.
                if (FormulaData.GetCoinsNum() + int.Parse(Mainload.AllBuilddata[int.Parse(buildClassID)][1].Split('|')[0]) >= 0)
                {
                    FormulaData.GetProp_ChaiZuZhai();
                    // In the tip text "@" becomes that value halved by integer division (301 gives
                    // 150) and "$" becomes the negated 13th '|' part of column 7.
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[235][Mainload.SetData[4]].Replace("@", (int.Parse(Mainload.AllBuilddata[int.Parse(buildClassID)][1].Split('|')[0]) / 2).ToString()).Replace("$", (-int.Parse(Mainload.AllBuilddata[int.Parse(buildClassID)][7].Split('|')[12])).ToString()) });
                    FormulaData.TaskOrder_AddNum(10,1);
                    FormulaData.RemoveBuildNew("M", SceneIndex, _Transform.parent.GetSiblingIndex(), 0, false);
                    // Scale zero hides the building at once; the object is destroyed 0.05 seconds
                    // later by the named Invoke.
                    _Transform.localScale = new Vector3(0, 0, 0f);
                    Invoke("DesTroyBuild", 0.05f);
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
                }
            }
            else
            {
                // Class ids 0, 2, 3 and 4 are removed at once with the default RemoveBuildNew
                // arguments, before any type check.
                if (buildClassID == "0")
                {
                    FormulaData.RemoveBuildNew("M", SceneIndex, _Transform.parent.GetSiblingIndex());
                    DesTroyBuild();
                }
                else if (buildClassID=="2" || buildClassID=="3" || buildClassID=="4")
                {
                    FormulaData.RemoveBuildNew("M", SceneIndex, _Transform.parent.GetSiblingIndex());
                    DesTroyBuild();
                }
                else if (Mainload.AllBuilddata[int.Parse(buildClassID)][5] == "7")
                {
                    // Type "7" is refused when FamilyData[5] plus 10 is below entry 33 of
                    // AddBuildData_Act and the rotation state is non-negative; for example 30 + 10
                    // < 45 refuses, while 40 + 10 allows.
                    if (int.Parse(Mainload.FamilyData[5]) + 10 < FormulaData.AddBuildData_Act(int.Parse(buildClassID), int.Parse(Mainload.BuildInto_m[_Transform.parent.GetSiblingIndex()][2]))[33] && _Transform.parent.GetComponent<PerBuildScene>().buildstateID >= 0)
                    {
                        Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[295][Mainload.SetData[4]] });
                    }
                    else
                    {
                        FormulaData.RemoveBuildNew("M", SceneIndex, _Transform.parent.GetSiblingIndex(), 0, false);
                        DesTroyBuild();
                    }
                }
                else if (Mainload.AllBuilddata[int.Parse(buildClassID)][5] == "6")
                {
                    // Type "6" compares FamilyData[6] with entry 34 in the same way, without the
                    // +10 margin.
                    if (int.Parse(Mainload.FamilyData[6]) < FormulaData.AddBuildData_Act(int.Parse(buildClassID), int.Parse(Mainload.BuildInto_m[_Transform.parent.GetSiblingIndex()][2]))[34] && _Transform.parent.GetComponent<PerBuildScene>().buildstateID >= 0)
                    {
                        Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[396][Mainload.SetData[4]] });
                    }
                    else
                    {
                        FormulaData.RemoveBuildNew("M", SceneIndex, _Transform.parent.GetSiblingIndex(), 0, false);
                        DesTroyBuild();
                    }
                }
                else if (Mainload.AllBuilddata[int.Parse(buildClassID)][5] == "21")
                {
                    // Type "21" records its id in LaoDaoChaiID before the delayed removal; the C
                    // branch does the same.
                    Mainload.LaoDaoChaiID = buildShiliID;
                    FormulaData.RemoveBuildNew("M", SceneIndex, _Transform.parent.GetSiblingIndex(), 0, false);
                    _Transform.localScale = new Vector3(0, 0, 0f);
                    Invoke("DesTroyBuild", 0.05f);
                }
                else
                {
                    FormulaData.RemoveBuildNew("M", SceneIndex, _Transform.parent.GetSiblingIndex(), 0, false);
                    _Transform.localScale = new Vector3(0, 0, 0f);
                    Invoke("DesTroyBuild", 0.05f);
                }
            }
        }
        else if (BuildBigClass == "Z")
        {
            // SendMessage calls BackNongHu on every component of this GameObject. The data row is
            // removed later in DesTroyBuildZ, using the sibling index at that moment.
            gameObject.SendMessage("BackNongHu");
            _Transform.localScale = new Vector3(0, 0, 0f);
            Invoke("DesTroyBuildZ", 0.05f);
        }
        else if (BuildBigClass == "S")
        {
            if (ishave)
            {
                // An editable shop is removed only when column 9 parses to 0 or more; a negative
                // value gives tip 233.
                if (int.Parse(Mainload.BuildInto_s[_Transform.parent.GetSiblingIndex()][9]) >= 0)
                {
                    FormulaData.RemoveBuildNew("S", SceneIndex, _Transform.parent.GetSiblingIndex(), 0, false);
                    DesTroyBuild();
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[233][Mainload.SetData[4]] });
                }
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[133][Mainload.SetData[4]] });
            }
        }
        else if (BuildBigClass == "C")
        {
            if (ishave)
            {
                // Class ids "125" and "134" can never be removed from this branch.
                if (buildClassID == "125" || buildClassID == "134")
                {
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[263][Mainload.SetData[4]] });
                }
                else
                {
                    bool cc = false;
                    // Type "26" is kept while column 5 of its row is "2"; every other C building
                    // is removed with a delayed destroy.
                    if (Mainload.AllBuilddata[int.Parse(buildClassID)][5] == "26" && Mainload.BuildInto_c[_Transform.parent.GetSiblingIndex()][5] == "2")
                    {
                        cc = true;
                    }
                    if (cc == false)
                    {
                        if (Mainload.AllBuilddata[int.Parse(buildClassID)][5] == "21")
                        {
                            Mainload.LaoDaoChaiID = buildShiliID;
                        }
                        FormulaData.RemoveBuildNew("C", SceneIndex, _Transform.parent.GetSiblingIndex(), 0, false);
                        _Transform.localScale = new Vector3(0, 0, 0f);
                        Invoke("DesTroyBuild", 0.05f);
                    }
                    else
                    {
                        Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[131][Mainload.SetData[4]] });
                    }
                }
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[133][Mainload.SetData[4]] });
            }
        }
        else if (BuildBigClass == "H")
        {
            if (ishave)
            {
                FormulaData.RemoveBuildNew("H", SceneIndex, _Transform.parent.GetSiblingIndex(), 0, false);
                _Transform.localScale = new Vector3(0, 0, 0f);
                Invoke("DesTroyBuild", 0.05f);
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[133][Mainload.SetData[4]] });
            }
        }
    }
    /// <summary>
    /// Cycles the rotation state through four values while keeping its sign: 0→1→2→3→0, and
    /// -1→-2→-3→-4→-1. Values outside these ranges snap back to 0 or -1. The parent's ZhuanBuild is
    /// then called with the new state.
    /// </summary>
    public void ZhuanBT()
    {
        if (_Transform.parent.GetComponent<PerBuildScene>().buildstateID >= 0 && _Transform.parent.GetComponent<PerBuildScene>().buildstateID < 3)
        {
            _Transform.parent.GetComponent<PerBuildScene>().buildstateID++;
        }
        else if (_Transform.parent.GetComponent<PerBuildScene>().buildstateID >= 3)
        {
            _Transform.parent.GetComponent<PerBuildScene>().buildstateID = 0;
        }
        else if (_Transform.parent.GetComponent<PerBuildScene>().buildstateID < 0 && _Transform.parent.GetComponent<PerBuildScene>().buildstateID > -4)
        {
            _Transform.parent.GetComponent<PerBuildScene>().buildstateID = _Transform.parent.GetComponent<PerBuildScene>().buildstateID - 1;
        }
        else if (_Transform.parent.GetComponent<PerBuildScene>().buildstateID <= -4)
        {
            _Transform.parent.GetComponent<PerBuildScene>().buildstateID = -1;
        }
        _Transform.parent.GetComponent<PerBuildScene>().ZhuanBuild(_Transform.parent.GetComponent<PerBuildScene>().buildstateID);
    }

    /// <summary>
    /// Clears the selection and, when the current rotation differs from buildstateID_Last, puts
    /// buildstateID_Last back through ZhuanBuild.
    /// </summary>
    void SureBT()
    {
        Mainload.EditBuildShiliID = "null";

        if (_Transform.parent.GetComponent<PerBuildScene>().buildstateID_Last != _Transform.parent.GetComponent<PerBuildScene>().buildstateID)
        {
            _Transform.parent.GetComponent<PerBuildScene>().buildstateID = _Transform.parent.GetComponent<PerBuildScene>().buildstateID_Last;
            _Transform.parent.GetComponent<PerBuildScene>().ZhuanBuild(_Transform.parent.GetComponent<PerBuildScene>().buildstateID_Last);
        }
    }
    /// <summary>
    /// Selection works only in build edit mode; UpdateShow then opens the panel on the next pass of
    /// its second counter.
    /// </summary>
    public void selectBT()
    {
        if (Mainload.isBuildEdit)
        {
            Mainload.EditBuildShiliID = buildShiliID;
        }
    }

    /// <summary>
    /// Raises the shop flags and records the row index; no panel is opened directly here.
    /// </summary>
    void SellBT()
    {
        Mainload.isBuyShop = true;
        Mainload.BuildIndex_click = _Transform.parent.GetSiblingIndex();
        Mainload.isShopPanelOpen = true;
    }

    /// <summary>
    /// Destroys the parent, which removes this component along with it.
    /// </summary>
    void DesTroyBuild()
    {
        Destroy(_Transform.parent.gameObject);
    }

    void DesTroyBuildZ()
    {
        // Z rows are addressed by scene, NongZindex and the parent's sibling index, which must
        // still match at the time of the call.
        FormulaData.RemoveBuildNew("Z", SceneIndex, NongZindex, _Transform.parent.GetSiblingIndex(), false);
        Destroy(_Transform.parent.gameObject);
    }

    /// <summary>
    /// Invoked by name from UpdateShow after a 0.1-second delay.
    /// </summary>
    void ShowOutQMember()
    {
        _OutQMember.SetActive(true);
    }

    /// <summary>
    /// Receiver for the SendMessage in ChaiBT's Z branch; this empty body does nothing, so any
    /// effect comes from other components on the object that define the same method.
    /// </summary>
    void BackNongHu()
    {

    }
}
