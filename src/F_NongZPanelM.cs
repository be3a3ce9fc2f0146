/*
 * Splits a fixed number of units among three groups, Z, Y and S, stored as "Z|Y|S" in element 26
 * of the clicked NongZ entry. Reducing one group moves a unit into the pool NongHu_Kong, and
 * adding draws it back, which keeps the sum fixed. Each unit is shown on screen as 10, so a stored
 * 3 reads as 30. Long-presses repeat through a FixedUpdate throttle on CD_Now. Confirming needs an
 * empty pool and only rewrites element 26; no starting values are kept, no running totals change
 * and no other panel is redrawn.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class F_NongZPanelM : MonoBehaviour {
 //===定义变量
    private int NongHu_Z;
    private int NongHu_Y;
    private int NongHu_S;
    /// <summary>
    /// Pool of units taken from the three groups; it starts at 0 each time the panel opens.
    /// </summary>
    private int NongHu_Kong;

    private int FengdiIndex;
    private int NongZIndex;
    /// <summary>
    /// Tick counter shared by all six long-press buttons.
    /// </summary>
    private int CD_Now;

 //===结束定义变量

    // Use this for initialization
    void Start () {
        this.transform.Find ("SureBT").GetComponent<Button> ().onClick.AddListener (this.SureBT);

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
        this.transform.Find ("SureBT").Find("Text").GetComponent<Text> ().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    #endregion 初始显示

    #region 开启数据
    private void OnEnableData () {
        FengdiIndex = Mainload.FengdiIndex_click;
        NongZIndex = Mainload.DiXingIndex_click;

        // Element 26 must be three '|'-separated integers, for example "4|1|0"; a missing part or
        // a non-number makes the parse throw.
        NongHu_Z = System.Int32.Parse(Mainload.NongZ_now[FengdiIndex][NongZIndex][26].Split('|')[0]);
        NongHu_Y = System.Int32.Parse(Mainload.NongZ_now[FengdiIndex][NongZIndex][26].Split('|')[1]);
        NongHu_S = System.Int32.Parse(Mainload.NongZ_now[FengdiIndex][NongZIndex][26].Split('|')[2]);
        NongHu_Kong = 0;
    }

    private void OnEnableShow () {
        NongHuShow();
    }
    #endregion 开启数据

    void FixedUpdate () {
        this.AddRemoveBT ();

    }
    #region 当前耕历类型选择面板
    //加减按钮的处理
    private void AddRemoveBT () {
        // The buttons are checked in a fixed order and only the first held one acts. After a
        // firing, CD_Now restarts at 0 and must reach ButtonLongDownCD before the next one, so
        // with a value of 3 a hold fires on every fourth tick.
        if (this.transform.Find ("Reduce_Z").GetComponent<ButtonLongDown> ().isDownLong) {

            if (CD_Now < Mainload.ButtonLongDownCD) {
                CD_Now++;
                return;
            } else {
                CD_Now = 0;
            }
            this.ReduceBT (0);
        } else if (this.transform.Find ("Add_Z").GetComponent<ButtonLongDown> ().isDownLong) {

            if (CD_Now < Mainload.ButtonLongDownCD) {
                CD_Now++;
                return;
            } else {
                CD_Now = 0;
            }
            this.AddBT (0);
        } else if (this.transform.Find ("Reduce_Y").GetComponent<ButtonLongDown> ().isDownLong) {

            if (CD_Now < Mainload.ButtonLongDownCD) {
                CD_Now++;
                return;
            } else {
                CD_Now = 0;
            }
            this.ReduceBT (1);
        } else if (this.transform.Find ("Add_Y").GetComponent<ButtonLongDown> ().isDownLong) {

            if (CD_Now < Mainload.ButtonLongDownCD) {
                CD_Now++;
                return;
            } else {
                CD_Now = 0;
            }
            this.AddBT (1);
        } else if (this.transform.Find ("Reduce_S").GetComponent<ButtonLongDown> ().isDownLong) {

            if (CD_Now < Mainload.ButtonLongDownCD) {
                CD_Now++;
                return;
            } else {
                CD_Now = 0;
            }
            this.ReduceBT (2);
        } else if (this.transform.Find ("Add_S").GetComponent<ButtonLongDown> ().isDownLong) {

            if (CD_Now < Mainload.ButtonLongDownCD) {
                CD_Now++;
                return;
            } else {
                CD_Now = 0;
            }
            this.AddBT (2);
        } else {
            // Parking the counter high makes a fresh press act on its first tick instead of
            // waiting out the delay, as long as ButtonLongDownCD is below 10000.
            CD_Now = 10000;
        }
    }
    #endregion
    private void NongHuShow () {
        // The factor of 10 is applied only for display; the stored counts and the pool arithmetic
        // stay in single units.
        this.transform.Find ("ZhongZhi").GetComponent<Text> ().text = AllText.Text_UIA[1718][Mainload.SetData[4]].Replace("@",(NongHu_Z*10).ToString());
        this.transform.Find ("YangZhi").GetComponent<Text> ().text = AllText.Text_UIA[1719][Mainload.SetData[4]].Replace("@",(NongHu_Y*10).ToString());
        this.transform.Find ("ShouGong").GetComponent<Text> ().text = AllText.Text_UIA[1720][Mainload.SetData[4]].Replace("@",(NongHu_S*10).ToString());
        this.transform.Find ("TipA").GetComponent<Text> ().text = AllText.Text_UIA[1717][Mainload.SetData[4]].Replace("@",(NongHu_Kong*10).ToString());
    }
    /// <summary>
    /// id 0 to 2 map to Z, Y and S. A unit leaves a group only when the group has one, so counts
    /// never go negative; otherwise a tip is queued.
    /// </summary>
    private void ReduceBT (int id) {
        if (id == 0) {
            if (NongHu_Z > 0) {
                NongHu_Z--;
                NongHu_Kong++;
                NongHuShow ();
            } else {
                Mainload.Tip_Show.Add (new List<string> () { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
            }
        } else if (id == 1) {
            if (NongHu_Y > 0) {
                NongHu_Y--;
                NongHu_Kong++;
                NongHuShow ();
            } else {
                Mainload.Tip_Show.Add (new List<string> () { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
            }
        } else if (id == 2) {
            if (NongHu_S > 0) {
                NongHu_S--;
                NongHu_Kong++;
                NongHuShow ();
            } else {
                Mainload.Tip_Show.Add (new List<string> () { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
            }
        }
    }
    /// <summary>
    /// A group grows only by taking from the pool, so no group can exceed the total loaded on
    /// enable.
    /// </summary>
    private void AddBT (int id) {
        if (id == 0) {
            if (NongHu_Kong > 0) {
                NongHu_Z++;
                NongHu_Kong--;
                NongHuShow ();
            } else {
                Mainload.Tip_Show.Add (new List<string> () { "1", AllText.Text_TipShow[381][Mainload.SetData[4]] });
            }
        } else if (id == 1) {
            if (NongHu_Kong > 0) {
                NongHu_Y++;
                NongHu_Kong--;
                NongHuShow ();
            } else {
                Mainload.Tip_Show.Add (new List<string> () { "1", AllText.Text_TipShow[381][Mainload.SetData[4]] });
            }
        } else if (id == 2) {
            if (NongHu_Kong > 0) {
                NongHu_S++;
                NongHu_Kong--;
                NongHuShow ();
            } else {
                Mainload.Tip_Show.Add (new List<string> () { "1", AllText.Text_TipShow[381][Mainload.SetData[4]] });
            }
        }
    }
    private void SureBT () {
        // Example: loaded as "4|1|0", then two units moved from Z to S, gives "2|1|2" with Kong 0,
        // which is saved; any unit left in the pool blocks saving and queues a tip.
        if (NongHu_Kong <= 0) {
            Mainload.NongZ_now[FengdiIndex][NongZIndex][26] = this.NongHu_Z + "|" + this.NongHu_Y + "|" + this.NongHu_S;

            this.gameObject.SetActive (false);
        } else {
            Mainload.Tip_Show.Add (new List<string> () { "1", AllText.Text_TipShow[380][Mainload.SetData[4]] });
        }
    }
    private void CloseBT () {
        this.gameObject.SetActive (false);
    }
}
