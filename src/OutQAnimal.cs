/*
 * Now and then asks a random child spawn point to try to place a farm animal, pausing while any of
 * five panel flags in Mainload is set.
 */
using UnityEngine;

public class OutQAnimal : MonoBehaviour {

	//出现Q角色的时间
	int OutQMemberCD;
	int OutQMemberCD_Max=120;

	Transform _Transform;

	void Start () {

		initData ();

	}

	void FixedUpdate(){
		if (!Mainload.isMemberMeetPanelOpen&&!Mainload.isQMemberNowQuPanelOpen&&!Mainload.isMemberHanMenPanelOpen&&!Mainload.isQMemberKingPanelOpen&&!Mainload.isQMemberHuRenPanelOpen) {
			// The counter climbs to 120 and fires on the step where it equals 120, so a spawn
			// attempt comes every 121 fixed steps.
			if (OutQMemberCD < OutQMemberCD_Max) {
				OutQMemberCD++;
			} else {
				OutQMemberCD = 0;

				int _RandNum=TrueRandom.GetRanom(_Transform.childCount);

				_Transform.GetChild(_RandNum).GetComponent<OutQAnimalPoint>().OutMember();

			}
		}
	}

	void initData(){
		_Transform = transform;

		// The random starting count staggers the first attempt.
		OutQMemberCD = TrueRandom.GetRanom (OutQMemberCD_Max);
	}
}
