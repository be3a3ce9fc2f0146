/*
 * Each time the panel is enabled, it rebuilds a six-column grid of buttons from
 * Mainload.Member_King followed by Mainload.Member_King_qu and pops the panel in with a scale
 * tween. The confirm button closes the sibling PerMemberKingPanel and this panel and clears
 * Mainload.isKingPostMeetPanelOpen.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class KingPanelG : MonoBehaviour
{
    private GameObject PerMemberBTA;
    private void Awake()
    {
        PerMemberBTA = (GameObject)Resources.Load("PerMemberBT");
    }
    // Start is called before the first frame update
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        initShow();
    }
    private void OnEnable()
    {
        // Scale starts at zero and the grid is rebuilt before the 0.3 s OutBack tween grows the
        // panel to full size.
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableShow();
        transform.DOScale(1.0f, 0.3f).SetEase(Ease.OutBack, 1.0f);
    }
    void OnEnableShow()
    {
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        int MemberPosi_i1 = 0;
        //显示王国成员
        for (int s = 0; s < Mainload.Member_King.Count; s++)
        {
            GameObject g = Instantiate(PerMemberBTA);
            // Names restart at 0 for each list, so a name can repeat; only ShowId (58 here, 60
            // below) differs between the two lists' buttons.
            g.name = s.ToString();
            g.transform.GetComponent<PerMemberBT>().ShowId = 58;
            g.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
            g.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            // Both loops share the counter, so the second list continues the grid: slot 7 is
            // column 1, row 1, x = 58 + 93 = 151, y = -180.
            g.transform.localPosition = new Vector3(58 + 93 * (MemberPosi_i1 % 6), -65 - 115 * Mathf.FloorToInt(MemberPosi_i1 / 6.0f), 0);
            MemberPosi_i1++;
        }
        //显示王国成员-区
        for (int s = 0; s < Mainload.Member_King_qu.Count; s++)
        {
            GameObject g = Instantiate(PerMemberBTA);
            g.name = s.ToString();
            g.transform.GetComponent<PerMemberBT>().ShowId = 60;
            g.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
            g.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            g.transform.localPosition = new Vector3(58 + 93 * (MemberPosi_i1 % 6), -65 - 115 * Mathf.FloorToInt(MemberPosi_i1 / 6.0f), 0);
            MemberPosi_i1++;
        }
        // 7 buttons need ceil(7/6) = 2 rows, so the content is 100 + 230 = 330 tall.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100 + 115 * Mathf.CeilToInt(MemberPosi_i1 / 6.0f));
    }
    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1456][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        
    }
    void SureBT()
    {
        transform.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
        gameObject.SetActive(false);
        
        Mainload.isKingPostMeetPanelOpen = false;
    }
}
