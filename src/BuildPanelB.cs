/*
 * Shows a vertical scroll list of selectable indices, computed by
 * FormulaData.ShijiaIndexCanBuildPlan from the second '|' part of Mainload.ShopIDBuildPlan. Each
 * row is a clone of one prefab, named after its index. Every enable recomputes the indices and
 * rebuilds the rows. The close button resets Mainload.ShopIDBuildPlan and switches back to the
 * sibling PanelA.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BuildPanelB : MonoBehaviour
{
    private List<int> shiJiaCanSelect;
    private GameObject PerShijiaA;
    private void Awake()
    {
        PerShijiaA = (GameObject)Resources.Load("PerShijia_BuildPlan");
    }
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        InitShow();
    }

    private void InitShow()
    {
        transform.Find("Title").GetComponent<Text>().text=AllText.Text_UIA[125][Mainload.SetData[4]];
        transform.Find("Tip").GetComponent<Text>().text=AllText.Text_UIA[126][Mainload.SetData[4]];
    }

    void OnEnable()
    {
        transform.localPosition= new Vector3(0,0,0);
        // Data must load first, because OnEnableShow reads shiJiaCanSelect.
        OnEnableData();
        OnEnableShow();
        // Each enable starts at y 0 and slides to y 600 in 0.3 seconds.
        transform.DOLocalMoveY(600,0.3f).SetEase(Ease.OutBack);
    }

    private void OnEnableData()
    {
        shiJiaCanSelect=new List<int>();
        shiJiaCanSelect= FormulaData.ShijiaIndexCanBuildPlan(Mainload.ShopIDBuildPlan.Split('|')[1]);
    }

    private void OnEnableShow()
    {
        
        for (int i=0;i<transform.Find("AllShijia").Find("Viewport").Find("Content").childCount;i++)
        {
            Destroy(transform.Find("AllShijia").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // Height is 50 plus 60 per row, and rows step down from y -40 by 60. For example, 3 rows
        // sit at -40, -100 and -160 in a height of 230.
        transform.Find("AllShijia").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 60*shiJiaCanSelect.Count);
        
       for (int i=0;i<shiJiaCanSelect.Count;i++)
       {
            GameObject PerBtu=Instantiate(PerShijiaA);
            PerBtu.name=shiJiaCanSelect[i].ToString();
            PerBtu.transform.SetParent(transform.Find("AllShijia").Find("Viewport").Find("Content"));
            PerBtu.transform.localScale=new Vector3(1,1,1);
            PerBtu.transform.localPosition=new Vector3(0,-40 -60*i,0);
       }

       // The Tip text is visible only when there is nothing to select.
       if (shiJiaCanSelect.Count>0)
       {
           transform.Find("Tip").gameObject.SetActive(false);
       }
       else
       {
           transform.Find("Tip").gameObject.SetActive(true);
       }
    }

    private void CloseBT()
    {
        // Sets the plan ID to a fixed value, re-shows PanelA under the same parent, then hides
        // this panel.
        Mainload.ShopIDBuildPlan="-100|null";
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

}
