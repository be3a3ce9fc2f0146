/*
 * Pops up a list of randomly chosen entries each time the panel is enabled. OnEnable scales the
 * panel up from zero and rebuilds the list. Start wires the close button and fills the fixed texts
 * once, and closing hands control back to sibling PanelA. Unity runs Awake, then OnEnable, then
 * Start, so the prefab is loaded in Awake where the first rebuild can already use it.
 */
using DG.Tweening;
using DG.Tweening.Core.Easing;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class F_KuangPanelD : MonoBehaviour
{
    private GameObject PerShijiaBuyA;
    // Use this for initialization
    void Awake()
    {
        PerShijiaBuyA = (GameObject)Resources.Load("PerShijia_Buy");

    }

    // Use this for initialization
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate () {
            CloseBT();
        });
		InitShow();
    }

    void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableShow();
        transform.DOScale(1,0.3f).SetEase(Ease.OutBack, 1f);
    }

	private void InitShow(){
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[658][Mainload.SetData[4]];
        transform.Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[659][Mainload.SetData[4]];
    }

    private void OnEnableShow(){
        // RanIndex is both the number of draws and the tip switch. At 0 the tip shows and the draw
        // loop below runs zero times, which leaves the list empty.
        int RanIndex = TrueRandom.GetRanom(4);
        List<int> ListIndex = new List<int>();

        if (RanIndex == 0)
        {
            transform.Find("Tip").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("Tip").gameObject.SetActive(false);
        }

        for (int i = 0; i < RanIndex; i++)
        {
            int IndexA = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
            // Repeated draws are dropped, so the list can hold fewer than RanIndex indices.
            if (ListIndex.Contains(IndexA) == false)
            {
                ListIndex.Add(IndexA);
            }
        }

        // Destroy takes effect at the end of the frame, so childCount and GetChild(j) still see
        // the old rows throughout this loop.
        for (int j = 0; j < transform.Find("AllShijia_Buy").childCount; j++)
        {
            Destroy(transform.Find("AllShijia_Buy").GetChild(j).gameObject);
        }

        for (int i = 0; i < ListIndex.Count;i++){
            GameObject PerShijia_BuyB = Instantiate(PerShijiaBuyA);
            PerShijia_BuyB.name = ListIndex[i].ToString();
            PerShijia_BuyB.transform.GetComponent<PerShijia_Buy>().ShowID = 2;
            PerShijia_BuyB.transform.SetParent(transform.Find("AllShijia_Buy"));
            PerShijia_BuyB.transform.localScale = new Vector3(1, 1, 1);
            // Rows stack downward 60 units apart: y is -35, -95 and -155 for i = 0, 1 and 2.
            PerShijia_BuyB.transform.localPosition = new Vector3(0,(-35 -60 * i),0);
        }

    }

	private void CloseBT(){
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

}
