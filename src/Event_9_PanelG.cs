/*
 * Lists every entry of Mainload.Member_King, then every entry of Mainload.Member_King_qu, as
 * PerMemberBT buttons in one scrolling grid. The grid is rebuilt each time the panel is enabled,
 * and the panel pops in with a scale tween. The confirm button closes it as the other event panels
 * do: it clears isShowPanel, hides Back, removes the first Event_now entry and deactivates parent
 * and self.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Event_9_PanelG : MonoBehaviour
{
    /// <summary>
    /// data//
    /// </summary>

    GameObject PerMemberBTA;

    private void Awake()
    {
        PerMemberBTA = (GameObject)Resources.Load("PerMemberBT");
    }

    // Start is called before the first frame update
    void Start()
    {
        //button//
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        //start///
        initShow();
    }



    private void OnEnable()
    {
        // Scale is zeroed before the rebuild so the DOScale to 1 with OutBack grows the panel from
        // nothing over 0.3 s with a slight overshoot.
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableShow();

        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    private void OnEnableShow()
    {
        //del/
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++) {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // Shared slot counter for both loops, so the second list continues the grid where the
        // first one stops.
        int addI = 0;

        for (int i = 0; i < Mainload.Member_King.Count; i++) {
            GameObject show = Instantiate(PerMemberBTA);

            show.name = i.ToString();

            show.transform.GetComponent<PerMemberBT>().ShowId = 58;

            show.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
            show.transform.localScale = new Vector3(1, 1, 1);
            // The grid has six columns 93 apart from x 58 and rows 115 apart from y -65. For
            // example, addI 7 gives column 1, row 1, so the button sits at (151, -180).
            show.transform.localPosition = new Vector3(58+93* (addI%6), -65 - 115 * Mathf.FloorToInt(addI / 6f), 0);

            addI++;
        }

        for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
        {
            GameObject show = Instantiate(PerMemberBTA);

            // The name is the index within Member_King_qu, so it can repeat a name from the first
            // loop; ShowId 60 instead of 58 marks these buttons apart.
            show.name = i.ToString();
            show.transform.GetComponent<PerMemberBT>().ShowId = 60; 
            show.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
            show.transform.localScale = new Vector3(1, 1, 1);
            show.transform.localPosition = new Vector3(58 + 93 * (addI % 6), -65 - 115 * Mathf.FloorToInt(addI / 6f), 0);

            addI++;
        }
         // Content height is 100 plus 115 per used row; 13 buttons need 3 rows, so 100 + 115 * 3 =
         // 445.
         transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100 + 115 * Mathf.CeilToInt(addI / 6f));
    }

    private void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1456][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    private void SureBT()
    {
        Mainload.isShowPanel = false;
        //hide//
        transform.parent.parent.Find("Back").gameObject.SetActive(false);
        //delete///
        Mainload.Event_now.RemoveAt(0);
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
}
