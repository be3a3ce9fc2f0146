/*
 * Fills a Dropdown with the item prices of the current city scene and rebuilds it only when
 * Mainload.SceneID changes or ThisCity_PropPrice is raised. A SceneID of the form "S|n" selects
 * list n of PropPrice_Now, whose entries are "itemIndex|percent".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PropPriceList : MonoBehaviour
{
    private string ScenIDLast;


    // Start is called before the first frame update
    void Start()
    {
        initSize();
    }

    // Update is called once per frame
    void Update()
    {
        OptionsShow();
    }

    void initSize()
    {
        // The x position depends on the text column in SetData[4]: -237 for 0 and -397 otherwise,
        // while y is kept.
        if (Mainload.SetData[4] == 0)
        {
            this.transform.localPosition = new Vector3(-237, this.transform.localPosition.y, 0);
        }
        else
        {
            this.transform.localPosition = new Vector3(-397, this.transform.localPosition.y, 0);
        }
    }

    void OptionsShow()
    {
        if (ScenIDLast != Mainload.SceneID || Mainload.ThisCity_PropPrice)
        {
            // Other scene ids, or an index past the end of PropPrice_Now, leave ScenIDLast
            // unchanged, so this check repeats every frame.
            if (Mainload.SceneID.Split('|')[0] == "S")
            {
                var RangeA = int.Parse(Mainload.SceneID.Split('|')[1]);
                if (RangeA < Mainload.PropPrice_Now.Count)
                {
                    this.transform.GetComponent<Dropdown>().options = new List<Dropdown.OptionData>();

                    Dropdown.OptionData OptionA = new Dropdown.OptionData();
                    OptionA.text = AllText.Text_UIA[976][Mainload.SetData[4]];
                    this.transform.GetComponent<Dropdown>().options.Add(OptionA);
                    for (int i = 0; i < Mainload.PropPrice_Now[RangeA].Count; i++)
                    {
                        Dropdown.OptionData Option2 = new Dropdown.OptionData();
                        // The shown price is the item's base price from AllPropdata column 0 times
                        // percent/100, rounded up. A base of 30 at 75 gives 22.5, shown as "name:
                        // 23 (75%)".
                        Option2.text = "@: $ (^%)".Replace("@", AllText.Text_AllProp[int.Parse(Mainload.PropPrice_Now[RangeA][i].Split('|')[0])][Mainload.SetData[4]]).Replace("$", Mathf.CeilToInt((float.Parse(Mainload.AllPropdata[int.Parse(Mainload.PropPrice_Now[RangeA][i].Split('|')[0])][0]) * (float.Parse(Mainload.PropPrice_Now[RangeA][i].Split('|')[1]) / 100))).ToString()).Replace("^", Mainload.PropPrice_Now[RangeA][i].Split('|')[1]);                       
                        this.transform.GetComponent<Dropdown>().options.Add(Option2);
                    }
                    ScenIDLast = Mainload.SceneID;
                    // Recording the scene and clearing the flag here stops the list from being
                    // rebuilt every frame.
                    Mainload.ThisCity_PropPrice = false;
                    this.transform.GetComponent<Dropdown>().RefreshShownValue();


                    //列表已打开时先关闭，稍后重新打开
                    if (this.transform.childCount >= 4)
                    {
                        this.transform.GetComponent<Dropdown>().Hide();
                        // Invoke calls ShowUpdate by name, so renaming that method silently stops
                        // the list from reopening.
                        Invoke("ShowUpdate", 0.05f);
                    }
                        
                }
            }

        }
    }

    void ShowUpdate()
    {
        this.transform.GetComponent<Dropdown>().Show();
    }

}
