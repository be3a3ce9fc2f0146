/*
 * Spawn point like the town one, but it sets only the isCanRemoveQHanMen and IsCanRemoveQLuRen
 * flags on the road's LuRange and spawns only two kinds. OutMember needs a 30-in-100 roll and
 * budget left in PLNQCanShowNow. It then spawns a passer-by if a roll against
 * FormulaData.RandOut_LuRen() succeeds, otherwise a generic figure, under the QNPC container.
 */
using UnityEngine;

public class OutQHanMenMemPoint: MonoBehaviour {

	//是否可以出现人物（触碰绿植或者鹿墙围栏）
	bool isCanOutQMember;

	//出现点位置
	Vector3 OutQMemberPosi;

	Transform _QNPC_T;
	void Awake(){
		AwakeData ();
	}
	void Start () {

		// The QNPC lookup runs in Start, after Awake, and expects QNPC to be a child of this
		// point's fifth ancestor.
		_QNPC_T=transform.parent.parent.parent.parent.parent.Find("QNPC");

	}

	void AwakeData(){
		isCanOutQMember = false;
	}

	//出现人物
	public void OutMember(){
		
		if (isCanOutQMember) {
			// Spawning needs isCanOutQMember, which is set only while overlapping a road piece
			// whose DirNum is above zero.
			if (TrueRandom.GetRanom (100) < 30) {
				
					if (Mainload.PLNQCanShowNow > 0) {

						if (Mainload.PLNQCanShowNow > 0) {

							if (TrueRandom.GetRanom (100) < FormulaData.RandOut_LuRen ()) {//鲁人
								string _LuRenID = FormulaData.outLuRenID ();

								GameObject _Add = Instantiate (Resources.Load ("MemQ/LuRen/" + _LuRenID)) as GameObject;
								_Add.transform.SetParent (_QNPC_T);

								_Add.transform.position = OutQMemberPosi;
							} else {
							string _taperSex = TrueRandom.GetRanom (2).ToString ();
							string _taperIndex = TrueRandom.GetRanom (Mainload.AllLookNum[4][1]).ToString ();

								// For example, sex "0" and index "3" load "MemQ/Shijia/0_1/3". The
								// "_1" part is fixed for generic figures.
								string _Index = "MemQ/Shijia/" + _taperSex + "_1/" + _taperIndex;

								GameObject _Add = Instantiate (Resources.Load (_Index)) as GameObject;
							_Add.transform.GetComponent<PerQMember> ().ShowID = 3;
							_Add.transform.GetComponent<PerQMember> ().MemberData = _taperSex+"|"+_taperIndex;
								_Add.transform.SetParent (_QNPC_T);

								_Add.transform.position = OutQMemberPosi;
							}

							// Either branch spends one unit of the shared budget.
							Mainload.PLNQCanShowNow--;
						}

					}
			}

		}

	}
	void OnTriggerEnter2D(Collider2D collidedObject)
	{
		if (collidedObject.gameObject.tag == "LineLuA") {
			collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().isCanRemoveQHanMen = true;
			collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().IsCanRemoveQLuRen = true;

			// The spawn position is the road piece's grandparent position, refreshed on every
			// enter.
			OutQMemberPosi = collidedObject.gameObject.transform.parent.parent.position;

			//1次都没访问肯定不行
			if (collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().DirNum > 0) {
				isCanOutQMember = true;
			}
		} else if (collidedObject.gameObject.tag == "LineLuB") {
			collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().isCanRemoveQHanMen = true;
			collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().IsCanRemoveQLuRen = true;

			OutQMemberPosi = collidedObject.gameObject.transform.parent.parent.position;

			//1次都没访问肯定不行
			if (collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().DirNum > 0) {
				isCanOutQMember = true;
			}
		}
	}
	void OnTriggerExit2D(Collider2D collidedObject)
	{
		if (collidedObject.gameObject.tag == "LineLuA") {
			collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().isCanRemoveQHanMen = false;
			collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().IsCanRemoveQLuRen = false;

			// Leaving either road tag stops spawning until another enter with DirNum above zero.
			isCanOutQMember = false;
		}else if (collidedObject.gameObject.tag == "LineLuB") {
			collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().isCanRemoveQHanMen = false;
			collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().IsCanRemoveQLuRen = false;

			isCanOutQMember = false;
		}
	}
}
