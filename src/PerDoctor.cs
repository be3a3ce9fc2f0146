/*
 * Builds one doctor row. Start spawns a PerMemberBT prefab under the Show child and passes it the
 * city and this object's name as the doctor index. It then shows the cost that
 * FormulaData.CostForDoctor derives from that doctor's record.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class PerDoctor : MonoBehaviour
{
    public int CityID;

    // Start is called before the first frame update
    void Start()
    {
        InitShow();
    }

    private void InitShow()
    {
        GameObject BT;
        BT = Instantiate((GameObject)Resources.Load("PerMemberBT"));
        BT.name = this.name;
        BT.transform.GetComponent<PerMemberBT>().CityID = CityID;
        BT.transform.GetComponent<PerMemberBT>().ShowId = 54;
        BT.transform.SetParent(this.transform.Find("Show"));
        BT.transform.localScale = new Vector3(1f, 1f, 1f);
        BT.transform.localPosition = new Vector3(0f, 0f, 0f);

        // The fifth '|' field of the record's third column feeds the cost formula.
        this.transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.CostForDoctor(int.Parse(Mainload.Doctor_now[CityID][int.Parse(this.name)][2].Split('|')[4])) + "";
    }
}
