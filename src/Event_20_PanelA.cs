using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public partial class Event_20_PanelA : MonoBehaviour {
    int ShijiaEventID = 0;
    string[] Member_ZhuDong = null;
    string[] Member_BeiDong = null;
    string Event_Data = null;
    string ShijiaName_ZhuDong;
    string MemberName_ZhuDong;
    int MemberIndex_ZhuDong = 0;
    int liHuiBigShowID = 0;
    string ShijiaName_BeiDong;
    string MemberName_BeiDong;
    int MemberIndex_BeiDong = 0;
    string Event_InfoA;
    string Event_InfoB;
    string EventState;

    List<string> HanMenData = null;

    string LiHuiID_CreatNow;
    GameObject PerLiHuiA;
	
    void Awake () {
        // The prefab is loaded once per instance here, before any OnEnable can use it.
        PerLiHuiA = (GameObject)Resources.Load ("PerLiHuiBig");
    }
	
	void Start () {
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
        transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectC);
    }

    /// <summary>
    /// Each enable resets the panel 500 units below its rest spot, loads data before drawing it,
    /// then slides up. Without the reset, a reopened panel would start at 0 and skip the slide.
    /// </summary>
    void OnEnable () {
        transform.localPosition = new Vector3 (0,-500, 0);
        OnEnableData ();
        OnEnableShow ();
        // OutBack with overshoot 1 lets the panel pass 0 slightly before settling, over 0.3
        // seconds.
        transform.DOLocalMoveY (0, 0.3f, false).SetEase (Ease.OutBack, 1);
    }
}
