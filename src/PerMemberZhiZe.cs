/*
 * Marks one entry of a list as the clicked member's saved ZhiZe, and opens PanelL with that entry
 * when clicked. InitData reads ShowID from ZupuPanelJ four levels up. It uses that to take
 * Member_now field 41 or Member_qu field 32 of Mainload.MemberIndex_click. InitShow compares the
 * first '|' part of that field with this object's name, which is the entry's ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerMemberZhiZe : MonoBehaviour
{
    string ZhiZeID_Member;
    bool isSelected = false;//这个职责之前是否已经被设置
	void Start()
	{
		transform.GetComponent<Button>().onClick.AddListener (ClickBT);
		InitData ();
		InitShow ();
	}
    void InitData()
    {
        //获得已经设置的职责
        int showId = transform.parent.parent.parent.parent.GetComponent<ZupuPanelJ>().ShowID;
        // For a ShowID other than 0 or 1, ZhiZeID_Member stays null, so no entry is marked.
        if (showId == 0)
        {
            //普通人
            ZhiZeID_Member = Mainload.Member_now[Mainload.MemberIndex_click][41].Split('|')[0];
        }
        else if (showId == 1)
        {
            //历史人物
            ZhiZeID_Member = Mainload.Member_qu[Mainload.MemberIndex_click][32].Split('|')[0];
        }
    }
    void InitShow()
    {
        // The name must parse as an index into AllMemberZhize; only the text before the first '|'
        // is shown.
        transform.Find("Info").GetComponent<Text>().text = AllText.AllMemberZhize[int.Parse(name)][Mainload.SetData[4]].Split('|')[0];

        // Example: a field of "3|…" marks the entry named "3".
        if (ZhiZeID_Member == name)
        {
            isSelected = true;
            transform.Find("IsSet").gameObject.SetActive(true);
        }
        else
        {
            isSelected = false;
            transform.Find("IsSet").gameObject.SetActive(false);
        }
    }
	void ClickBT()
	{
		// PanelL receives the ID and flag before it is activated, and then the list panel four
		// levels up is hidden.
		transform.parent.parent.parent.parent.parent.Find ("PanelL").GetComponent<ZupuPanelL> ().ZhiZeID_Select = name;
		transform.parent.parent.parent.parent.parent.Find ("PanelL").GetComponent<ZupuPanelL> ().isSelected = isSelected;
		transform.parent.parent.parent.parent.parent.Find ("PanelL").gameObject.SetActive (true);
		transform.parent.parent.parent.parent.gameObject.SetActive (false);
	}
}
