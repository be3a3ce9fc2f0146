/*
 * Fills the panel's info and coin captions for the current language, and shows
 * Mainload.PerData[5], rounded to the nearest integer, as the coin count.
 */
using UnityEngine;
using UnityEngine.UI;
public class PerFanWangZhangMu : MonoBehaviour {
    void Start() {
        InitShow();
    }
    void InitShow() {
        transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1622][Mainload.SetData[4]];

        transform.Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1610][Mainload.SetData[4]];
        transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Mathf.RoundToInt(Mainload.PerData[5]));
    }
}
