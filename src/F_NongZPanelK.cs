/*
 * Lets the player rename one NongZ entry. Each time the panel is enabled, it reads two indices
 * from the second and third '|'-separated parts of Mainload.SceneID. It loads that entry's element
 * 6 into NongZName and into the input field, then scales the panel in with a tween. The random
 * button fills both from RandName. Confirming writes NongZName back to element 6, sets
 * Mainload.isKuaiToSceneInit and hides the panel. Unity runs OnEnable before Start, so on the
 * first opening the data is filled in before initShow sets the fixed labels.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class F_NongZPanelK : MonoBehaviour {
 //===定义变量

    private string NongZName;

    private int SceneIndex;
    private int NongZINdex;

 //===结束定义变量

    // Use this for initialization
    void Start () {
        this.transform.Find ("SureBT").GetComponent<Button> ().onClick.AddListener (delegate {
            this.SureBT ();
        });
        this.transform.Find ("RandBT").GetComponent<Button> ().onClick.AddListener (delegate {
            this.RandBT ();
        });

        this.transform.Find ("CloseBT").GetComponent<Button> ().onClick.AddListener (this.CloseBT);
        this.transform.Find ("Back").GetComponent<Button> ().onClick.AddListener (this.CloseBT);

        this.initShow ();

    }
    void OnEnable () {
        this.transform.localScale = new Vector3 (0, 0, 0);

        this.OnEnableData ();
        this.OnEnableShow ();
        this.transform.DOScale (1, 0.3f).SetEase (Ease.OutBack);
    }

    #region 初始显示
    private void initShow () {
        this.transform.Find ("TipA").GetComponent<Text> ().text = AllText.Text_UIA[638][Mainload.SetData[4]];
        this.transform.Find ("NameInPut").Find("Placeholder").GetComponent<Text> ().text = AllText.Text_UIA[639][Mainload.SetData[4]];
        this.transform.Find ("SureBT").Find("Text").GetComponent<Text> ().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    #endregion 初始显示

    #region 开启数据

    private void OnEnableData () {
        // For a SceneID such as "a|3|7" this gives SceneIndex 3 and NongZINdex 7; part 0 is never
        // read, and a SceneID with fewer than three parts makes the indexing throw.
        this.SceneIndex = System.Int32.Parse ((Mainload.SceneID.Split('|') [1]));
        this.NongZINdex = System.Int32.Parse ((Mainload.SceneID.Split('|') [2]));

        this.NongZName = Mainload.NongZ_now [this.SceneIndex] [this.NongZINdex][6];

    }

    private void OnEnableShow () {
        this.transform.Find ("NameInPut").GetComponent<InputField> ().text = this.NongZName;

    }

    #endregion 开启数据

    //获得input的输入
    public void GetName () {
        // Start adds no listener for this method, so typed text reaches NongZName only when this
        // is called from elsewhere; SureBT saves NongZName, not the field's current text.
        this.NongZName = this.transform.Find ("NameInPut").GetComponent<InputField> ().text;
    }

    //随机按钮
    private void RandBT () {

        this.NongZName = RandName.GetNongZName ();
        this.transform.Find ("NameInPut").GetComponent<InputField> ().text = this.NongZName;

    }

    //确定按钮
    private void SureBT () {
        // The literal string "null", a null reference and the empty string are all rejected; in
        // that case the panel stays open and a tip is queued.
        if (this.NongZName != "null" && this.NongZName != null && this.NongZName != "") {
            Mainload.NongZ_now [this.SceneIndex] [this.NongZINdex][6] = this.NongZName;

            Mainload.isKuaiToSceneInit = true;
            this.gameObject.SetActive (false);
        } else {
            Mainload.Tip_Show.Add (new List<string> () { "1", AllText.Text_TipShow[82][Mainload.SetData[4]] });
        }
    }

    //关闭按钮
    private void CloseBT () {
        this.gameObject.SetActive (false);
    }
}
