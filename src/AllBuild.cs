/*
 * Each frame, checks the static Mainload flags and reacts when the scene ID changes or an update
 * is forced. It then saves the scene being left, or on a first game loads the new area's
 * buildings, and clears the BackMap children. It also resets the per-scene Mainload state and
 * parses the new ID. Once Mainload.isSaveFinish is true, AddScene runs 0.4 seconds later. It
 * places under BackMap a backdrop prefab chosen by the ID's leading class letter.
 */
using System.Collections.Generic;
using UnityEngine;

public class AllBuild : MonoBehaviour
{
    private string SceneID_Last;
	private string SceneClass;
    private int SceneIndex;
    private GameObject PerBackMapBB;
    private GameObject PerFengdiA;


    private void Awake() {
        // Loaded once here and instantiated again on every "F" scene.
        PerFengdiA = (GameObject)Resources.Load("PerFengdiScene");
    }

    // Start is called before the first frame update
    void Start()
    {
        InitData();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateShow();
    }

    private void InitData() {
        // No real scene ID equals this, so the first UpdateShow call always starts a scene build.
        SceneID_Last = "null|0";
    }

    private void UpdateShow() {
        // Clears the backdrop on request without switching scenes.
        if(Mainload.isClearNongZBuild) {
            Mainload.isClearNongZBuild = false;
            DesOldScene();
        }
        // isUpdateScene rebuilds the current scene even when the ID is unchanged.
        if(SceneID_Last != Mainload.SceneID || Mainload.isUpdateScene ) {
            Mainload.isCreatSceneFinish = false;
            Mainload.isSwichPanelOpen = true;
            if(Mainload.isFirstGame == false) {
                // Cleared so that AddScene is not scheduled until the flag is set true again.
                Mainload.isSaveFinish = false;                    
                // Saved under SceneID_Last, which still names the scene being left until it is
                // reassigned below.
                SaveData.SaveGameData(SceneID_Last);                    
            } else {
                // A first game is not saved: only the buildings of the area entered are loaded.
                if(SceneID_Last != Mainload.SceneID) {
                    Mainload.LoadSceneBuild(Mainload.SceneID);
                }
                // With no save to wait for, AddScene is scheduled in this same frame.
                Mainload.isSaveFinish = true;
            }
            DesOldScene();
            SceneID_Last = Mainload.SceneID;      
            
            Mainload.MemberData_Enter = "null";
            Mainload.BuildID_IsYour_Enter[0] = -1 ;
            Mainload.TradeSR_index = 0;
            Mainload.TradeData_now = "null";
            Mainload.isShiFeiMode = false;
            Mainload.isBuildPanelOpen = false;
            Mainload.isBuildMode = false;
            Mainload.isBuildEdit = false;
            Mainload.EditBuildShiliID = "null";
            Mainload.KingMemberID_OutBuild = new List<string>();
            // "Z|3|1" gives class "Z" and index 3; the third part is read only in AddScene.
            SceneClass = Mainload.SceneID.Split('|')[0];
            SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
            Mainload.isUpdateScene = false;
            Mainload.HanMen_City = new List<List<string>>();
            Mainload.ClanMember_City = new List<string>();
        }
        // The flag is reset at once, so each completed save schedules exactly one AddScene.
        if(Mainload.isSaveFinish ) {
            Mainload.isSaveFinish = false;
            Invoke("AddScene",0.4f);
        }
    }

    private void DesOldScene() {
        // Destroy is deferred to the end of the frame, so childCount stays fixed during the loop
        // and every child is reached.
        for(int i=0;i < this.transform.Find("BackMap").childCount;i++) {
            Destroy(this.transform.Find("BackMap").GetChild(i).gameObject);
        }
    }

    private void AddScene() {
        if(SceneClass == "M") {
            // The prefab name is field 37 of the Fudi_now entry at SceneIndex.
            GameObject PerF = (GameObject)Resources.Load("AllBackMap/M/" + Mainload.Fudi_now[SceneIndex][37]);
            PerBackMapBB = Instantiate(PerF);
            PerBackMapBB.transform.SetParent(this.transform.Find("BackMap"));
            PerBackMapBB.transform.localScale = new Vector3(1f, 1f, 1f);
            PerBackMapBB.transform.localPosition = new Vector3(0f, 0f, 0f);
        }else if(SceneClass == "Z") {
			FormulaData.SetNeiGameGuide(1); //打开教学指示栏
            // Third ID part selects the entry within NongZ_now[SceneIndex]; its field 5 names the
            // prefab.
            int PerInt = int.Parse(Mainload.SceneID.Split('|')[2]);
            GameObject PerF = (GameObject)Resources.Load("AllBackMap/Z/" + Mainload.NongZ_now[SceneIndex][PerInt][5]);
            PerBackMapBB = Instantiate(PerF);
            PerBackMapBB.transform.SetParent(this.transform.Find("BackMap"));
            PerBackMapBB.transform.localScale = new Vector3(1f, 1f, 1f);
            PerBackMapBB.transform.localPosition = new Vector3(0f, 0f, 0f);
        }else if(SceneClass == "S") {
            // "S" and "H" scenes use the index itself as the prefab name.
            GameObject PerF = (GameObject)Resources.Load("AllBackMap/S/" + SceneIndex);
            PerBackMapBB = Instantiate(PerF);
            PerBackMapBB.transform.SetParent(this.transform.Find("BackMap"));
            PerBackMapBB.transform.localScale = new Vector3(1f, 1f, 1f);
            PerBackMapBB.transform.localPosition = new Vector3(0f, 0f, 0f);           
        }else if(SceneClass == "F") {
            // Only this branch uses the preloaded prefab and leaves PerBackMapBB unassigned.
            GameObject PerF = Instantiate(PerFengdiA);
            PerF.transform.SetParent(this.transform.Find("BackMap"));
            PerF.transform.localScale = new Vector3(1f, 1f, 1f);
            PerF.transform.localPosition = new Vector3(0f, 0f, 0f);  
        }else if(SceneClass == "H") {
            GameObject PerF = (GameObject)Resources.Load("AllBackMap/H/" + SceneIndex);
            PerBackMapBB = Instantiate(PerF);
            PerBackMapBB.transform.SetParent(this.transform.Find("BackMap"));
            PerBackMapBB.transform.localScale = new Vector3(1f, 1f, 1f);
            PerBackMapBB.transform.localPosition = new Vector3(0f, 0f, 0f);           
        }
    }
}
