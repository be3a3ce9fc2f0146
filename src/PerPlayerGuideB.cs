/*
 * Shows exactly one guide child, picked by the first FamilyData field and by whether SetData[4] is
 * nonzero.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class PerPlayerGuideB : MonoBehaviour {
	// Use this for initialization
	void Start () {
        InitShow();
	}
	void InitShow()
    {
		for (int i = 0; i < transform.childCount; i++) 
		{
			transform.GetChild(i).gameObject.SetActive(false);
		}
		string hegoku = "0";
		if (Mainload.SetData[4]!= 0)
		{
			hegoku = "1";
		}
		// For example, FamilyData[0] beginning "3|" with SetData[4] equal to 2 activates the child
		// named "3_1".
		transform.Find(Mainload.FamilyData[0].Split('|')[0] + "_" + hegoku).gameObject.SetActive(true);
	}
}
