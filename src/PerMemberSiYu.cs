/*
 * Shows one member entry, and its button passes the entry's name up to WangGPanelA. The object's
 * name holds three '@'-separated fields: ShijiaIndex, MemberClass and MemberID. The member index
 * is looked up from these fields. A PerMemberBT prefab is spawned under "Show" with a ShowId
 * chosen from ShijiaIndex and MemberClass. InitData must run before InitShow, because the spawned
 * button's name and ShowId come from the parsed fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerMemberSiYu : MonoBehaviour
{
    int ShijiaIndex;
    int MemberClass;
	string MemberID;
    int MemberIndex;

	private void Start()
	{
		transform.Find("QiuQingBT").GetComponent<Button>().onClick.AddListener(QiuQingBT);
		InitData();
		InitShow();
	}
	void InitData()
	{
		// Example: "-1@0@abc" gives ShijiaIndex -1, MemberClass 0 and MemberID "abc". A name with
		// fewer than three parts, or non-numeric first parts, throws here.
		ShijiaIndex = int.Parse(name.Split('@')[0]);
		MemberClass = int.Parse(name.Split('@')[1]);
		MemberID = name.Split('@')[2];
		MemberIndex = FormulaData.Get_Memberindex(ShijiaIndex, MemberClass, MemberID);
	}
	void InitShow()
	{
		transform.Find("QiuQingBT").Find("Text").GetComponent<Text>().text =AllText.Text_UIA [1625][Mainload.SetData [4]];

		// Stays 0 when ShijiaIndex is below -2. Any MemberClass other than 0 takes the else
		// branch, so ShijiaIndex 3 with MemberClass 2 gives 61.
		int showID = 0;

		if(ShijiaIndex == -1)
		{
			if(MemberClass == 0)
			{
				showID = 15;
			}
			else
			{
				showID = 7;
			}
		}
		else if(ShijiaIndex == -2)
		{
			if(MemberClass == 0)
			{
				showID = 58;
			}
			else
			{
				showID = 60;
			}
		}
		else if(ShijiaIndex >= 0)
		{
			if(MemberClass == 0)
			{
				showID = 14;
			}
			else
			{
				showID = 61;
			}
		}

		//刷新人物框
		GameObject _PerMemberA = Instantiate((GameObject)Resources.Load("PerMemberBT"));
		_PerMemberA.name = MemberIndex.ToString();
		_PerMemberA.transform.GetComponent<PerMemberBT>().ShowId = showID;
		_PerMemberA.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;
		_PerMemberA.transform.SetParent(transform.Find("Show"));
		_PerMemberA.transform.localScale = new Vector3(1f,1f,1f);
		// SetParent keeps world position by default, so scale and local position are reset to sit
		// at the parent's origin.
		_PerMemberA.transform.localPosition = new Vector3(0f,0f,0f);
	}
	void QiuQingBT()
	{
		// Passes the whole '@' name, not the parsed fields, and depends on WangGPanelA being
		// exactly four levels up.
		transform.parent.parent.parent.parent.GetComponent<WangGPanelA> ().MemberSiYuBT (name);
	}
}
