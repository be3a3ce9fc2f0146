/*
 * Timer that asks a random child OutQMemberPoint to spawn a member every 101 fixed steps, paused
 * by five panel flags. Unlike the town and HanMen timers, it keeps running while the work panel is
 * open.
 */
using UnityEngine;

public class OutQMember : MonoBehaviour {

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
		#region 有额外事件就暂时不刷新和面板冲突的Q人
		if (!Mainload.isMemberMeetPanelOpen && !Mainload.isQMemberNowQuPanelOpen && !Mainload.isMemberHanMenPanelOpen && !Mainload.isQMemberKingPanelOpen && !Mainload.isQMemberHuRenPanelOpen) {
			
			if (OutQMemberCD < OutQMemberCD_Max) {
				OutQMemberCD++;
			} else {
				OutQMemberCD = 0;

				int _RandNum = TrueRandom.GetRanom (_Transform.childCount);

				_Transform.GetChild (_RandNum).GetComponent<OutQMemberPoint> ().OutMember ();

			}
		}
		#endregion
	}

	void initData(){
		OutQMemberCD = TrueRandom.GetRanom (OutQMemberCD_Max);
	}
}
