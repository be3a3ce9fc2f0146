using UnityEngine;

/// <summary>
/// This is an empty component and adds no behaviour to its object.
/// </summary>
public class DragBTC : MonoBehaviour {


	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{


	}
}
