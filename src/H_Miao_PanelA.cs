/*
 * Panel for building types "2", "3" and "4", offering two actions on the clicked building record.
 * The first is a coin-paid level upgrade up to Mainload.BuildLvMax. The second is QiFu, which
 * spends items from the first Mainload.Prop_have entry with id "0" to raise the counter at field
 * [4] while it is below FormulaData.LingYanBuild of the level. OnEnable rereads the scene index,
 * picks the icon and tip text by type, then calls UpShow and QiFuShow. After that, each action
 * redraws only its own section, writes into the shared Mainload lists and reports through
 * FormulaData.BuildM_AddData.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class H_Miao_PanelA : MonoBehaviour
{
    private int SceneIndex;
    private List<int> buildAddData;
 
    void Start()
    {
        transform.Find("UpBT").GetComponent<Button>().onClick.AddListener(delegate { UpBT(); });
        transform.Find("QiFu_BT").GetComponent<Button>().onClick.AddListener(delegate { QiFu_BT(); });
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate { CloseBT(); });

        // Start follows the first OnEnable, so these labels are set only once.
        initShow();
    }
    void OnEnable()
    {
        // Each open starts off-screen at x = 500 and tweens to x = 0 over 0.3 s.
        transform.localPosition = new Vector3(500, -460, 0);

        OnEnableData();
        OnEnableShow();

        transform.DOLocalMoveX(0, 0.3f, false).SetEase(Ease.OutBack, 1f);
    }
    void initShow()
    {
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[133][Mainload.SetData[4]];
        transform.Find("UpBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[130][Mainload.SetData[4]];
        transform.Find("QiFu_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[134][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
    }
    void OnEnableShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_AllBuild[int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1])][Mainload.SetData[4]].Split('|')[0];
        //建筑物外观显示
       
        if (Mainload.BuildInto_m[Mainload.BuildIndex_click][1] == "2")
        {
            transform.Find("IconA").gameObject.SetActive(true);
            transform.Find("IconB").gameObject.SetActive(false);
            transform.Find("IconC").gameObject.SetActive(false);
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[135][Mainload.SetData[4]];
        }
        else if(Mainload.BuildInto_m[Mainload.BuildIndex_click][1] == "3")
        {
            transform.Find("IconA").gameObject.SetActive(false);
            transform.Find("IconB").gameObject.SetActive(true);
            transform.Find("IconC").gameObject.SetActive(false);
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[136][Mainload.SetData[4]];
        }
        else if (Mainload.BuildInto_m[Mainload.BuildIndex_click][1] == "4")
        {
            transform.Find("IconA").gameObject.SetActive(false);
            transform.Find("IconB").gameObject.SetActive(false);
            transform.Find("IconC").gameObject.SetActive(true);
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[137][Mainload.SetData[4]];
        }
        UpShow();
        QiFuShow();
    }
    void UpShow()
    {
        // Uses the shared Mainload.BuildLvMax as the cap rather than a local limit.
        if (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2])>= Mainload.BuildLvMax)
        {
            transform.Find("UpBT").gameObject.SetActive(false);
           
            transform.Find("TipB").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("UpBT").gameObject.SetActive(true);
            transform.Find("TipB").gameObject.SetActive(false);

        }

        transform.Find("Lv").GetComponent<Text>().text = AllText.Text_UIA[28][Mainload.SetData[4]].Replace("@", Mainload.BuildInto_m[Mainload.BuildIndex_click][2]);

        // DataA shows LingYanBuild of the current level, which is also the bound that QiFu_BT
        // checks the counter at [4] against.
        transform.Find("DataA").GetComponent<Text>().text = AllText.Text_UIA[138][Mainload.SetData[4]].Replace("@", FormulaData.LingYanBuild(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2])).ToString());

        transform.Find("UpBT").Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2])));

    }
    void QiFuShow()
    {

        transform.Find("DataB").GetComponent<Text>().text = AllText.Text_UIA[139][Mainload.SetData[4]].Replace("@", Mainload.BuildInto_m[Mainload.BuildIndex_click][4]);

        // The displayed price is NeedXiangNum_Bai of the current counter, the same amount QiFu_BT
        // charges.
        transform.Find("QiFu_BT").Find("Xiang").Find("Num").GetComponent<Text>().text = FormulaData.NeedXiangNum_Bai(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][4])).ToString();

    }
    void UpBT()
    {
        if (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) < Mainload.BuildLvMax)
        {
            int cost = FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]));
            if (FormulaData.GetCoinsNum() >= cost)
            {
                FormulaData.ChangeCoins(-cost);
                Mainload.BuildInto_m[Mainload.BuildIndex_click][2] = (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) + 1).ToString();
                FormulaData.BuildM_AddData(SceneIndex, Mainload.BuildIndex_click, 2, true, false);
                // Only the upgrade section is redrawn, and no success tip is queued on this path.
                UpShow();
                
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[85][Mainload.SetData[4]] });
        }
    }
    void QiFu_BT()
    {
        // QiFu is allowed only while the counter at [4] is below LingYanBuild of the current
        // level.
        if (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][4]) < FormulaData.LingYanBuild(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2])))
        {
            int num = 0;
            int index = 0;
            // Finds the first item entry whose id field is "0". If none exists, num and index both
            // stay 0.
            for (int i = 0; i < Mainload.Prop_have.Count; i++)
            {
                if (Mainload.Prop_have[i][0] == "0")
                {
                    index = i;
                    num = int.Parse(Mainload.Prop_have[i][1]);
                    break;
                }
            }
            if (num  >= FormulaData.NeedXiangNum_Bai(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][4])))
                {
                // The charge is NeedXiangNum_Bai of the counter before it is incremented below.
                // With a counter of 2, f(2) items are taken and added to FamilyData[5], and only
                // then does the counter become 3.
                Mainload.Prop_have[index][1] = (int.Parse(Mainload.Prop_have[index][1]) - FormulaData.NeedXiangNum_Bai(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][4]))).ToString();
                
                // An entry whose count drops to 0 or below is removed, which shifts the indices of
                // later Prop_have entries down by one.
                if (int.Parse(Mainload.Prop_have[index][1])<=0)
                {
                    Mainload.Prop_have.RemoveAt(index);
                }

                Mainload.FamilyData[5]= (int.Parse(Mainload.FamilyData[5]) + FormulaData.NeedXiangNum_Bai(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][4]))).ToString();

                Mainload.BuildInto_m[Mainload.BuildIndex_click][4] = (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][4]) + 1).ToString();

                // Called after the counter at [4] changes, with 3 as the third argument, where the
                // level change passes 2.
                FormulaData.BuildM_AddData(SceneIndex, Mainload.BuildIndex_click, 3, true, false);

                QiFuShow();
                //买了祠堂任务记录
                if (Mainload.BuildInto_m[Mainload.BuildIndex_click][1] == "4")
                {
                    FormulaData.TaskOrder_AddNum(65, 1);
                }
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[87][Mainload.SetData[4]] });
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[88][Mainload.SetData[4]] });
        }
    }

    void CloseBT()
    {
        // Only the flag is cleared; the panel is not deactivated here.
        Mainload.isH_Miao_PanelOpen = false;
    }
}
