/*
 * Spawn point for members listed in Mainload.Member_now and Mainload.Member_qu. Start caches the
 * QNPC container and the buildShiliID of the PerBuildShow two levels up. Trigger enter and exit on
 * road pieces toggle the LuRange IsCanRemoveQMember flag and whether spawning is allowed.
 * OutMember picks a random member and spawns it only if a matching entry is still in
 * Mainload.MemQShiJiaCanShow_Now, then removes that entry.
 */
using System;
using UnityEngine;

public class OutQMemberPoint : MonoBehaviour {

	//是否可以出现人物（触碰绿植或者鹿墙围栏）
	bool isCanOutQMember;
	string buildShiliID;

	//出现点位置
	Vector3 OutQMemberPosi;

	Transform _QNPC_T;
	void Awake(){
		AwakeData ();
	}
	void Start () {

		initData ();

	}

	void AwakeData(){
		isCanOutQMember = false;
	}
	//获得数据
	void initData(){
		_QNPC_T = transform.parent.parent.parent.parent.parent.Find ("QNPC");

		buildShiliID = transform.parent.parent.GetComponent<PerBuildShow> ().buildShiliID;
	}

	//出现人物
	public void OutMember(){

		//触碰绿植或者鹿墙围栏且身边人物数量小于最大数
		if (isCanOutQMember) {
			if (Mainload.PLNQCanShowNow > 0) {
				//随机宗族成员或者其他族群成员
				//挑选己方建筑归属家族的成员
				if (TrueRandom.GetRanom (2) == 0 && Mainload.Member_now.Count > 0) {

						// A coin flip chooses Member_now. If the flip fails or Member_now is
						// empty, Member_qu is tried instead.
						int _Rand = TrueRandom.GetRanom (Mainload.Member_now.Count);
						
						// Entries match when their first '|' field equals the member's column 0.
						// If none matches, nothing spawns and no budget is spent.
						for (int i = 0; i < Mainload.MemQShiJiaCanShow_Now.Count; i++) {
							if (Mainload.MemQShiJiaCanShow_Now [i].Split (new char[]{ '|' }) [0] == Mainload.Member_now [_Rand][0]) {

								//青年以上几率显示青年资源,和当前分界有关
								string _type="0";
								// Column 6 at or above Mainload.OldFenjie[1] picks the "_1"
								// resources. For example, with a threshold of 16, a value of 20
								// gives "1" and 12 gives "0".
								if (int.Parse (Mainload.Member_now [_Rand] [6]) >= Mainload.OldFenjie [1]) {
									_type="1";
								}

							// The path is "MemQ/Shijia/" + field 4 of column 4 + "_" + type + "/"
							// + field 1 of column 1.
							string _MemQ = "MemQ/Shijia/" + Mainload.Member_now [_Rand] [4].Split (new char[]{ '|' }) [4] + "_" + _type + "/" + Mainload.Member_now [_Rand] [1].Split (new char[]{ '|' }) [1];
							//族群特效存在 且几率在族群里
							if (Mainload.Member_now [_Rand] [12].Split (new char[]{ '|' }) [0].Split (new char[]{ '@' }) [0] == "5") {
								// When the first '|' part of column 12 has "5" before its '@', the
								// path becomes "MemQ/Shijia/G_" + the same column 4 field + "/" +
								// the part after '@'.
								_MemQ= "MemQ/Shijia/G_" + Mainload.Member_now [_Rand] [4].Split (new char[]{ '|' }) [4] + "/" + Mainload.Member_now [_Rand] [12].Split (new char[]{ '|' }) [0].Split (new char[]{ '@' }) [1];
							}

								GameObject _Add = Instantiate (Resources.Load (_MemQ)) as GameObject;
								_Add.transform.GetComponent<PerQMember> ().ShowID = 0;
								_Add.transform.GetComponent<PerQMember> ().MemberData = Mainload.MemQShiJiaCanShow_Now [i];
								_Add.transform.SetParent (_QNPC_T);

								_Add.transform.position = OutQMemberPosi;

								// Removing the match and then breaking keeps index i valid and
								// takes the spawned member out of the pool.
								Mainload.MemQShiJiaCanShow_Now.RemoveAt (i);

							Mainload.PLNQCanShowNow--;
								
								break;

							}
						}
				} else {//非本地家族

					//挑选其他家族的成员
					if (Mainload.Member_qu.Count > 0) {
						int _Rand = TrueRandom.GetRanom (Mainload.Member_qu.Count);

						for (int i = 0; i < Mainload.MemQShiJiaCanShow_Now.Count; i++) {
							if (Mainload.MemQShiJiaCanShow_Now [i].Split (new char[]{ '|' }) [0] == Mainload.Member_qu [_Rand][0]) {

									string _type="0";
									// Member_qu uses different columns: 5 for the threshold test,
									// and 2 and 1 for the path. It has no G_ variant.
									if (int.Parse (Mainload.Member_qu [_Rand] [5]) >= Mainload.OldFenjie [1]) {
									_type="1";
									}

								GameObject _Add = Instantiate (Resources.Load ("MemQ/Shijia/" + Mainload.Member_qu [_Rand] [2].Split (new char[]{ '|' }) [4] + "_" + _type + "/" + Mainload.Member_qu [_Rand] [1].Split (new char[]{ '|' }) [1])) as GameObject;
								_Add.transform.GetComponent<PerQMember> ().ShowID = 0;
								_Add.transform.GetComponent<PerQMember> ().MemberData = Mainload.MemQShiJiaCanShow_Now [i];
									_Add.transform.SetParent (_QNPC_T);

									_Add.transform.position = OutQMemberPosi;

								Mainload.MemQShiJiaCanShow_Now.RemoveAt (i);

								Mainload.PLNQCanShowNow--;

									break;

							}
						}
					}
				}
				}

		}
	}
	void OnTriggerEnter2D(Collider2D collidedObject)
	{
		if (collidedObject.gameObject.tag == "LineLuA") {
			collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().IsCanRemoveQMember = true;

			OutQMemberPosi = collidedObject.gameObject.transform.parent.parent.position;

			//1次都没访问肯定不行
			if (collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().DirNum > 0) {
				isCanOutQMember = true;
			}
		}else if (collidedObject.gameObject.tag == "LineLuB") {
			collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().IsCanRemoveQMember = true;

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

			isCanOutQMember = false;
		}else if (collidedObject.gameObject.tag == "LineLuB") {
			collidedObject.gameObject.transform.parent.parent.Find ("RangeColliderA").GetComponent<LuRange> ().IsCanRemoveQMember = false;

			isCanOutQMember = false;
		}
	}
}
