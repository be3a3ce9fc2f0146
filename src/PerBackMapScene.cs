using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Back map of a scene. The cursor's BuildPosiGetAB records here the names of the last A-row and
/// B-row cells it touched; together they are the cell "A|B" under the cursor.
/// It places one building prefab per row of the area's BuildInto_* tables, under the child holder
/// that shares the table's class (M, Z, S, C, H), so that a building's sibling index is its row,
/// and adds the building the player has just placed. The load speed the settings panel picks
/// (SetData[5], 0 to 3) places (speed + 1) * 10 rows of a table a frame, the pace DelBuildMPanel
/// removes buildings at; the loading overlay waits for the last. A farm's plots take their
/// fertility from the farm's field 2 as it loads and at the plot refresh.
/// </summary>
public class PerBackMapScene : MonoBehaviour
{
    public string PoisA_mouse;
    public string PoisB_mouse;

    string SceneClass;
    int SceneIndex;
    int NongZIndex;

    // Use this for initialization
    void Start()
    {
        InitData();
        StartCoroutine("BuildShow");
    }

    // Update is called once per frame
    void Update()
    {
        AddBuildShow();
        // The plot refresh: ShiFeiAllPanel has written the farm's fertility (field 2) anew.
        if (Mainload.isChangeFeiWoNongZ)
        {
            Mainload.isChangeFeiWoNongZ = false;
            FeiWoShow();
        }
    }

