/*
 * Closes the current event panel and builds a member's layered portrait. EndEvent and
 * GetMemberCome_ChangeName end the same way: they clear Mainload.isShowPanel, hide the "Back"
 * object two levels up, drop the head of Mainload.Event_now and hide the parent panel.
 * GetMemberCome_ChangeName first creates a member from '@'-separated Event_Data fields.
 * ShowSelectBT sets which of three choice buttons show from the event text, and LiHuiShow stacks
 * five prefabs under "MemShow".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public partial class Event_20_PanelA : MonoBehaviour
{
  private void EndEvent()
  {
    Mainload.isShowPanel = false;
    transform.parent.parent.Find("Back").gameObject.SetActive(false);
    // RemoveAt(0) removes the event at the front of the queue; it throws on an empty list, so
    // teardown must run only once per event.
    Mainload.Event_now.RemoveAt(0);
    transform.parent.gameObject.SetActive(false);
  }
  //改名完
  public void GetMemberCome_ChangeName(string MemberName)
  {
    // Only IDs 63 and 7 create a member, with first argument 3 or 4; any other ID goes straight to
    // the tip and teardown. Event_Data fields 1 and 2 are parsed as ints and field 3 is passed as
    // text.
    if (ShijiaEventID == 63)
    {
      FormulaData.New_MemberNow(3, MemberIndex_BeiDong, int.Parse(Event_Data.Split('@')[1]), int.Parse(Event_Data.Split('@')[2]), LiHuiID_CreatNow, MemberName, Event_Data.Split('@')[3]);
      FormulaData.RelaxFuqiEffect_ChiCu(MemberIndex_BeiDong);
    }
    else if (ShijiaEventID == 7)
    {
      FormulaData.New_MemberNow(4, MemberIndex_BeiDong, int.Parse(Event_Data.Split('@')[1]), int.Parse(Event_Data.Split('@')[2]), LiHuiID_CreatNow, MemberName, Event_Data.Split('@')[3]);
    }
    // SetData[4] is the column index used for every text table lookup here.
    Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[224][Mainload.SetData[4]] });
    Mainload.isShowPanel = false;
    transform.parent.parent.Find("Back").gameObject.SetActive(false);
    Mainload.Event_now.RemoveAt(0);
    transform.parent.gameObject.SetActive(false);
  }
   
  /// <summary>
  /// Hides all three choice buttons; ShowSelectBT re-enables them.
  /// </summary>
  public void ShadeSelectBT()
  {
    transform.Find("SelectA").gameObject.SetActive(false);
    transform.Find("SelectB").gameObject.SetActive(false);
    transform.Find("SelectC").gameObject.SetActive(false);
  }
  public void ShowSelectBT()
  {

    // The fifth '|' field holds three '~'-separated entries, and an entry of "null" hides its
    // button: "x~null~y" shows A and C only.
    if (AllText.Text_AllShijiaEvent_Auto[ShijiaEventID][Mainload.SetData[4]].Split('|')[4].Split('~')[0] != "null")
      transform.Find("SelectA").gameObject.SetActive(true);
    else
      transform.Find("SelectA").gameObject.SetActive(false);
    if (AllText.Text_AllShijiaEvent_Auto[ShijiaEventID][Mainload.SetData[4]].Split('|')[4].Split('~')[1] != "null")
      transform.Find("SelectB").gameObject.SetActive(true);
    else
      transform.Find("SelectB").gameObject.SetActive(false);
    if (AllText.Text_AllShijiaEvent_Auto[ShijiaEventID][Mainload.SetData[4]].Split('|')[4].Split('~')[2] != "null")
      transform.Find("SelectC").gameObject.SetActive(true);
    else
      transform.Find("SelectC").gameObject.SetActive(false);
  }
  void LiHuiShow(string Sex, string A, string B, string C, string D, string E)
  {
    string ss = "0";
    // Picks the folder from Event_Data field 2 against the OldFenjie thresholds: with thresholds
    // 20 and 50, a value of 30 gives "1" and 60 gives "2".
    if (int.Parse(Event_Data.Split('@')[2]) >= Mainload.OldFenjie[1]) ss = "2";
    else if (int.Parse(Event_Data.Split('@')[2]) >= Mainload.OldFenjie[0]) ss = "1";
    string A_MemberAdd = "AllLooks/Member_B/" + Sex + "/" + ss + "/houfa/" + A;
    string A_MemberBody = "AllLooks/Member_B/" + Sex + "/" + ss + "/shen/" + B;
    string A_MemberFace = "AllLooks/Member_B/" + Sex + "/" + ss + "/tou/" + C;
    string A_MemberNose = "AllLooks/Member_B/" + Sex + "/" + ss + "/PX/" + D;
    string A_MemberFront = "AllLooks/Member_B/" + Sex + "/" + ss + "/qianfa/" + E;
    // The parts are created in the order back hair, body, head, PX, front hair; under a UI canvas,
    // later siblings draw over earlier ones.
    GameObject xx = (GameObject)GameObject.Instantiate(Resources.Load(A_MemberAdd));
    xx.transform.SetParent(transform.Find("MemShow"));
    xx.transform.localScale = new Vector3(1.5f, 1.5f, 1);
    xx.transform.localPosition = new Vector3(0, 0, 0);
    GameObject yy = (GameObject)GameObject.Instantiate(Resources.Load(A_MemberBody));
    yy.transform.SetParent(transform.Find("MemShow"));
    yy.transform.localScale = new Vector3(1.5f, 1.5f, 1);
    yy.transform.localPosition = new Vector3(0, 0, 0);
    GameObject zz = (GameObject)GameObject.Instantiate(Resources.Load(A_MemberFace));
    zz.transform.SetParent(transform.Find("MemShow"));
    zz.transform.localScale = new Vector3(1.5f, 1.5f, 1);
    zz.transform.localPosition = new Vector3(0, 0, 0);
    GameObject aa = (GameObject)GameObject.Instantiate(Resources.Load(A_MemberNose));
    aa.transform.SetParent(transform.Find("MemShow"));
    aa.transform.localScale = new Vector3(1.5f, 1.5f, 1);
    aa.transform.localPosition = new Vector3(0, 0, 0);
    GameObject bb = (GameObject)GameObject.Instantiate(Resources.Load(A_MemberFront));
    bb.transform.SetParent(transform.Find("MemShow"));
    bb.transform.localScale = new Vector3(1.5f, 1.5f, 1);
    bb.transform.localPosition = new Vector3(0, 0, 0);
  }
}
