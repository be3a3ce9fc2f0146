/*
 * Drives a menu of action buttons, SelectA0 to SelectA26, for one member stored in
 * Mainload.Member_other or Mainload.Member_Other_qu. The parent Act_MemberOtherOrQu panel picks
 * that member. Each time the object is enabled, OnEnableData copies Show_ID and the two indices
 * from the parent. For Show_ID 0 or 1 it also reads a Tili_BaiFang number and a Skill_Baifang code
 * for the member selected in the grandparent's PanelA. OnEnableShow then sets which buttons are
 * interactable from fields of the member's record. A click goes through SelectBT, which either
 * loads the grandparent's ActShowPanelA and closes this menu chain, opens a sibling panel with the
 * clicked id stored on the parent, or pushes a two-string tip onto Mainload.Tip_Show.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Sits on a child of an object carrying Act_MemberOtherOrQu. That parent must hold sibling panels
/// PanelA, PanelB, PanelC, PanelF and PanelG. The grandparent must hold PanelA with ShiJiaPanelA
/// and ActShowPanelA with ActShowPanelA. This object needs a CloseBT child, a TipA Text and the
/// SelectA buttons, each with a Text child. transform.Find returns null for a missing child, so
/// renaming any of these makes the GetComponent call that follows throw a NullReferenceException.
/// </summary>
public class Act_MemberOtherOrQuA : MonoBehaviour {
    /// <summary>
    /// Copy of the parent's Show_ID, refreshed on every enable. In OnEnableShow, 0 reads
    /// Member_other in three tiers, 1 reads Member_Other_qu, and 2 and 3 share one layout; any
    /// other value assigns nothing. In SelectBT, only 0 and 1 run the Tili_BaiFang checks and send
    /// ActShowPanelA a ShowID.
    /// </summary>
    private int Show_ID;
    /// <summary>
    /// Outer index into Mainload.Member_other and Mainload.Member_Other_qu, copied from the
    /// parent's ShijiaIndexA. SelectBT passes it unchanged to ActShowPanelA.ShijiaIndexA, and
    /// OnEnableShow passes it to FormulaData.isCanNaQie.
    /// </summary>
    private int shijiaIndexA;
    /// <summary>
    /// Row index inside the list chosen by shijiaIndexA, copied from the parent's MemberIndexA.
    /// SelectBT forwards it as ActShowPanelA.MemberIndexA.
    /// </summary>
    private int MemberIndexA;
    /// <summary>
    /// Number read from the PanelA member's record: field 30 for Member_now or field 20 for
    /// Member_qu. SelectBT compares it with Mainload.TiliCost[Mainload.TiliCostIndex] before most
    /// actions. It is reset to 0 on each enable, so it stays 0 when Show_ID is not 0 or 1, or when
    /// MemberClass_Baifang is neither 0 nor 1.
    /// </summary>
    private int Tili_BaiFang;
    /// <summary>
    /// Element 6 of the '|'-split field of the PanelA member: field 4 for Member_now, field 2 for
    /// Member_qu. A9 requires it to be "5" and A23 requires "1". OnEnableData does not reset it, so
    /// a MemberClass_Baifang other than 0 or 1 leaves the value from an earlier enable in place.
    /// </summary>
    private string Skill_Baifang;
    /// <summary>
    /// Runs once, after the first OnEnable, because Unity calls OnEnable before Start on an
    /// object's first activation. Listeners are added here and not in OnEnable, since adding them
    /// on every enable would stack a further copy of each handler per activation, and one click
    /// would then run SelectBT several times.
    /// </summary>
    private void Start () {
        // CloseBT goes to closeBT, which hides the whole parent and not just this menu.
        transform.Find ("CloseBT").GetComponent<Button> ().onClick.AddListener (closeBT);

        // Each lambda captures its own string literal, so a click hands that button's id, for
        // example "A0", to SelectBT, which matches it by string equality. The literal must match a
        // branch in SelectBT; an id that no branch tests makes the click do nothing.
        transform.Find ("SelectA0").GetComponent<Button> ().onClick.AddListener (() => {
            SelectBT ("A0");
        });
        transform.Find ("SelectA1").GetComponent<Button> ().onClick.AddListener (() => {
            SelectBT ("A1");
        });
        transform.Find ("SelectA2").GetComponent<Button> ().onClick.AddListener (() => {
            SelectBT ("A2");
        });
        transform.Find ("SelectA3").GetComponent<Button> ().onClick.AddListener (() => {
            SelectBT ("A3");
        });
        transform.Find ("SelectA4").GetComponent<Button> ().onClick.AddListener (() => {
            SelectBT ("A4");
        });
        transform.Find ("SelectA5").GetComponent<Button> ().onClick.AddListener (() => {
            SelectBT ("A5");
        });
        transform.Find ("SelectA6").GetComponent<Button> ().onClick.AddListener (() => {
            SelectBT ("A6");
        });
        transform.Find ("SelectA7").GetComponent<Button> ().onClick.AddListener (() => {
            SelectBT ("A7");
        });
        transform.Find ("SelectA8").GetComponent<Button> ().onClick.AddListener (() => {
            SelectBT ("A8");
        });
        transform.Find ("SelectA9").GetComponent<Button> ().onClick.AddListener (() => {
            SelectBT ("A9");
        });
        transform.Find ("SelectA10").GetComponent<Button> ().onClick.AddListener (() => {
            SelectBT ("A10");
        });
        transform.Find ("SelectA11").GetComponent<Button> ().onClick.AddListener (() => {
            SelectBT ("A11");
        });
        transform.Find ("SelectA12").GetComponent<Button> ().onClick.AddListener (() => {
            SelectBT ("A12");
        });
        // Adding an action button takes four edits: wire it here, label it in initShow, set its
        // interactable state in each OnEnableShow branch, and add a branch to SelectBT.
        transform.Find ("SelectA14").GetComponent<Button> ().onClick.AddListener (() => {
            SelectBT ("A14");
        });
        transform.Find ("SelectA15").GetComponent<Button> ().onClick.AddListener (() => {
            SelectBT ("A15");
        });
        transform.Find ("SelectA20").GetComponent<Button> ().onClick.AddListener (() => {
            SelectBT ("A20");
        });
        transform.Find ("SelectA21").GetComponent<Button> ().onClick.AddListener (() => {
            SelectBT ("A21");
        });
        transform.Find ("SelectA22").GetComponent<Button> ().onClick.AddListener (() => {
            SelectBT ("A22");
        });
        transform.Find ("SelectA23").GetComponent<Button> ().onClick.AddListener (() => {
            SelectBT ("A23");
        });
        transform.Find ("SelectA24").GetComponent<Button> ().onClick.AddListener (() => {
            SelectBT ("A24");
        });
        transform.Find ("SelectA25").GetComponent<Button> ().onClick.AddListener (() => {
            SelectBT ("A25");
        });
        transform.Find ("SelectA26").GetComponent<Button> ().onClick.AddListener (() => {
            SelectBT ("A26");
        });
        // Labels are filled once, after the listeners are attached. They depend on the text table
        // and Mainload.SetData[4], and Start runs once per object, so a later change to that
        // setting does not reach these labels while the object exists.
        initShow ();
    }
    /// <summary>
    /// Unity calls this on every activation, including the first, which comes before Start. The
    /// order is required: OnEnableShow reads Show_ID, shijiaIndexA and MemberIndexA, which
    /// OnEnableData must copy from the parent first. Swapped, the buttons would be laid out for the
    /// member shown the previous time, or for index 0 on the first activation.
    /// </summary>
    private void OnEnable () {
        // If OnEnableData throws, for example on a bad int.Parse, OnEnable stops here and
        // OnEnableShow does not run, so the buttons keep their earlier states.
        OnEnableData ();
        OnEnableShow ();
    }
    /// <summary>
    /// Each label reads AllText.Text_UIA[key][Mainload.SetData[4]]: the first index picks the entry
    /// and the second picks the column given by that setting, so an out-of-range setting throws on
    /// the first line. SelectA3 gets no label here because OnEnableShow picks its text per member
    /// on every enable.
    /// </summary>
    private void initShow () {
        // TipA is a Text component, not a button, so it only receives text and has no listener in
        // Start.
        transform.Find ("TipA").GetComponent<Text> ().text = AllText.Text_UIA [1029] [Mainload.SetData [4]];
        // SelectA0's key, 628, lies outside the 1009–1045 range used by the other buttons. Keys
        // cannot be derived from button numbers and must be read off these lines.
        transform.Find ("SelectA0").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [628] [Mainload.SetData [4]];
        transform.Find ("SelectA1").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1030] [Mainload.SetData [4]];
        transform.Find ("SelectA2").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1031] [Mainload.SetData [4]];
        transform.Find ("SelectA4").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1032] [Mainload.SetData [4]];
        transform.Find ("SelectA5").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1033] [Mainload.SetData [4]];
        transform.Find ("SelectA6").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1034] [Mainload.SetData [4]];
        transform.Find ("SelectA7").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1035] [Mainload.SetData [4]];
        transform.Find ("SelectA8").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1036] [Mainload.SetData [4]];
        transform.Find ("SelectA9").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1037] [Mainload.SetData [4]];
        transform.Find ("SelectA10").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1038] [Mainload.SetData [4]];
        transform.Find ("SelectA11").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1039] [Mainload.SetData [4]];
        transform.Find ("SelectA12").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1040] [Mainload.SetData [4]];
        transform.Find ("SelectA14").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1041] [Mainload.SetData [4]];
        // SelectA15 uses key 1042 and SelectA20 uses 1044. Each button's key is fixed by its own
        // line here.
        transform.Find ("SelectA15").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1042] [Mainload.SetData [4]];

        transform.Find ("SelectA20").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1044] [Mainload.SetData [4]];
        transform.Find ("SelectA21").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1045] [Mainload.SetData [4]];
        // From SelectA22 on, the keys drop back into the 1009–1014 range, so A24 uses 1009 while
        // A22 uses 1013. To reorder buttons, move each key together with its button.
        transform.Find ("SelectA22").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1013] [Mainload.SetData [4]];
        transform.Find ("SelectA23").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1014] [Mainload.SetData [4]];
        transform.Find ("SelectA24").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1009] [Mainload.SetData [4]];
        transform.Find ("SelectA25").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1010] [Mainload.SetData [4]];
        transform.Find ("SelectA26").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1011] [Mainload.SetData [4]];
    }

    /// <summary>
    /// Reads what the menu needs from the surrounding panels at enable time and caches it in
    /// fields. Nothing refreshes the fields while the menu stays open, so SelectBT acts on the
    /// state at the moment the menu appeared, even if PanelA's selection changes afterwards.
    /// </summary>
    private void OnEnableData () {
        // The parent must carry Act_MemberOtherOrQu, or these three lines throw. GetComponent is
        // called once per field.
        Show_ID = transform.parent.GetComponent<Act_MemberOtherOrQu> ().Show_ID;
        shijiaIndexA = transform.parent.GetComponent<Act_MemberOtherOrQu> ().ShijiaIndexA;
        MemberIndexA = transform.parent.GetComponent<Act_MemberOtherOrQu> ().MemberIndexA;
        // Reset before the branch, so a value left from an earlier member cannot pass the cost
        // check in SelectBT when this enable reads nothing new.
        Tili_BaiFang = 0;
        // Only the Member_other and Member_Other_qu views, Show_ID 0 and 1, load the PanelA
        // member's data. SelectBT applies the Tili_BaiFang and Skill_Baifang checks for these same
        // two values only.
        if (Show_ID == 0 || Show_ID == 1) {
            // MemberClass_Baifang chooses which list holds the PanelA member: 0 is
            // Mainload.Member_now and 1 is Mainload.Member_qu. MemberIndex_Baifang is the row in
            // either list.
            if (transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberClass_Baifang == 0) {
                // int.Parse throws FormatException on an empty or non-numeric field 30, and
                // OverflowException on a value beyond the int range. Either exception leaves
                // OnEnable without running OnEnableShow.
                Tili_BaiFang = int.Parse (Mainload.Member_now [transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang] [30]);
                // Field 4 is a '|'-separated string, and element 6 is kept as text. A field with
                // fewer than seven parts throws IndexOutOfRangeException. For example,
                // "a|b|c|d|e|f|5|g" yields "5", which later satisfies the A9 condition.
                Skill_Baifang = Mainload.Member_now [transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang] [4].Split ('|') [6];
            } else if (transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberClass_Baifang == 1) {
                // Member_qu records keep the same data at other positions: field 20 for the number
                // and element 6 of field 2 for the code, where Member_now uses field 30 and field
                // 4.
                Tili_BaiFang = int.Parse (Mainload.Member_qu [transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang] [20]);
                Skill_Baifang = Mainload.Member_qu [transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang] [2].Split ('|') [6];
            }
        }
    }
    /// <summary>
    /// Sets each SelectA button's interactable flag and SelectA3's label for the current member.
    /// Within a branch the last assignment wins, so in the Show_ID 0 branch the final state of A0
    /// and A3 comes from the tier block followed by the field 9 check. For a Show_ID outside 0 to 3
    /// nothing is assigned, and buttons keep the state left by the previous enable.
    /// </summary>
    private void OnEnableShow () {
        // Show_ID 0 reads the member at Mainload.Member_other[shijiaIndexA][MemberIndexA] and
        // gates the buttons in three tiers by the integer in field 3.
        if (Show_ID == 0) {
            // Tiers are tested from the higher threshold down. Field 3 at or above OldFenjie[1]
            // gets the full set. At or above OldFenjie[0] it gets everything except A0, A3, A11
            // and A12, and below both it gets nothing. With OldFenjie[0] = 10 and OldFenjie[1] =
            // 20, a value of 25 takes the first branch, 15 the second and 5 the third. If
            // OldFenjie[1] were below OldFenjie[0], the middle branch could not be reached.
            if (int.Parse (Mainload.Member_other [shijiaIndexA] [MemberIndexA] [3]) >= Mainload.OldFenjie [1]) {
                // Field 21 decides A0 and A3 in the top tier. Any value other than "1" or "3"
                // enables both. "1" or "3" defers to FormulaData.isCanNaQie, and if that returns
                // true, element 4 of field 2 then enables one of the two.
                if (Mainload.Member_other [shijiaIndexA] [MemberIndexA] [21] != "1" && Mainload.Member_other [shijiaIndexA] [MemberIndexA] [21] != "3") {
                    transform.Find ("SelectA0").GetComponent<Button> ().interactable = true;
                    transform.Find ("SelectA3").GetComponent<Button> ().interactable = true;

                } else if (FormulaData.isCanNaQie (shijiaIndexA, MemberIndexA)) {
                    // With isCanNaQie true, element 4 of field 2 equal to "0" enables only A3, and
                    // any other value enables only A0, so exactly one of the pair is offered at
                    // this point.
                    if (Mainload.Member_other [shijiaIndexA] [MemberIndexA] [2].Split ('|') [4] == "0") {
                        transform.Find ("SelectA0").GetComponent<Button> ().interactable = false;
                        transform.Find ("SelectA3").GetComponent<Button> ().interactable = true;

                    } else {
                        transform.Find ("SelectA0").GetComponent<Button> ().interactable = true;
                        transform.Find ("SelectA3").GetComponent<Button> ().interactable = false;

                    }
                } else {
                    // When isCanNaQie returns false for a field 21 of "1" or "3", both are
                    // disabled. The field 9 check after the tiers only ever sets these to false,
                    // so nothing later in this branch turns them back on.
                    transform.Find ("SelectA0").GetComponent<Button> ().interactable = false;
                    transform.Find ("SelectA3").GetComponent<Button> ().interactable = false;

                }
                // In the top tier A11 and A12 are enabled along with the rest, whatever happened
                // to A0 and A3 above.
                transform.Find ("SelectA11").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA12").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA1").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA2").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA4").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA5").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA6").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA7").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA8").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA9").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA10").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA14").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA15").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA20").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA21").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA22").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA23").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA24").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA25").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA26").GetComponent<Button> ().interactable = true;
            } else if (int.Parse (Mainload.Member_other [shijiaIndexA] [MemberIndexA] [3]) >= Mainload.OldFenjie [0]) {
                transform.Find ("SelectA0").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA3").GetComponent<Button> ().interactable = false;


                // A11 and A12 are gated together with A0 and A3 in this tier, which is why their
                // SelectBT branches cannot be reached from a middle-tier member by clicking.
                transform.Find ("SelectA11").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA12").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA1").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA2").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA4").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA5").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA6").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA7").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA8").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA9").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA10").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA14").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA15").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA20").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA21").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA22").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA23").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA24").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA25").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA26").GetComponent<Button> ().interactable = true;
            } else {
                // The lowest tier disables all twenty-three wired SelectA buttons, leaving CloseBT
                // as the only usable control.
                transform.Find ("SelectA0").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA3").GetComponent<Button> ().interactable = false;

                transform.Find ("SelectA11").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA12").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA1").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA2").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA4").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA5").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA6").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA7").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA8").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA9").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA10").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA14").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA15").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA20").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA21").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA22").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA23").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA24").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA25").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA26").GetComponent<Button> ().interactable = false;
            }
            // Runs after the tiers whichever one applied. Element 4 of field 2 picks SelectA3's
            // label: key 1016 for "1", key 1015 otherwise. When the first '@'-part of the first
            // '|'-part of field 9 is "5", it disables A3 on the "1" side and A0 on the other. For
            // example, field 9 "5@x|y" yields "5".
            if (Mainload.Member_other [shijiaIndexA] [MemberIndexA] [2].Split ('|') [4] == "1") {
                if (Mainload.Member_other [shijiaIndexA] [MemberIndexA] [9].Split ('|') [0].Split ('@') [0] == "5") {
                    transform.Find ("SelectA3").GetComponent<Button> ().interactable = false;
                }
                // The label is written even while the button is disabled, so the text of A3
                // follows element 4 in every tier.
                transform.Find ("SelectA3").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1016] [Mainload.SetData [4]];
            } else {
                // Here element 4 is not "1", so a field 9 of "5" disables A0 instead of A3, the
                // opposite button from the branch above.
                if (Mainload.Member_other [shijiaIndexA] [MemberIndexA] [9].Split ('|') [0].Split ('@') [0] == "5") {
                    transform.Find ("SelectA0").GetComponent<Button> ().interactable = false;
                }
                transform.Find ("SelectA3").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1015] [Mainload.SetData [4]];
            }
        } else if (Show_ID == 1) {
            // Show_ID 1 reads Mainload.Member_Other_qu with the same two indices and sets
            // SelectA3's label by the same element-4 rule first. Unlike Show_ID 0, this branch has
            // no threshold check on field 3 and does not call isCanNaQie.
            if (Mainload.Member_Other_qu [shijiaIndexA] [MemberIndexA] [2].Split ('|') [4] == "1") {
                transform.Find ("SelectA3").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1016] [Mainload.SetData [4]];
            } else {
                transform.Find ("SelectA3").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1015] [Mainload.SetData [4]];
            }
            // Element 1 of field 2 equal to "-1" disables A0, A3, A11 and A12 and enables the
            // rest. Any other value goes to the branch below, which enables A11 and A12 and may
            // enable one of A0 and A3.
            if (Mainload.Member_Other_qu [shijiaIndexA] [MemberIndexA] [2].Split ('|') [1] == "-1") {
                transform.Find ("SelectA0").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA3").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA11").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA12").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA1").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA2").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA4").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA5").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA6").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA7").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA8").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA9").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA10").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA14").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA15").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA20").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA21").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA22").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA23").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA24").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA25").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA26").GetComponent<Button> ().interactable = true;
            } else {
                // Both start disabled, and the search below re-enables one of them only if it
                // finds no match.
                transform.Find ("SelectA0").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA3").GetComponent<Button> ().interactable = false;

                // cantalk starts true, so an empty Member_other[shijiaIndexA] list, where the loop
                // body never runs, still lets one of A0 and A3 be enabled.
                bool cantalk = true;
                // Linear search over the Member_other rows under the same outer index, comparing
                // each row's field 0 with element 9 of this Member_Other_qu record's field 2. The
                // split is repeated on every pass, but it reads the same record, so the compared
                // value does not change.
                for (int i = 0; i < Mainload.Member_other[shijiaIndexA].Count; i++)
                {
                    // Plain string equality: "12" and " 12" do not match. The first match ends the
                    // search and leaves A0 and A3 disabled.
                    if (Mainload.Member_other [shijiaIndexA] [i] [0] == Mainload.Member_Other_qu[shijiaIndexA][MemberIndexA][2].Split('|')[9])
                    {
                        cantalk = false;
                        break;
                    }
                }
                // With no match, element 4 of field 2 enables one button: "1" enables only A3, any
                // other value only A0. This is the reverse of the Show_ID 0 rule, where "0" gave
                // A3 and "1" gave A0.
                if (cantalk)
                {
                    if (Mainload.Member_Other_qu[shijiaIndexA][MemberIndexA][2].Split('|')[4] == "1"){
                        transform.Find("SelectA0").GetComponent<Button>().interactable = false;
                        transform.Find("SelectA3").GetComponent<Button>().interactable = true;
                    }
                    else{
                        transform.Find("SelectA0").GetComponent<Button>().interactable = true;
                        transform.Find("SelectA3").GetComponent<Button>().interactable = false;
                    }
                }
                // The remaining buttons are enabled whatever the search found; unlike the "-1"
                // branch above, A11 and A12 are included here.
                transform.Find ("SelectA1").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA2").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA4").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA5").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA6").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA7").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA8").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA9").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA10").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA11").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA12").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA14").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA15").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA20").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA21").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA22").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA23").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA24").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA25").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA26").GetComponent<Button> ().interactable = true;
            }
        } else if (Show_ID == 2) {

            // Show_ID 2 reads Member_other like Show_ID 0 and labels SelectA3 by the same
            // element-4 rule. A3 itself is disabled further down, so only the label changes.
            if (Mainload.Member_other [shijiaIndexA] [MemberIndexA] [2].Split ('|') [4] == "1") {
                transform.Find ("SelectA3").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1016] [Mainload.SetData [4]];
            } else {
                transform.Find ("SelectA3").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1015] [Mainload.SetData [4]];
            }
            // Only A11 and A12 depend on field 3 in this view, and only on the lower threshold
            // OldFenjie[0]; OldFenjie[1] and field 21 are not consulted.
            if (int.Parse (Mainload.Member_other [shijiaIndexA] [MemberIndexA] [3]) >= Mainload.OldFenjie [0]) {
                transform.Find ("SelectA11").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA12").GetComponent<Button> ().interactable = true;

            } else {
                transform.Find ("SelectA11").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA12").GetComponent<Button> ().interactable = false;
            }
            // A0 and A3 are disabled outright in this view, so their SelectBT branches cannot be
            // reached from it by clicking. All other wired buttons are enabled.
            transform.Find ("SelectA0").GetComponent<Button> ().interactable = false;
            transform.Find ("SelectA3").GetComponent<Button> ().interactable = false;
            transform.Find ("SelectA1").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA2").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA4").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA5").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA6").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA7").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA8").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA9").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA10").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA14").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA15").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA20").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA21").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA22").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA23").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA24").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA25").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA26").GetComponent<Button> ().interactable = true;

        } else if (Show_ID == 3) {
            // Show_ID 3 repeats the Show_ID 2 layout line for line. Copy a change to one of these
            // two branches to the other, or the two views will diverge.
            if (Mainload.Member_other [shijiaIndexA] [MemberIndexA] [2].Split ('|') [4] == "1") {
                transform.Find ("SelectA3").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1016] [Mainload.SetData [4]];
            } else {
                transform.Find ("SelectA3").Find ("Text").GetComponent<Text> ().text = AllText.Text_UIA [1015] [Mainload.SetData [4]];
            }
            // Same lower-threshold gate for A11 and A12 as in Show_ID 2.
            if (int.Parse (Mainload.Member_other [shijiaIndexA] [MemberIndexA] [3]) >= Mainload.OldFenjie [0]) {
                transform.Find ("SelectA11").GetComponent<Button> ().interactable = true;
                transform.Find ("SelectA12").GetComponent<Button> ().interactable = true;

            } else {
                transform.Find ("SelectA11").GetComponent<Button> ().interactable = false;
                transform.Find ("SelectA12").GetComponent<Button> ().interactable = false;
            }
            // Same fixed states as Show_ID 2: A0 and A3 off, the general actions on.
            transform.Find ("SelectA0").GetComponent<Button> ().interactable = false;
            transform.Find ("SelectA3").GetComponent<Button> ().interactable = false;
            transform.Find ("SelectA1").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA2").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA4").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA5").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA6").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA7").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA8").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA9").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA10").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA14").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA15").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA20").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA21").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA22").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA23").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA24").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA25").GetComponent<Button> ().interactable = true;
            transform.Find ("SelectA26").GetComponent<Button> ().interactable = true;
        }
    }
    /// <summary>
    /// Dispatches on the id from the Start listeners through separate if blocks. The ids differ, so
    /// at most one block runs per click. It uses the fields cached in OnEnableData, not fresh
    /// reads. For Show_ID 0 or 1 a click ends in a panel hand-off or a queued tip; for other values
    /// it mostly stores the id in the parent's ActID_Click and opens a sibling panel.
    /// </summary>
    private void SelectBT (string id) {
        // A0 has no Tili_BaiFang check in any view; it goes straight to PanelB with the id stored
        // on the parent.
        if (id == "A0") {
            // While Mainload.isFirstGame is true, each A0 click adds one to Mainload.PreOrderIndex
            // before the panel switch. No other id changes this counter.
            if (Mainload.isFirstGame) {
                Mainload.PreOrderIndex++;
            }
            // ActID_Click is set before PanelB is activated. In Unity, PanelB's OnEnable runs
            // inside SetActive(true), so anything that code reads from the parent must already
            // hold this click's id, not the one before.
            transform.parent.GetComponent<Act_MemberOtherOrQu> ().ActID_Click = id;
            transform.parent.Find ("PanelB").gameObject.SetActive (true);
            // This menu hides itself last, and the parent stays open with PanelB showing. The
            // menu's OnEnable runs again the next time something activates it.
            gameObject.SetActive (false);
        }
        // A3 takes the same path as A0 apart from the PreOrderIndex step.
        if (id == "A3") {
            transform.parent.GetComponent<Act_MemberOtherOrQu> ().ActID_Click = id;
            transform.parent.Find ("PanelB").gameObject.SetActive (true);
            gameObject.SetActive (false);
        }
        // A1 is the pattern most later branches copy. Under Show_ID 0 or 1 it checks the cost,
        // fills ActShowPanelA, activates it and closes this chain. Otherwise it stores the id on
        // the parent and opens PanelB.
        if (id == "A1") {
            if (Show_ID == 0 || Show_ID == 1) {
                // Tili_BaiFang must be at least the current entry of Mainload.TiliCost. With
                // Tili_BaiFang 8 and TiliCost[TiliCostIndex] 10 the check fails and a tip is
                // queued; at 10 it passes. Nothing in this method subtracts the cost.
                if (Tili_BaiFang >= Mainload.TiliCost [Mainload.TiliCostIndex]) {
                    // Side A of the action is the member this menu was opened for, taken from the
                    // cached indices.
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexA = shijiaIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexA = MemberIndexA;
                    // ShijiaIndexB is set to -1, and MemberIndexB and MemberB_ClassID come from
                    // PanelA's MemberIndex_Baifang and MemberClass_Baifang. Side B is therefore
                    // named by PanelA's selection, not by a Member_other entry.
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexB = -1;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexB = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberB_ClassID = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberClass_Baifang;
                    // ShowID tells ActShowPanelA which action to run. For each id in this method,
                    // the Show_ID 1 value is the Show_ID 0 value plus one; here they are 1 and 2.
                    // Inside this block Show_ID is 0 or 1, so one of the two assignments always
                    // runs.
                    if (Show_ID == 0) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 1;
                    } else if (Show_ID == 1) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 2;
                    }

                    // ActShowPanelA is activated only after its five fields and ShowID are
                    // written, so code it runs on enable, inside this SetActive call, sees the new
                    // values.
                    transform.parent.parent.Find ("ActShowPanelA").gameObject.SetActive (true);
                    // SendMessage calls each method named CloseMemberPanel on the grandparent's
                    // components. With the default SendMessageOptions.RequireReceiver, Unity logs
                    // an error if none exists.
                    transform.parent.parent.SendMessage ("CloseMemberPanel");
                    // The grandparent's PanelA, which supplied MemberIndex_Baifang, is hidden
                    // behind ActShowPanelA.
                    transform.parent.parent.Find ("PanelA").gameObject.SetActive (false);
                    // The parent's own PanelA is switched back on just before the parent is
                    // hidden, so it is the active child when the parent is next shown.
                    transform.parent.Find ("PanelA").gameObject.SetActive (true);
                    // This menu clears its own active flag as well. It therefore stays hidden when
                    // the parent is shown again, until something activates it directly.
                    gameObject.SetActive (false);
                    // Hiding the parent last closes the whole Act_MemberOtherOrQu chain, leaving
                    // ActShowPanelA as the visible panel.
                    transform.parent.gameObject.SetActive (false);
                } else {
                    // A tip entry is a two-string list: a flag string and the text from
                    // AllText.Text_TipShow[163] in the Mainload.SetData[4] column. The menu stays
                    // open after a failed check, so the user can pick another action.
                    Mainload.Tip_Show.Add (new List<string> () {
                        "1",
                        AllText.Text_TipShow [163] [Mainload.SetData [4]]
                    });
                }
            } else {
                // For Show_ID 2, 3 or any other value, A1 skips the cost check and goes through
                // PanelB with its id, as A0 does.
                transform.parent.GetComponent<Act_MemberOtherOrQu> ().ActID_Click = id;
                transform.parent.Find ("PanelB").gameObject.SetActive (true);
                gameObject.SetActive (false);
            }
        }
        // A2 never touches ActShowPanelA. In both paths it stores the id on the parent and opens
        // PanelC instead of PanelB, and the parent stays open.
        if (id == "A2") {
            if (Show_ID == 0 || Show_ID == 1) {
                // The same cost rule as A1 gates the switch to PanelC under Show_ID 0 or 1.
                if (Tili_BaiFang >= Mainload.TiliCost [Mainload.TiliCostIndex]) {
                    transform.parent.GetComponent<Act_MemberOtherOrQu> ().ActID_Click = id;
                    transform.parent.Find ("PanelC").gameObject.SetActive (true);
                    gameObject.SetActive (false);
                } else {
                    // This tip's first string is "0", where the other cost tips in this method use
                    // "1"; the text key, 163, is the same.
                    Mainload.Tip_Show.Add (new List<string> () {
                        "0",
                        AllText.Text_TipShow [163] [Mainload.SetData [4]]
                    });
                }
            } else {
                // Outside Show_ID 0 and 1, A2 also reaches PanelC with no cost check.
                transform.parent.GetComponent<Act_MemberOtherOrQu> ().ActID_Click = id;
                transform.parent.Find ("PanelC").gameObject.SetActive (true);
                gameObject.SetActive (false);
            }
        }
        // A4 follows the A1 pattern with ShowID 7 for Show_ID 0 and 8 for Show_ID 1. Other views
        // go to PanelB.
        if (id == "A4") {
            if (Show_ID == 0 || Show_ID == 1) {
                if (Tili_BaiFang >= Mainload.TiliCost [Mainload.TiliCostIndex]) {
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexA = shijiaIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexA = MemberIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexB = -1;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexB = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberB_ClassID = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberClass_Baifang;
                    if (Show_ID == 0) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 7;
                    } else if (Show_ID == 1) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 8;
                    }

                    transform.parent.parent.Find ("ActShowPanelA").gameObject.SetActive (true);
                    transform.parent.parent.SendMessage ("CloseMemberPanel");
                    transform.parent.parent.Find ("PanelA").gameObject.SetActive (false);
                    transform.parent.Find ("PanelA").gameObject.SetActive (true);
                    gameObject.SetActive (false);
                    transform.parent.gameObject.SetActive (false);
                } else {
                    Mainload.Tip_Show.Add (new List<string> () {
                        "1",
                        AllText.Text_TipShow [163] [Mainload.SetData [4]]
                    });
                }
            } else {
                // Outside Show_ID 0 and 1, A4 goes to PanelB with ActID_Click set to "A4".
                transform.parent.GetComponent<Act_MemberOtherOrQu> ().ActID_Click = id;
                transform.parent.Find ("PanelB").gameObject.SetActive (true);
                gameObject.SetActive (false);
            }
        }
        // A5 opens a sibling panel, PanelF, instead of handing off to ActShowPanelA.
        if (id == "A5") {
            if (Show_ID == 0 || Show_ID == 1) {
                if (Tili_BaiFang >= Mainload.TiliCost [Mainload.TiliCostIndex]) {
                    // Unlike the ActShowPanelA branches, side B is written onto the parent's
                    // Act_MemberOtherOrQu as MemberIndex_B and MemberB_ClassID. ActID_Click is not
                    // written, so it keeps the id of any earlier click.
                    transform.parent.GetComponent<Act_MemberOtherOrQu> ().MemberIndex_B = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang;
                    transform.parent.GetComponent<Act_MemberOtherOrQu> ().MemberB_ClassID = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberClass_Baifang;
                    // The parent and the grandparent's PanelA stay open; only this menu is swapped
                    // for PanelF.
                    transform.parent.Find ("PanelF").gameObject.SetActive (true);
                    gameObject.SetActive (false);
                } else {
                    Mainload.Tip_Show.Add (new List<string> () {
                        "1",
                        AllText.Text_TipShow [163] [Mainload.SetData [4]]
                    });
                }
            } else {
                // Outside Show_ID 0 and 1, A5 falls back to PanelB like the other ids, not to
                // PanelF.
                transform.parent.GetComponent<Act_MemberOtherOrQu> ().ActID_Click = id;
                transform.parent.Find ("PanelB").gameObject.SetActive (true);
                gameObject.SetActive (false);
            }
        }
        // A6 follows the A1 pattern with ShowID 11 or 12.
        if (id == "A6") {
            if (Show_ID == 0 || Show_ID == 1) {
                if (Tili_BaiFang >= Mainload.TiliCost [Mainload.TiliCostIndex]) {
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexA = shijiaIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexA = MemberIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexB = -1;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexB = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberB_ClassID = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberClass_Baifang;
                    if (Show_ID == 0) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 11;
                    } else if (Show_ID == 1) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 12;
                    }

                    transform.parent.parent.Find ("ActShowPanelA").gameObject.SetActive (true);
                    transform.parent.parent.SendMessage ("CloseMemberPanel");
                    transform.parent.parent.Find ("PanelA").gameObject.SetActive (false);
                    transform.parent.Find ("PanelA").gameObject.SetActive (true);
                    gameObject.SetActive (false);
                    transform.parent.gameObject.SetActive (false);
                } else {
                    Mainload.Tip_Show.Add (new List<string> () {
                        "1",
                        AllText.Text_TipShow [163] [Mainload.SetData [4]]
                    });
                }
            } else {
                transform.parent.GetComponent<Act_MemberOtherOrQu> ().ActID_Click = id;
                transform.parent.Find ("PanelB").gameObject.SetActive (true);
                gameObject.SetActive (false);
            }
        }
        // A7 follows the A1 pattern with ShowID 13 or 14.
        if (id == "A7") {
            if (Show_ID == 0 || Show_ID == 1) {
                if (Tili_BaiFang >= Mainload.TiliCost [Mainload.TiliCostIndex]) {
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexA = shijiaIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexA = MemberIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexB = -1;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexB = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberB_ClassID = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberClass_Baifang;
                    if (Show_ID == 0) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 13;
                    } else if (Show_ID == 1) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 14;
                    }

                    transform.parent.parent.Find ("ActShowPanelA").gameObject.SetActive (true);
                    transform.parent.parent.SendMessage ("CloseMemberPanel");
                    transform.parent.parent.Find ("PanelA").gameObject.SetActive (false);
                    transform.parent.Find ("PanelA").gameObject.SetActive (true);
                    gameObject.SetActive (false);
                    transform.parent.gameObject.SetActive (false);
                } else {
                    Mainload.Tip_Show.Add (new List<string> () {
                        "1",
                        AllText.Text_TipShow [163] [Mainload.SetData [4]]
                    });
                }
            } else {
                transform.parent.GetComponent<Act_MemberOtherOrQu> ().ActID_Click = id;
                transform.parent.Find ("PanelB").gameObject.SetActive (true);
                gameObject.SetActive (false);
            }
        }
        // A8 follows the A1 pattern with ShowID 15 or 16.
        if (id == "A8") {
            if (Show_ID == 0 || Show_ID == 1) {
                if (Tili_BaiFang >= Mainload.TiliCost [Mainload.TiliCostIndex]) {
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexA = shijiaIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexA = MemberIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexB = -1;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexB = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberB_ClassID = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberClass_Baifang;
                    if (Show_ID == 0) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 15;
                    } else if (Show_ID == 1) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 16;
                    }

                    transform.parent.parent.Find ("ActShowPanelA").gameObject.SetActive (true);
                    transform.parent.parent.SendMessage ("CloseMemberPanel");
                    transform.parent.parent.Find ("PanelA").gameObject.SetActive (false);
                    transform.parent.Find ("PanelA").gameObject.SetActive (true);
                    gameObject.SetActive (false);
                    transform.parent.gameObject.SetActive (false);
                } else {
                    Mainload.Tip_Show.Add (new List<string> () {
                        "1",
                        AllText.Text_TipShow [163] [Mainload.SetData [4]]
                    });
                }
            } else {
                transform.parent.GetComponent<Act_MemberOtherOrQu> ().ActID_Click = id;
                transform.parent.Find ("PanelB").gameObject.SetActive (true);
                gameObject.SetActive (false);
            }
        }
        // A9 adds a second condition: Skill_Baifang must equal "5" as well as the cost check
        // passing.
        if (id == "A9") {
            if (Show_ID == 0 || Show_ID == 1) {
                // Both conditions use values cached at enable time, so a change to the PanelA
                // member's record while the menu is open is not seen until the next enable.
                if (Tili_BaiFang >= Mainload.TiliCost [Mainload.TiliCostIndex] && Skill_Baifang == "5") {
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexA = shijiaIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexA = MemberIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexB = -1;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexB = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberB_ClassID = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberClass_Baifang;
                    // ShowID 17 or 18 by the same plus-one rule.
                    if (Show_ID == 0) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 17;
                    } else if (Show_ID == 1) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 18;
                    }

                    transform.parent.parent.Find ("ActShowPanelA").gameObject.SetActive (true);
                    transform.parent.parent.SendMessage ("CloseMemberPanel");
                    transform.parent.parent.Find ("PanelA").gameObject.SetActive (false);
                    transform.parent.Find ("PanelA").gameObject.SetActive (true);
                    gameObject.SetActive (false);
                    transform.parent.gameObject.SetActive (false);
                } else {
                    // The failure tip tells the two causes apart. A short Tili_BaiFang gives tip
                    // 163 even when the code is also wrong; only a sufficient value with a code
                    // other than "5" gives tip 348. For example, Tili_BaiFang 12 against cost 10
                    // with code "3" queues 348.
                    if (Tili_BaiFang < Mainload.TiliCost [Mainload.TiliCostIndex]) {
                        Mainload.Tip_Show.Add (new List<string> () {
                            "1",
                            AllText.Text_TipShow [163] [Mainload.SetData [4]]
                        });
                    } else {
                        Mainload.Tip_Show.Add (new List<string> () {
                            "1",
                            AllText.Text_TipShow [348] [Mainload.SetData [4]]
                        });
                    }
                }
            } else {
                // Outside Show_ID 0 and 1, neither the cost nor Skill_Baifang is checked, and A9
                // goes to PanelB.
                transform.parent.GetComponent<Act_MemberOtherOrQu> ().ActID_Click = id;
                transform.parent.Find ("PanelB").gameObject.SetActive (true);
                gameObject.SetActive (false);
            }
        }
        // A10 follows the A1 pattern with ShowID 19 or 20.
        if (id == "A10") {
            if (Show_ID == 0 || Show_ID == 1) {
                if (Tili_BaiFang >= Mainload.TiliCost [Mainload.TiliCostIndex]) {
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexA = shijiaIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexA = MemberIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexB = -1;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexB = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberB_ClassID = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberClass_Baifang;
                    if (Show_ID == 0) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 19;
                    } else if (Show_ID == 1) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 20;
                    }

                    transform.parent.parent.Find ("ActShowPanelA").gameObject.SetActive (true);
                    transform.parent.parent.SendMessage ("CloseMemberPanel");
                    transform.parent.parent.Find ("PanelA").gameObject.SetActive (false);
                    transform.parent.Find ("PanelA").gameObject.SetActive (true);
                    gameObject.SetActive (false);
                    transform.parent.gameObject.SetActive (false);
                } else {
                    Mainload.Tip_Show.Add (new List<string> () {
                        "1",
                        AllText.Text_TipShow [163] [Mainload.SetData [4]]
                    });
                }
            } else {
                transform.parent.GetComponent<Act_MemberOtherOrQu> ().ActID_Click = id;
                transform.parent.Find ("PanelB").gameObject.SetActive (true);
                gameObject.SetActive (false);
            }
        }
        // A11 follows the A1 pattern with ShowID 21 or 22. In Show_ID 0 it is reachable only from
        // the top tier, since lower tiers disable the button.
        if (id == "A11") {
            if (Show_ID == 0 || Show_ID == 1) {
                if (Tili_BaiFang >= Mainload.TiliCost [Mainload.TiliCostIndex]) {
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexA = shijiaIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexA = MemberIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexB = -1;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexB = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberB_ClassID = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberClass_Baifang;
                    if (Show_ID == 0) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 21;
                    } else if (Show_ID == 1) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 22;
                    }

                    transform.parent.parent.Find ("ActShowPanelA").gameObject.SetActive (true);
                    transform.parent.parent.SendMessage ("CloseMemberPanel");
                    transform.parent.parent.Find ("PanelA").gameObject.SetActive (false);
                    transform.parent.Find ("PanelA").gameObject.SetActive (true);
                    gameObject.SetActive (false);
                    transform.parent.gameObject.SetActive (false);
                } else {
                    Mainload.Tip_Show.Add (new List<string> () {
                        "1",
                        AllText.Text_TipShow [163] [Mainload.SetData [4]]
                    });
                }
            } else {
                transform.parent.GetComponent<Act_MemberOtherOrQu> ().ActID_Click = id;
                transform.parent.Find ("PanelB").gameObject.SetActive (true);
                gameObject.SetActive (false);
            }
        }
        // A12 follows the A1 pattern with ShowID 23 or 24 and shares A11's enable rules in
        // OnEnableShow.
        if (id == "A12") {
            if (Show_ID == 0 || Show_ID == 1) {
                if (Tili_BaiFang >= Mainload.TiliCost [Mainload.TiliCostIndex]) {
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexA = shijiaIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexA = MemberIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexB = -1;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexB = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberB_ClassID = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberClass_Baifang;
                    if (Show_ID == 0) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 23;
                    } else if (Show_ID == 1) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 24;
                    }

                    transform.parent.parent.Find ("ActShowPanelA").gameObject.SetActive (true);
                    transform.parent.parent.SendMessage ("CloseMemberPanel");
                    transform.parent.parent.Find ("PanelA").gameObject.SetActive (false);
                    transform.parent.Find ("PanelA").gameObject.SetActive (true);
                    gameObject.SetActive (false);
                    transform.parent.gameObject.SetActive (false);
                } else {
                    Mainload.Tip_Show.Add (new List<string> () {
                        "1",
                        AllText.Text_TipShow [163] [Mainload.SetData [4]]
                    });
                }
            } else {
                transform.parent.GetComponent<Act_MemberOtherOrQu> ().ActID_Click = id;
                transform.parent.Find ("PanelB").gameObject.SetActive (true);
                gameObject.SetActive (false);
            }
        }
        // A14 follows the A1 pattern with ShowID 25 or 26.
        if (id == "A14") {
            if (Show_ID == 0 || Show_ID == 1) {
                if (Tili_BaiFang >= Mainload.TiliCost [Mainload.TiliCostIndex]) {
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexA = shijiaIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexA = MemberIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexB = -1;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexB = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberB_ClassID = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberClass_Baifang;
                    if (Show_ID == 0) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 25;
                    } else if (Show_ID == 1) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 26;
                    }

                    transform.parent.parent.Find ("ActShowPanelA").gameObject.SetActive (true);
                    transform.parent.parent.SendMessage ("CloseMemberPanel");
                    transform.parent.parent.Find ("PanelA").gameObject.SetActive (false);
                    transform.parent.Find ("PanelA").gameObject.SetActive (true);
                    gameObject.SetActive (false);
                    transform.parent.gameObject.SetActive (false);
                } else {
                    Mainload.Tip_Show.Add (new List<string> () {
                        "1",
                        AllText.Text_TipShow [163] [Mainload.SetData [4]]
                    });
                }
            } else {
                transform.parent.GetComponent<Act_MemberOtherOrQu> ().ActID_Click = id;
                transform.parent.Find ("PanelB").gameObject.SetActive (true);
                gameObject.SetActive (false);
            }
        }
        // A15 follows the A1 pattern with ShowID 27 or 28.
        if (id == "A15") {
            if (Show_ID == 0 || Show_ID == 1) {
                if (Tili_BaiFang >= Mainload.TiliCost [Mainload.TiliCostIndex]) {
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexA = shijiaIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexA = MemberIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexB = -1;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexB = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberB_ClassID = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberClass_Baifang;
                    if (Show_ID == 0) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 27;
                    } else if (Show_ID == 1) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 28;
                    }

                    transform.parent.parent.Find ("ActShowPanelA").gameObject.SetActive (true);
                    transform.parent.parent.SendMessage ("CloseMemberPanel");
                    transform.parent.parent.Find ("PanelA").gameObject.SetActive (false);
                    transform.parent.Find ("PanelA").gameObject.SetActive (true);
                    gameObject.SetActive (false);
                    transform.parent.gameObject.SetActive (false);
                } else {
                    Mainload.Tip_Show.Add (new List<string> () {
                        "1",
                        AllText.Text_TipShow [163] [Mainload.SetData [4]]
                    });
                }
            } else {
                transform.parent.GetComponent<Act_MemberOtherOrQu> ().ActID_Click = id;
                transform.parent.Find ("PanelB").gameObject.SetActive (true);
                gameObject.SetActive (false);
            }
        }
        // A20 checks the cost first, then looks for a Mainload.Horse_Have row linked to the PanelA
        // member. Only when both succeed does it hand off to ActShowPanelA with ShowID 36 or 37.
        if (id == "A20") {
            if (Show_ID == 0 || Show_ID == 1) {
                if (Tili_BaiFang >= Mainload.TiliCost [Mainload.TiliCostIndex]) {
                    // Haveit starts false, so an empty Horse_Have list fails the check and queues
                    // tip 353.
                    bool Haveit = false;
                    // The literal string "null" is the starting value. It stays when
                    // MemberClass_Baifang is neither 0 nor 1, and the scan below compares it as
                    // ordinary text.
                    string id_BaiFang = "null";
                    // Field 0 of the member's row, in Member_now or Member_qu depending on class,
                    // is the key matched against Horse_Have. It is read now, not cached at enable.
                    if (transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberClass_Baifang == 0) {
                        id_BaiFang = Mainload.Member_now [transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang] [0];
                    } else if (transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberClass_Baifang == 1) {
                        id_BaiFang = Mainload.Member_qu [transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang] [0];
                    }
                    // Linear scan that stops at the first Horse_Have row whose field 6 equals that
                    // key; later rows are not examined.
                    for (int i = 0; i < Mainload.Horse_Have.Count; i++) {
                        if (Mainload.Horse_Have [i] [6] == id_BaiFang) {
                            Haveit = true;
                            break;
                        }
                    }
                    // With a match, the hand-off mirrors A1. Because the cost test encloses this
                    // one, a short Tili_BaiFang gives tip 163 before Horse_Have is searched at
                    // all.
                    if (Haveit) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexA = shijiaIndexA;
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexA = MemberIndexA;
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexB = -1;
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexB = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang;
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberB_ClassID = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberClass_Baifang;
                        if (Show_ID == 0) {
                            transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 36;
                        } else if (Show_ID == 1) {
                            transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 37;
                        }

                        transform.parent.parent.Find ("ActShowPanelA").gameObject.SetActive (true);
                        transform.parent.parent.SendMessage ("CloseMemberPanel");
                        transform.parent.parent.Find ("PanelA").gameObject.SetActive (false);
                        transform.parent.Find ("PanelA").gameObject.SetActive (true);
                        gameObject.SetActive (false);
                        transform.parent.gameObject.SetActive (false);
                    } else {
                        // Tip 353 is queued only when the cost passed but no Horse_Have row
                        // matched.
                        Mainload.Tip_Show.Add (new List<string> () {
                            "1",
                            AllText.Text_TipShow [353] [Mainload.SetData [4]]
                        });
                    }
                } else {
                    Mainload.Tip_Show.Add (new List<string> () {
                        "1",
                        AllText.Text_TipShow [163] [Mainload.SetData [4]]
                    });
                }
            } else {
                transform.parent.GetComponent<Act_MemberOtherOrQu> ().ActID_Click = id;
                transform.parent.Find ("PanelB").gameObject.SetActive (true);
                gameObject.SetActive (false);
            }
        }
        // A21 follows the A1 pattern with ShowID 38 or 39.
        if (id == "A21") {
            if (Show_ID == 0 || Show_ID == 1) {
                if (Tili_BaiFang >= Mainload.TiliCost [Mainload.TiliCostIndex]) {
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexA = shijiaIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexA = MemberIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexB = -1;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexB = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberB_ClassID = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberClass_Baifang;
                    if (Show_ID == 0) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 38;
                    } else if (Show_ID == 1) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 39;
                    }

                    transform.parent.parent.Find ("ActShowPanelA").gameObject.SetActive (true);
                    transform.parent.parent.SendMessage ("CloseMemberPanel");
                    transform.parent.parent.Find ("PanelA").gameObject.SetActive (false);
                    transform.parent.Find ("PanelA").gameObject.SetActive (true);
                    gameObject.SetActive (false);
                    transform.parent.gameObject.SetActive (false);
                } else {
                    Mainload.Tip_Show.Add (new List<string> () {
                        "1",
                        AllText.Text_TipShow [163] [Mainload.SetData [4]]
                    });
                }
            } else {
                transform.parent.GetComponent<Act_MemberOtherOrQu> ().ActID_Click = id;
                transform.parent.Find ("PanelB").gameObject.SetActive (true);
                gameObject.SetActive (false);
            }
        }
        // A22 fills ActShowPanelA's indices but neither sets its ShowID nor activates it, and it
        // sends no CloseMemberPanel. It opens the parent's PanelG and hides only this menu,
        // leaving the parent and the grandparent's PanelA open.
        if (id == "A22") {
            if (Show_ID == 0 || Show_ID == 1) {
                if (Tili_BaiFang >= Mainload.TiliCost [Mainload.TiliCostIndex]) {
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexA = shijiaIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexA = MemberIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexB = -1;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexB = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberB_ClassID = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberClass_Baifang;
                    // ActShowPanelA keeps whatever ShowID it held before, since this branch writes
                    // only the indices and class.
                    transform.parent.Find ("PanelG").gameObject.SetActive (true);
                    gameObject.SetActive (false);

                } else {
                    Mainload.Tip_Show.Add (new List<string> () {
                        "1",
                        AllText.Text_TipShow [163] [Mainload.SetData [4]]
                    });
                }
            } else {
                transform.parent.GetComponent<Act_MemberOtherOrQu> ().ActID_Click = id;
                transform.parent.Find ("PanelB").gameObject.SetActive (true);
                gameObject.SetActive (false);
            }
        }
        // A23 mirrors A9 with a different code: Skill_Baifang must be "1", ShowID is 42 or 43, and
        // the code-failure tip is 350.
        if (id == "A23") {
            if (Show_ID == 0 || Show_ID == 1) {
                if (Tili_BaiFang >= Mainload.TiliCost [Mainload.TiliCostIndex] && Skill_Baifang == "1") {
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexA = shijiaIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexA = MemberIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexB = -1;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexB = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberB_ClassID = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberClass_Baifang;
                    if (Show_ID == 0) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 42;
                    } else if (Show_ID == 1) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 43;
                    }

                    transform.parent.parent.Find ("ActShowPanelA").gameObject.SetActive (true);
                    transform.parent.parent.SendMessage ("CloseMemberPanel");
                    transform.parent.parent.Find ("PanelA").gameObject.SetActive (false);
                    transform.parent.Find ("PanelA").gameObject.SetActive (true);
                    gameObject.SetActive (false);
                    transform.parent.gameObject.SetActive (false);
                } else {
                    // As in A9, the cost failure takes precedence: tip 350 appears only when
                    // Tili_BaiFang is enough and Skill_Baifang is not "1".
                    if (Tili_BaiFang < Mainload.TiliCost [Mainload.TiliCostIndex]) {
                        Mainload.Tip_Show.Add (new List<string> () {
                            "1",
                            AllText.Text_TipShow [163] [Mainload.SetData [4]]
                        });
                    } else {
                        Mainload.Tip_Show.Add (new List<string> () {
                            "1",
                            AllText.Text_TipShow [350] [Mainload.SetData [4]]
                        });
                    }
                }
            } else {
                transform.parent.GetComponent<Act_MemberOtherOrQu> ().ActID_Click = id;
                transform.parent.Find ("PanelB").gameObject.SetActive (true);
                gameObject.SetActive (false);
            }
        }
        // A24 follows the A1 pattern with ShowID 134 or 135.
        if (id == "A24") {
            if (Show_ID == 0 || Show_ID == 1) {
                if (Tili_BaiFang >= Mainload.TiliCost [Mainload.TiliCostIndex]) {
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexA = shijiaIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexA = MemberIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexB = -1;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexB = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberB_ClassID = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberClass_Baifang;
                    if (Show_ID == 0) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 134;
                    } else if (Show_ID == 1) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 135;
                    }

                    transform.parent.parent.Find ("ActShowPanelA").gameObject.SetActive (true);
                    transform.parent.parent.SendMessage ("CloseMemberPanel");
                    transform.parent.parent.Find ("PanelA").gameObject.SetActive (false);
                    transform.parent.Find ("PanelA").gameObject.SetActive (true);
                    gameObject.SetActive (false);
                    transform.parent.gameObject.SetActive (false);
                } else {
                    Mainload.Tip_Show.Add (new List<string> () {
                        "1",
                        AllText.Text_TipShow [163] [Mainload.SetData [4]]
                    });
                }
            } else {
                transform.parent.GetComponent<Act_MemberOtherOrQu> ().ActID_Click = id;
                transform.parent.Find ("PanelB").gameObject.SetActive (true);
                gameObject.SetActive (false);
            }
        }
        // A25 follows the A1 pattern with ShowID 138 or 139.
        if (id == "A25") {
            if (Show_ID == 0 || Show_ID == 1) {
                if (Tili_BaiFang >= Mainload.TiliCost [Mainload.TiliCostIndex]) {
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexA = shijiaIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexA = MemberIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexB = -1;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexB = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberB_ClassID = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberClass_Baifang;
                    if (Show_ID == 0) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 138;
                    } else if (Show_ID == 1) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 139;
                    }

                    transform.parent.parent.Find ("ActShowPanelA").gameObject.SetActive (true);
                    transform.parent.parent.SendMessage ("CloseMemberPanel");
                    transform.parent.parent.Find ("PanelA").gameObject.SetActive (false);
                    transform.parent.Find ("PanelA").gameObject.SetActive (true);
                    gameObject.SetActive (false);
                    transform.parent.gameObject.SetActive (false);
                } else {
                    Mainload.Tip_Show.Add (new List<string> () {
                        "1",
                        AllText.Text_TipShow [163] [Mainload.SetData [4]]
                    });
                }
            } else {
                transform.parent.GetComponent<Act_MemberOtherOrQu> ().ActID_Click = id;
                transform.parent.Find ("PanelB").gameObject.SetActive (true);
                gameObject.SetActive (false);
            }
        }
        // A26 follows the A1 pattern with ShowID 142 or 143. This is the last block: an id
        // matching none of the blocks changes nothing.
        if (id == "A26") {
            if (Show_ID == 0 || Show_ID == 1) {
                if (Tili_BaiFang >= Mainload.TiliCost [Mainload.TiliCostIndex]) {
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexA = shijiaIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexA = MemberIndexA;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShijiaIndexB = -1;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberIndexB = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberIndex_Baifang;
                    transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().MemberB_ClassID = transform.parent.parent.Find ("PanelA").GetComponent<ShiJiaPanelA> ().MemberClass_Baifang;
                    if (Show_ID == 0) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 142;
                    } else if (Show_ID == 1) {
                        transform.parent.parent.Find ("ActShowPanelA").GetComponent<ActShowPanelA> ().ShowID = 143;
                    }

                    transform.parent.parent.Find ("ActShowPanelA").gameObject.SetActive (true);
                    transform.parent.parent.SendMessage ("CloseMemberPanel");
                    transform.parent.parent.Find ("PanelA").gameObject.SetActive (false);
                    transform.parent.Find ("PanelA").gameObject.SetActive (true);
                    gameObject.SetActive (false);
                    transform.parent.gameObject.SetActive (false);
                } else {
                    Mainload.Tip_Show.Add (new List<string> () {
                        "1",
                        AllText.Text_TipShow [163] [Mainload.SetData [4]]
                    });
                }
            } else {
                // Outside Show_ID 0 and 1, A26 goes to PanelB with ActID_Click set to "A26", like
                // most ids.
                transform.parent.GetComponent<Act_MemberOtherOrQu> ().ActID_Click = id;
                transform.parent.Find ("PanelB").gameObject.SetActive (true);
                gameObject.SetActive (false);
            }
        }
    }
    /// <summary>
    /// Hides the parent, which also hides this menu as its child, without changing this object's
    /// own active flag.
    /// </summary>
    private void closeBT () {
        // Because this object's flag stays true, showing the parent again makes the menu active in
        // the hierarchy, and OnEnable re-reads the parent's fields.
        transform.parent.gameObject.SetActive (false);
    }

}
