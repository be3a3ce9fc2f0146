/*
 * Drives one law button whose GameObject name is parsed as its law id: it labels itself with the
 * first '|' part of that law's text, publishes the id and an info panel position on hover, resets
 * the id to -1 on exit, and on click adds or removes the law in a FengdiPanelB depending on
 * ShowID.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PerLawBT : MonoBehaviour 
    , IPointerEnterHandler
    , IPointerExitHandler
{
    public int ShowID;

    int LawID;

    private void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);
        InitData();
        InitShow();
    }

    void InitData()
    {
        LawID = int.Parse(name);
    }

    void InitShow()
    {
        transform.Find("Text").GetComponent<Text>().text = AllText.Text_FengdiLaw[LawID][Mainload.SetData[4]].Split('|')[0];
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        Mainload.FengdiLawId_Enter = LawID;
        // Places the info panel 150 units left of and 15 above the button.
        Mainload.FengdiLawInfoPanelPosi = transform.position + new Vector3(-150, 15, 0);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Mainload.FengdiLawId_Enter = -1;
    }

    void ClickBT()
    {
        // ShowID 1 adds through the FengdiPanelB four parents up; ShowID 2 removes through the
        // PanelB child five parents up, only while it is active; other values do nothing.
        if(ShowID == 1)
        {
            transform.parent.parent.parent.parent.GetComponent<FengdiPanelB>().AddLawBT(LawID);
        }
        else if(ShowID == 2)
        {
            if (transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.activeSelf)
            {
                transform.parent.parent.parent.parent.parent.Find("PanelB").GetComponent<FengdiPanelB>().RemoveLawBT(LawID);
            }
        }
    }
}
