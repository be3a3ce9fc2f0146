/*
 * Drives one tile of a fief scene: it finds the tile's row in the fief's list for its kind, keeps
 * the tile's markers in step with that row every frame, and turns a click into a scene change or a
 * panel request. The fief index comes from the second '|' part of Mainload.SceneID and the row
 * from matching the GameObject name against a key column, both fixed in Start. Update reads the
 * shared Mainload lists directly, so a row changed elsewhere shows the next frame. clickBT is
 * called from PerDBTFengdi and acts only by setting Mainload fields.
 */
using System.Collections.Generic;
using UnityEngine;

public class PerDFengdi : MonoBehaviour
{

    /// <summary>
    /// Fief index into each per-fief Mainload list, parsed once in initData.
    /// </summary>
    int SceneIndex;

    int DragNum;

    /// <summary>
    /// Row of this tile in its kind's list; PerDBTFengdi reads it for the label. It keeps its
    /// previous value when no row matches the name.
    /// </summary>
    public int DiXingIndex;

    /// <summary>
    /// Kuang_now count when the Shan markers were last built; starting at -1 forces a build on the
    /// first Update.
    /// </summary>
    int KuangNum_Last;
    /// <summary>
    /// DiXingList picks its list by the enum's int value, so reordering or inserting members needs
    /// the same change in that list.
    /// </summary>
    public enum DiXingClass
    {
        NongZ,
        Hu,
        Shan,
        Kong,
        Sen,
        Cun,
        Zhen,
        JunYing
    }
    public DiXingClass Dixing;//当前地形的功能 农庄 湖 山等等
    void Start()
    {
        initData();
        InitShow();

    }

    void Update()
    {
        // A row taken out of its kind's list (its land built on) leaves the last tile's index past
        // the list's end until PerFengdiScene has rebuilt the tiles of that kind.
        if (DiXingIndex < DiXingList().Count)
        {
            UpdateShow();
        }
    }

    /// <summary>
    /// This fief's list of the tile's kind, in the order of DiXingClass.
    /// </summary>
    List<List<string>> DiXingList()
    {
        // A new outer list is built on each call, and Update calls this every frame; for example
        // Shan is 2, giving Shan_now[SceneIndex].
        return new List<List<List<string>>> { Mainload.NongZ_now[SceneIndex], Mainload.Hu_Now[SceneIndex], Mainload.Shan_now[SceneIndex], Mainload.Kong_now[SceneIndex], Mainload.Sen_Now[SceneIndex], Mainload.Cun_now[SceneIndex], Mainload.Zhen_now[SceneIndex], Mainload.JunYing_now[SceneIndex] }[(int)Dixing];
    }

    void initData()
    {
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        KuangNum_Last = -1;
        // NongZ rows are matched on column 4 and every other kind on column 0; the first match
        // wins.
        if (Dixing == DiXingClass.NongZ)
        {
            for (int i = 0; i < Mainload.NongZ_now[SceneIndex].Count; i++)
            {
                if (Mainload.NongZ_now[SceneIndex][i][4] == name)
                {
                    DiXingIndex = i;
                    break;
                }
            }
        }
        else if (Dixing == DiXingClass.Hu)
        {
            for (int i = 0; i < Mainload.Hu_Now[SceneIndex].Count; i++)
            {
                if (Mainload.Hu_Now[SceneIndex][i][0] == name)
                {
                    DiXingIndex = i;
                    break;
                }
            }
        }
        else if (Dixing == DiXingClass.Kong)
        {
            for (int i = 0; i < Mainload.Kong_now[SceneIndex].Count; i++)
            {
                if (Mainload.Kong_now[SceneIndex][i][0] == name)
                {
                    DiXingIndex = i;
                    break;
                }
            }
        }
        else if (Dixing == DiXingClass.Sen)
        {
            for (int i = 0; i < Mainload.Sen_Now[SceneIndex].Count; i++)
            {
                if (Mainload.Sen_Now[SceneIndex][i][0] == name)
                {
                    DiXingIndex = i;
                    break;
                }
            }
        }
        else if (Dixing == DiXingClass.Shan)
        {
            for (int i = 0; i < Mainload.Shan_now[SceneIndex].Count; i++)
            {
                if (Mainload.Shan_now[SceneIndex][i][0] == name)
                {
                    DiXingIndex = i;
                    break;
                }
            }
        }
        else if (Dixing == DiXingClass.Cun)
        {
            for (int i = 0; i < Mainload.Cun_now[SceneIndex].Count; i++)
            {
                if (Mainload.Cun_now[SceneIndex][i][0] == name)
                {
                    DiXingIndex = i;
                    break;
                }
            }
        }
        else if (Dixing == DiXingClass.Zhen)
        {
            for (int i = 0; i < Mainload.Zhen_now[SceneIndex].Count; i++)
            {
                if (Mainload.Zhen_now[SceneIndex][i][0] == name)
                {
                    DiXingIndex = i;
                    break;
                }
            }
        }
        else if (Dixing == DiXingClass.JunYing)
        {
            for (int i = 0; i < Mainload.JunYing_now[SceneIndex].Count; i++)
            {
                if (Mainload.JunYing_now[SceneIndex][i][0] == name)
                {
                    DiXingIndex = i;
                    break;
                }
            }
        }
    }

