/*
 * Shows the clicked family member's riding horse and three gear slots, each with an add button
 * when empty, plus a body figure whose parts light up for what is equipped. On every enable it
 * reads the member's record from Mainload into MemberID, SexID and ZBData, rebuilds the slot
 * icons, then shortly afterwards recolours the figure. Start wires the add buttons and sets the
 * captions and grey defaults once. Each add button hands a slot number to the sibling PanelD and
 * swaps it in for the parent panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;


public class ZupuPanelCShowC : MonoBehaviour
{
    /// <summary>
    /// Chooses the member source. With 0, the parent ZupuPanelC's ShowID picks between
    /// Mainload.Member_now and Mainload.Member_qu. With 1, Member_now is always used.
    /// </summary>
    public int PosiID;
    /// <summary>
    /// The member's id; HorseShow matches it against column 6 of each Mainload.Horse_Have row.
    /// </summary>
    private string MemberID;
    /// <summary>
    /// Field 29 of a Member_now row, or field 14 of a Member_qu row, split on '|'. Entries 0, 1 and
    /// 2 feed slots ZB_B, ZB_C and ZB_D, and the literal "null" marks an empty slot.
    /// </summary>
    private string[] ZBData;
    /// <summary>
    /// Fifth '|'-separated part of field 4 (Member_now) or field 2 (Member_qu); "0" selects figure
    /// "0", anything else selects figure "1".
    /// </summary>
    private string SexID;

    /// <summary>
    /// Runs once, after the first OnEnable, so the first OnEnableShow has already run by the time
    /// the listeners and captions are set.
    /// </summary>
    void Start()
    {
        transform.Find("ZB_A").Find("AddBT").GetComponent<Button>().onClick.AddListener(AddZB_A_BT);
        transform.Find("ZB_B").Find("AddBT").GetComponent<Button>().onClick.AddListener(AddZB_B_BT);
        transform.Find("ZB_C").Find("AddBT").GetComponent<Button>().onClick.AddListener(AddZB_C_BT);
        transform.Find("ZB_D").Find("AddBT").GetComponent<Button>().onClick.AddListener(AddZB_D_BT);
        initShow();
    }

    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    /// <summary>
    /// Fills the four slot captions in the language chosen by Mainload.SetData[4]. Greys parts A, B
    /// and D of both figures as the default look before MemberZBShow recolours one of them.
    /// </summary>
    void initShow()
    {
        transform.Find("ZB_A").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[756][Mainload.SetData[4]];
        transform.Find("ZB_B").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[757][Mainload.SetData[4]];
        transform.Find("ZB_C").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[758][Mainload.SetData[4]];
        transform.Find("ZB_D").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[759][Mainload.SetData[4]];

        transform.Find("MemberShow").Find("0").Find("A").GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        transform.Find("MemberShow").Find("0").Find("B").GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        transform.Find("MemberShow").Find("0").Find("D").GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);

        transform.Find("MemberShow").Find("1").Find("A").GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        transform.Find("MemberShow").Find("1").Find("B").GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        transform.Find("MemberShow").Find("1").Find("D").GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
    }

    /// <summary>
    /// Reads the record at Mainload.MemberIndex_click, so that index must be set before the panel
    /// is enabled. If PosiID is 0 and ShowID is neither 0 nor 1, or PosiID is neither 0 nor 1, the
    /// three fields keep whatever values they held before.
    /// </summary>
    void OnEnableData()
    {
        if (PosiID == 0)
        {
            if (transform.parent.GetComponent<ZupuPanelC>().ShowID == 0)
            {
                MemberID = Mainload.Member_now[Mainload.MemberIndex_click][0];
                SexID = Mainload.Member_now[Mainload.MemberIndex_click][4].Split('|')[4];
                ZBData = Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|');
            }
            else if (transform.parent.GetComponent<ZupuPanelC>().ShowID == 1)
            {
                MemberID = Mainload.Member_qu[Mainload.MemberIndex_click][0];
                SexID = Mainload.Member_qu[Mainload.MemberIndex_click][2].Split('|')[4];
                ZBData = Mainload.Member_qu[Mainload.MemberIndex_click][14].Split('|');
            }
        }
        else if (PosiID == 1)
        {
            MemberID = Mainload.Member_now[Mainload.MemberIndex_click][0];
            SexID = Mainload.Member_now[Mainload.MemberIndex_click][4].Split('|')[4];
            ZBData = Mainload.Member_now[Mainload.MemberIndex_click][29].Split('|');
        }
    }

    /// <summary>
    /// MemberZBShow runs after a 0.03 s delay. Destroy only removes objects at the end of the
    /// frame, so the delay lets the old ZB_A icons disappear first; its horse check then counts
    /// only the new ones. On the first enable the delay also places it after Start, so initShow's
    /// grey defaults do not overwrite it.
    /// </summary>
    void OnEnableShow()
    {
        HorseShow();
        ZBShow();
        Invoke("MemberZBShow", 0.03f);
    }


    /// <summary>
    /// Clears the ZB_A holder and adds one icon for every owned horse whose column 6 equals
    /// MemberID. If several match, they stack at the same spot. The add button is shown only when
    /// none match.
    /// </summary>
    void HorseShow()
    {
        // Destroy is deferred, so childCount and the child indexes stay stable while this loop
        // runs.
        for (int i = 0; i < transform.Find("ZB_A").Find("Show").childCount; i++)
        {
            Destroy(transform.Find("ZB_A").Find("Show").GetChild(i).gameObject);
        }

        bool hasNoHorse = true;
        for (int i = 0; i < Mainload.Horse_Have.Count; i++)
        {
            if (Mainload.Horse_Have[i][6] == MemberID)
            {
                // The prefab path comes from column 0 of the horse row. The icon is named after
                // its row index i in Horse_Have, not after the horse id.
                GameObject horseIcon = Instantiate((GameObject)Resources.Load("AllHorse/Icon/" + Mainload.Horse_Have[i][0]));
                horseIcon.name = i.ToString();
                horseIcon.transform.GetComponent<PerHorseBT>().ShowID = 6;
                horseIcon.transform.SetParent(transform.Find("ZB_A").Find("Show"));
                horseIcon.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                horseIcon.transform.localPosition = new Vector3(0, 0, 0);

                hasNoHorse = false;
            }
        }
        transform.Find("ZB_A").Find("AddBT").gameObject.SetActive(hasNoHorse);
    }


    /// <summary>
    /// Rebuilds slots B, C and D from ZBData[0], [1] and [2] the same way: clear the holder, then
    /// instantiate the prop prefab named by the entry unless it is "null". Each slot's add button
    /// stays visible only while the slot is empty.
    /// </summary>
    void ZBShow()
    {
        for (int i = 0; i < transform.Find("ZB_B").Find("Show").childCount; i++)
        {
            Destroy(transform.Find("ZB_B").Find("Show").GetChild(i).gameObject);
        }
        for (int i = 0; i < transform.Find("ZB_C").Find("Show").childCount; i++)
        {
            Destroy(transform.Find("ZB_C").Find("Show").GetChild(i).gameObject);
        }
        for (int i = 0; i < transform.Find("ZB_D").Find("Show").childCount; i++)
        {
            Destroy(transform.Find("ZB_D").Find("Show").GetChild(i).gameObject);
        }

        bool isSlotBEmpty = true;
        // ZBData must have at least three entries, or these lookups throw
        // IndexOutOfRangeException.
        if (ZBData[0] != "null")
        {
            GameObject gearIcon = Instantiate((GameObject)Resources.Load("AllProp/" + ZBData[0]));
            gearIcon.name = ZBData[0];
            // Each slot tags its icon with its own ShowId (39, 40, 41) and a PriceInit of "1". The
            // Num label is blanked so no count appears on a single equipped item.
            gearIcon.transform.GetComponent<PerProp>().ShowId = 39;
            gearIcon.transform.GetComponent<PerProp>().PriceInit = "1";
            gearIcon.transform.Find("Num").GetComponent<Text>().text = " ";


            gearIcon.transform.SetParent(transform.Find("ZB_B").Find("Show"));
            gearIcon.transform.localScale = new Vector3(1f, 1f, 1);
            gearIcon.transform.localPosition = new Vector3(0, 0, 0);

            isSlotBEmpty = false;
        }

        bool isSlotCEmpty = true;
        if (ZBData[1] != "null")
        {
            GameObject gearIcon = Instantiate((GameObject)Resources.Load("AllProp/" + ZBData[1]));
            gearIcon.name = ZBData[1];
            gearIcon.transform.GetComponent<PerProp>().ShowId = 40;
            gearIcon.transform.GetComponent<PerProp>().PriceInit = "1";
            gearIcon.transform.Find("Num").GetComponent<Text>().text = " ";


            gearIcon.transform.SetParent(transform.Find("ZB_C").Find("Show"));
            gearIcon.transform.localScale = new Vector3(1f, 1f, 1);
            gearIcon.transform.localPosition = new Vector3(0, 0, 0);

            isSlotCEmpty = false;
        }

        bool isSlotDEmpty = true;
        if (ZBData[2] != "null")
        {
            GameObject gearIcon = Instantiate((GameObject)Resources.Load("AllProp/" + ZBData[2]));
            gearIcon.name = ZBData[2];
            gearIcon.transform.GetComponent<PerProp>().ShowId = 41;
            gearIcon.transform.GetComponent<PerProp>().PriceInit = "1";
            gearIcon.transform.Find("Num").GetComponent<Text>().text = " ";


            gearIcon.transform.SetParent(transform.Find("ZB_D").Find("Show"));
            gearIcon.transform.localScale = new Vector3(1f, 1f, 1);
            gearIcon.transform.localPosition = new Vector3(0, 0, 0);

            isSlotDEmpty = false;
        }


        transform.Find("ZB_B").Find("AddBT").gameObject.SetActive(isSlotBEmpty);
        transform.Find("ZB_C").Find("AddBT").gameObject.SetActive(isSlotCEmpty);
        transform.Find("ZB_D").Find("AddBT").gameObject.SetActive(isSlotDEmpty);
    }

    /// <summary>
    /// Shows only the figure matching SexID. Part A is lit when ZB_A holds any icon, part B when
    /// ZBData[0] is set, and part D when ZBData[2] is set. ZBData[1] has no figure part here. Lit
    /// is full white; unlit is the same half grey that initShow uses.
    /// </summary>
    void MemberZBShow()
    {
        if (SexID == "0")
        {
            transform.Find("MemberShow").Find("0").gameObject.SetActive(true);
            transform.Find("MemberShow").Find("1").gameObject.SetActive(false);

            // Counts the icons HorseShow created rather than re-scanning Horse_Have. This is why
            // the call is delayed past the end-of-frame destroy.
            if (transform.Find("ZB_A").Find("Show").childCount > 0)
            {
                transform.Find("MemberShow").Find("0").Find("A").GetComponent<Image>().color = new Color(1, 1, 1);
            }
            else
            {
                transform.Find("MemberShow").Find("0").Find("A").GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
            }

            if (ZBData[0] != "null")
            {
                transform.Find("MemberShow").Find("0").Find("B").GetComponent<Image>().color = new Color(1, 1, 1);
            }
            else
            {
                transform.Find("MemberShow").Find("0").Find("B").GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
            }

            if (ZBData[2] != "null")
            {
                transform.Find("MemberShow").Find("0").Find("D").GetComponent<Image>().color = new Color(1, 1, 1);
            }
            else
            {
                transform.Find("MemberShow").Find("0").Find("D").GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
            }
        }
        else
        {
            transform.Find("MemberShow").Find("0").gameObject.SetActive(false);
            transform.Find("MemberShow").Find("1").gameObject.SetActive(true);

            if (transform.Find("ZB_A").Find("Show").childCount > 0)
            {
                transform.Find("MemberShow").Find("1").Find("A").GetComponent<Image>().color = new Color(1, 1, 1);
            }
            else
            {
                transform.Find("MemberShow").Find("1").Find("A").GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
            }

            if (ZBData[0] != "null")
            {
                transform.Find("MemberShow").Find("1").Find("B").GetComponent<Image>().color = new Color(1, 1, 1);
            }
            else
            {
                transform.Find("MemberShow").Find("1").Find("B").GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
            }

            if (ZBData[2] != "null")
            {
                transform.Find("MemberShow").Find("1").Find("D").GetComponent<Image>().color = new Color(1, 1, 1);
            }
            else
            {
                transform.Find("MemberShow").Find("1").Find("D").GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
            }
        }
    }

    /// <summary>
    /// Opens PanelD, a child of the grandparent, with ShowID 3 and hides this panel's parent. The
    /// ID is assigned before activation, so anything PanelD does on enable already sees it.
    /// </summary>
    public void AddZB_A_BT()
    {
        transform.parent.parent.Find("PanelD").GetComponent<ZupuPanelD>().ShowID = 3;
        transform.parent.parent.Find("PanelD").gameObject.SetActive(true);

        transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Same as AddZB_A_BT but with ShowID 4.
    /// </summary>
    public void AddZB_B_BT()
    {
        transform.parent.parent.Find("PanelD").GetComponent<ZupuPanelD>().ShowID = 4;
        transform.parent.parent.Find("PanelD").gameObject.SetActive(true);

        transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Same as AddZB_A_BT but with ShowID 5.
    /// </summary>
    public void AddZB_C_BT()
    {
        transform.parent.parent.Find("PanelD").GetComponent<ZupuPanelD>().ShowID = 5;
        transform.parent.parent.Find("PanelD").gameObject.SetActive(true);

        transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Same as AddZB_A_BT but with ShowID 6.
    /// </summary>
    public void AddZB_D_BT()
    {
        transform.parent.parent.Find("PanelD").GetComponent<ZupuPanelD>().ShowID = 6;
        transform.parent.parent.Find("PanelD").gameObject.SetActive(true);

        transform.parent.gameObject.SetActive(false);
    }
}
