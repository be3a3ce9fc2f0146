/*
 * Lists a fixed first entry named "-1", followed by one PerShijiaSheMian item for each
 * Mainload.ShiJia_Now index. The list is rebuilt every time the panel is enabled, and CloseBT
 * returns to the parent's PanelE.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class Act_Member_HD_BF : MonoBehaviour {
	private GameObject PerShijiaBTA;
	void Awake(){
		PerShijiaBTA=Resources.Load("PerShijiaSheMian") as GameObject;
	}
	void Start(){
		transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
		InitShow();
	}
	void OnEnable(){
		OnEnableShow();
	}
	void InitShow(){
		transform.Find("TipA").GetComponent<Text>().text=AllText.Text_UIA[(1530)][Mainload.SetData[4]];
	}
	void OnEnableShow(){
		//清除已有的
		for(int i=0;i<transform.Find("AllShijia").Find("Viewport").Find("Content").childCount;i++){
			Destroy(transform.Find("AllShijia").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		// keyIndex counts rows including the "-1" entry. For example, 4 ShiJia_Now rows give 5
		// items at y=-30, -90 through -270, and a content height of 50+60*5=350.
		int keyIndex=0;
		GameObject newItemA=Instantiate(PerShijiaBTA) as GameObject;
		newItemA.name="-1";
		newItemA.transform.SetParent(transform.Find("AllShijia").Find("Viewport").Find("Content"));
		newItemA.transform.localScale=new Vector3(1,1,1);
		newItemA.transform.localPosition=new Vector3(0,-30+-60*keyIndex,0);
		keyIndex+=1;
		for(int i=0;i<Mainload.ShiJia_Now.Count;i++){
			GameObject newItemB=Instantiate(PerShijiaBTA) as GameObject;
			// Each item's name is its ShiJia_Now index as a string.
			newItemB.name=i.ToString();
			newItemB.transform.SetParent(transform.Find("AllShijia").Find("Viewport").Find("Content"));
			newItemB.transform.localScale=new Vector3(1,1,1);
			newItemB.transform.localPosition=new Vector3(0,-30+-60*keyIndex,0);
			keyIndex+=1;
		}
		transform.Find("AllShijia").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,50+60*keyIndex);
	}
	void CloseBT(){
		transform.parent.Find("PanelE").gameObject.SetActive(true);
		gameObject.SetActive(false);
	}
}
