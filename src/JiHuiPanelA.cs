/*
 * Builds the scrolling list shown when the stack opens. Awake loads the PerJiHui prefab, Start
 * wires the close button and fills the list once from Mainload.AllJiHuidata, and each enable
 * slides the panel in. Closing only clears Mainload.isJiHuiPanelOpen.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class JiHuiPanelA : MonoBehaviour
{
    GameObject PerJiHuiA;
    private void Awake()
    {
        PerJiHuiA = (GameObject)Resources.Load("PerJiHui");
    }
    private void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        InitShow();
    }
    private void OnEnable()
    {
        // Starts 500 units right of its rest spot and eases to x 0 over 0.3 s, overshooting
        // slightly.
        transform.localPosition = new Vector3(500, -460, 0);
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);

    }
    private void InitShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[260][Mainload.SetData[4]];
        for (int i = 0; i < transform.Find("AllJiHui").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllJiHui").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Height is a 100 margin plus 195 per row: three rows give 685, with rows at y -100, -295
        // and -490.
        transform.Find("AllJiHui").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100 + 195 * Mainload.AllJiHuidata.Count);
        for (int i = 0; i < Mainload.AllJiHuidata.Count; i++)
        {
            GameObject PerB = Instantiate(PerJiHuiA);
            // MeetID carries the row's index into Mainload.AllJiHuidata.
            PerB.transform.GetComponent<PerJiHui>().MeetID = i;
            PerB.transform.SetParent(transform.Find("AllJiHui").Find("Viewport").Find("Content"));
            PerB.transform.localScale = new Vector3(1, 1, 1);
            PerB.transform.localPosition = new Vector3(0, -100 - 195 * i, 0);
        }
    }
    private void CloseBT()
    {
        Mainload.isJiHuiPanelOpen = false;
    }
}
