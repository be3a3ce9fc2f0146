/*
 * Fills a scroll list with one PerMemberBT entry per row of Mainload.Member_King, followed by one
 * per row of Mainload.Member_King_qu, each time the panel is enabled, and pops the panel in with a
 * scale tween. The prefab is loaded in Awake, so it is ready for OnEnable, which on first
 * activation runs before Start sets the localized title and button text. SureBT clears
 * Mainload.isKingCityDataPanelOpen before hiding the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using DG.Tweening;

public class KingCityDataPanelP : MonoBehaviour
{
    private GameObject PerMemberBTA;
    // Awake is called when the script instance is being loaded.
    void Awake()
    {
        PerMemberBTA = (GameObject)Resources.Load("PerMemberBT");
    }
    // Start is called before the first frame update
    void Start()
    {
        this.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
    }

    void OnEnable()
    {
        this.transform.localScale = new Vector3(0f,0f,0f);
        OnEnableShow();
        this.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    private void OnEnableShow()
    {


        // Destroy is deferred to the end of the frame, so childCount stays fixed during this loop
        // and every old entry is removed.
        for(int i =0;i<this.transform.Find("AllMember").Find("Viewport").Find("Content").childCount;i++)
        {
            Destroy(this.transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        int Num_Show = 0;
        for(int i =0;i<Mainload.Member_King.Count;i++)
        {
            GameObject Member_A = Instantiate(PerMemberBTA);
            // Names hold the index within each entry's own list, so the second loop repeats names
            // from 0; ShowId is what tells the two groups apart.
            Member_A.name = i.ToString();
            Member_A.transform.GetComponent<PerMemberBT>().ShowId = 58;
            Member_A.transform.SetParent(this.transform.Find("AllMember").Find("Viewport").Find("Content"));
            Member_A.transform.localScale = new Vector3(1f,1f,1f);
            // Six entries per row: entry 7 (Num_Show 7) lands in column 1, row 1, at (151, -180).
            Member_A.transform.localPosition = new Vector3(58+93*(Num_Show%6),-65-115*Mathf.FloorToInt(Num_Show/6),0f);
            Num_Show++;
        }
        for(int i =0;i<Mainload.Member_King_qu.Count;i++)
        {
            GameObject Member_A = Instantiate(PerMemberBTA);
            Member_A.name = i.ToString();
            Member_A.transform.GetComponent<PerMemberBT>().ShowId = 60;
            Member_A.transform.SetParent(this.transform.Find("AllMember").Find("Viewport").Find("Content"));
            Member_A.transform.localScale = new Vector3(1f,1f,1f);
            Member_A.transform.localPosition = new Vector3(58+93*(Num_Show%6),-65-115*Mathf.FloorToInt(Num_Show/6),0f);
            Num_Show++;
        }
        // Height covers whole rows: 7 entries give 2 rows and a height of 330, while an empty list
        // leaves 100.
        this.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,100+115*Mathf.CeilToInt(Num_Show/6f));
        

    }

    private void initShow()
    {
        this.transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1456][Mainload.SetData[4]];
        this.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    private void SureBT()
    {
        Mainload.isKingCityDataPanelOpen = false;
        this.gameObject.SetActive(false);
    }


}
