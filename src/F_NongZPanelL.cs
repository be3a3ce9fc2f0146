/*
 * Splits a fixed number of NongHu among three groups, Z, Y and S, stored as "Z|Y|S" in element 24
 * of the clicked NongZ entry. Reducing a group moves one unit into the unassigned pool
 * NongHu_Kong, and adding a unit takes it back from the pool, so Z+Y+S+Kong always equals the
 * loaded total. FixedUpdate polls long-presses and throttles them through CD_Now. Confirming is
 * allowed only when the pool is empty. It then writes the new split back, adds each group's change
 * to Mainload.LastNonghuNum_Open and redraws the sibling PanelA.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class F_NongZPanelL : MonoBehaviour {
 //===定义变量
    private int NongHu_Z_Last;
    /// <summary>
    /// The _Last fields keep the split as it was loaded on enable, so SureBT can add only the
    /// difference to the running totals.
    /// </summary>
    private int NongHu_Y_Last;
    private int NongHu_S_Last;

    private int NongHu_Z;
    private int NongHu_Y;
    private int NongHu_S;
    /// <summary>
    /// Unassigned pool, reset to 0 on every enable, so units freed from a group exist only while
    /// the panel stays open.
    /// </summary>
    private int NongHu_Kong;

    private int FengdiIndex;
    private int NongZIndex;
    /// <summary>
    /// Tick counter for long-press repeat, shared by all six plus and minus buttons.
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
        // The indices come from the last clicked fengdi and dixing, not from SceneID.
        FengdiIndex = Mainload.FengdiIndex_click;
        NongZIndex = Mainload.DiXingIndex_click;
        NongHu_Kong = 0;

        // Element 24 must hold three '|'-separated integers; "5|2|1" gives Z=5, Y=2, S=1, and
        // Int32.Parse throws on anything else.
        NongHu_Z = System.Int32.Parse(Mainload.NongZ_now[FengdiIndex][NongZIndex][24].Split('|')[0]);
        NongHu_Y = System.Int32.Parse(Mainload.NongZ_now[FengdiIndex][NongZIndex][24].Split('|')[1]);
        NongHu_S = System.Int32.Parse(Mainload.NongZ_now[FengdiIndex][NongZIndex][24].Split('|')[2]);

        NongHu_Z_Last = NongHu_Z;
        NongHu_Y_Last = NongHu_Y;
        NongHu_S_Last = NongHu_S;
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
        // Only the first held button in this order acts on a given tick. With ButtonLongDownCD =
        // 5, after a firing CD_Now climbs from 0 to 5 over five skipped ticks and the sixth tick
        // fires again, so a hold repeats once every six FixedUpdates.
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
            // With no button held, the counter is parked at 10000, so the next press fires on its
            // first tick unless ButtonLongDownCD is larger than that.
            CD_Now = 10000;
        }
    }
    #endregion
    private void NongHuShow () {
        this.transform.Find ("ZhongZhi").GetComponent<Text> ().text = AllText.Text_UIA[206][Mainload.SetData[4]].Replace("@",NongHu_Z.ToString());
        this.transform.Find ("YangZhi").GetComponent<Text> ().text = AllText.Text_UIA[207][Mainload.SetData[4]].Replace("@",NongHu_Y.ToString());
        this.transform.Find ("ShouGong").GetComponent<Text> ().text = AllText.Text_UIA[208][Mainload.SetData[4]].Replace("@",NongHu_S.ToString());
        this.transform.Find ("TipA").GetComponent<Text> ().text = AllText.Text_UIA[1449][Mainload.SetData[4]].Replace("@",NongHu_Kong.ToString());
    }
    /// <summary>
    /// id 0, 1 and 2 select Z, Y and S; any other id does nothing. A group already at 0 cannot drop
    /// lower, and a tip is queued instead.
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
    /// Adding needs a unit in the pool, so a group can only grow by what the other groups gave up.
    /// </summary>
    private void AddBT (int id) {
        if (id == 0) {
            if (NongHu_Kong > 0) {
                NongHu_Z++;
                NongHu_Kong--;
                NongHuShow ();
            } else {
                Mainload.Tip_Show.Add (new List<string> () { "1", AllText.Text_TipShow[307][Mainload.SetData[4]] });
            }
        } else if (id == 1) {
            if (NongHu_Kong > 0) {
                NongHu_Y++;
                NongHu_Kong--;
                NongHuShow ();
            } else {
                Mainload.Tip_Show.Add (new List<string> () { "1", AllText.Text_TipShow[307][Mainload.SetData[4]] });
            }
        } else if (id == 2) {
            if (NongHu_Kong > 0) {
                NongHu_S++;
                NongHu_Kong--;
                NongHuShow ();
            } else {
                Mainload.Tip_Show.Add (new List<string> () { "1", AllText.Text_TipShow[307][Mainload.SetData[4]] });
            }
        }
    }
    private void SureBT () {
        // Example: loaded as 5|2|1, then two units moved from Z to Y, gives 3|4|1 with Kong 0;
        // LastNonghuNum_Open then changes by -2, +2 and 0.
        if (NongHu_Kong <= 0) {
            Mainload.LastNonghuNum_Open[0] += NongHu_Z - NongHu_Z_Last;
            Mainload.LastNonghuNum_Open[1] += NongHu_Y - NongHu_Y_Last;
            Mainload.LastNonghuNum_Open[2] += NongHu_S - NongHu_S_Last;
            Mainload.NongZ_now[FengdiIndex][NongZIndex][24] = this.NongHu_Z + "|" + this.NongHu_Y + "|" + this.NongHu_S;

            // PanelA is found as a sibling under the same parent and redrawn so that it shows the
            // new split.
            this.transform.parent.Find ("PanelA").GetComponent<F_NongZPanelA> ().NongHuShow ();
            this.gameObject.SetActive (false);
        } else {
            Mainload.Tip_Show.Add (new List<string> () { "1", AllText.Text_TipShow[308][Mainload.SetData[4]] });
        }
    }
    private void CloseBT () {
        this.gameObject.SetActive (false);
    }
}