    void InitShow()
    {
        // Larger values in the name's second '|' part draw behind smaller ones: "|8" gives 8 / 1.6
        // = 5, so order -5.
        GetComponent<SpriteRenderer>().sortingOrder = -Mathf.FloorToInt(float.Parse(name.Split('|')[1]) / 1.6f);
    }
    void UpdateShow()
    {
        if (Dixing == DiXingClass.NongZ)
        {
            //这两个状态记录数据和UI的状态  检测的是数据 控制的是UI
            if (Mainload.NongZ_now[SceneIndex][DiXingIndex][8] == "1")
            {
                // Markers change only when data and UI disagree, so the text and font size are set
                // once per activation, not every frame.
                if (!transform.Find("UI").Find("SellTip").gameObject.activeSelf)
                {
                    transform.Find("UI").Find("SellTip").gameObject.SetActive(true);
                    // Font size 50 when SetData[4] is 0, else 30.
                    if (Mainload.SetData[4] == 0)
                    {
                        transform.Find("UI").Find("SellTip").Find("Text").GetComponent<UnityEngine.UI.Text>().fontSize = 50;
                    }
                    else
                    {
                        transform.Find("UI").Find("SellTip").Find("Text").GetComponent<UnityEngine.UI.Text>().fontSize = 30;
                    }
                    transform.Find("UI").Find("SellTip").Find("Text").GetComponent<UnityEngine.UI.Text>().text = AllText.Text_UIA[54][Mainload.SetData[4]];
                }
            }
            else
            {
                if (transform.Find("UI").Find("SellTip").gameObject.activeSelf)
                {
                    transform.Find("UI").Find("SellTip").gameObject.SetActive(false);
                }
            }
        }
        else if (Dixing == DiXingClass.Hu)
        {
            // Hu, Kong, Sen and Shan share one rule: ChangeTip shows whenever column 2 is anything
            // but "0". Cun, Zhen and JunYing have no markers here.
            if (Mainload.Hu_Now[SceneIndex][DiXingIndex][2] == "0")
            {
                if (transform.Find("UI").Find("ChangeTip").gameObject.activeSelf)
                {
                    transform.Find("UI").Find("ChangeTip").gameObject.SetActive(false);
                }

            }
            else
            {
                if (!transform.Find("UI").Find("ChangeTip").gameObject.activeSelf)
                {
                    transform.Find("UI").Find("ChangeTip").gameObject.SetActive(true);
                }
            }
        }
        else if (Dixing == DiXingClass.Kong)
        {
            if (Mainload.Kong_now[SceneIndex][DiXingIndex][2] == "0")
            {
                if (transform.Find("UI").Find("ChangeTip").gameObject.activeSelf)
                {
                    transform.Find("UI").Find("ChangeTip").gameObject.SetActive(false);
                }
            }
            else
            {
                if (!transform.Find("UI").Find("ChangeTip").gameObject.activeSelf)
                {
                    transform.Find("UI").Find("ChangeTip").gameObject.SetActive(true);
                }
            }
        }
        else if (Dixing == DiXingClass.Sen)
        {
            if (Mainload.Sen_Now[SceneIndex][DiXingIndex][2] == "0")
            {
                if (transform.Find("UI").Find("ChangeTip").gameObject.activeSelf)
                {
                    transform.Find("UI").Find("ChangeTip").gameObject.SetActive(false);
                }
            }
            else
            {
                if (!transform.Find("UI").Find("ChangeTip").gameObject.activeSelf)
                {
                    transform.Find("UI").Find("ChangeTip").gameObject.SetActive(true);
                }
            }
        }
        else if (Dixing == DiXingClass.Shan)
        {
            if (Mainload.Shan_now[SceneIndex][DiXingIndex][2] == "0")
            {
                if (transform.Find("UI").Find("ChangeTip").gameObject.activeSelf)
                {
                    transform.Find("UI").Find("ChangeTip").gameObject.SetActive(false);
                }
            }
            else
            {
                if (!transform.Find("UI").Find("ChangeTip").gameObject.activeSelf)
                {
                    transform.Find("UI").Find("ChangeTip").gameObject.SetActive(true);
                }
            }

            // Markers are rebuilt only when the Kuang_now count changes, so an edit that keeps the
            // count is not picked up.
            if (KuangNum_Last != Mainload.Kuang_now[SceneIndex].Count)
            {
                KuangNum_Last = Mainload.Kuang_now[SceneIndex].Count;
                //清空过去
                for (int i = 0; i < transform.Find("UI").Find("KuangPosi").transform.childCount; i++)
                {
                    // Destroy takes effect at the end of the frame, so childCount does not shrink
                    // during this loop and every old marker is removed.
                    Destroy(transform.Find("UI").Find("KuangPosi").GetChild(i).gameObject);
                }

                // Only the first Kuang row whose column 5 equals this tile's name gets a marker;
                // its prefab is loaded from Resources by the name in column 1.
                for (int i = 0; i < Mainload.Kuang_now[SceneIndex].Count; i++)
                {
                    if (Mainload.Kuang_now[SceneIndex][i][5] == name)
                    {
                        GameObject Kuang = Instantiate(Resources.Load("AllFengDi/KuangBT/" + Mainload.Kuang_now[SceneIndex][i][1])) as GameObject;
                        Kuang.name = name;
                        // Scale and position are reset after parenting so the marker sits at
                        // KuangPosi's origin at unit scale.
                        Kuang.transform.SetParent(transform.Find("UI").Find("KuangPosi"));
                        Kuang.transform.localScale = new Vector3(1f, 1f, 1f);
                        Kuang.transform.localPosition = new Vector3(0f, 0f, 0f);
                        break;
                    }
                }

            }


        }
    }

