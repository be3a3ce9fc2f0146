/*
 * Lists the entries of Mainload.ShiJia_Now as PerShijiaBT cards in a three-column grid, leaving
 * out the index in shijiaIndex_Zhu and any entry whose field 0 is not "0". The grid is rebuilt
 * each time the panel is enabled, while the panel slides in from x = 500. shijiaIndex_Zhu must be
 * set before enabling. Closing reactivates the sibling PanelK.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class ShiJiaPanelT : MonoBehaviour
{
    public int shijiaIndex_Zhu;//主角所在的世家ID
    private GameObject PerShijiaBTB;

    private void Awake()
    {
        PerShijiaBTB = (GameObject)Resources.Load("PerShijiaBT");
    }

    // Start is called before the first frame update
    void Start()
    {
        //关闭按钮
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            CloseBT();
        });

        initShow();
    }
    //打开时
    private void OnEnable()
    {
        transform.localPosition = new Vector3(500, 0, 0);
        OnEnableShow();

        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    //初始化显示
    private void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = "其他世家";
    }

    //载入显示
    private void OnEnableShow()
    {
        for (int i = 0; i < transform.Find("AllShiJia").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllShiJia").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        //重新加载
        transform.Find("AllShiJia").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 220 * Mathf.CeilToInt((Mainload.ShiJia_Now.Count - 1) / 3f));
        // n counts only the cards actually placed, so skipped entries leave no gaps in the grid.
        int n = 0;
        for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
        {
            if (i != shijiaIndex_Zhu)
            {
                if (Mainload.ShiJia_Now[i][0] == "0")
                {
                    GameObject b = Instantiate(PerShijiaBTB);
                    // The card name is the ShiJia_Now index i, which can differ from its grid slot
                    // n.
                    b.name = i.ToString();
                    b.GetComponent<PerShijiaBT>().ShowID = 0;
                    b.transform.SetParent(transform.Find("AllShiJia").Find("Viewport").Find("Content"));
                    b.transform.localScale = new Vector3(1, 1, 1);
                    // The position uses a running count of shown cards. For example, n = 4
                    // gives x = 90 + 170 = 260 and y = -110 - 220 * 1 = -330.
                    b.transform.localPosition = new Vector3((float)(90 + 170 * (n % 3)), (float)(-110 - 220 * (n / 3)), 0);
                    n++;
                }
            }
            
        }

    }


    //关闭按钮
    private void CloseBT()
    {
        // Closing hands control back to PanelK before this panel is hidden.
        transform.parent.Find("PanelK").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    
    

    
}
