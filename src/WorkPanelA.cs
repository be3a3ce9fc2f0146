/*
 * First page of a work dialog: it reads the clicked work entry from Mainload.Workdata_Click, shows
 * its title, coin reward, safe number and requirement, and fills a four-column grid with
 * PerMemberBT buttons for eligible candidates. Tab A lists Member_now and Member_qu entries whose
 * Fudi city matches the current scene city, tab B lists those whose city differs, and tab C lists
 * MenKe_Now; each tab also sets Mainload.TiliCostIndex. SelectBT hands a chosen index and class id
 * to the sibling WorkPanelB and switches to it. Update rebuilds the tab C list whenever the
 * MenKe_Now count changes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WorkPanelA : MonoBehaviour
{
  /// <summary>
  /// Prefab loaded once from Resources; every grid entry is an instance of it.
  /// </summary>
  private GameObject PerMemberA;
  private void Awake()
  {
    PerMemberA=(GameObject)Resources.Load("PerMemberBT");
  }
  /// <summary>
  /// Unity calls Start once after the first OnEnable, so listeners are added only once and are not
  /// duplicated on reopen.
  /// </summary>
  void Start()
  {
    transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
    transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
    transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
    transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectC);
    initSize();
    InitShow();
  }
  /// <summary>
  /// Stays at its default of 0 until a tab is chosen, so the first open shows tab A; later opens
  /// restore the last tab.
  /// </summary>
  int LastSelectID;
  int MenkeNumlast;
  string ShiliID;
  int WorkID;
  int Coins;
  string Need_Data;
  int SafeNum;
  /// <summary>
  /// Filter for MemberShow(0): true keeps entries whose Fudi city equals ComeToCityID, false keeps
  /// those whose city differs.
  /// </summary>
  bool is_CitySame;
  string ComeToCityID;
  /// <summary>
  /// The data is parsed before the show step and the tab selection, because both read Need_Data,
  /// WorkID and ComeToCityID.
  /// </summary>
  void OnEnable()
  {
    // Starts 500 units to the right and slides to x 0 over 0.3 seconds with an OutBack ease.
    transform.localPosition=new Vector3(500f,-460f,0f);
    OnEnableData();
    OnEnableShow();
    if (LastSelectID==0) {
      SelectA();
    }else if (LastSelectID==1) {
      SelectB();
    }else if (LastSelectID==2) {
      SelectC();
    }
    transform.DOLocalMoveX(0f,0.3f).SetEase(Ease.OutBack,1f);
  }
  private void Update()
  {
    // Only a change in count triggers a rebuild, and only while tab C is the active tab.
    if (MenkeNumlast!=Mainload.MenKe_Now.Count) {
      MenkeNumlast=Mainload.MenKe_Now.Count;
      if (LastSelectID==2) {
        MemberShow(1);
      }
    }
  }
  void initSize()
  {
    // SetData[4] is also the column index into the AllText tables; here it picks an x offset of 20
    // or 60, set by a zero-length tween.
    if (Mainload.SetData[4]==0) {
      transform.Find("WorkData").Find("Safe").DOLocalMoveX(20f,0f);
    }else{
      transform.Find("WorkData").Find("Safe").DOLocalMoveX(60f,0f);
    }
  }
  void InitShow()
  {
    transform.Find("WorkData").Find("Coins").Find("TipA").GetComponent<Text>().text=AllText.Text_UIA[221][Mainload.SetData[4]];

    transform.Find("TipA").GetComponent<Text>().text=AllText.Text_UIA[264][Mainload.SetData[4]];
    transform.Find("SelectA").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[265][Mainload.SetData[4]];
    transform.Find("SelectB").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[266][Mainload.SetData[4]];
    transform.Find("SelectC").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[267][Mainload.SetData[4]];
  }
  void OnEnableData()
  {
    // Expects at least five pipe fields: work id, coins, requirement, safe number and Shili id; a
    // shorter string or a non-integer in fields 0, 1 or 3 throws.
    string[] tempA=Mainload.Workdata_Click.Split('|');
    ShiliID=tempA[4];
    WorkID=int.Parse(tempA[0]);
    Coins=int.Parse(tempA[1]);
    Need_Data=tempA[2];
    SafeNum=int.Parse(tempA[3]);

    // The city id is the second pipe field of SceneID; the member filters compare Fudi cities
    // against it.
    ComeToCityID=Mainload.SceneID.Split('|')[1];
    // Resets the baseline so Update does not rebuild the list right after opening.
    MenkeNumlast=Mainload.MenKe_Now.Count;
  }
  void OnEnableShow()
  {
    transform.Find("Title").GetComponent<Text>().text=AllText.Text_AllWork[WorkID][Mainload.SetData[4]];
    transform.Find("WorkData").Find("Coins").Find("Num").GetComponent<Text>().text=FormulaData.NumShow(Coins);

    // A safe number of 0 or less leaves the label empty.
    if (SafeNum>0) {
      transform.Find("WorkData").Find("Safe").GetComponent<Text>().text=AllText.Text_UIA[268][Mainload.SetData[4]].Replace("@",SafeNum.ToString());
    }else{
      transform.Find("WorkData").Find("Safe").GetComponent<Text>().text="";
    }

    // Need_Data is "type@value": types 0 to 3 pick texts 269 to 272 with the value put in place of
    // "@". Example: "2@50" shows text 271 with 50. Any other type shows text 273 with no value.
    if (Need_Data.Split('@')[0]=="0") {
      transform.Find("WorkData").Find("Need").GetComponent<Text>().text=AllText.Text_UIA[269][Mainload.SetData[4]].Replace("@",Need_Data.Split('@')[1]);
    }else if (Need_Data.Split('@')[0]=="1") {
      transform.Find("WorkData").Find("Need").GetComponent<Text>().text=AllText.Text_UIA[270][Mainload.SetData[4]].Replace("@",Need_Data.Split('@')[1]);
    }else if (Need_Data.Split('@')[0]=="2") {
      transform.Find("WorkData").Find("Need").GetComponent<Text>().text=AllText.Text_UIA[271][Mainload.SetData[4]].Replace("@",Need_Data.Split('@')[1]);
    }else if (Need_Data.Split('@')[0]=="3") {
      transform.Find("WorkData").Find("Need").GetComponent<Text>().text=AllText.Text_UIA[272][Mainload.SetData[4]].Replace("@",Need_Data.Split('@')[1]);
    }else{
      transform.Find("WorkData").Find("Need").GetComponent<Text>().text=AllText.Text_UIA[273][Mainload.SetData[4]];
    }
   }
   void MemberShow(int id)
   {
     // Destroy is deferred to the end of the frame, so childCount stays fixed during this loop,
     // and the new buttons coexist with the old ones until then.
     for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
     {
       Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
     }
     // Counts placed buttons across both lists and sets each one's grid cell.
     int tempNum=0;
     if (id==0) {
       for (int i = 0; i < Mainload.Member_now.Count; i++)
       {
         // && binds tighter than ||: either the same-city tab with a matching Fudi city or the
         // other tab with a differing one, and in both cases the first code of column 12 must not
         // be "5".
         if (is_CitySame && ComeToCityID==Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0]!="5" || is_CitySame==false && ComeToCityID!=Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0]!="5") {
           // Column 6 must reach OldFenjie[1] and column 15 must be "0"; Member_qu entries get no
           // such column checks.
           if (int.Parse(Mainload.Member_now[i][6])>=Mainload.OldFenjie[1] && Mainload.Member_now[i][15]=="0") {
             // Requirement types 0 to 3 compare columns 7 to 10 against the value; "-1" accepts
             // everyone, and any other type accepts no one. Example: "1@30" keeps members whose
             // column 8 is at least 30.
             if (Need_Data.Split('@')[0]=="0" && float.Parse(Mainload.Member_now[i][7])>=int.Parse(Need_Data.Split('@')[1])
             || Need_Data.Split('@')[0]=="1" && float.Parse(Mainload.Member_now[i][8])>=int.Parse(Need_Data.Split('@')[1])
             || Need_Data.Split('@')[0]=="2" && float.Parse(Mainload.Member_now[i][9])>=int.Parse(Need_Data.Split('@')[1])
             || Need_Data.Split('@')[0]=="3" && float.Parse(Mainload.Member_now[i][10])>=int.Parse(Need_Data.Split('@')[1])
             || Need_Data.Split('@')[0]=="-1") {
               GameObject TempMemberA = Instantiate(PerMemberA);
               // The button name is the index into its source list, and ShowId tags that list: 89
               // for Member_now, 90 for Member_qu, 70 for MenKe_Now.
               TempMemberA.name=i+"";
               TempMemberA.transform.GetComponent<PerMemberBT>().ShowId=89;
               TempMemberA.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
               TempMemberA.transform.localScale=new Vector3(1f,1f,1f);
               // Four columns: x = 52 + 92 * (n % 4), y = -60 - 115 * floor(n / 4). Example: n = 5
               // gives column 1, row 1, at (144, -175).
               TempMemberA.transform.localPosition=new Vector3(52+92f*(tempNum%4),-60-115*Mathf.FloorToInt(tempNum/4f),0f);
               tempNum+=1;
             }
           }
         }
       }
       // Member_qu reads its city from column 4, its flag from column 11 and its stats from
       // columns 6 to 9; tempNum keeps counting, so these follow the Member_now buttons in the
       // same grid.
       for (int j = 0; j < Mainload.Member_qu.Count; j++)
       {
         if (is_CitySame && ComeToCityID==Mainload.Fudi_now[int.Parse(Mainload.Member_qu[j][4].Split('|')[0])][0].Split('|')[0]
         || is_CitySame==false && ComeToCityID!=Mainload.Fudi_now[int.Parse(Mainload.Member_qu[j][4].Split('|')[0])][0].Split('|')[0]) {
           if (Mainload.Member_qu[j][11]=="0") {
             if (Need_Data.Split('@')[0]=="0" && float.Parse(Mainload.Member_qu[j][6])>=int.Parse(Need_Data.Split('@')[1])
             || Need_Data.Split('@')[0]=="1" && float.Parse(Mainload.Member_qu[j][7])>=int.Parse(Need_Data.Split('@')[1])
             || Need_Data.Split('@')[0]=="2" && float.Parse(Mainload.Member_qu[j][8])>=int.Parse(Need_Data.Split('@')[1])
             || Need_Data.Split('@')[0]=="3" && float.Parse(Mainload.Member_qu[j][9])>=int.Parse(Need_Data.Split('@')[1])
             || Need_Data.Split('@')[0]=="-1") {
               GameObject TempMemberA = Instantiate(PerMemberA);
               TempMemberA.name=j+"";
               TempMemberA.transform.GetComponent<PerMemberBT>().ShowId=90;
               TempMemberA.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
               TempMemberA.transform.localScale=new Vector3(1f,1f,1f);
               TempMemberA.transform.localPosition=new Vector3(52+92f*(tempNum%4),-60-115*Mathf.FloorToInt(tempNum/4f),0f);
               tempNum+=1;
             }
           }
         }
       }
     }else if (id==1) {
       for (int j = 0; j < Mainload.MenKe_Now.Count; j++)
       {
         // A MenKe entry qualifies only if the second and third pipe fields of column 9 are "null"
         // and column 10 is "0"; no city check applies here.
         if (Mainload.MenKe_Now[j][9].Split('|')[1]=="null" && Mainload.MenKe_Now[j][9].Split('|')[2]=="null" && Mainload.MenKe_Now[j][10]=="0") {
           if (Need_Data.Split('@')[0]=="0" && float.Parse(Mainload.MenKe_Now[j][4])>=int.Parse(Need_Data.Split('@')[1])
           || Need_Data.Split('@')[0]=="1" && float.Parse(Mainload.MenKe_Now[j][5])>=int.Parse(Need_Data.Split('@')[1])
           || Need_Data.Split('@')[0]=="2" && float.Parse(Mainload.MenKe_Now[j][6])>=int.Parse(Need_Data.Split('@')[1])
           || Need_Data.Split('@')[0]=="3" && float.Parse(Mainload.MenKe_Now[j][7])>=int.Parse(Need_Data.Split('@')[1])
           || Need_Data.Split('@')[0]=="-1") {
             GameObject TempMemberA = Instantiate(PerMemberA);
             TempMemberA.name=j+"";
             TempMemberA.transform.GetComponent<PerMemberBT>().ShowId=70;
             TempMemberA.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
             TempMemberA.transform.localScale=new Vector3(1f,1f,1f);
             TempMemberA.transform.localPosition=new Vector3(52+92f*(tempNum%4),-60-115*Mathf.FloorToInt(tempNum/4f),0f);
             tempNum+=1;
           }
         }
       }
     }
    // Content height is 60 + 115 * ceil(n / 4): five buttons make two rows and 290 units, and an
    // empty list leaves 60.
    transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60+115*Mathf.CeilToInt(tempNum/4f));
  }
  void SelectA()
  {
    LastSelectID=0;
    is_CitySame=true;
    Mainload.TiliCostIndex=0;
    // The disabled button marks the active tab.
    transform.Find("SelectA").GetComponent<Button>().interactable=false;
    transform.Find("SelectB").GetComponent<Button>().interactable=true;
    transform.Find("SelectC").GetComponent<Button>().interactable=true;
    MemberShow(0);
  }
  void SelectB()
  {
    LastSelectID=1;
    is_CitySame=false;
    Mainload.TiliCostIndex=1;
    transform.Find("SelectA").GetComponent<Button>().interactable=true;
    transform.Find("SelectB").GetComponent<Button>().interactable=false;
    transform.Find("SelectC").GetComponent<Button>().interactable=true;
    MemberShow(0);
  }
  /// <summary>
  /// Tab C leaves is_CitySame unchanged, since MemberShow(1) does not read it.
  /// </summary>
  void SelectC()
  {
    LastSelectID=2;
    transform.Find("SelectA").GetComponent<Button>().interactable=true;
    transform.Find("SelectB").GetComponent<Button>().interactable=true;
    transform.Find("SelectC").GetComponent<Button>().interactable=false;
    bool tempA =false;
    // TiliCostIndex becomes 0 if any Fudi_now entry lies in the current city, otherwise 1.
    for (int i = 0; i < Mainload.Fudi_now.Count; i++)
    {
      if (Mainload.Fudi_now[i][0].Split('|')[0]==ComeToCityID) {
        tempA=true;
        break;
      }
    }
    if (tempA) {
      Mainload.TiliCostIndex=0;
    }else{
      Mainload.TiliCostIndex=1;
    }
    MemberShow(1);
  }
  /// <summary>
  /// Both fields are set before PanelB is activated, so they are already in place when its enable
  /// handlers run.
  /// </summary>
  public void SelectBT(int MemberIndex,int MemberClassID)
  {
    transform.parent.Find("PanelB").GetComponent<WorkPanelB>().MemberClass=MemberClassID;
    transform.parent.Find("PanelB").GetComponent<WorkPanelB>().MemberIndex_Work=MemberIndex;
    transform.parent.Find("PanelB").gameObject.SetActive(true);
    gameObject.SetActive(false);
  }

  void CloseBT()
  {
    // Only clears the shared flag; nothing is deactivated here.
    Mainload.isWorkPanelOpen=false;
  }
}
