/*
 * Shows a selectable family row for JiHuiPanelC. The GameObject name is the family's ShiJia_Now
 * index, and template 570 shows field 2 and field 3 to two decimals. SelectChange keeps
 * JiHuiPanelC.ShjiaIndex_Selected in step with the SelectBT toggle, capped at three entries.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class PerShijiaJiHui : MonoBehaviour {
    private int ShijiaIndex;
	// Use this for initialization
	void Start () {
        InitData();
        InitShow();
	}

    private void InitData()
    {
        ShijiaIndex= int.Parse(name);
    }

    private void InitShow()
    {
        transform.Find("Name").GetComponent<Text>().text =  FormulaData.GetShijiaName(ShijiaIndex, false);
        transform.Find("Info").GetComponent<Text>().text=AllText.Text_UIA[570][Mainload.SetData[4]].Replace("@",Mainload.ShiJia_Now[ShijiaIndex][2]).Replace("$",float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]).ToString("f2"));
    }

    public void SelectChange()
    {
        // Only families whose field 0 is "0" can be picked. Any other value queues tip 244 and
        // leaves both the toggle and the list unchanged.
        if(Mainload.ShiJia_Now[ShijiaIndex][0]=="0"){
 if (transform.Find("SelectBT").GetComponent<Toggle>().isOn)
        {
            // Turning on a fourth family switches the toggle back off and queues tip 72 instead of
            // adding it.
            if (transform.parent.parent.parent.parent.GetComponent<JiHuiPanelC>().ShjiaIndex_Selected.Count < 3)
            {
                transform.parent.parent.parent.parent.GetComponent<JiHuiPanelC>().ShjiaIndex_Selected.Add(ShijiaIndex);
            }
            else
            {
                transform.Find("SelectBT").GetComponent<Toggle>().isOn = false;
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[72][Mainload.SetData[4]] });

            }
        }else{
            transform.parent.parent.parent.parent.GetComponent<JiHuiPanelC>().ShjiaIndex_Selected.Remove(ShijiaIndex);

        }
        }else{
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[244][Mainload.SetData[4]] });
        }
       
    }
}
