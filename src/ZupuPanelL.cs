/*
 * Shows exactly one of ten children named "0" to "9", chosen by ZhiZeID_Select, which must name an
 * existing child before the panel is activated. Closing hides that child and reopens PanelJ.
 * Pressing FastKey[0] hides all ten children but leaves this panel active.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZupuPanelL : MonoBehaviour
{
    public string ZhiZeID_Select;
    public bool isSelected;
    private void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
    }
    private void OnEnable()
    {
        OnEnableShow();
    }
    private void Update()
    {
        KeyAct();
    }
    private void OnEnableShow()
    {
        // All ten are hidden first so a child left visible by an earlier selection or by KeyAct
        // does not stay on screen.
        transform.Find("0").gameObject.SetActive(false);
        transform.Find("1").gameObject.SetActive(false);
        transform.Find("2").gameObject.SetActive(false);
        transform.Find("3").gameObject.SetActive(false);
        transform.Find("4").gameObject.SetActive(false);
        transform.Find("5").gameObject.SetActive(false);
        transform.Find("6").gameObject.SetActive(false);
        transform.Find("7").gameObject.SetActive(false);
        transform.Find("8").gameObject.SetActive(false);
        transform.Find("9").gameObject.SetActive(false);
        transform.Find(ZhiZeID_Select).gameObject.SetActive(true);
    }
    private void CloseBT()
    {
        transform.parent.Find("PanelJ").gameObject.SetActive(true);
        transform.Find(ZhiZeID_Select).gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
    private void KeyAct()
    {
        // Checked every frame in Update, so the key works only while this panel is active; unlike
        // CloseBT it neither deactivates the panel nor reopens PanelJ.
        if(Input.GetKeyDown(Mainload.FastKey[0]))
        {
            transform.Find("0").gameObject.SetActive(false);
            transform.Find("1").gameObject.SetActive(false);
            transform.Find("2").gameObject.SetActive(false);
            transform.Find("3").gameObject.SetActive(false);
            transform.Find("4").gameObject.SetActive(false);
            transform.Find("5").gameObject.SetActive(false);
            transform.Find("6").gameObject.SetActive(false);
            transform.Find("7").gameObject.SetActive(false);
            transform.Find("8").gameObject.SetActive(false);
            transform.Find("9").gameObject.SetActive(false);
        }
    }
}
