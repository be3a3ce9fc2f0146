/*
 * Drives a floating law tooltip by polling every frame. When Mainload.FengdiLawId_Enter holds a
 * law id, InfoShow is moved to Mainload.FengdiLawInfoPanelPosi and filled with that law's name,
 * its nonzero values and its description. When the id is -1, the tooltip is hidden. Data_Law and
 * Info_Law keep the last strings shown, so text is rebuilt only when they change, and each new
 * description schedules resetSize to fit the background.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FD_LawInfoPanel : MonoBehaviour
{
    /// <summary>
    /// Labels for the four positions of a law's '|'-separated values, in the current language.
    /// </summary>
    List<string> DataName;

    string Data_Law;
    string Info_Law;

    // Start is called before the first frame update
    void Start()
    {
        initData();
    }

    private void OnEnable()
    {
        // Cleared on each enable so the tooltip starts hidden until something sets a law id.
        Mainload.FengdiLawId_Enter = -1;
    }

    private void Update()
    {
        updateShow();
    }

    private void initData()
    {
        DataName = new List<string> {
        AllText.Text_UIA[121][Mainload.SetData[4]],
        AllText.Text_UIA[122][Mainload.SetData[4]],
        AllText.Text_UIA[123][Mainload.SetData[4]],
        AllText.Text_UIA[124][Mainload.SetData[4]],
        };
    }



    private void updateShow()
    {

        if (Mainload.FengdiLawId_Enter != -1)
        {

            if (transform.Find("InfoShow").position != Mainload.FengdiLawInfoPanelPosi)
            {
                transform.Find("InfoShow").position = Mainload.FengdiLawInfoPanelPosi;
                transform.Find("InfoShow").gameObject.SetActive(false);
                // Turning InfoShow off and on again after a move reruns OnDisable and OnEnable on
                // it and its children.
                transform.Find("InfoShow").gameObject.SetActive(true);
            }
            if (!transform.Find("InfoShow").gameObject.activeSelf)
            {
                transform.Find("InfoShow").gameObject.SetActive(true);
            }

            if (transform.Find("InfoShow").Find("Name").GetComponent<Text>().text != AllText.Text_FengdiLaw[Mainload.FengdiLawId_Enter][Mainload.SetData[4]].Split('|')[0])
            {
                transform.Find("InfoShow").Find("Name").GetComponent<Text>().text = AllText.Text_FengdiLaw[Mainload.FengdiLawId_Enter][Mainload.SetData[4]].Split('|')[0];
            }

            if (Data_Law != Mainload.AllFengdiLawdata[Mainload.FengdiLawId_Enter][0])
            {
                Data_Law = Mainload.AllFengdiLawdata[Mainload.FengdiLawId_Enter][0];

              string[] lawValues=  Data_Law.Split('|');

                // Starts null, so when every value is zero the Data text is set to null.
                string dataLines = null;
                for (int i = 0; i < lawValues.Length; i++)
                {
                    if (int.Parse(lawValues[i]) > 0)
                    {
                        // The value at position i is labelled DataName[i]. Zeros are skipped,
                        // positives get a '+' and negatives keep their own '-', so '5|0|-3|2'
                        // yields lines for positions 0, 2 and 3 reading +5, -3 and +2.
                        dataLines += DataName[i] + "+" + lawValues[i] + "\n";
                    }
                    else if (int.Parse(lawValues[i]) < 0)
                    {
                        dataLines += DataName[i] + "" + lawValues[i] + "\n";
                    }
                }

                transform.Find("InfoShow").Find("Data").GetComponent<Text>().text = dataLines;
            }

            if (Info_Law != AllText.Text_FengdiLaw[Mainload.FengdiLawId_Enter][Mainload.SetData[4]].Split('|')[1])
            {
                Info_Law = AllText.Text_FengdiLaw[Mainload.FengdiLawId_Enter][Mainload.SetData[4]].Split('|')[1];
                transform.Find("InfoShow").Find("Info").GetComponent<Text>().text =Info_Law;


                // Delayed by 0.05 s so resetSize reads Info's height after the frame in which its
                // text changed.
                Invoke("resetSize", 0.05f);



            }

        }
        else
        {
            if (transform.Find("InfoShow").gameObject.activeSelf)
            {
                transform.Find("InfoShow").gameObject.SetActive(false); 
            }
        }
    }

    private void resetSize()
    {
        // Keeps the width at 280 and adds 160 to Info's height; an Info height of 100 gives a 280
        // x 260 panel.
        transform.Find("InfoShow").Find("panel").GetComponent<RectTransform>().sizeDelta = new Vector2(280, 160 + transform.Find("InfoShow").Find("Info").GetComponent<RectTransform>().sizeDelta.y);
    }

}
