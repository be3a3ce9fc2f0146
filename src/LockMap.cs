/*
 * On each enable, shows child "i" for every city i whose CityData_now[i][0][15] is "0", hiding the
 * rest, and shows child "-1" unless KingCityData_now[15] is "1".
 */
using UnityEngine;
using UnityEngine.UI;

public class LockMap : MonoBehaviour {
	
	void OnEnable () {
		OnEnbleShow ();
	}

	void OnEnbleShow () {
		for(int i =0;i<Mainload.CityData_now.Count;i++) {
			if(Mainload.CityData_now[i][0][15] == "0") {
				transform.Find ( i.ToString ()).gameObject.SetActive (true);
			} else {
				transform.Find ( i.ToString ()).gameObject.SetActive (false);
			}
		}
		if(Mainload.KingCityData_now[15] == "1") {
			transform.Find ("-1").gameObject.SetActive (false);
		} else {
			transform.Find ("-1").gameObject.SetActive (true);
		}
	}
}
