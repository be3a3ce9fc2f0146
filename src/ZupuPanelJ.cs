/*
 * Lists one row per AllText.AllMemberZhize entry in the AllZhiZe scroll view. The rows are rebuilt
 * on every activation from a prefab loaded once in Awake, which runs before the first OnEnable.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZupuPanelJ : MonoBehaviour
{
    public int ShowID;//0是祖谱面板
    private GameObject PerMemberZhiZeA;
    private void Awake()
    {
        PerMemberZhiZeA = (GameObject)Resources.Load("PerMemberZhiZe");
    }
    private void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        InitShow();
    }
    private void OnEnable()
    {
        OnEnableShow();
    }
    private void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1260+1][Mainload.SetData[4]];
    }
    private void OnEnableShow()
    {
        // Destroy is deferred to the end of the frame, so childCount stays fixed and GetChild(i)
        // reaches every old row during this loop.
        for(int i=0;i<transform.Find("AllZhiZe").Find("Viewport").Find("Content").childCount;i++)
        {
            Destroy(transform.Find("AllZhiZe").Find("Viewport").Find("Content").GetChild(i).gameObject);        
        }
        // Content is 40 plus 50 per row tall and row i sits at -30-50*i; with 3 entries it is 190
        // tall with rows at -30, -80 and -130.
        transform.Find("AllZhiZe").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 40+50*AllText.AllMemberZhize.Count);
        for(int i=0;i<AllText.AllMemberZhize.Count;i++)
        {
            GameObject ts = Instantiate(PerMemberZhiZeA);
            ts.name = i.ToString();
            ts.transform.SetParent(transform.Find("AllZhiZe").Find("Viewport").Find("Content"));
            ts.transform.localScale = new Vector3(1,1,1);
            ts.transform.localPosition = new Vector3(0,-30-50*i,0);
        }
    }
    private void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
