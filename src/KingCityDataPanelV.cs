/*
 * Shows an info panel with five option buttons and a close button. Labels come from the text
 * tables at the language index Mainload.SetData[4]. Each option checks a gate on one slot of
 * Mainload.Guan_JingCheng[0] and on Mainload.FamilyData[9]. If the gate blocks, the option queues
 * a tip in Mainload.Tip_Show. If it passes, the option opens a sibling panel (A/B open PanelW, C/D
 * open PanelX, E opens PanelZ) and hides this one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
//酒馆查看王城面板说明界面
public class KingCityDataPanelV : MonoBehaviour {
    //初始化
    void Start () {
        // Children are found by name, so renaming one in the scene makes GetComponent throw here.
        // Start runs once per component lifetime, so reopening the panel does not add the
        // listeners again.
        Button closebutton = transform.Find ("CloseBT").GetComponent <Button> ();
        closebutton.onClick.AddListener (CloseBT);
        Button selectwei = transform.Find ("SelectA").GetComponent <Button> ();
        selectwei.onClick.AddListener (SelectABT);
        Button selectluo = transform.Find ("SelectB").GetComponent <Button> ();
        selectluo.onClick.AddListener (SelectBBT);
        Button selecttao = transform.Find ("SelectC").GetComponent <Button> ();
        selecttao.onClick.AddListener (SelectCBT);
        Button selectshi = transform.Find ("SelectD").GetComponent <Button> ();
        selectshi.onClick.AddListener (SelectDBT);
        Button selectfu = transform.Find ("SelectE").GetComponent <Button> ();
        selectfu.onClick.AddListener (SelectEBT);
        InitShow ();
    }
    
    void InitShow () {
        // SetData[4] picks the column in each text row. The rows used for the buttons are not in
        // order: 1682, 1683, 1681, 1688, 1680.
        transform.Find ("TipA").GetComponent <Text> ().text = AllText.Text_UIA [1678] [Mainload.SetData [4]];
        transform.Find ("SelectA").Find ("Text").GetComponent <Text> ().text = AllText.Text_UIA [1682] [Mainload.SetData [4]];
        transform.Find ("SelectB").Find ("Text").GetComponent <Text> ().text = AllText.Text_UIA [1683] [Mainload.SetData [4]];
        transform.Find ("SelectC").Find ("Text").GetComponent <Text> ().text = AllText.Text_UIA [1681] [Mainload.SetData [4]];
        transform.Find ("SelectD").Find ("Text").GetComponent <Text> ().text = AllText.Text_UIA [1688] [Mainload.SetData [4]];
        transform.Find ("SelectE").Find ("Text").GetComponent <Text> ().text = AllText.Text_UIA [1680] [Mainload.SetData [4]];
    }
    
    void SelectABT () {

        // Blocks when slot 6's first '|' field is not "-1" and FamilyData[9] is not "1". For
        // example, "3|x" with FamilyData[9] "0" shows the tip and keeps this panel open.
        if (Mainload.Guan_JingCheng [0] [6].Split ('|') [0] != "-1" && Mainload.FamilyData [9] != "1") {
            // A tip entry is the string "1" followed by the localized message.
            Mainload.Tip_Show.Add (new List<string> {
                "1",
                AllText.Text_TipShow [372] [Mainload.SetData [4]],
            });
            return;
        }
        // ShowID is assigned before PanelW is activated, then this panel hides, so only one of the
        // two stays visible.
        transform.parent.Find ("PanelW").GetComponent <KingCityDataPanelW> ().ShowID = 0;
        transform.parent.Find ("PanelW").gameObject.SetActive (true);
        gameObject.SetActive (false);
    }
    
    void SelectBBT () {

        if (Mainload.Guan_JingCheng [0] [6].Split ('|') [0] != "-1" && Mainload.FamilyData [9] != "1") {
            Mainload.Tip_Show.Add (new List<string> {
                "1",
                AllText.Text_TipShow [372] [Mainload.SetData [4]],
            });
            return;
        }
        transform.parent.Find ("PanelW").GetComponent <KingCityDataPanelW> ().ShowID = 1;
        transform.parent.Find ("PanelW").gameObject.SetActive (true);
        gameObject.SetActive (false);
    }
    
    void SelectCBT () {

        // C gates on slot 1 and D on slot 4, using their own tip rows 373 and 374.
        if (Mainload.Guan_JingCheng [0] [1].Split ('|') [0] != "-1" && Mainload.FamilyData [9] != "1") {
            Mainload.Tip_Show.Add (new List<string> {
                "1",
                AllText.Text_TipShow [373] [Mainload.SetData [4]],
            });
            return;
        }
        transform.parent.Find ("PanelX").GetComponent <KingCityDataPanelX> ().ShowID = 0;
        transform.parent.Find ("PanelX").gameObject.SetActive (true);
        gameObject.SetActive (false);
    }
    
    void SelectDBT () {

        if (Mainload.Guan_JingCheng [0] [4].Split ('|') [0] != "-1" && Mainload.FamilyData [9] != "1") {
            Mainload.Tip_Show.Add (new List<string> {
                "1",
                AllText.Text_TipShow [374] [Mainload.SetData [4]],
            });
            return;
        }
        transform.parent.Find ("PanelX").GetComponent <KingCityDataPanelX> ().ShowID = 1;
        transform.parent.Find ("PanelX").gameObject.SetActive (true);
        gameObject.SetActive (false);
    }
    
    void SelectEBT () {

        // The test is written the other way round: by De Morgan it is the allow case of the same
        // gate, on slot 3. PanelZ gets no ShowID.
        if (Mainload.Guan_JingCheng [0] [3].Split ('|') [0] == "-1" || Mainload.FamilyData [9] == "1") {
            transform.parent.Find ("PanelZ").gameObject.SetActive (true);
            gameObject.SetActive (false);
            return;
        }
        Mainload.Tip_Show.Add (new List<string> {
            "1",
            AllText.Text_TipShow [375] [Mainload.SetData [4]],
        });
    }
    
    void CloseBT () {
        // Only hides the panel, and the listeners stay attached.
        gameObject.SetActive (false);
    }
}