    void InitData()
    {
        // SceneID is "class|index", and "Z" areas add "|farm".
        SceneClass = Mainload.SceneID.Split('|')[0];
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        if (SceneClass == "Z")
        {
            NongZIndex = int.Parse(Mainload.SceneID.Split('|')[2]);
            // The farm's households of each kind (planting|herding|crafts, field 24) are free until
            // its buildings take theirs as they start (…Show.AnPaiNongHuAuto).
            string[] NongHu = Mainload.NongZ_now[SceneIndex][NongZIndex][24].Split('|');
            Mainload.LastNonghuNum_Open = new List<float> { float.Parse(NongHu[0]), float.Parse(NongHu[1]), float.Parse(NongHu[2]) };
            FeiWoShow();
        }
        // The area's walkers (OutQ…Point): the crowd budget starts full, and in an estate the
        // members at home wait to come out, queued as FormulaData.MemberStatesAndHousing queues one
        // coming home.
        Mainload.PLNQCanShowNow = Mainload.MemberQShowNum[SceneClass == "Z" ? 1 : 0];
        Mainload.MemQShiJiaCanShow_Now = new List<string>();
        for (int i = 0; i < Mainload.Member_now.Count && SceneClass == "M"; i++)
        {
            if (Mainload.Member_now[i][15] == "0")
            {
                Mainload.MemQShiJiaCanShow_Now.Add(Mainload.Member_now[i][0] + "|-1|0|" + Mainload.Member_now[i][4].Split('|')[4] + "|" + (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1] ? "1" : "0") + "|" + Mainload.Member_now[i][1].Split('|')[1] + "|" + FormulaData.GetGuanFuShowID_MemberQ(Mainload.Member_now[i][12].Split('|')[0]));
            }
        }
        for (int i = 0; i < Mainload.Member_qu.Count && SceneClass == "M"; i++)
        {
            if (Mainload.Member_qu[i][11] == "0")
            {
                Mainload.MemQShiJiaCanShow_Now.Add(Mainload.Member_qu[i][0] + "|-1|1|" + Mainload.Member_qu[i][2].Split('|')[4] + "|1|" + Mainload.Member_qu[i][1].Split('|')[1] + "|-1");
            }
        }
        // In a city the members of the clans whose seat ("city|county") is in it walk there.
        for (int a = 0; a < Mainload.ShiJia_Now.Count && SceneClass == "S"; a++)
        {
            for (int i = 0; i < Mainload.Member_other[a].Count && Mainload.ShiJia_Now[a][5].Split('|')[0] == SceneIndex.ToString(); i++)
            {
                if (Mainload.Member_other[a][i][16] == "0")
                {
                    Mainload.MemQShiJiaCanShow_Now.Add(Mainload.Member_other[a][i][0] + "|" + a + "|0|" + Mainload.Member_other[a][i][2].Split('|')[4] + "|" + (int.Parse(Mainload.Member_other[a][i][3]) >= Mainload.OldFenjie[1] ? "1" : "0") + "|" + Mainload.Member_other[a][i][1].Split('|')[1] + "|" + FormulaData.GetGuanFuShowID_MemberQ(Mainload.Member_other[a][i][9].Split('|')[0]));
                }
            }
        }
    }

    /// <summary>
    /// The farm's plots (PerFeiWoRange, each named by its cell of field 2) take the farm's fief,
    /// index and that cell's fertility.
    /// </summary>
    void FeiWoShow()
    {
        foreach (PerFeiWoRange DiKuai in gameObject.GetComponentsInChildren<PerFeiWoRange>())
        {
            DiKuai.FengDiIndex = SceneIndex;
            DiKuai.NongZIndex = NongZIndex;
            DiKuai.FeiWoNum = int.Parse(Mainload.NongZ_now[SceneIndex][NongZIndex][2].Split('|')[int.Parse(DiKuai.name)]);
        }
    }

    IEnumerator BuildShow()
    {
        int LoadNum = (Mainload.SetData[5] + 1) * 10;
        string[] BuildClass = { "M", "Z", "S", "C", "H" };
        List<List<string>>[] BuildInto = { Mainload.BuildInto_m, Mainload.BuildInto_z, Mainload.BuildInto_s, Mainload.BuildInto_c, Mainload.BuildInto_h };
        for (int a = 0; a < BuildClass.Length; a++)
        {
            for (int i = 0; i < BuildInto[a].Count; i++)
            {
                AddBuild(BuildClass[a], BuildInto[a][i]);
                if ((i + 1) % LoadNum == 0)
                {
                    yield return null;
                }
            }
        }
        Mainload.isCreatSceneFinish = true;
    }

    /// <summary>
    /// AddClickBack has paid for a building and set BuildID_CreatNow and BuildPosiID_CreatNow: its
    /// row is added to the area's table and its object to the map, once.
    /// </summary>
    void AddBuildShow()
    {
        if (Mainload.BuildID_CreatNow != "null" && Mainload.BuildPosiID_CreatNow != "null")
        {
            // A shop planned for a clan (ShopIDBuildPlan "n|id", n 0 or more) is the clan's; any
            // other shop is the family's.
            // In a city the build panel's group tells a public building (C) from a shop (S0, S1).
            string BuildClass = SceneClass == "S" && Mainload.BuildCityClass == "C" ? "C" : SceneClass;
            FormulaData.AddBuildNew(BuildClass, SceneIndex, Mainload.BuildID_CreatNow, Mainload.BuildPosiID_CreatNow, NongZIndex, Mainload.BuildDirID_CreatSelect, int.Parse(Mainload.ShopIDBuildPlan.Split('|')[0]) < 0, Mainload.BuildTaoZhuangID_SelectNow);
            Mainload.BuildID_CreatNow = "null";
            List<List<string>> BuildInto = BuildClass == "M" ? Mainload.BuildInto_m : BuildClass == "Z" ? Mainload.BuildInto_z : BuildClass == "S" ? Mainload.BuildInto_s : BuildClass == "C" ? Mainload.BuildInto_c : Mainload.BuildInto_h;
            AddBuild(BuildClass, BuildInto[BuildInto.Count - 1]);
        }
    }

    /// <summary>
    /// The building of one row. Its position, direction and set columns differ by class, as
    /// FormulaData.AddBuildNew writes them: M 5, 6, 7; Z 3, 4, 10; S 4, 5, 11; C 3, 4, 6; H 3, 4, 5.
    /// </summary>
    void AddBuild(string BuildBigClass, List<string> Row)
    {
        int PosiIndex = BuildBigClass == "M" ? 5 : BuildBigClass == "S" ? 4 : 3;
        int TaoZhuangIndex = BuildBigClass == "M" ? 7 : BuildBigClass == "Z" ? 10 : BuildBigClass == "S" ? 11 : BuildBigClass == "C" ? 6 : 5;
        string[] PosiA = Row[PosiIndex].Split('|');
        GameObject PerBuild = (GameObject)Instantiate(Resources.Load("AllBuild/" + Row[TaoZhuangIndex] + "/Build/" + Row[1]));
        PerBuild.name = Row[0];
        PerBuild.transform.SetParent(transform.Find(BuildBigClass));
        PerBuild.transform.localScale = new Vector3(1, 1, 1);
        PerBuild.transform.localPosition = FormulaData.GetBuildPosi(int.Parse(PosiA[0]), int.Parse(PosiA[1]));
        PerBuildScene BuildScene = PerBuild.GetComponent<PerBuildScene>();
        BuildScene.BuildBigClass = BuildBigClass;
        BuildScene.buildClassID = Row[1];
        BuildScene.PosiA = int.Parse(PosiA[0]);
        BuildScene.PosiB = int.Parse(PosiA[1]);
        BuildScene.buildstateID = int.Parse(Row[PosiIndex + 1]);
        PerBuildShow BuildShow = PerBuild.transform.Find("Show").GetComponent<PerBuildShow>();
        BuildShow.BuildBigClass = BuildBigClass;
        BuildShow.buildClassID = Row[1];
        BuildShow.buildShiliID = Row[0];
    }
}
