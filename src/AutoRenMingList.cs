/*
 * Builds a seven-entry Dropdown whose enabled entries depend on progress markers in Mainload, and
 * accepts a pick only if it is enabled. OnEnable rebuilds the option texts and the allowed-index
 * list CanRenmingSelect from Guan_JingCheng and CityData_now, then shows the saved choice from
 * Mainload.PerData[1]. ChangeSelect later checks the Dropdown's value against that list. It either
 * stores the value back into PerData[1] or reverts the Dropdown and queues a tip. The pointer
 * handlers and the selection path also toggle the shared Mainload.isOpenClanList flag. Width is
 * set once in Start from Mainload.SetData[4], the same value that picks each text's column.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EventSystems = UnityEngine.EventSystems;

/// <summary>
/// Needs a Dropdown and a RectTransform on the same GameObject; every method fetches them through
/// GetComponent each time rather than caching them.
/// </summary>
public class AutoRenMingList : MonoBehaviour, EventSystems.IPointerEnterHandler, EventSystems.IPointerExitHandler
{
    /// <summary>
    /// Option indices that ChangeSelect will accept; it is rebuilt on every enable and every branch
    /// includes 0. Every branch puts all seven entries into the Dropdown, so disabled entries are
    /// still shown and can be clicked, and only this list keeps them from being saved.
    /// </summary>
    private List<int> CanRenmingSelect;

    /// <summary>
    /// Unity calls OnEnable before Start on first activation, so the width is applied once after
    /// the first rebuild and is not recomputed on later enables.
    /// </summary>
    void Start()
    {
        InitSize();
    }

    /// <summary>
    /// Order matters: OnEnableData replaces the option list, and OnEnableShow must run afterwards
    /// so the caption reflects the new entries.
    /// </summary>
    private void OnEnable()
    {
        OnEnableData();//加载数据
        // OnEnableShow first sets a throwaway index of 20, which the Dropdown clamps to its last
        // option, and then the rounded PerData[1], so the caption is redrawn from the rebuilt
        // texts; neither call fires the value-changed event.
        OnEnableShow();//实际显示
    }

    /// <summary>
    /// Uses 295 as the width when SetData[4] is zero and 400 for any other value, keeping the
    /// current height.
    /// </summary>
    private void InitSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.GetComponent<RectTransform>().sizeDelta = new Vector2(295, transform.GetComponent<RectTransform>().sizeDelta.y);
        }
        else
        {
            transform.GetComponent<RectTransform>().sizeDelta = new Vector2(400, transform.GetComponent<RectTransform>().sizeDelta.y);
        }
    }

    /// <summary>
    /// 根据剧情改变下列可用选项
    /// </summary>
    private void OnEnableData()
    {
        // The shared flag is cleared on each enable, so it stays false until the pointer enters.
        Mainload.isOpenClanList = false;
        //重置下拉选择
        transform.GetComponent<Dropdown>().options = new List<Dropdown.OptionData>();
        //重置可用选项
        CanRenmingSelect = new List<int> { 0 };

        // Branches are tested from the widest unlock downward and the first match wins; a marker
        // counts when the text before its first '|' is exactly "-1". Option i for i from 1 to 6
        // shows text 1477 minus i, so option 1 uses 1476 and option 6 uses 1471. Entries missing
        // from CanRenmingSelect are dimmed with a translucent white rich-text color. Example: if
        // Guan_JingCheng[2][1] is "-1|..." every option is enabled and the later markers are never
        // read.
        if (Mainload.Guan_JingCheng[2][1].Split('|')[0] == "-1")
        {
            //剑城背景
            CanRenmingSelect = new List<int> { 0, 1, 2, 3, 4, 5, 6 };

            // In this branch every entry uses plain text, so all seven are enabled.
            Dropdown.OptionData M0 = new Dropdown.OptionData();
            M0.text = AllText.Text_UIA[1470][Mainload.SetData[4]];
            transform.GetComponent<Dropdown>().options.Add(M0);

            Dropdown.OptionData M1 = new Dropdown.OptionData();
            M1.text = AllText.Text_UIA[1476][Mainload.SetData[4]];
            transform.GetComponent<Dropdown>().options.Add(M1);

            Dropdown.OptionData M2 = new Dropdown.OptionData();
            M2.text = AllText.Text_UIA[1475][Mainload.SetData[4]];
            transform.GetComponent<Dropdown>().options.Add(M2);

            Dropdown.OptionData M3 = new Dropdown.OptionData();
            M3.text = AllText.Text_UIA[1474][Mainload.SetData[4]];
            transform.GetComponent<Dropdown>().options.Add(M3);

            Dropdown.OptionData M4 = new Dropdown.OptionData();
            M4.text = AllText.Text_UIA[1473][Mainload.SetData[4]];
            transform.GetComponent<Dropdown>().options.Add(M4);

            Dropdown.OptionData M5 = new Dropdown.OptionData();
            M5.text = AllText.Text_UIA[1472][Mainload.SetData[4]];
            transform.GetComponent<Dropdown>().options.Add(M5);

            Dropdown.OptionData M6 = new Dropdown.OptionData();
            M6.text = AllText.Text_UIA[1471][Mainload.SetData[4]];
            transform.GetComponent<Dropdown>().options.Add(M6);
        }
        //靶子坊-寻求御剑术/靶子坊-大木里正
        else if (Mainload.Guan_JingCheng[1][1].Split('|')[0] == "-1" || Mainload.Guan_JingCheng[1][2].Split('|')[0] == "-1")
        {
            // Only option 1 is dimmed and left out here; the rest match the first branch.
            CanRenmingSelect = new List<int> { 0, 2, 3, 4, 5, 6 };

            Dropdown.OptionData M0 = new Dropdown.OptionData();
            M0.text = AllText.Text_UIA[1470][Mainload.SetData[4]];
            transform.GetComponent<Dropdown>().options.Add(M0);

            Dropdown.OptionData M1 = new Dropdown.OptionData();
            M1.text = "<color=#ffffff33>" + AllText.Text_UIA[1476][Mainload.SetData[4]] + "</color>";
            transform.GetComponent<Dropdown>().options.Add(M1);

            Dropdown.OptionData M2 = new Dropdown.OptionData();
            M2.text = AllText.Text_UIA[1475][Mainload.SetData[4]];
            transform.GetComponent<Dropdown>().options.Add(M2);

            Dropdown.OptionData M3 = new Dropdown.OptionData();
            M3.text = AllText.Text_UIA[1474][Mainload.SetData[4]];
            transform.GetComponent<Dropdown>().options.Add(M3);

            Dropdown.OptionData M4 = new Dropdown.OptionData();
            M4.text = AllText.Text_UIA[1473][Mainload.SetData[4]];
            transform.GetComponent<Dropdown>().options.Add(M4);

            Dropdown.OptionData M5 = new Dropdown.OptionData();
            M5.text = AllText.Text_UIA[1472][Mainload.SetData[4]];
            transform.GetComponent<Dropdown>().options.Add(M5);

            Dropdown.OptionData M6 = new Dropdown.OptionData();
            M6.text = AllText.Text_UIA[1471][Mainload.SetData[4]];
            transform.GetComponent<Dropdown>().options.Add(M6);
        }
        //粹文轩
        else if (Mainload.Guan_JingCheng[0][2].Split('|')[0] == "-1")
        {
            // Options 1 and 2 are dimmed and dropped from the allowed list.
            CanRenmingSelect = new List<int> { 0, 3, 4, 5, 6 };

            Dropdown.OptionData M0 = new Dropdown.OptionData();
            M0.text = AllText.Text_UIA[1470][Mainload.SetData[4]];
            transform.GetComponent<Dropdown>().options.Add(M0);

            Dropdown.OptionData M1 = new Dropdown.OptionData();
            M1.text = "<color=#ffffff33>" + AllText.Text_UIA[1476][Mainload.SetData[4]] + "</color>";
            transform.GetComponent<Dropdown>().options.Add(M1);

            Dropdown.OptionData M2 = new Dropdown.OptionData();
            M2.text = "<color=#ffffff33>" + AllText.Text_UIA[1475][Mainload.SetData[4]] + "</color>";
            transform.GetComponent<Dropdown>().options.Add(M2);

            Dropdown.OptionData M3 = new Dropdown.OptionData();
            M3.text = AllText.Text_UIA[1474][Mainload.SetData[4]];
            transform.GetComponent<Dropdown>().options.Add(M3);

            Dropdown.OptionData M4 = new Dropdown.OptionData();
            M4.text = AllText.Text_UIA[1473][Mainload.SetData[4]];
            transform.GetComponent<Dropdown>().options.Add(M4);

            Dropdown.OptionData M5 = new Dropdown.OptionData();
            M5.text = AllText.Text_UIA[1472][Mainload.SetData[4]];
            transform.GetComponent<Dropdown>().options.Add(M5);

            Dropdown.OptionData M6 = new Dropdown.OptionData();
            M6.text = AllText.Text_UIA[1471][Mainload.SetData[4]];
            transform.GetComponent<Dropdown>().options.Add(M6);
        }
        //溶酸池击败等级前16之一
        else if (Mainload.Guan_JingCheng[0][7].Split('|')[0] == "-1" 
            || Mainload.Guan_JingCheng[0][8].Split('|')[0] == "-1" 
            || Mainload.Guan_JingCheng[0][9].Split('|')[0] == "-1"
            || Mainload.Guan_JingCheng[0][10].Split('|')[0] == "-1")
        {
            //精灵医院
            CanRenmingSelect = new List<int> { 0, 4, 5, 6 };

            // Any one of the four markers [0][7] to [0][10] is enough; options 1 to 3 are dimmed,
            // leaving 0, 4, 5 and 6.
            Dropdown.OptionData M0 = new Dropdown.OptionData();
            M0.text = AllText.Text_UIA[1470][Mainload.SetData[4]];
            transform.GetComponent<Dropdown>().options.Add(M0);

            Dropdown.OptionData M1 = new Dropdown.OptionData();
            M1.text = "<color=#ffffff33>" + AllText.Text_UIA[1476][Mainload.SetData[4]] + "</color>";
            transform.GetComponent<Dropdown>().options.Add(M1);

            Dropdown.OptionData M2 = new Dropdown.OptionData();
            M2.text = "<color=#ffffff33>" + AllText.Text_UIA[1475][Mainload.SetData[4]] + "</color>";
            transform.GetComponent<Dropdown>().options.Add(M2);

            Dropdown.OptionData M3 = new Dropdown.OptionData();
            M3.text = "<color=#ffffff33>" + AllText.Text_UIA[1474][Mainload.SetData[4]] + "</color>";
            transform.GetComponent<Dropdown>().options.Add(M3);

            Dropdown.OptionData M4 = new Dropdown.OptionData();
            M4.text = AllText.Text_UIA[1473][Mainload.SetData[4]];
            transform.GetComponent<Dropdown>().options.Add(M4);

            Dropdown.OptionData M5 = new Dropdown.OptionData();
            M5.text = AllText.Text_UIA[1472][Mainload.SetData[4]];
            transform.GetComponent<Dropdown>().options.Add(M5);

            Dropdown.OptionData M6 = new Dropdown.OptionData();
            M6.text = AllText.Text_UIA[1471][Mainload.SetData[4]];
            transform.GetComponent<Dropdown>().options.Add(M6);

        }
        //精灵医院&拜罗兰庄园
        else
        {
            // BG stays -1 when CityData_now is empty or nothing in it is marked, which leads to
            // the last branch.
            int BG = -1; //1表示 1-16  0 表示9-16
            //计算状态
            for (int i = 0; i < Mainload.CityData_now.Count; i++)
            {
                // A city whose [0][1] entry is marked sets BG to 1 and ends the whole scan, since
                // no later city can change that result.
                if (Mainload.CityData_now[i][0][1].Split('|')[0] == "-1")
                {
                    BG = 1;
                    break;
                }
                // Entries from index 1 up are searched only while BG is still -1, and the break
                // there leaves only the inner loop, so a later city can still raise BG from 0 to
                // 1. Example: city 0 has entry 2 marked, giving BG 0; city 1 has [0][1] marked,
                // giving BG 1 and stopping the scan.
                if (BG == -1)
                {
                    for (int t = 1; t < Mainload.CityData_now[i].Count; t++)
                    {
                        if (Mainload.CityData_now[i][t][0].Split('|')[0] == "-1")
                        {
                            BG = 0;
                            break;
                        }
                    }
                }
            }

            // BG 1 gives the same allowed set and dimming as the previous branch.
            if (BG == 1)
            {
                CanRenmingSelect = new List<int> { 0, 4, 5, 6 };

                Dropdown.OptionData M0 = new Dropdown.OptionData();
                M0.text = AllText.Text_UIA[1470][Mainload.SetData[4]];
                transform.GetComponent<Dropdown>().options.Add(M0);

                Dropdown.OptionData M1 = new Dropdown.OptionData();
                M1.text = "<color=#ffffff33>" + AllText.Text_UIA[1476][Mainload.SetData[4]] + "</color>";
                transform.GetComponent<Dropdown>().options.Add(M1);

                Dropdown.OptionData M2 = new Dropdown.OptionData();
                M2.text = "<color=#ffffff33>" + AllText.Text_UIA[1475][Mainload.SetData[4]] + "</color>";
                transform.GetComponent<Dropdown>().options.Add(M2);

                Dropdown.OptionData M3 = new Dropdown.OptionData();
                M3.text = "<color=#ffffff33>" + AllText.Text_UIA[1474][Mainload.SetData[4]] + "</color>";
                transform.GetComponent<Dropdown>().options.Add(M3);

                Dropdown.OptionData M4 = new Dropdown.OptionData();
                M4.text = AllText.Text_UIA[1473][Mainload.SetData[4]];
                transform.GetComponent<Dropdown>().options.Add(M4);

                Dropdown.OptionData M5 = new Dropdown.OptionData();
                M5.text = AllText.Text_UIA[1472][Mainload.SetData[4]];
                transform.GetComponent<Dropdown>().options.Add(M5);

                Dropdown.OptionData M6 = new Dropdown.OptionData();
                M6.text = AllText.Text_UIA[1471][Mainload.SetData[4]];
                transform.GetComponent<Dropdown>().options.Add(M6);

            }
            else if (BG == 0)
            {
                // BG 0 allows only 0 and 6; options 1 to 5 are dimmed.
                CanRenmingSelect = new List<int> { 0, 6 };

                Dropdown.OptionData M0 = new Dropdown.OptionData();
                M0.text = AllText.Text_UIA[1470][Mainload.SetData[4]];
                transform.GetComponent<Dropdown>().options.Add(M0);

                Dropdown.OptionData M1 = new Dropdown.OptionData();
                M1.text = "<color=#ffffff33>" + AllText.Text_UIA[1476][Mainload.SetData[4]] + "</color>";
                transform.GetComponent<Dropdown>().options.Add(M1);

                Dropdown.OptionData M2 = new Dropdown.OptionData();
                M2.text = "<color=#ffffff33>" + AllText.Text_UIA[1475][Mainload.SetData[4]] + "</color>";
                transform.GetComponent<Dropdown>().options.Add(M2);

                Dropdown.OptionData M3 = new Dropdown.OptionData();
                M3.text = "<color=#ffffff33>" + AllText.Text_UIA[1474][Mainload.SetData[4]] + "</color>";
                transform.GetComponent<Dropdown>().options.Add(M3);

                Dropdown.OptionData M4 = new Dropdown.OptionData();
                M4.text = "<color=#ffffff33>" + AllText.Text_UIA[1473][Mainload.SetData[4]] + "</color>";
                transform.GetComponent<Dropdown>().options.Add(M4);

                Dropdown.OptionData M5 = new Dropdown.OptionData();
                M5.text = "<color=#ffffff33>" + AllText.Text_UIA[1472][Mainload.SetData[4]] + "</color>";
                transform.GetComponent<Dropdown>().options.Add(M5);

                Dropdown.OptionData M6 = new Dropdown.OptionData();
                M6.text = AllText.Text_UIA[1471][Mainload.SetData[4]];
                transform.GetComponent<Dropdown>().options.Add(M6);

            }
            else
            {
                //未知状态 展示剧情
                CanRenmingSelect = new List<int> { 0 };

                // With no marker found, only index 0 is allowed. Its caption switches from text
                // 1470 to 1477, and every other option is dimmed.
                Dropdown.OptionData M0 = new Dropdown.OptionData();
                M0.text = AllText.Text_UIA[1477][Mainload.SetData[4]];
                transform.GetComponent<Dropdown>().options.Add(M0);

                Dropdown.OptionData M1 = new Dropdown.OptionData();
                M1.text = "<color=#ffffff33>" + AllText.Text_UIA[1476][Mainload.SetData[4]] + "</color>";
                transform.GetComponent<Dropdown>().options.Add(M1);

                Dropdown.OptionData M2 = new Dropdown.OptionData();
                M2.text = "<color=#ffffff33>" + AllText.Text_UIA[1475][Mainload.SetData[4]] + "</color>";
                transform.GetComponent<Dropdown>().options.Add(M2);

                Dropdown.OptionData M3 = new Dropdown.OptionData();
                M3.text = "<color=#ffffff33>" + AllText.Text_UIA[1474][Mainload.SetData[4]] + "</color>";
                transform.GetComponent<Dropdown>().options.Add(M3);

                Dropdown.OptionData M4 = new Dropdown.OptionData();
                M4.text = "<color=#ffffff33>" + AllText.Text_UIA[1473][Mainload.SetData[4]] + "</color>";
                transform.GetComponent<Dropdown>().options.Add(M4);

                Dropdown.OptionData M5 = new Dropdown.OptionData();
                M5.text = "<color=#ffffff33>" + AllText.Text_UIA[1472][Mainload.SetData[4]] + "</color>";
                transform.GetComponent<Dropdown>().options.Add(M5);

                Dropdown.OptionData M6 = new Dropdown.OptionData();
                M6.text = "<color=#ffffff33>" + AllText.Text_UIA[1471][Mainload.SetData[4]] + "</color>";
                transform.GetComponent<Dropdown>().options.Add(M6);
            }
        }
    }
    /// <summary>
    /// 实际选项变更/取消
    /// </summary>
    private void OnEnableShow()
    {
        //清除原来的显示
        transform.GetComponent<Dropdown>().SetValueWithoutNotify(20);
        //激活新的显示
        transform.GetComponent<Dropdown>().SetValueWithoutNotify(Mathf.RoundToInt(Mainload.PerData[1]));
    }
    /// <summary>
    /// 进入时不再自动关闭界面
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerEnter(EventSystems.PointerEventData eventData)
    {
        // Sets the shared flag while the pointer is over this Dropdown; OnPointerExit and
        // ChangeSelect clear it again.
        Mainload.isOpenClanList = true;
    }
    /// <summary>
    /// 离开显示选择
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerExit(EventSystems.PointerEventData eventData)
    {
        // Cleared on exit whether or not a choice was made.
        Mainload.isOpenClanList = false;
    }

    /// <summary>
    /// 选择确定
    /// </summary>
    public void ChangeSelect()
    {
        // Accepts the Dropdown's current value only when it is in CanRenmingSelect, storing it
        // into PerData[1] as a number. Example: with the BG 0 set {0, 6}, picking 6 is saved,
        // while picking 4 falls to the else branch.
        if (CanRenmingSelect.Contains(transform.GetComponent<Dropdown>().value))
        {
            Mainload.PerData[1] = transform.GetComponent<Dropdown>().value;
        }
        else
        {
            //不是已选 不改变实际数值
            transform.GetComponent<Dropdown>().value = Mathf.RoundToInt(Mainload.PerData[1]);
            // Assigning Dropdown.value just above puts the display back on the rounded saved
            // index. This then queues a tip entry made of "1" and text 317 from Text_TipShow,
            // taken from the same column as the option texts.
            Mainload.Tip_Show.Add(new List<string>()
            {
                "1",AllText.Text_TipShow[317][Mainload.SetData[4]]
            });
        }

        //选择后关闭界面
        Mainload.isOpenClanList = false;
    }

}
