/*
 * Resolves a raid event: the player picks unowned farms to hand over, and a spy roll decides
 * between giving them up or suffering losses at home. OnEnable clears the selection and lists
 * every NongZ_now entry whose owner field is "-1". Row objects add or remove farms through
 * SelectNongZ. SureBT sums the spy values of the selected farms: success gives those farms to
 * ShijiaIndex_Attack, and failure rolls deaths among members and retainers living at FudiID. Both
 * outcomes close the event the same way.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event_20_PanelPQ : MonoBehaviour {

    /// <summary>
    /// Written into field 0 of each handed-over farm on success, so that field holds the owner
    /// index.
    /// </summary>
    public int ShijiaIndex_Attack;
    /// <summary>
    /// Compared as text with the first '|' part of each person's residence field to decide who is
    /// at risk on failure.
    /// </summary>
    public string FudiID;

    /// <summary>
    /// Each entry is a {fief index, farm index} pair into NongZ_now.
    /// </summary>
    private List<List<int>> NongZ_Selected;

    private GameObject PerNongZForEnemyA;

    private void Awake()
    {
        // Loaded in Awake because OnEnable lists the farms before Start runs on the first
        // activation.
        PerNongZForEnemyA = (GameObject)Resources.Load("PerNongZForEnemy");
    }

    // Use this for initialization
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        initShow();
    }

    private void OnEnable()
    {
        OnEanbleData();
        OnEnableShow();
    }

    private void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1579][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    private void OnEanbleData()
    {
        // A new list on every activation, so choices from an earlier opening are dropped.
        NongZ_Selected = new List<List<int>>();
    }

    private void OnEnableShow()
    {
        //先删除以前的物体
        for (int i = 0; i < transform.Find("AllNongZ").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllNongZ").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        int Num = 0;

        for (int i = 0; i < Mainload.NongZ_now.Count; i++)
        {
            for (int j = 0; j < Mainload.NongZ_now[i].Count; j++)
            {
                // Only farms whose field 0 is "-1" are offered; other farms are skipped.
                if (Mainload.NongZ_now[i][j][0] == "-1")
                {
                    GameObject perBT = Instantiate(PerNongZForEnemyA);
                    perBT.transform.GetComponent<PerNongZForEnemy>().FengDi_Index = i;
                    perBT.transform.GetComponent<PerNongZForEnemy>().NongZ_Index = j;
                    perBT.transform.SetParent(transform.Find("AllNongZ").Find("Viewport").Find("Content"));
                    perBT.transform.localScale = new Vector3(1, 1, 1);
                    // A single column with rows 55 apart, and the content height is set to 50 + 55
                    // * Num to match.
                    perBT.transform.localPosition = new Vector3(0, -30 - 55 * Num, 0);
                    Num++;
                }
            }
        }

        //设置滚动条大小
        transform.Find("AllNongZ").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 55 * Num);

    }

    public void SelectNongZ(int FengDiIndex,int NongZIndex,int AddOrReduce)
    {
        // An AddOrReduce of 0 removes the first matching pair and returns; any other value appends
        // the pair without checking for duplicates.
        if(AddOrReduce == 0)
        {
            for (int i = 0; i < NongZ_Selected.Count; i++)
            {
                if(NongZ_Selected[i][0] == FengDiIndex 
                    && NongZ_Selected[i][1] == NongZIndex)
                {
                    NongZ_Selected.RemoveAt(i);
                    return;
                }
            }
        }
        else
        {
            NongZ_Selected.Add(new List<int> { FengDiIndex, NongZIndex });
        }
    }

    private void SureBT()
    {
        int SpyAll = 0;
        for (int i = 0; i < NongZ_Selected.Count; i++)
        {
            // Field 5 of each selected farm is that farm's spy value; the values are summed across
            // the selection.
            SpyAll += int.Parse(Mainload.NongZ_now[NongZ_Selected[i][0]][NongZ_Selected[i][1]][5]);
        }
        // The success threshold is SpyAll * 10. For example, three selected farms with spy value 1
        // each give 30, so a roll under 30 succeeds. Selecting nothing gives a threshold of 0.
        if (TrueRandom.GetRanom(100) < SpyAll * 10)
        {

            for (int i = 0; i < NongZ_Selected.Count; i++)
            {
                Mainload.NongZ_now[NongZ_Selected[i][0]][NongZ_Selected[i][1]][0] = ShijiaIndex_Attack.ToString();

                for (int j = 0; j < Mainload.NongzHaveData.Count; j++)
                {
                    // NongzHaveData keys a farm as "fief|farm"; only the first matching key is
                    // removed.
                    if (Mainload.NongzHaveData[j] == NongZ_Selected[i][0].ToString()+"|"+ NongZ_Selected[i][1].ToString())
                    {
                        Mainload.NongzHaveData.RemoveAt(j);
                        break;
                    }
                }

                // If the player is currently viewing a farm that was handed over (SceneID
                // "Z|fief|farm"), the scene is switched to "M|0".
                if(Mainload.SceneID == "Z|" + NongZ_Selected[i][0].ToString() + "|" + NongZ_Selected[i][1].ToString())
                {
                    Mainload.SceneID = "M|0";
                }
            }

            Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[346][Mainload.SetData[4]] });
        }
        else
        {
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                // A member is at risk only if field 15 is "0" and they live at FudiID. They then
                // die if a 150-roll beats field 8 and a separate 100-roll is under 15.
                if (Mainload.Member_now[i][15] == "0"
                    && Mainload.Member_now[i][3].Split('|')[0] == FudiID
                    && TrueRandom.GetRanom(150) > float.Parse(Mainload.Member_now[i][8])
                    &&TrueRandom.GetRanom(100) < 15)
                {
                    FormulaData.Member_now_Dead(i, "8", 0, "null");

                }
            }

            for (int i = 0; i < Mainload.Member_qu.Count; i++)
            {
                if (Mainload.Member_qu[i][11] == "0"
                    && Mainload.Member_qu[i][4].Split('|')[0] == FudiID
                    && TrueRandom.GetRanom(150) > float.Parse(Mainload.Member_qu[i][7])
                    && TrueRandom.GetRanom(100) < 15)
                {
                    FormulaData.Member_qu_Dead(i, "8", 0, "null");
                    // Stepping i back means the same index is checked again after the death call,
                    // which matters if that call removes the entry from Member_qu.
                    i--;
                }
            }

            for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
            {
                // Only retainers whose state field 10 is "0", "21", "22", "23" or "24" are
                // considered. The chance is 20%, against field 5.
                if(Mainload.MenKe_Now[i][10] == "0"
                    || Mainload.MenKe_Now[i][10] == "21"
                    || Mainload.MenKe_Now[i][10] == "22"
                    || Mainload.MenKe_Now[i][10] == "23"
                    || Mainload.MenKe_Now[i][10] == "24")
                {
                    if(Mainload.MenKe_Now[i][9].Split('|')[0] == FudiID 
                        && TrueRandom.GetRanom(150) > float.Parse(Mainload.MenKe_Now[i][5]) 
                        && TrueRandom.GetRanom(100) < 20)
                    {
                        FormulaData.MenKe_Dead(i);
                        i--;
                    }
                    
                }
            }

            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[347][Mainload.SetData[4]] });
        }

        // Both outcomes fall through to this shared close: it clears the panel flag, hides the
        // backdrop, removes the resolved event from the head of Event_now and hides the parent and
        // this panel.
        Mainload.isShowPanel = false;
        transform.parent.parent.Find("Back").gameObject.SetActive(false);
        Mainload.Event_now.RemoveAt(0);
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    private void CloseBT()
    {
        // Closing returns to PanelA's selection buttons; no farm changes hands and the event stays
        // queued.
        transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();
        gameObject.SetActive(false);
    }
}
