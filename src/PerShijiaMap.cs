/*
 * Shows a clickable map marker for the family at ShijiaIndex in ShiJia_Now. Start wires the
 * button, sizes the labels for the SetData[4] column and fills them. A click records the family in
 * Mainload.ShijiaIndex_click and sets isShijiaPanelOpen; the marker opens nothing itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerShijiaMap : MonoBehaviour {

    public int ShijiaIndex;

	void Start () {
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);
        initSize();
        initShow();
	}


    private void initShow()
    {
        transform.Find("Name").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[104][Mainload.SetData[4]].Replace("@", Mainload.ShiJia_Now[ShijiaIndex][1]);
       // KingTip appears when field 9 is "1".
       if(Mainload.ShiJia_Now[ShijiaIndex][9]=="1"){
           transform.Find("KingTip").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[55][Mainload.SetData[4]];
           transform.Find("KingTip").gameObject.SetActive(true);
       }else{
           transform.Find("KingTip").gameObject.SetActive(false);
       }

       // This check runs last, so a family whose field 0 is not "0" is dimmed to 60% opacity and
       // loses KingTip even when field 9 is "1".
       if(Mainload.ShiJia_Now[ShijiaIndex][0]!="0"){
            transform.Find("Name").Find("Text").GetComponent<Text>().color=new Color(1,1,1,0.6f);
           transform.Find("KingTip").gameObject.SetActive(false);
       }
    }

    private void initSize()
    {
        if(Mainload.SetData[4]==0){
            transform.Find("Name").GetComponent<RectTransform>().sizeDelta=new Vector2(120,60);
             transform.Find("Name").Find("Text").GetComponent<Text>().fontSize=35;
             transform.Find("KingTip").GetComponent<RectTransform>().sizeDelta=new Vector2(140,45);
             transform.Find("KingTip").Find("Text").GetComponent<Text>().fontSize=30;
        }else{
            transform.Find("Name").GetComponent<RectTransform>().sizeDelta=new Vector2(180,50);
             transform.Find("Name").Find("Text").GetComponent<Text>().fontSize=30;
             transform.Find("KingTip").GetComponent<RectTransform>().sizeDelta=new Vector2(190,45);
             transform.Find("KingTip").Find("Text").GetComponent<Text>().fontSize=25;
        }
    }
	
    private void ClickBT()
    {
        // During a first game each click adds one to PreOrderIndex, even repeated clicks on the
        // same marker.
        if (Mainload.isFirstGame)
        {
            Mainload.PreOrderIndex++;
        }
        Mainload.ShijiaIndex_click = ShijiaIndex;
        Mainload.isShijiaPanelOpen = true;
    }
}
