/*
 * Shows one option row whose object name is its integer index. At start the label and toggle state
 * come from shared arrays, and SelectThis writes the toggle back as 1 or 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerCitySawSet : MonoBehaviour {

    void Start() {
        InitShow();
        initSize();
    }
    void InitShow() {
        transform.Find("Info").GetComponent<Text>().text = AllText.AllCitySawSet[int.Parse(gameObject.name)][Mainload.SetData[4]];
        // Only a stored 1 turns the toggle on, and any other value leaves it off.
        if (Mainload.CitySawSetData[int.Parse(gameObject.name)] == 1) {
            transform.Find("SelectBT").GetComponent<Toggle>().isOn = true;
        } else {
            transform.Find("SelectBT").GetComponent<Toggle>().isOn = false;
        }
    }
    void initSize() {
        // Column 0 uses the larger font.
        if (Mainload.SetData[4] == 0) {
            transform.Find("Info").GetComponent<Text>().fontSize = 18;
        } else {
            transform.Find("Info").GetComponent<Text>().fontSize = 15;
        }
    }
    public void SelectThis() {
        if (transform.Find("SelectBT").GetComponent<Toggle>().isOn) {
            Mainload.CitySawSetData[int.Parse(gameObject.name)] = 1;
        } else {
            Mainload.CitySawSetData[int.Parse(gameObject.name)] = 0;
        }
    }

}
