using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Throwing away stock: the held prop PropID_Throw, as PanelA hands it on. The amount is chosen with
/// the slider up to the held count; the throw button takes it out of Prop_have (a stack that reaches
/// zero is removed, as the other panels that spend props do) and has PanelA show the stock again.
/// </summary>
public class AllKuCunPanelB : MonoBehaviour
{
    public string PropID_Throw;

    private int Index_PropHave;

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("ThrowBT").GetComponent<Button>().onClick.AddListener(ThrowBT);
        transform.Find("ThrowNum").GetComponent<Slider>().onValueChanged.AddListener(delegate { NumShow(); });
    }

    void OnEnable()
    {
        int KuCunNum = 0;
        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {
            if (Mainload.Prop_have[i][0] == PropID_Throw)
            {
                Index_PropHave = i;
                KuCunNum = int.Parse(Mainload.Prop_have[i][1]);
                break;
            }
        }

        for (int i = 0; i < transform.Find("PropShow").childCount; i++)
        {
            Destroy(transform.Find("PropShow").GetChild(i).gameObject);
        }
        GameObject PropShow = Instantiate((GameObject)Resources.Load("AllProp/" + PropID_Throw));
        PropShow.name = PropID_Throw;
        // ShowId 29 leaves the hover info alone.
        PropShow.transform.GetComponent<PerProp>().ShowId = 29;
        PropShow.transform.Find("Num").GetComponent<Text>().text = KuCunNum.ToString();
        PropShow.transform.SetParent(transform.Find("PropShow"));
        PropShow.transform.localScale = new Vector3(1, 1, 1);
        PropShow.transform.localPosition = new Vector3(0, 0, 0);

        transform.Find("ThrowNum").GetComponent<Slider>().minValue = 0;
        transform.Find("ThrowNum").GetComponent<Slider>().maxValue = KuCunNum;
        transform.Find("ThrowNum").GetComponent<Slider>().value = 0;
        NumShow();
    }

    void NumShow()
    {
        transform.Find("ThrowNum").Find("Num").GetComponent<Text>().text = Mathf.RoundToInt(transform.Find("ThrowNum").GetComponent<Slider>().value).ToString();
    }

    void ThrowBT()
    {
        int ThrowNum = Mathf.RoundToInt(transform.Find("ThrowNum").GetComponent<Slider>().value);
        if (ThrowNum > 0)
        {
            Mainload.Prop_have[Index_PropHave][1] = (int.Parse(Mainload.Prop_have[Index_PropHave][1]) - ThrowNum).ToString();
            if (int.Parse(Mainload.Prop_have[Index_PropHave][1]) <= 0)
            {
                Mainload.Prop_have.RemoveAt(Index_PropHave);
            }
        }
        transform.parent.Find("PanelA").GetComponent<AllKuCunPanelA>().UpdateShow();
        gameObject.SetActive(false);
    }

    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
