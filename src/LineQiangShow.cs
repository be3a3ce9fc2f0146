/*
 * Shows or hides entries under the grandparent's "Build" object, matched by this object's name, as
 * other colliders enter or leave its trigger. Objects tagged "QiangA" drive a pair named with
 * suffixes "0" and "1": "0" for a same-tag overlap, "1" for a different-tag one. Other tags drive
 * one entry named exactly as the object. Start, OnEnable and trigger exit all hide every entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class LineQiangShow : MonoBehaviour {
		void Start () {
		this.initShow ();
	}
		private void initShow(){
		if (gameObject.tag == "QiangA") {
			transform.parent.parent.Find ("Build").Find (name + "0").gameObject.SetActive (false);
			transform.parent.parent.Find ("Build").Find (name + "1").gameObject.SetActive (false);
		} else {
			transform.parent.parent.Find ("Build").Find (name).gameObject.SetActive (false);
		}
	}
	/// <summary>
	/// Repeats the Start reset so the entries are hidden again on every re-enable, not only the
	/// first.
	/// </summary>
	void OnEnable(){
		if (gameObject.tag == "QiangA") {
			transform.parent.parent.Find ("Build").Find (name + "0").gameObject.SetActive (false);
			transform.parent.parent.Find ("Build").Find (name + "1").gameObject.SetActive (false);
		} else {
			transform.parent.parent.Find ("Build").Find (name).gameObject.SetActive (false);
		}
	}
	void OnTriggerEnter2D (Collider2D collidedObject) {
		if (collidedObject.gameObject.tag != gameObject.tag) {
			if (gameObject.tag == "QiangA") {
				// A different-tag overlap shows "1" only when "0" is not already active, so an
				// earlier same-tag match is kept.
				if (!transform.parent.parent.Find ("Build").Find (name + "0").gameObject.activeSelf) {
					transform.parent.parent.Find ("Build").Find (name + "1").gameObject.SetActive (true);
					transform.parent.parent.Find ("Build").Find (name + "0").gameObject.SetActive (false);
				}
			} else {
				transform.parent.parent.Find ("Build").Find (name).gameObject.SetActive (false);
			}
		}
		if (collidedObject.gameObject.tag == gameObject.tag) {
			if (gameObject.tag == "QiangA") {
				// A same-tag overlap always shows "0" and hides "1", whatever was active before.
				transform.parent.parent.Find ("Build").Find (name + "0").gameObject.SetActive (true);
				transform.parent.parent.Find ("Build").Find (name + "1").gameObject.SetActive (false);
			} else {
				transform.parent.parent.Find ("Build").Find (name).gameObject.SetActive (true);
			}
		}
	}
	void OnTriggerExit2D (Collider2D collidedObject)
	{
		if (gameObject.tag == "QiangA") {
			transform.parent.parent.Find ("Build").Find (name + "0").gameObject.SetActive (false);
			transform.parent.parent.Find ("Build").Find (name + "1").gameObject.SetActive (false);
		} else {
			transform.parent.parent.Find ("Build").Find (name).gameObject.SetActive (false);
		}

	}

}
