/*
 * A tablet button for the Member_Ci entry whose index is the object's name. Hovering writes that
 * index and a position for the info panel into Mainload, and leaving sets the index back to -1. A
 * click removes the entry through PanelB when ShowID is 0, or adds it through H_CiTang_PanelB when
 * ShowID is 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PerPaiWeiBT : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public int ShowID;

    private string MemberName;
    private string DaiNum;
    private string PaiweiShowID;


    // Start is called before the first frame update
    void Start()
    {
        //按钮监听

        transform.GetComponent<Button>().onClick.AddListener(ClickBT);

        initData();
        initShow();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        Mainload.MemberCiIndex_Enter = int.Parse(this.name);
        // The offset is 50 scaled by UIScal, so a UIScal of 0.5 places the info panel 25 units to
        // the left.
        Mainload.MemberCiInfoPanelPosi = transform.position + new Vector3(-50 * Mainload.UIScal, 0, 0);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Mainload.MemberCiIndex_Enter = -1;
    }

    private void initData()
    {
        // Field 0 is split on '~': part 2 is the name and part 3 the generation. For example,
        // "x~y~Name~3" gives "Name" and "3".
        MemberName = Mainload.Member_Ci[int.Parse(name)][0].Split('~')[2];
        DaiNum = Mainload.Member_Ci[int.Parse(name)][0].Split('~')[3];
    }

    private void initShow()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("ShowCN").gameObject.SetActive(true);
            transform.Find("ShowEN").gameObject.SetActive(false);

            transform.Find("ShowCN").Find("Name").GetComponent<Text>().text = MemberName;
            // With DaiNum "3", the template becomes "（第3代）".
            transform.Find("ShowCN").Find("Dai").GetComponent<Text>().text = "（第@代）".Replace("@", DaiNum);
            transform.Find("ShowCN").Find("TipA").GetComponent<Text>().text = "之位";
        }
        else
        {
            // For any other SetData[4] value, only the name is filled in; the generation is not
            // shown.
            transform.Find("ShowCN").gameObject.SetActive(false);
            transform.Find("ShowEN").gameObject.SetActive(true);

            transform.Find("ShowEN").Find("Name").GetComponent<Text>().text = MemberName;
        }
    }

    private void ClickBT()
    {
        if (ShowID == 0)
        {
            // Removal happens only while PanelB is active; otherwise the click does nothing.
            if (transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.activeSelf == true)
            {
                transform.parent.parent.parent.parent.parent.Find("PanelB").GetComponent<H_CiTang_PanelB>().RemovePaiWeiBT(int.Parse(this.name));
            }
        }
        else if(ShowID == 1)
        {
            transform.parent.parent.parent.parent.GetComponent<H_CiTang_PanelB>().AddPaiWeiBT(int.Parse(this.name));
        }
    }
}