    public void clickBT()
    {
        if (Dixing == DiXingClass.NongZ)
        {
            // A row whose column 0 is "-1" switches the scene by writing SceneID as "Z|fief|row",
            // e.g. "Z|3|1" for fief 3 row 1; otherwise only column 8 of "1" opens the other panel,
            // and any other value adds tip 134.
            if (Mainload.NongZ_now[SceneIndex][DiXingIndex][0] == "-1")
            {
                Mainload.SceneID = "Z|@|$".Replace("@", SceneIndex.ToString()).Replace("$", DiXingIndex.ToString());
            }
            else
            {
                if (Mainload.NongZ_now[SceneIndex][DiXingIndex][8] == "1")
                {
                    // Only this branch also records the fief index; the other kinds set just the
                    // row.
                    Mainload.FengdiIndex_click = SceneIndex;
                    Mainload.DiXingIndex_click = DiXingIndex;
                    Mainload.isFNongZOtherPanelOpen = true;
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[134][Mainload.SetData[4]] });
                }
            }
        }
        else if (Dixing == DiXingClass.Hu)
        {
            // Other kinds hand over the row and raise their own panel flag; Cun and Zhen match no
            // branch, so clicking them does nothing here.
            Mainload.DiXingIndex_click = DiXingIndex;
            Mainload.isFHuPanelOpen = true;
        }
        else if (Dixing == DiXingClass.Shan)
        {
            Mainload.DiXingIndex_click = DiXingIndex;
            Mainload.isFShanPanelOpen = true;
        }
        else if (Dixing == DiXingClass.Kong)
        {
            Mainload.DiXingIndex_click = DiXingIndex;
            Mainload.isFKongPanelOpen = true;
        }
        else if (Dixing == DiXingClass.Sen)
        {
            Mainload.DiXingIndex_click = DiXingIndex;
            Mainload.isFSenPanelOpen = true;
        }
        else if (Dixing == DiXingClass.JunYing)
        {
            Mainload.DiXingIndex_click = DiXingIndex;
            Mainload.isFJunYingPanelOpen = true;
        }
    }
}
