/*
 * Drives a build menu panel made of a row of group tabs (sets M, Z, C and H) and a horizontal
 * scroll list of building entries for the selected group. On each enable the panel slides in. If
 * the scene ID has changed, it shows only the tab set that matches the scene ID's prefix and
 * selects that set's first group. Selecting a group goes through CreatBuildShow, which may refuse
 * it; on success it records the choice in Mainload and calls BuildShow to rebuild the list. Update
 * also calls BuildShow whenever the family level in Mainload.FamilyData[2] changes. Unlocked
 * entries are placed in one pass, and locked ones follow through the ShowLock coroutine at one per
 * frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BuildPanelA : MonoBehaviour
{
    /// <summary>
    /// Set on each call by CreatBuildShow; only groups of class "S0" or "C" can leave it false.
    /// </summary>
    private bool isCanBuild;
    /// <summary>
    /// Index into Mainload.BuildGroupdata of the group last accepted by CreatBuildShow. BuildShow
    /// reads it, and it stays 0 until a selection succeeds.
    /// </summary>
    private int CreatID;
    /// <summary>
    /// Family level text as last seen; Update compares it every frame to detect a change and
    /// rebuild the list.
    /// </summary>
    private string FamilyLv_last;
    /// <summary>
    /// Starts as "null", so the first enable runs the tab setup unless Mainload.SceneID is that
    /// same text. After that, the setup reruns only when the scene ID changes.
    /// </summary>
    private string SceneID_last="null";
    /// <summary>
    /// Number of entries placed so far in the current rebuild. BuildShow resets it, and ShowLock
    /// keeps counting from there, so locked entries always sit after the unlocked ones.
    /// </summary>
    private int AddNum;
    /// <summary>
    /// IDs in the current group whose level requirement is above the family level; BuildShow fills
    /// it and ShowLock consumes it.
    /// </summary>
    private List<string> LockBuild;
    private GameObject perbuildCreatA;
    
    void Awake()
    {
        // Prefab for each list entry, loaded once from Resources and cloned by BuildShow and
        // ShowLock.
        perbuildCreatA= (GameObject)Resources.Load("PerBuildCreat");
    }

    void Start()
    {
        // Tab buttons map to group indices in order: M 0-2 to 0-2, Z 0-2 to 3-5, C 0-3 to 6-9, H
        // 0-1 to 10-11. The same indices address AllText.Text_BuildGroup and
        // Mainload.BuildGroupdata.
        transform.Find("AllBT").Find("M").Find("0").GetComponent<Button>().onClick.AddListener(delegate {
            CreatBuildShow(0);
        });

        transform.Find("AllBT").Find("M").Find("1").GetComponent<Button>().onClick.AddListener(delegate {
            CreatBuildShow(1);
        });

        transform.Find("AllBT").Find("M").Find("2").GetComponent<Button>().onClick.AddListener(delegate {
            CreatBuildShow(2);
        });

        transform.Find("AllBT").Find("Z").Find("0").GetComponent<Button>().onClick.AddListener(delegate {
            CreatBuildShow(3);
        });

        transform.Find("AllBT").Find("Z").Find("1").GetComponent<Button>().onClick.AddListener(delegate {
            CreatBuildShow(4);
        });

        transform.Find("AllBT").Find("Z").Find("2").GetComponent<Button>().onClick.AddListener(delegate {
            CreatBuildShow(5);
        });

        transform.Find("AllBT").Find("C").Find("0").GetComponent<Button>().onClick.AddListener(delegate {
            CreatBuildShow(6);
        });

        transform.Find("AllBT").Find("C").Find("1").GetComponent<Button>().onClick.AddListener(delegate {
            CreatBuildShow(7);
        });

        transform.Find("AllBT").Find("C").Find("2").GetComponent<Button>().onClick.AddListener(delegate {
            CreatBuildShow(8);
        });

        transform.Find("AllBT").Find("C").Find("3").GetComponent<Button>().onClick.AddListener(delegate {
            CreatBuildShow(9);
        });

        transform.Find("AllBT").Find("H").Find("0").GetComponent<Button>().onClick.AddListener(delegate {
            CreatBuildShow(10);
        });

        transform.Find("AllBT").Find("H").Find("1").GetComponent<Button>().onClick.AddListener(delegate {
            CreatBuildShow(11);
        });
        
        // Labels and font sizes are set only here, so a later change of Mainload.SetData[4] does
        // not show until the object starts again.
        initShow();
        initSize();
    }

    void OnEnable()
    {
        // Resetting to y -50 first makes every enable replay the same slide up to y 220 over 0.3
        // seconds, with the overshooting OutBack ease.
        transform.localPosition = new Vector3(0,-50,0);
        OnEnableShow();
        transform.DOLocalMoveY(220,0.3f).SetEase(Ease.OutBack);
    }

    void Update()
    {
        // Any change in the level text rebuilds the list for the current CreatID, which moves
        // entries between the unlocked and locked parts.
        if (FamilyLv_last!=Mainload.FamilyData[2])
        {
            FamilyLv_last=Mainload.FamilyData[2];
            BuildShow();
        }
    }

    

    private void initShow()
    {
        // Mainload.SetData[4] picks the column of each text row, so all twelve labels read the
        // same column.
        transform.Find("AllBT").Find("M").Find("0").Find("Text").GetComponent<Text>().text= AllText.Text_BuildGroup[0][Mainload.SetData[4]];
        transform.Find("AllBT").Find("M").Find("1").Find("Text").GetComponent<Text>().text= AllText.Text_BuildGroup[1][Mainload.SetData[4]];
        transform.Find("AllBT").Find("M").Find("2").Find("Text").GetComponent<Text>().text= AllText.Text_BuildGroup[2][Mainload.SetData[4]];

        transform.Find("AllBT").Find("Z").Find("0").Find("Text").GetComponent<Text>().text= AllText.Text_BuildGroup[3][Mainload.SetData[4]];
        transform.Find("AllBT").Find("Z").Find("1").Find("Text").GetComponent<Text>().text= AllText.Text_BuildGroup[4][Mainload.SetData[4]];
        transform.Find("AllBT").Find("Z").Find("2").Find("Text").GetComponent<Text>().text= AllText.Text_BuildGroup[5][Mainload.SetData[4]];

        transform.Find("AllBT").Find("C").Find("0").Find("Text").GetComponent<Text>().text= AllText.Text_BuildGroup[6][Mainload.SetData[4]];
        transform.Find("AllBT").Find("C").Find("1").Find("Text").GetComponent<Text>().text= AllText.Text_BuildGroup[7][Mainload.SetData[4]];
        transform.Find("AllBT").Find("C").Find("2").Find("Text").GetComponent<Text>().text= AllText.Text_BuildGroup[8][Mainload.SetData[4]];
        transform.Find("AllBT").Find("C").Find("3").Find("Text").GetComponent<Text>().text= AllText.Text_BuildGroup[9][Mainload.SetData[4]];

        transform.Find("AllBT").Find("H").Find("0").Find("Text").GetComponent<Text>().text= AllText.Text_BuildGroup[10][Mainload.SetData[4]];
        transform.Find("AllBT").Find("H").Find("1").Find("Text").GetComponent<Text>().text= AllText.Text_BuildGroup[11][Mainload.SetData[4]];
    }

    private void initSize()
    {
        // A value of 0 gives size 20 to all twelve labels; any other value gives 18.
        if (Mainload.SetData[4]==0)
        {
            transform.Find("AllBT").Find("M").Find("0").Find("Text").GetComponent<Text>().fontSize=20;
            transform.Find("AllBT").Find("M").Find("1").Find("Text").GetComponent<Text>().fontSize=20;
            transform.Find("AllBT").Find("M").Find("2").Find("Text").GetComponent<Text>().fontSize=20;

            transform.Find("AllBT").Find("Z").Find("0").Find("Text").GetComponent<Text>().fontSize=20;
            transform.Find("AllBT").Find("Z").Find("1").Find("Text").GetComponent<Text>().fontSize=20;
            transform.Find("AllBT").Find("Z").Find("2").Find("Text").GetComponent<Text>().fontSize=20;

            transform.Find("AllBT").Find("C").Find("0").Find("Text").GetComponent<Text>().fontSize=20;
            transform.Find("AllBT").Find("C").Find("1").Find("Text").GetComponent<Text>().fontSize=20;
            transform.Find("AllBT").Find("C").Find("2").Find("Text").GetComponent<Text>().fontSize=20;
            transform.Find("AllBT").Find("C").Find("3").Find("Text").GetComponent<Text>().fontSize=20;

            transform.Find("AllBT").Find("H").Find("0").Find("Text").GetComponent<Text>().fontSize=20;
            transform.Find("AllBT").Find("H").Find("1").Find("Text").GetComponent<Text>().fontSize=20;
        }
        else
        {
            transform.Find("AllBT").Find("M").Find("0").Find("Text").GetComponent<Text>().fontSize=18;
            transform.Find("AllBT").Find("M").Find("1").Find("Text").GetComponent<Text>().fontSize=18;
            transform.Find("AllBT").Find("M").Find("2").Find("Text").GetComponent<Text>().fontSize=18;

            transform.Find("AllBT").Find("Z").Find("0").Find("Text").GetComponent<Text>().fontSize=18;
            transform.Find("AllBT").Find("Z").Find("1").Find("Text").GetComponent<Text>().fontSize=18;
            transform.Find("AllBT").Find("Z").Find("2").Find("Text").GetComponent<Text>().fontSize=18;

            transform.Find("AllBT").Find("C").Find("0").Find("Text").GetComponent<Text>().fontSize=18;
            transform.Find("AllBT").Find("C").Find("1").Find("Text").GetComponent<Text>().fontSize=18;
            transform.Find("AllBT").Find("C").Find("2").Find("Text").GetComponent<Text>().fontSize=18;
            transform.Find("AllBT").Find("C").Find("3").Find("Text").GetComponent<Text>().fontSize=18;

            transform.Find("AllBT").Find("H").Find("0").Find("Text").GetComponent<Text>().fontSize=18;
            transform.Find("AllBT").Find("H").Find("1").Find("Text").GetComponent<Text>().fontSize=18;
        }
    }

    private void OnEnableShow()
    {
        // Scheduled on every enable, apart from the scene check below, so
        // FormulaData.SetNeiGameGuide(0) runs 0.2 seconds after each opening.
        Invoke("OutNeiGuide",0.2f);

        // When the scene is unchanged, the tabs, selection and list from the previous opening stay
        // as they were.
        if (Mainload.SceneID!=SceneID_last)
        {
            // Storing the level before CreatBuildShow rebuilds the list keeps Update from
            // rebuilding it a second time on the next frame.
            FamilyLv_last = Mainload.FamilyData[2];
            SceneID_last = Mainload.SceneID;
            // The text before the first '|' picks the visible tab set, and a prefix matching none
            // of the four leaves everything unchanged. Note that the "S" prefix shows the C set
            // and selects group 6.
            if (Mainload.SceneID.Split('|')[0]=="M")//木
            {
                transform.Find("AllBT").Find("M").gameObject.SetActive(true);
                transform.Find("AllBT").Find("Z").gameObject.SetActive(false);
                transform.Find("AllBT").Find("C").gameObject.SetActive(false);
                transform.Find("AllBT").Find("H").gameObject.SetActive(false);
                CreatBuildShow(0);
            }
            else if (Mainload.SceneID.Split('|')[0]=="Z")//竹
            {
                transform.Find("AllBT").Find("M").gameObject.SetActive(false);
                transform.Find("AllBT").Find("Z").gameObject.SetActive(true);
                transform.Find("AllBT").Find("C").gameObject.SetActive(false);
                transform.Find("AllBT").Find("H").gameObject.SetActive(false);
                CreatBuildShow(3);
            }
            else if (Mainload.SceneID.Split('|')[0]=="S")//石
            {
                transform.Find("AllBT").Find("M").gameObject.SetActive(false);
                transform.Find("AllBT").Find("Z").gameObject.SetActive(false);
                transform.Find("AllBT").Find("C").gameObject.SetActive(true);
                transform.Find("AllBT").Find("H").gameObject.SetActive(false);
                CreatBuildShow(6);
            }
            else if (Mainload.SceneID.Split('|')[0]=="H")//航海
            {
                transform.Find("AllBT").Find("M").gameObject.SetActive(false);
                transform.Find("AllBT").Find("Z").gameObject.SetActive(false);
                transform.Find("AllBT").Find("C").gameObject.SetActive(false);
                transform.Find("AllBT").Find("H").gameObject.SetActive(true);
                CreatBuildShow(10);
            }
        }
    }

    private void BuildShow()
    {
        // The selected group's entry IDs are the '|'-separated parts of its field 1, and each ID
        // indexes Mainload.AllBuilddata.
        string[] CreatBD= Mainload.BuildGroupdata[CreatID][1].Split('|');
        // ShowID follows the class in field 0: "C" gives 1, "S0" gives 2, "H" gives 3, and
        // anything else gives 0. Only unlocked entries receive it, so locked ones keep the
        // prefab's value.
        int ShowID=0;
        if (Mainload.BuildGroupdata[CreatID][0]=="C")
        {
            ShowID=1;
        }
        else if (Mainload.BuildGroupdata[CreatID][0]=="S0")
        {
            ShowID=2;
        }
        else if (Mainload.BuildGroupdata[CreatID][0]=="H")
        {
            ShowID=3;
        }
        
        LockBuild=new List<string>();

        // Old entries are removed before new ones are added. Destroy takes effect later in the
        // frame, so childCount holds steady during this loop.
        for (int i=0;i<transform.Find("AllBuild").Find("Viewport").Find("Content").childCount;i++)
        {
            Destroy(transform.Find("AllBuild").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // A duration of 0 snaps the content to x -5 at once, so the rebuilt list starts at its
        // beginning.
        transform.Find("AllBuild").Find("Viewport").Find("Content").DOLocalMoveX(-5,0);

        // Width is 50 plus 70 per ID, counting locked entries too; for 5 IDs it is 50 + 350 = 400.
        transform.Find("AllBuild").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 50 + 70*CreatBD.Length);
        
        AddNum=0;
        for (int i=0;i<CreatBD.Length;i++)
        {
            // An entry is unlocked when the level parsed from FamilyData[2] is at least field 4 of
            // its AllBuilddata row. For example, level 3 against a requirement of 5 sends the ID
            // to LockBuild. Non-numeric text makes int.Parse throw.
            if (int.Parse(Mainload.FamilyData[2])>= int.Parse(Mainload.AllBuilddata[int.Parse(CreatBD[i])][4]))
            {
                //显示所有的解锁建筑
                GameObject PerBtu=Instantiate(perbuildCreatA);
                PerBtu.name=CreatBD[i];
                PerBtu.transform.GetComponent<PerBuildCreat>().ShowID=ShowID;
                PerBtu.transform.SetParent(transform.Find("AllBuild").Find("Viewport").Find("Content"));
                PerBtu.transform.localScale=new Vector3(1,1,1);
                // Entries sit 70 apart starting at x 40, in group order; 3 unlocked entries land
                // at 40, 110 and 180.
                PerBtu.transform.localPosition=new Vector3(40 + AddNum*70,0,0);
                AddNum++;
            }
            else
            {
                LockBuild.Add(CreatBD[i]);
            }
        }
        // Locked entries are added by the coroutine after this method returns, so they appear over
        // the following frames.
        StartCoroutine("ShowLock");
    }

    /// <summary>
    /// Adds one locked entry per frame at x 40 + 70 * AddNum, so after 3 unlocked entries the first
    /// locked one lands at 250. With LockBuild empty it ends at once.
    /// </summary>
    private IEnumerator ShowLock()
    {
        for (int i=0;i<LockBuild.Count;i++)
        {
            GameObject PerBtu=Instantiate(perbuildCreatA);
            PerBtu.name=LockBuild[i];
            PerBtu.transform.SetParent(transform.Find("AllBuild").Find("Viewport").Find("Content"));
            PerBtu.transform.localScale=new Vector3(1,1,1);
            PerBtu.transform.localPosition=new Vector3(40 + AddNum*70,0,0);
            AddNum++;
            if (i>=LockBuild.Count-1)
            {
                StopCoroutine("ShowLock");
            }
            yield return null;
        }
    }

    private void CreatBuildShow(int id)
    {
        // A refused group leaves the previous selection, the disabled tab and the list in place.
        isCanBuild=false;
        // Only groups of class "S0" or "C" are checked here; every other class is always allowed.
        if (Mainload.BuildGroupdata[id][0]=="S0" || Mainload.BuildGroupdata[id][0]=="C")
        {//建造矿洞需要是否为我的领土
            // The group is allowed if any of three conditions holds. First, the first '|' part of
            // field 1 of entry 0 in the city row is "-1", where the city index is the scene ID
            // part after '|'. Second, the first part of Mainload.Guan_JingCheng[0][5] is "-1".
            // Third, FamilyData[9] is "1".
            if (Mainload.CityData_now[int.Parse(Mainload.SceneID.Split('|')[1])][0][1].Split('|')[0]=="-1" || Mainload.Guan_JingCheng[0][5].Split('|')[0]=="-1" || Mainload.FamilyData[9]=="1")
            {//自己的领土上或家族等级较低时自己的领土上
                 isCanBuild=true;
            }
             
        }
        else
        {
           isCanBuild=true;
        }

        if (isCanBuild)
        {
            // All twelve tabs are re-enabled, then only the chosen one is disabled, which marks it
            // as current and stops it from being reselected.
            transform.Find("AllBT").Find("M").Find("0").GetComponent<Button>().interactable=true;
            transform.Find("AllBT").Find("M").Find("1").GetComponent<Button>().interactable=true;
            transform.Find("AllBT").Find("M").Find("2").GetComponent<Button>().interactable=true;

            transform.Find("AllBT").Find("Z").Find("0").GetComponent<Button>().interactable=true;
            transform.Find("AllBT").Find("Z").Find("1").GetComponent<Button>().interactable=true;
            transform.Find("AllBT").Find("Z").Find("2").GetComponent<Button>().interactable=true;

            transform.Find("AllBT").Find("C").Find("0").GetComponent<Button>().interactable=true;
            transform.Find("AllBT").Find("C").Find("1").GetComponent<Button>().interactable=true;
            transform.Find("AllBT").Find("C").Find("2").GetComponent<Button>().interactable=true;
            transform.Find("AllBT").Find("C").Find("3").GetComponent<Button>().interactable=true;

            transform.Find("AllBT").Find("H").Find("0").GetComponent<Button>().interactable=true;
            transform.Find("AllBT").Find("H").Find("1").GetComponent<Button>().interactable=true;
            

            if (id==0)
            {
                transform.Find("AllBT").Find("M").Find("0").GetComponent<Button>().interactable=false;
            }
            else if (id==1)
            {
                transform.Find("AllBT").Find("M").Find("1").GetComponent<Button>().interactable=false;
            }
            else if (id==2)
            {
                transform.Find("AllBT").Find("M").Find("2").GetComponent<Button>().interactable=false;
            }
            else if (id==3)
            {
                transform.Find("AllBT").Find("Z").Find("0").GetComponent<Button>().interactable=false;
            }
            else if (id==4)
            {
                transform.Find("AllBT").Find("Z").Find("1").GetComponent<Button>().interactable=false;
            }
            else if (id==5)
            {
                transform.Find("AllBT").Find("Z").Find("2").GetComponent<Button>().interactable=false;
            }
            else if (id==6)
            {
                transform.Find("AllBT").Find("C").Find("0").GetComponent<Button>().interactable=false;
            }
            else if (id==7)
            {
                transform.Find("AllBT").Find("C").Find("1").GetComponent<Button>().interactable=false;
            }
            else if (id==8)
            {
                transform.Find("AllBT").Find("C").Find("2").GetComponent<Button>().interactable=false;
            }
            else if (id==9)
            {
                transform.Find("AllBT").Find("C").Find("3").GetComponent<Button>().interactable=false;
            }

            else if (id==10)
            {
                transform.Find("AllBT").Find("H").Find("0").GetComponent<Button>().interactable=false;
            }
            else if (id==11)
            {
                transform.Find("AllBT").Find("H").Find("1").GetComponent<Button>().interactable=false;
            }
        

            // The index and class are published to Mainload for other code. CreatID must be set
            // before BuildShow, which reads it.
            Mainload.BuildLanID_now_temp=id;
            CreatID=id;
            Mainload.BuildCityClass_temp=Mainload.BuildGroupdata[id][0];
            BuildShow();
        }
        else
        {
            // A refused group queues a tip as a two-item list holding "1" and the message text for
            // the current Mainload.SetData[4].
            if (Mainload.BuildGroupdata[id][0]=="S0" ||
                Mainload.BuildGroupdata[id][0]=="C")
            {
                Mainload.Tip_Show.Add(new List<string>(){"1",AllText.Text_TipShow[24][Mainload.SetData[4]]});//此处无法建设
            }
            else if (Mainload.BuildGroupdata[id][0]=="H")
            {
                 Mainload.Tip_Show.Add(new List<string>(){"1",AllText.Text_TipShow[259][Mainload.SetData[4]]});//此处无法建设
            }
        }
    }

    private void OutNeiGuide()
    {
        // Called through Invoke from OnEnableShow with a 0.2 second delay.
        FormulaData.SetNeiGameGuide(0);
    }
}
