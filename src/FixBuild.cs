/*
 * Drives a repair button: hovering shows a cost tip, and clicking asks the PerBuildScene four
 * ancestors up to repair.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class FixBuild : MonoBehaviour,  IPointerEnterHandler,  IPointerExitHandler
{
    void Start()
    {
        // The cost is set once, from that scene's buildClassID, which int.Parse requires to be
        // numeric.
        transform.Find("TipShow").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(FormulaData.FixBuildCost(int.Parse(transform.parent.parent.parent.parent.GetComponent<PerBuildScene>().buildClassID)));
        transform.GetComponent<Button>().onClick.AddListener(FixBT);
    }

    void OnEnable()
    {
        // Resets the tip on every enable, so one left open before disabling stays hidden.
        transform.Find("TipShow").gameObject.SetActive(false);

    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        transform.Find("TipShow").gameObject.SetActive(true);
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        transform.Find("TipShow").gameObject.SetActive(false);
    }
    void FixBT()
    {

        transform.parent.parent.parent.parent.GetComponent<PerBuildScene>().FixBuild(false);
    }

}
