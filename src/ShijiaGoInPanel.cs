/*
 * Fills and animates the entry card for the clicked record `Mainload.ShijiaIndex_click`, and
 * routes its buttons to sibling panels under the same parent. `Awake` loads the list-item prefab.
 * `OnEnable` runs before `Start` on first activation, so the record data is filled before
 * `initSize` and `initShow` set the font sizes and fixed captions. Each later activation only
 * redraws the record data and replays the slide-in. The buttons only toggle
 * `PanelB`/`PanelC`/`PanelD` and the `Mainload` flags; they change no record data.
 */
using System.Linq;
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShijiaGoInPanel : MonoBehaviour
{
    /// <summary>
    /// Prefab for one list row, loaded once in `Awake` and cloned in `OnEnableShow`.
    /// </summary>
    GameObject PerShjiaB;

    void Awake()
    {
        PerShjiaB = Resources.Load("PerShijiaBT") as GameObject;
    }

    // Start is called before the first frame update
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("BaiBT").GetComponent<Button>().onClick.AddListener(BaiBT);
        transform.Find("DuiKangBT").GetComponent<Button>().onClick.AddListener(DuiKangBT);

        initSize();
        initShow();
    }

    //打开
    void OnEnable()
    {
        // Resets to the off-screen start every time, so the tween below always plays from x = 500.
        // Y stays at -460 after the move.
        transform.localPosition = new Vector3(500, -460, 0);


        OnEnableShow();

        // Slides to x = 0 over 0.3 s. With `OutBack`, overshoot 1, it passes 0 slightly and
        // settles back.
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);

    }



    void initSize()
    {
        // `SetData[4]` is used as a column index into the text tables. Index 0 gets 18-pt labels,
        // and any other value gets 16-pt.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("Info").Find("Lv").GetComponent<Text>().fontSize = 18;
            transform.Find("Info").Find("Member").GetComponent<Text>().fontSize = 18;
            transform.Find("Info").Find("Effect").GetComponent<Text>().fontSize = 18;
            transform.Find("Info").Find("Relax").GetComponent<Text>().fontSize = 18;
            transform.Find("Info").Find("TeSe").GetComponent<Text>().fontSize = 18;
            transform.Find("Info").Find("SiBing").GetComponent<Text>().fontSize = 18;
            transform.Find("Info").Find("ZhanLi").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("Info").Find("Lv").GetComponent<Text>().fontSize = 16;
            transform.Find("Info").Find("Member").GetComponent<Text>().fontSize = 16;
            transform.Find("Info").Find("Effect").GetComponent<Text>().fontSize = 16;
            transform.Find("Info").Find("Relax").GetComponent<Text>().fontSize = 16;
            transform.Find("Info").Find("TeSe").GetComponent<Text>().fontSize = 16;
            transform.Find("Info").Find("SiBing").GetComponent<Text>().fontSize = 16;
            transform.Find("Info").Find("ZhanLi").GetComponent<Text>().fontSize = 16;
        }
    }

    void initShow()
    {
        // Static captions in the `SetData[4]` column. They are set once in `Start`, not on every
        // enable.
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[101][Mainload.SetData[4]];
        transform.Find("BaiBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1181][Mainload.SetData[4]];
        transform.Find("DuiKangBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1554][Mainload.SetData[4]];

    }

    void OnEnableShow()
    {
        // Each label is a text template whose "@" is replaced by a field of the clicked record.
        transform.Find("Name").GetComponent<Text>().text = FormulaData.GetShijiaName(Mainload.ShijiaIndex_click);
        // Field 2 is "value|…", and only the part before the first '|' is shown.
        transform.Find("Info").Find("Lv").GetComponent<Text>().text = AllText.Text_UIA[28][Mainload.SetData[4]].Replace("@", Mainload.ShiJia_Now[Mainload.ShijiaIndex_click][2].Split('|')[0]);
        // The count adds both member lists kept at this record's index.
        transform.Find("Info").Find("Member").GetComponent<Text>().text = AllText.Text_UIA[677][Mainload.SetData[4]].Replace("@", (Mainload.Member_other[Mainload.ShijiaIndex_click].Count + Mainload.Member_Other_qu[Mainload.ShijiaIndex_click].Count).ToString());
        // Field 7 is parsed as a float and shown with one decimal, so "3.46" prints as "3.5". A
        // non-numeric field makes `float.Parse` throw.
        transform.Find("Info").Find("Effect").GetComponent<Text>().text = AllText.Text_UIA[102][Mainload.SetData[4]].Replace("@", float.Parse(Mainload.ShiJia_Now[Mainload.ShijiaIndex_click][7]).ToString("f1"));
        transform.Find("Info").Find("Relax").GetComponent<Text>().text = AllText.Text_UIA[60][Mainload.SetData[4]].Replace("@", float.Parse(Mainload.ShiJia_Now[Mainload.ShijiaIndex_click][3]).ToString("f0"));
        // Field 6 is an integer row index into `Text_ShiJiaTese`.
        transform.Find("Info").Find("TeSe").GetComponent<Text>().text = AllText.Text_UIA[103][Mainload.SetData[4]].Replace("@", AllText.Text_ShiJiaTese[int.Parse(Mainload.ShiJia_Now[Mainload.ShijiaIndex_click][6])][Mainload.SetData[4]]);
        // Field 11 holds two values as "a|b". This label shows a, and the next shows b.
        transform.Find("Info").Find("SiBing").GetComponent<Text>().text = AllText.Text_UIA[1553][Mainload.SetData[4]].Replace("@", Mainload.ShiJia_Now[Mainload.ShijiaIndex_click][11].Split('|')[0]);
        transform.Find("Info").Find("ZhanLi").GetComponent<Text>().text = AllText.Text_UIA[1542][Mainload.SetData[4]].Replace("@", Mainload.ShiJia_Now[Mainload.ShijiaIndex_click][11].Split('|')[1]);

        //事迹列表
        for (int i = 0; i < transform.Find("AllShiJia").Find("Viewport").Find("Content").childCount; i++)
        {
            // Unity's `Destroy` is deferred to the end of the frame, so `childCount` stays fixed
            // during this loop and every old row is removed.
            Destroy(transform.Find("AllShiJia").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // The literal string "null" marks a record with no entries. In that case, the list is
        // cleared and the content height is left as it was.
        if (Mainload.ShiJia_Now[Mainload.ShijiaIndex_click][8] != "null")
        {
            //传统事迹
            string[] ShijiaChuantongStr = Mainload.ShiJia_Now[Mainload.ShijiaIndex_click][8].Split('|');
            // The height is one 60-unit row per entry plus 60 spare. For 3 entries, that is 60 +
            // 180 = 240.
            transform.Find("AllShiJia").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 60 * ShijiaChuantongStr.Length);

            for (int i = 0; i < ShijiaChuantongStr.Length; i++)
            {
                GameObject PerShijiaoB = Instantiate(PerShjiaB) as GameObject;
                // Each entry is "id@…". The row is named by the part before '@', which is
                // presumably what `PerShijiaBT` reads.
                PerShijiaoB.name = ShijiaChuantongStr[i].Split('@')[0];
                PerShijiaoB.transform.GetComponent<PerShijiaBT>().ShowID = 1;

                PerShijiaoB.transform.SetParent(transform.Find("AllShiJia").Find("Viewport").Find("Content"));
                PerShijiaoB.transform.localScale = new Vector3(1, 1, 1);
                // Rows stack down from y = -30 in 60-unit steps: -30, -90, -150 for three entries.
                PerShijiaoB.transform.localPosition = new Vector3(0, -30 - 60 * i, 0);
            }

        }


    }


    void BaiBT()
    {
        // During the first-game sequence, pressing this button also advances `PreOrderIndex` one
        // step.
        if (Mainload.isFirstGame)
        {
            Mainload.PreOrderIndex++;
        }

        // Opens `PanelB`, where a member is chosen for this record, and hides the other two action
        // panels so that only one shows.
        transform.parent.Find("PanelB").gameObject.SetActive(true);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelD").gameObject.SetActive(false);
    }

    void DuiKangBT()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(true);
        transform.parent.Find("PanelD").gameObject.SetActive(false);
    }

    void CloseBT()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        // Clears the global open flag after hiding `PanelB`. The rest of this panel is left as it
        // is.
        Mainload.isShijiaPanelOpen = false;
    }
}
