/*
 * Shows the same-named child of the grandparent's "Build" object while a collider with this
 * object's tag stays in the trigger, and hides it for other tags or on exit.
 */
using UnityEngine;
using UnityEngine.UI;

public class LineGQiangShow : MonoBehaviour {
	void Start () {
		this.initShow ();
	}
	private void initShow(){
		// Starts hidden until a trigger event reports a matching tag.
		transform.parent.parent.Find ("Build").Find (name).gameObject.SetActive (false);
	}
	void OnTriggerStay2D (Collider2D collidedObject) {
		if (collidedObject.gameObject.tag != gameObject.tag) {
			transform.parent.parent.Find ("Build").Find (name).gameObject.SetActive (false);
		}
		if (collidedObject.gameObject.tag == gameObject.tag) {
			transform.parent.parent.Find ("Build").Find (name).gameObject.SetActive (true);
		}	
	}       
	void OnTriggerExit2D (Collider2D collidedObject)
	{
		transform.parent.parent.Find ("Build").Find (name).gameObject.SetActive (false);
	}
}   
