/*
 * Drives one preview cell that tints itself red or green and, while isZuDang holds, sets
 * Mainload.isNoBuild every frame. Start picks a mode from whether Mainload.BuildID_Creatselect is
 * in BuildIDCanDieJiaShang, and the trigger callbacks flip isZuDang by collider tag under that
 * mode.
 */
using UnityEngine;
using UnityEngine.UI;
public class DragBTB : MonoBehaviour
{//类 组件 拖拽按钮


	public bool isZuDang ;



	/// <summary>
	/// Mode 0 starts unblocked, and DiXingZuDang, B or D block it; mode 1 starts blocked, only
	/// DiXingZuDangB unblocks it, while C or D block.
	/// </summary>
	int ShowID;

	// Use this for initialization
	void Start () 
	{
		initData ();
		InitShow ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		updateCanBuild ();
	}


	void initData(){

		//字典用于放置可以重叠建设的对象数据。
		if (Mainload.BuildIDCanDieJiaShang.Contains (Mainload.BuildID_Creatselect)) {
			ShowID = 1;

		} else {
			ShowID = 0;
		}
	}
	void InitShow(){


		if (ShowID == 0) {

			isZuDang = false;
			GetComponent<Image> ().color = new Color (0, 1, 0, 0.2F);
		} else if (ShowID == 1) {
			isZuDang= true;
			GetComponent<Image> ().color = new Color (1, 0, 0, 0.2F);
		} 
	}

	/// <summary>
	/// Only sets isNoBuild to true; nothing in this class sets it back to false.
	/// </summary>
	void updateCanBuild(){
		if (isZuDang) {

			 

			Mainload.isNoBuild = true;
		}
	}


	void OnTriggerStay2D (Collider2D collidedObject)
	{   



		if (ShowID == 0) {
			
			if( collidedObject.gameObject.tag == "DiXingZuDang" || collidedObject.gameObject.tag == "DiXingZuDangB" || collidedObject.gameObject.tag == "DiXingZuDangD"){
				isZuDang = true;
				if (GetComponent<Image> ().color != new Color (1, 0, 0, 0.2F)) {
					GetComponent<Image> ().color = new Color (1, 0, 0, 0.2F);
				}
			}


		} else if (ShowID == 1) {
			if (collidedObject.gameObject.tag == "DiXingZuDangC" ||collidedObject.gameObject.tag == "DiXingZuDangD") {
				isZuDang = true;
				if (GetComponent<Image> ().color != new Color (1, 0, 0, 0.2F)) {
					GetComponent<Image> ().color = new Color (1, 0, 0, 0.2F);
				}
			} else if (collidedObject.gameObject.tag == "DiXingZuDangB") { 
				isZuDang = false;
				if (GetComponent<Image> ().color != new Color (0, 1, 0, 0.2F)) {
					GetComponent<Image> ().color = new Color (0, 1, 0, 0.2F);
				}
			}


		}

	}


	void OnTriggerExit2D (Collider2D collidedObject)
	{


		if (ShowID == 0) {

			if(collidedObject.gameObject.tag == "DiXingZuDang" || collidedObject.gameObject.tag == "DiXingZuDangB" || collidedObject.gameObject.tag == "DiXingZuDangD"){
				isZuDang=false;
				GetComponent<Image> ().color = new Color (0, 1, 0, 0.2F);
			}
		} else if (ShowID == 1) { 
			// In mode 1, leaving DiXingZuDangB blocks again; leaving C or D leaves the flag as it
			// is.
			if (collidedObject.gameObject.tag == "DiXingZuDangB" ) { 
				isZuDang = true;
				GetComponent<Image> ().color = new Color (1, 0, 0, 0.2F);
			} 
		}


	}
}
