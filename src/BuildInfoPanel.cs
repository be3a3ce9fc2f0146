/*
 * Drives a hover box for one building type. Mainload.BuildClassID_Enter selects the type, with -1
 * meaning none. While it holds an index, every frame reveals the InfoShow child, moves it to
 * Mainload.BuildInfoPanelPosi, and fills in the name, description and costs from AllText and
 * Mainload.AllBuilddata. Text is picked in the language column Mainload.SetData[4]. Each text is
 * assigned only when it differs from the freshly computed value.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildInfoPanel : MonoBehaviour
{

    void Start()
    {
        initShow();
    }

    void OnEnable()
    {
        OnEnableData();
    }
    void Update()
    {
        UpdateData();
    }

    /// <summary>
    /// The cost caption is fixed per language, so it is set once rather than every frame.
    /// </summary>
    void initShow()
    {
        this.transform.Find("InfoShow").Find("Cost").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[127][Mainload.SetData[4]];
    }

    /// <summary>
    /// Clearing the index on enable keeps the box hidden until something sets BuildClassID_Enter
    /// again, rather than showing a stale entry.
    /// </summary>
    void OnEnableData()
    {
        Mainload.BuildClassID_Enter = -1;
    }

    void UpdateData()
    {

        if(Mainload.BuildClassID_Enter != -1)
        {
            if (!this.transform.Find("InfoShow").gameObject.activeSelf)
            {
                this.transform.Find("InfoShow").gameObject.SetActive(true);
            }
            if (this.transform.Find("InfoShow").position != Mainload.BuildInfoPanelPosi)
            {
                this.transform.Find("InfoShow").position = Mainload.BuildInfoPanelPosi;
            }
            // Each Text_AllBuild entry holds "name|description"; part 0 is the name and part 1 the
            // description.
            if (this.transform.Find("InfoShow").Find("Name").GetComponent<Text>().text 
                != AllText.Text_AllBuild[Mainload.BuildClassID_Enter][Mainload.SetData[4]].Split('|')[0])
            {
                this.transform.Find("InfoShow").Find("Name").GetComponent<Text>().text
                    = AllText.Text_AllBuild[Mainload.BuildClassID_Enter][Mainload.SetData[4]].Split('|')[0];
            }
            // Both values go through int.Parse, which throws if either is not an integer. If
            // FamilyData[2] is below the building's requirement in column 4, the other branch runs
            // instead.
            if (int.Parse(Mainload.FamilyData[2]) >= int.Parse(Mainload.AllBuilddata[Mainload.BuildClassID_Enter][4]))
            {
                if (this.transform.Find("InfoShow").Find("InfoData").GetComponent<Text>().text
                != AllText.Text_AllBuild[Mainload.BuildClassID_Enter][Mainload.SetData[4]].Split('|')[1])
                {
                    this.transform.Find("InfoShow").Find("InfoData").GetComponent<Text>().text
                        = AllText.Text_AllBuild[Mainload.BuildClassID_Enter][Mainload.SetData[4]].Split('|')[1];
                }
            }
            else
            {
                // Text_UIA[128] is appended with "$" replaced by the requirement. For example, a
                // requirement of "3" with a family value of 2 adds that line with 3 filled in.
                if (this.transform.Find("InfoShow").Find("InfoData").GetComponent<Text>().text
                != AllText.Text_AllBuild[Mainload.BuildClassID_Enter][Mainload.SetData[4]].Split('|')[1]+
                AllText.Text_UIA[128][Mainload.SetData[4]].Replace("$",Mainload.AllBuilddata[Mainload.BuildClassID_Enter][4]))
                {
                    this.transform.Find("InfoShow").Find("InfoData").GetComponent<Text>().text
                        = AllText.Text_AllBuild[Mainload.BuildClassID_Enter][Mainload.SetData[4]].Split('|')[1] +
                AllText.Text_UIA[128][Mainload.SetData[4]].Replace("$", Mainload.AllBuilddata[Mainload.BuildClassID_Enter][4]);
                }
            }
            // Column 1 holds "coins|YuanBao". For "500|2", Coins shows NumShow(500) and YuanBao
            // shows NumShow(2).
            if (this.transform.Find("InfoShow").Find("Cost").Find("Coins").Find("Num").GetComponent<Text>().text != 
                FormulaData.NumShow(int.Parse(Mainload.AllBuilddata[Mainload.BuildClassID_Enter][1].Split('|')[0])))
            {
                this.transform.Find("InfoShow").Find("Cost").Find("Coins").Find("Num").GetComponent<Text>().text 
                    = FormulaData.NumShow(int.Parse(Mainload.AllBuilddata[Mainload.BuildClassID_Enter][1].Split('|')[0]));
            }
            if (this.transform.Find("InfoShow").Find("Cost").Find("YuanBao").Find("Num").GetComponent<Text>().text != 
                FormulaData.NumShow(int.Parse(Mainload.AllBuilddata[Mainload.BuildClassID_Enter][1].Split('|')[1])))
            {
                this.transform.Find("InfoShow").Find("Cost").Find("YuanBao").Find("Num").GetComponent<Text>().text
                    = FormulaData.NumShow(int.Parse(Mainload.AllBuilddata[Mainload.BuildClassID_Enter][1].Split('|')[1]));
            }
        }
        else
        {
            // With no index set, the box is hidden but its last texts are kept.
            if (this.transform.Find("InfoShow").gameObject.activeSelf)
            {
                this.transform.Find("InfoShow").gameObject.SetActive(false);
            }
        }


    }

    


}
