/*
 * Lets the player set a per-action quantity stored in Mainload.SelectNumPerAct[ActID]. OnEnable
 * loads the stored value into SelectNum_per and the buttons multiply or divide it by ten. SureBT
 * writes it back and hides the panel, while CloseBT hides it without saving.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PropSelectNumSet : MonoBehaviour
{
    public int ActID;
    private int BuildID;
    private int SelectNum_per;

    // Start is called before the first frame update
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("ReduceBT").GetComponent<Button>().onClick.AddListener(ReduceBT);
        transform.Find("AddBT").GetComponent<Button>().onClick.AddListener(AddBT);


        InitShow();
    }

    void OnEnable()
    {
        OnEnableShow();
    }

    void InitShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];

    }


    void OnEnableShow()
    {
        // Edits stay in SelectNum_per until SureBT, so reopening the panel discards unconfirmed
        // changes.
        SelectNum_per = Mainload.SelectNumPerAct[ActID];
        NumShow();
    }



    void NumShow()
    {
        transform.Find("SelectNum").GetComponent<Text>().text = AllText.Text_UIA[1200][Mainload.SetData[4]].Replace("@", SelectNum_per.ToString());
    }


    void ReduceBT()
    {
        if (SelectNum_per > 1)
        {
            // This is integer division: 1000 becomes 100, while 5 becomes 0 and is raised to 1,
            // the lowest value.
            SelectNum_per /= 10;
            if (SelectNum_per <= 0)
            {
                SelectNum_per = 1;
            }
            NumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
        }
    }

    void AddBT()
    {
        // Starting from 1, the steps are 1, 10, 100, 1000 and 10000. At 10000 the tip is shown and
        // the value is kept.
        if (SelectNum_per < 10000)
        {
            SelectNum_per *= 10;
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
        }
        NumShow();
    }

    void SureBT()
    {
        Mainload.SelectNumPerAct[ActID] = SelectNum_per;
        this.gameObject.SetActive(false);
    }

    void CloseBT()
    {
        this.gameObject.SetActive(false);
    }

}
