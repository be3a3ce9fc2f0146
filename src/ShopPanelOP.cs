/*
 * Step-size picker opened from the shop panel: it shows and edits how many props one add or remove
 * click moves for the clicked building, stored in Mainload.SelectNumPer_Shop as [buildingID, step]
 * pairs. Each opening reloads the stored step, defaulting to 1, the buttons scale it by powers of
 * ten, and SureBT saves it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ShopPanelOP : MonoBehaviour
{
    /// <summary>
    /// ID of the clicked building, set on each opening and used as the key.
    /// </summary>
    private int BuildID;
    private int SelectNum_per;
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("ReduceBT").GetComponent<Button>().onClick.AddListener(ReduceBT);
        transform.Find("AddBT").GetComponent<Button>().onClick.AddListener(AddBT);

        InitShow();
    }
    private void OnEnable()
    {
        //显示
        OnEnableShow();
    }
    //初始化显示
    private void InitShow()
    {
        //不同语言的确定按钮
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    /// <summary>
    /// 显示
    /// </summary>
    private void OnEnableShow()
    {
        //最外层的数据是建筑数据里面的数据|建筑ID
        BuildID = int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1]);
        SelectNum_per = 1;
        for (int m = 0; m < Mainload.SelectNumPer_Shop.Count; m++)
        {
            if (Mainload.SelectNumPer_Shop[m][0] == BuildID)
            {
                SelectNum_per = Mainload.SelectNumPer_Shop[m][1];
                break;
            }
        }
        NumShow();
    }
    private void NumShow()
    {
        // "@" in the label is replaced by the step.
        transform.Find("SelectNum").GetComponent<Text>().text = AllText.Text_UIA[1200][Mainload.SetData[4]].Replace("@", SelectNum_per.ToString());

    }
    private void ReduceBT()
    {
        if (SelectNum_per <= 1)
        {
            Mainload.Tip_Show.Add(new string[] { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] }.ToList());
        }
        else
        {
            // Dividing by 10 walks 10000, 1000, 100, 10, 1; the floor at 1 keeps the step
            // positive.
            SelectNum_per = SelectNum_per / 10;
            if (SelectNum_per <= 0)
            {
                SelectNum_per = 1;
            }
            NumShow();
        }
    }
    private void AddBT()
    {
        // The steps are 1, 10, 100, 1000 and 10000; at 10000 a tip is queued instead.
        if (SelectNum_per >= 10000)
        {
            Mainload.Tip_Show.Add(new string[] { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] }.ToList());
        }
        else
        {
            SelectNum_per *= 10;
        }
        NumShow();
    }
    private void SureBT()
    {
        // A step of 1 is the default, so its entry is removed instead of stored.
        if (SelectNum_per > 1)
        {
            bool isHave = false;
            for (int m = 0; m < Mainload.SelectNumPer_Shop.Count; m++)
            {
                if (Mainload.SelectNumPer_Shop[m][0] == BuildID)
                {
                    isHave = true;
                    Mainload.SelectNumPer_Shop[m][1] = SelectNum_per;
                    break;
                }
            }
            if (!isHave)
            {
                Mainload.SelectNumPer_Shop.Add(new List<int> { BuildID, SelectNum_per });
            }
        }
        else
        {
            for (int m = 0; m < Mainload.SelectNumPer_Shop.Count; m++)
            {
                if (Mainload.SelectNumPer_Shop[m][0] == BuildID)
                {
                    Mainload.SelectNumPer_Shop.RemoveAt(m);
                    break;
                }
            }
        }
        // ShopPanelO reads the new step on its next add or remove, because SelectNumBT had reset
        // SelectNumPer to 0.
        gameObject.SetActive(false);
    }
    private void CloseBT()
    {
        // Closing without saving discards the change; the next opening reloads the stored value.
        gameObject.SetActive(false);
    }
}
