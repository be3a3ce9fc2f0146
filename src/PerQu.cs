/*
 * Shows one clickable, hoverable item whose integer id is the GameObject's name. Start wires the
 * button to clickBT and then fills the labels. ShowId decides both which labels appear and what a
 * click does. Hovering publishes the id and a tooltip anchor through Mainload. A click either
 * edits an H_XiTai_PanelB list or hands the selection to PanelD and hides the current panels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PerQu : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public int ShowId; //1=在138G_H_XiTai_PanelA，2=在138G_H_XiTai_PanelB 3=在179武 4=在197JiHuiPanelA
    private int XiQuIndex;

    void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(delegate {
            clickBT();
        });
        initShow();
    }

    private void initShow()
    {
        if(Mainload.SetData[4]==0){
            transform.Find("Name").gameObject.SetActive(true);
            // The name label shows only when SetData[4] is 0. Its text is the first '|' field of
            // the item's entry, with 《 and 》 removed.
            transform.Find("Name").GetComponent<Text>().text=AllText.Text_AllXiQu[int.Parse(name)][Mainload.SetData[4]].Split('|')[0].Replace("《","").Replace("》","");

        }else{
            transform.Find("Name").gameObject.SetActive(false);
        }

        if(ShowId==3){
            transform.Find("Like").gameObject.SetActive(true);
            string Num="0";
            // The item's XiQuHave_Now row is found by matching field 0 against the name. Field 2
            // is the shown count, and the row index is kept for clickBT. With no match the count
            // reads 0 and XiQuIndex keeps its default of 0.
            for (int i = 0; i < Mainload.XiQuHave_Now.Count; i++)
            {
                if(name==Mainload.XiQuHave_Now[i][0]){
                    Num=Mainload.XiQuHave_Now[i][2];
                    XiQuIndex=i;
                    break;
                }
            }
            transform.Find("Like").Find("Num").GetComponent<Text>().text=AllText.Text_UIA[196][Mainload.SetData[4]].Replace("@",Num);
        }else{
            transform.Find("Like").gameObject.SetActive(false);
        }

    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        Mainload.XiQuID_Enter=int.Parse(name);
        // The anchor sits 55 units left of the entry, multiplied by UIScal.
        Mainload.XiQUInfoPanelPosi=this.transform.position+new Vector3(-55*Mainload.UIScal,0,0);

    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Mainload.XiQuID_Enter=-1;
    }
    private void clickBT()
    {
        if (ShowId == 1)
        {
            // ShowId 1 removes the item only while PanelB, under the fifth ancestor, is active.
            if (transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.activeSelf)
            {

                transform.parent.parent.parent.parent.parent.Find("PanelB").GetComponent<H_XiTai_PanelB>().RemoveQuBT(name);
            }
        }
        else if (ShowId == 2)
        {
            transform.parent.parent.parent.parent.GetComponent<H_XiTai_PanelB>().AddQuBT(name);
        }
        else if (ShowId == 3)
        {
            // PanelD gets JiHuiID 3, a new empty PropSelected and the family selection from the
            // JiHuiPanelE four levels up before it is activated. That JiHuiPanelE and PanelA are
            // then hidden. ShowId 4 does nothing on click.
            transform.parent.parent.parent.parent.parent.Find("PanelD").GetComponent<JiHuiPanelD>().JiHuiID = 3;
            transform.parent.parent.parent.parent.parent.Find("PanelD").GetComponent<JiHuiPanelD>().PropSelected = new List<List<int>>();
            transform.parent.parent.parent.parent.parent.Find("PanelD").GetComponent<JiHuiPanelD>().ShjiaIndex_Selected = transform.parent.parent.parent.parent.GetComponent<JiHuiPanelE>().ShjiaIndex_Selected;
            transform.parent.parent.parent.parent.parent.Find("PanelD").GetComponent<JiHuiPanelD>().XiQuIndex_Select = XiQuIndex;
            transform.parent.parent.parent.parent.parent.Find("PanelD").gameObject.SetActive(true);
            transform.parent.parent.parent.parent.parent.Find("PanelA").gameObject.SetActive(false);
            transform.parent.parent.parent.parent.gameObject.SetActive(false);
        }
    }



}
