/*
 * Fills one selectable row of a build-plan list, using the GameObject's name as an integer index
 * into ShiJia_Now. Clicking the row's button stores that index as the first part of
 * Mainload.ShopIDBuildPlan.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerShijia_BuildPlan : MonoBehaviour
{
    void Start()
    {
        this.transform.Find("SelectBT").GetComponent<Button>().onClick.AddListener(() => SelectBT());
        initSize();
        InitShow();
    }

    private void initSize()
    {
        // SetData[4] also picks the column of each AllText table below.
        if (Mainload.SetData[4] == 0)
        {
            this.transform.Find("Name").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            this.transform.Find("Name").GetComponent<Text>().fontSize = 16;
        }
    }

    private void InitShow()
    {
        this.transform.Find("Name").GetComponent<Text>().text =FormulaData.GetShijiaName(int.Parse(this.name),false);
        // "@" becomes field 3 of this row's data, shown with one decimal, e.g. "2.5".
        this.transform.Find("RelaxNum").GetComponent<Text>().text =AllText.Text_UIA[60][Mainload.SetData[4]].Replace("@", float.Parse( Mainload.ShiJia_Now[int.Parse(this.name)][3]).ToString("f1"));
        this.transform.Find("SelectBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[37][Mainload.SetData[4]];
    }

    private void SelectBT()
    {
        FormulaData.TaskOrder_AddNum(68,1);
        FormulaData.ShopAddSW_OtherShijia(int.Parse(this.name),int.Parse(Mainload.ShopIDBuildPlan.Split('|')[1]));
        Mainload.AddBuildNum_Now = 0;
        // Only the first '|' part changes, e.g. "3|12" on object "5" becomes "5|12".
        Mainload.ShopIDBuildPlan = this.name+"|"+Mainload.ShopIDBuildPlan.Split('|')[1];
    }
}
