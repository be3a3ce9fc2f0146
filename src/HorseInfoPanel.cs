/*
 * Shows a horse's stats and owner name in the InfoShow child, refreshing only when
 * Mainload.HorseData_Enter changes. OnEnable resets that value to "null" and reads the scene
 * index. Each Update compares the value with the last one seen. "null" hides InfoShow, while an
 * "id|type" value reads the horse from Horse_Have or Horse_Shop_Temp. The owner id is then
 * resolved to a name through Member_now and then Member_qu, and the texts and position are
 * written.
 */
using UnityEngine;
using UnityEngine.UI;

public class HorseInfoPanel : MonoBehaviour
{
    /// <summary>
    /// Second '|'-part of Mainload.SceneID, read on each enable and used only for shop lookups.
    /// </summary>
    private int SceneIndex;

    /// <summary>
    /// Starts as C# null, which differs from the string "null", so the first Update always runs the
    /// refresh.
    /// </summary>
    private string HorseID_Enter_last;

    private string old_horse;
    private string liliang_horse;
    private string sudu_horse;
    private string zhishang_horse;
    private string MemberID_ZhuRen;
    private string MemberName_ZhuRen;

    /// <summary>
    /// Set true only when the owner is found in Member_now, which skips the Member_qu search.
    /// </summary>
    private bool ishave;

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


    void initShow()
    {
        // These two labels are static and set once in Start.
        transform.Find("InfoShow").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1144][Mainload.SetData[4]];
        transform.Find("InfoShow").Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1486][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        // Clears any selection carried over from earlier, so details appear only after a new
        // "id|type" value arrives.
        Mainload.HorseData_Enter = "null";
    }

    void UpdateData()
    {
        if (HorseID_Enter_last != Mainload.HorseData_Enter)//简化运算，只有马匹ID有变化才进行计算
        {
            HorseID_Enter_last = Mainload.HorseData_Enter;
            if (Mainload.HorseData_Enter != "null")
            {
                int clickHorseID = int.Parse(Mainload.HorseData_Enter.Split('|')[0]);
                string lookType = Mainload.HorseData_Enter.Split('|')[1];
                // Type "0" reads an owned horse. Type "1" reads a shop horse by scene, clicked
                // building and id. Any other type keeps the previous horse's values.
                if (lookType == "0")
                {
                    old_horse = Mainload.Horse_Have[clickHorseID][1];
                    liliang_horse = Mainload.Horse_Have[clickHorseID][3];
                    sudu_horse = Mainload.Horse_Have[clickHorseID][4];
                    zhishang_horse = Mainload.Horse_Have[clickHorseID][5];
                    MemberID_ZhuRen = Mainload.Horse_Have[clickHorseID][6];
                }
                else if (lookType == "1")
                {
                    old_horse = Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click][clickHorseID][1];
                    liliang_horse = Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click][clickHorseID][3];
                    sudu_horse = Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click][clickHorseID][4];
                    zhishang_horse = Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click][clickHorseID][5];
                    MemberID_ZhuRen = Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click][clickHorseID][6];
                }

                ishave = false;
                // This default name stays when the owner id is "null" or matches no one in either
                // list.
                MemberName_ZhuRen = AllText.Text_UIA[1150][Mainload.SetData[4]];
                if (MemberID_ZhuRen != "null")
                {
                    for (int i = 0; i < Mainload.Member_now.Count; i++)
                    {
                        if (MemberID_ZhuRen == Mainload.Member_now[i][0])
                        {
                            ishave = true;
                            // The name is the first '|'-part of column 4 for Member_now, but of
                            // column 2 for Member_qu.
                            MemberName_ZhuRen = (Mainload.Member_now[i][4].Split('|')[0]);
                            break;
                        }
                    }
                    if (!ishave)
                    {
                        for (int i = 0; i < Mainload.Member_qu.Count; i++)
                        {
                            if (MemberID_ZhuRen == Mainload.Member_qu[i][0])
                            {
                                MemberName_ZhuRen = (Mainload.Member_qu[i][2].Split('|')[0]);
                                break;
                            }
                        }
                    }
                }
                if (!transform.Find("InfoShow").gameObject.activeSelf)
                {
                    transform.Find("InfoShow").gameObject.SetActive(true);
                }
                // Each text is compared before assignment, so an unchanged label is not rewritten.
                if (transform.Find("InfoShow").Find("Old").GetComponent<Text>().text != AllText.Text_UIA[1145][Mainload.SetData[4]].Replace("@", old_horse))
                {
                    transform.Find("InfoShow").Find("Old").GetComponent<Text>().text = AllText.Text_UIA[1145][Mainload.SetData[4]].Replace("@", old_horse);
                }
                if (transform.Find("InfoShow").Find("Liliang").GetComponent<Text>().text != AllText.Text_UIA[1146][Mainload.SetData[4]].Replace("@", liliang_horse))
                {
                    transform.Find("InfoShow").Find("Liliang").GetComponent<Text>().text = AllText.Text_UIA[1146][Mainload.SetData[4]].Replace("@", liliang_horse);
                }
                if (transform.Find("InfoShow").Find("Sudu").GetComponent<Text>().text != AllText.Text_UIA[1147][Mainload.SetData[4]].Replace("@", sudu_horse))
                {
                    transform.Find("InfoShow").Find("Sudu").GetComponent<Text>().text = AllText.Text_UIA[1147][Mainload.SetData[4]].Replace("@", sudu_horse);
                }
                if (transform.Find("InfoShow").Find("ZhiShang").GetComponent<Text>().text != AllText.Text_UIA[1148][Mainload.SetData[4]].Replace("@", zhishang_horse))
                {
                    transform.Find("InfoShow").Find("ZhiShang").GetComponent<Text>().text = AllText.Text_UIA[1148][Mainload.SetData[4]].Replace("@", zhishang_horse);
                }
                if (transform.Find("InfoShow").Find("ZhuRen").GetComponent<Text>().text != AllText.Text_UIA[1149][Mainload.SetData[4]].Replace("@", MemberName_ZhuRen))
                {
                    transform.Find("InfoShow").Find("ZhuRen").GetComponent<Text>().text = AllText.Text_UIA[1149][Mainload.SetData[4]].Replace("@", MemberName_ZhuRen);
                }
                // The panel is moved to the shared Mainload.HorseInfoPanelPosi each time a new
                // horse is shown.
                if (transform.Find("InfoShow").position != Mainload.HorseInfoPanelPosi)
                {
                    transform.Find("InfoShow").position = Mainload.HorseInfoPanelPosi;
                }
            }
            else
            {
                // Only the InfoShow child is hidden, so this component keeps running Update and
                // can show it again.
                if (transform.Find("InfoShow").gameObject.activeSelf)
                {
                    transform.Find("InfoShow").gameObject.SetActive(false);
                }
            }
        }
    }
}
