/*
 * Renames a member. On each enable the input field is filled with OldName. RandBT fills it with a
 * name from RandName.GetMemberNameShijia(SexID, -1, DaiNum). SureBT passes NewName to
 * PanelA.GetMemberCome_ChangeName and hides the panel. NewName changes only through GetName, which
 * copies the input text, or through RandBT.
 */
using UnityEngine.UI;
using UnityEngine;



public class Event_20_PanelGH : MonoBehaviour
{

    /// <summary>
    /// OnEnable reads this, so it must be set before the panel is activated for the prefill to show
    /// it.
    /// </summary>
    public string OldName;

    public string SexID;
    public int DaiNum;

    private string NewName;

    void Start()
    {

        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() => { CloseBT(); });
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() => { SureBT(); });
        transform.Find("RandBT").GetComponent<Button>().onClick.AddListener(() => { RandBT(); });

        initShow();
    }

    void OnEnable()
    {
        OnEnableShow();
    }
    private void initShow()
    {

        transform.Find("NameInPut").Find("Placeholder").GetComponent<Text>().text = AllText.Text_UIA[339][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[338][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }



    private void OnEnableShow()
    {

        // The field's text changes here, but NewName does not.
        transform.Find("NameInPut").GetComponent<InputField>().text = OldName;
    }

    public void GetName()
    {
        NewName = transform.Find("NameInPut").GetComponent<InputField>().text;
    }

    private void RandBT()
    {
        NewName = RandName.GetMemberNameShijia(SexID, -1, DaiNum);
        transform.Find("NameInPut").GetComponent<InputField>().text = NewName;
    }

    private void SureBT()
    {
        // Sends whatever NewName currently holds, which is the last value set by GetName or
        // RandBT.
        transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().GetMemberCome_ChangeName(NewName);
        gameObject.SetActive(false);

    }
    private void CloseBT()
    {
        transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();
        gameObject.SetActive(false);
    }

}
