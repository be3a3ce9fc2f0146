/*
 * Spawn point for farm animals. When its trigger overlaps a road piece tagged LineLuA or LineLuB,
 * it sets a removal flag on that piece's LuRange and records the piece's position. If the piece's
 * DirNum is above zero, OutMember may place an animal prefab there under the QNPC container. Each
 * spawn uses one unit of the shared Mainload.PLNQCanShowNow budget.
 */
using UnityEngine;

public class OutQAnimalPoint : MonoBehaviour {

	//0牛，1禽，2羊，3猪
	public int ShowID;

	//是否可以出现人物（触碰绿植或者鹿墙围栏）
	bool isCanOutQMember;

	//出现点位置
	Vector3 OutQMemberPosi;

	Transform _QNPC;
	void Awake(){
		AwakeData ();
	}
	void Start () {

		// QNPC is looked up as a child of the fifth ancestor, so the point must sit at that depth
		// in the hierarchy.
		_QNPC=transform.parent.parent.parent.parent.parent.Find("QNPC");

	}

	void AwakeData(){
		isCanOutQMember = false;
	}

	//出现人物
	public void OutMember(){

		//触碰绿植或者鹿墙围栏且身边人物数量小于最大数
		if (isCanOutQMember) {
			if (Mainload.PLNQCanShowNow > 0) {
				if (TrueRandom.GetRanom (100) < 50) {

					string _Index = "Niu";

					// The prefab path depends on ShowID. ShowID 1 appends a number from
					// TrueRandom.GetRanom(2), and any unlisted value keeps the "Niu" default.
					if (ShowID == 1) {
						_Index = "Qin" + TrueRandom.GetRanom (2);
					} else if (ShowID == 2) {
						_Index = "Yang";
					}else if (ShowID == 3) {
						_Index = "Zhu";
					}

					GameObject _Add = Instantiate (Resources.Load ("MemQ/NongZ/" + _Index)) as GameObject;
					_Add.transform.SetParent (_QNPC);

					_Add.transform.position = OutQMemberPosi;

					Mainload.PLNQCanShowNow--;
				}
			}
		}
	}
	void OnTriggerEnter2D(Collider2D collidedObject)
	{
		if (collidedObject.gameObject.tag == "LineLuA" || collidedObject.gameObject.tag == "LineLuB") {
			// ShowID 0 sets the A flag on the road's LuRange, and every other ShowID shares the B
			// flag. Exit clears the same flag it set.
			if (ShowID == 0) {
				collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().isCanRemoveQAnimalA = true;
			} else {
				collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().isCanRemoveQAnimalB = true;
			}

			OutQMemberPosi = collidedObject.gameObject.transform.parent.parent.position;

			//1次都没访问肯定不行
			if (collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().DirNum > 0) {
				isCanOutQMember=true;
			}
		}
	}
	void OnTriggerExit2D(Collider2D collidedObject)
	{
		if (collidedObject.gameObject.tag == "LineLuA" || collidedObject.gameObject.tag == "LineLuB") {
			if (ShowID == 0) {
				collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().isCanRemoveQAnimalA = false;
			} else {
				collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().isCanRemoveQAnimalB = false;
			}

			isCanOutQMember = false;
		}
	}
}
