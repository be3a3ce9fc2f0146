/*
 * Road-side spawn point for town figures. Entering a LineLuA or LineLuB piece sets three removal
 * flags on that piece's LuRange and records its position. It also allows spawning when DirNum is
 * above zero, and exiting clears all of this. OutMember first needs a 20-in-100 roll and budget
 * left in PLNQCanShowNow. It then spawns one of three kinds under QNPC: an entry from
 * Mainload.MemQShiJiaCanShow_Now, a passer-by from FormulaData, or a generic figure.
 */
using System;
using UnityEngine;

public class OutQCityMemPoint: MonoBehaviour {

	//是否可以出现人物（触碰绿植或者鹿墙围栏）
	bool isCanOutQMember;

	//出现点位置
	Vector3 OutQMemberPosi;

	Transform _QNPC_T;
	void Awake(){
		AwakeData ();
	}
	void Start () {

		_QNPC_T=transform.parent.parent.parent.parent.parent.Find("QNPC");

	}

	void AwakeData(){
		isCanOutQMember = false;
	}

	//出现人物
	public void OutMember(){
		
		if (isCanOutQMember) {
			if (TrueRandom.GetRanom (100) < 20) {
				// The listed branch needs both its roll against FormulaData.RandOut_memberShijia()
				// and a non-empty list. Otherwise the passer-by roll is made, and if that also
				// fails, a generic figure is spawned. So once this far, one figure is always
				// spawned.
				if (Mainload.PLNQCanShowNow > 0) {
					

						//世家成员
						if (TrueRandom.GetRanom (100) < FormulaData.RandOut_memberShijia () && Mainload.MemQShiJiaCanShow_Now.Count > 0) {
							//在可以生成的世家成员里随机一个世家成员
							int _rand = TrueRandom.GetRanom (Mainload.MemQShiJiaCanShow_Now.Count);

							// Entries are split on '|', and fields 3, 4 and 5 build the path; for
							// example, "a|b|c|1|0|7|-1" gives "MemQ/Shijia/1_0/7". A field 6 other
							// than "-1" switches the path to "MemQ/Shijia/G_<field 3>/<field 6>".
							string[] _membPerData = Mainload.MemQShiJiaCanShow_Now [_rand].Split (new char[]{ '|' });


							string _Index = "MemQ/Shijia/" + _membPerData [3] + "_" + _membPerData [4] + "/" + _membPerData [5];
							if (_membPerData [6] != "-1") {
								_Index = "MemQ/Shijia/G_" + _membPerData [3] + "/" + _membPerData [6];
							}

							GameObject _Add = Instantiate (Resources.Load (_Index)) as GameObject;
							_Add.transform.GetComponent<PerQMember> ().ShowID = 2;
							_Add.transform.GetComponent<PerQMember> ().MemberData = Mainload.MemQShiJiaCanShow_Now [_rand];
							_Add.transform.SetParent (_QNPC_T);

							_Add.transform.position = OutQMemberPosi;

							// The entry is removed, so this list no longer offers that member
							// while it is out.
							Mainload.MemQShiJiaCanShow_Now.RemoveAt (_rand);

						} else if (TrueRandom.GetRanom (100) < FormulaData.RandOut_LuRen ()) {//鲁人
							string _LuRenID = FormulaData.outLuRenID ();

							GameObject _Add = Instantiate (Resources.Load ("MemQ/LuRen/" + _LuRenID)) as GameObject;
							_Add.transform.SetParent (_QNPC_T);

							_Add.transform.position = OutQMemberPosi;
						} else {
						string _taperSex = TrueRandom.GetRanom (2).ToString ();
						// Generic figures get a random sex digit and an index below
						// Mainload.AllLookNum[4][1], and carry "sex|index" as MemberData with
						// ShowID 3.
						string _taperIndex = TrueRandom.GetRanom (Mainload.AllLookNum[4][1]).ToString ();
							string _Index = "MemQ/Shijia/" + _taperSex + "_1/" + _taperIndex;

							GameObject _Add = Instantiate (Resources.Load (_Index)) as GameObject;
							_Add.transform.GetComponent<PerQMember> ().ShowID = 3;
						_Add.transform.GetComponent<PerQMember> ().MemberData = _taperSex+"|"+_taperIndex;
							_Add.transform.SetParent (_QNPC_T);

							_Add.transform.position = OutQMemberPosi;
						}

					// The budget is spent by whichever of the three branches ran.
					Mainload.PLNQCanShowNow--;
				}
			}

		}

	}
	void OnTriggerEnter2D(Collider2D collidedObject)
	{
		// Both tags set the same three flags; the two branches differ only in the tag they test.
		if (collidedObject.gameObject.tag == "LineLuA") {
			collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().IsCanRemoveQMember = true;
			collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().IsCanRemoveQLuRen = true;
			collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().isCanRemoveQHanMen = true;

			OutQMemberPosi = collidedObject.gameObject.transform.parent.parent.position;

			//1次都没访问肯定不行
			if (collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().DirNum > 0) {
				isCanOutQMember = true;
			}
		} else if (collidedObject.gameObject.tag == "LineLuB") {
			collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().IsCanRemoveQMember = true;
			collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().IsCanRemoveQLuRen = true;
			collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().isCanRemoveQHanMen = true;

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
			collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().IsCanRemoveQMember = false;
			collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().IsCanRemoveQLuRen = false;
			collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().isCanRemoveQHanMen = false;

			isCanOutQMember = false;
		}else if (collidedObject.gameObject.tag == "LineLuB") {
			collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().IsCanRemoveQMember = false;
			collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().IsCanRemoveQLuRen = false;
			collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().isCanRemoveQHanMen = false;

			isCanOutQMember = false;
		}
	}
}
