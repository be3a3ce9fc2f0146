/*
 * Lists other ShiJia_Now entries for the player to pick, then forwards the choice to ActShowPanelA
 * along with the member indices of the parent Act_MemberOtherOrQu. On each enable, OnEnableData
 * rebuilds the candidate indices and OnEnableShow builds one PerShijiaBT button per candidate.
 * SelectShijia sets ActShowPanelA's fields and ShowID and closes the member panels, while CloseBT
 * only returns to the parent's PanelA.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Act_MemberOtherOrQuF : MonoBehaviour
{
    /// <summary>
    /// Indices into Mainload.ShiJia_Now, rebuilt on each enable.
    /// </summary>
    private List<int> ShijiaCanSelect;
    private GameObject PerShijiaBTB;
    
    /// <summary>
    /// Awake runs before the first OnEnable, so the button prefab is loaded once and is ready when
    /// OnEnableShow first needs it.
    /// </summary>
    private void Awake()
    {
        PerShijiaBTB = (GameObject)Resources.Load("PerShijiaBT");
    }


    private void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        initShow();
    }
    
    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    
    private void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text=AllText.Text_UIA[1053][Mainload.SetData[4]];
    }
    
    private void OnEnableData()
    {
        ShijiaCanSelect = new List<int>();
        for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
        {
            // Keeps entries whose field 0 is "0" and skips the parent's own ShijiaIndexA; with 4
            // entries all "0" and ShijiaIndexA 1, the list is 0, 2, 3.
            if ((Mainload.ShiJia_Now[i][0] == "0") && (i != transform.parent.GetComponent<Act_MemberOtherOrQu>().ShijiaIndexA))
            {
                ShijiaCanSelect.Add(i);
            }
        }
    }
    
    private void OnEnableShow()
    {
        // Destroy is deferred, so childCount stays fixed while the old buttons are cleared.
        for (var i = 0; i < transform.Find("AllShijia").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllShijia").Find("Viewport").Find("Content").GetChild(i).gameObject);   
        }
        // One 50-unit row per candidate plus 50; three candidates give 200, with buttons at y=-30,
        // -80 and -130.
        transform.Find("AllShijia").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50+50*ShijiaCanSelect.Count);
        
        for (int i = 0; i < ShijiaCanSelect.Count; i++)
        {
            GameObject game = Instantiate(PerShijiaBTB);
            // Each button is named with its ShiJia_Now index.
            game.name = ShijiaCanSelect[i].ToString();
            game.transform.GetComponent<PerShijiaBT>().ShowID = 0;
            game.transform.SetParent(transform.Find("AllShijia").Find("Viewport").Find("Content"));
            game.transform.localScale=new Vector3(1,1,1);
            game.transform.localPosition=new Vector3(0,-30-50*i,0);
        }
    }
    
    /// <summary>
    /// The parameter is an index into ShiJia_Now and goes into ActShowPanelA.ShijiaIndexC, while
    /// ActShowPanelA.ShijiaIndexB is set to -1.
    /// </summary>
    public void SelectShijia(int ShijiaIndexB)
    {
        transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexC = ShijiaIndexB;
		transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = transform.parent.GetComponent<Act_MemberOtherOrQu>().ShijiaIndexA;
        transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberIndexA;
        transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
        transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberIndex_B;
        transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberB_ClassID;
        // Show_ID 0, 2 or 3 gives ShowID 9 and Show_ID 1 gives 10; any other value leaves ShowID
        // unchanged.
        if (transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID == 0 || transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID == 2 || transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID == 3)
        {
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 9;
        }
        else if (transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID == 1)
        {
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 10;
        }
		transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
        // Same close sequence as confirming props: notify the grandparent, hide PanelA or
        // PerMemberShijiaPanelB by Show_ID, reset the parent to PanelA, then hide this panel and
        // the parent.
        transform.parent.parent.SendMessage("CloseMemberPanel");
        if (transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID==0 || transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID == 1)
        {
            transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
        }
        else if (transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID==2 || transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID == 3)
        {
            transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
        }
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
        transform.parent.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Unlike SelectShijia, this leaves the parent open and only switches it back to PanelA.
    /// </summary>
    private void CloseBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
