/*
 * Same timer as the animal spawner but with a 100-step limit, so a random child OutQCityMemPoint
 * is asked to spawn every 101 fixed steps. It also pauses while Mainload.isWorkPanelOpen is set.
 */
using UnityEngine;

public class OutQCityMem: MonoBehaviour {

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

				_Transform.GetChild (_RandNum).GetComponent<OutQCityMemPoint> ().OutMember ();

			}
		}
		#endregion
	}

	void initData(){
		OutQMemberCD = TrueRandom.GetRanom (OutQMemberCD_Max);
	}
}
