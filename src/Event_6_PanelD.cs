using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Last page of a death event when the dead member held a duty: ZhiZeData is the member's duty
/// record "duty|value|value", and the page names the duty that is now vacant. The button ends the
/// event as the other pages do when there is no duty.
/// </summary>
public class Event_6_PanelD : MonoBehaviour
{
    public string ZhiZeData;

    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
    }

    void OnEnable()
    {
        transform.Find("Info").GetComponent<Text>().text = AllText.AllMemberZhize[int.Parse(ZhiZeData.Split('|')[0])][Mainload.SetData[4]].Split('|')[0];
    }

    void SureBT()
    {
        Mainload.isShowPanel = false;
        transform.parent.parent.Find("Back").gameObject.SetActive(false);
        Mainload.Event_now.RemoveAt(0);
        transform.parent.gameObject.SetActive(false);
    }
}
