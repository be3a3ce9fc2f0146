/*
 * Identical timing to the town spawner: a 100-step limit that fires every 101 fixed steps at a
 * random child OutQHanMenMemPoint, paused by the same six panel flags.
 */
using UnityEngine;

public class OutQHanMenMem: MonoBehaviour {

	//出现Q角色的时间
	int OutQMemberCD;
	int OutQMemberCD_Max=100;

	Transform _Transform;
	void Awake(){
		_Transform = transform;
	}
	void Start () {

		initData ();

	}

	void FixedUpdate(){
		#region 在别的面板不刷新q人
		if (!Mainload.isMemberMeetPanelOpen && !Mainload.isQMemberNowQuPanelOpen && !Mainload.isMemberHanMenPanelOpen && !Mainload.isQMemberKingPanelOpen && !Mainload.isQMemberHuRenPanelOpen && !Mainload.isWorkPanelOpen) {
			if (OutQMemberCD < OutQMemberCD_Max) {
				OutQMemberCD++;
			} else {
				OutQMemberCD = 0;

				int _RandNum = TrueRandom.GetRanom (_Transform.childCount);

				_Transform.GetChild (_RandNum).GetComponent<OutQHanMenMemPoint> ().OutMember ();

			}
		}
		#endregion
	}

	void initData(){
		// The random starting count staggers the first spawn attempt.
		OutQMemberCD = TrueRandom.GetRanom (OutQMemberCD_Max);
	}
}
