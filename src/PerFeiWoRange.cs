/*
 * Drives one farm plot tile in the fertility view. Update polls Mainload.isShiFeiMode to turn
 * pointer hits on or off, and repaints the tile grey in proportion to FeiWoNum whenever that value
 * changes. Pointer enter and exit tint the tile and publish its value in Mainload.FeiWoNum_Enter.
 * A left click spends fertilizer from Mainload.Prop_have to raise this plot's fertility by one and
 * writes the new value back into the farm's record in Mainload.NongZ_now.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.Events;

public class PerFeiWoRange : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    /// <summary>
    /// 肥沃度/50
    /// </summary>
    public int FeiWoNum;
    /// <summary>
    /// 属于哪个封地
    /// </summary>
    public int FengDiIndex;
    /// <summary>
    /// 属于哪个农庄
    /// </summary>
    public int NongZIndex;

    /// <summary>
    /// 记录上一次的肥沃度/50
    /// </summary>
    private int FeiWoNum_Last;

    /// <summary>
    /// 看到是否为视肥模式
    /// </summary>
    bool isShiFeiMode_Last;

    //地块颜色
    private Color DiKuaiColor;

    //单击
    UnityEvent leftClick = null;
    //alpha门阀值。
    private float alphaThreshold = 0.5f;

    // Start is called before the first frame update
    void Start()
    {
        InitData();
        InitShow();
    }

    void Update()
    {
        UpdateShow();
    }

    void InitData()
    {
        // Starting at -1 makes the first Update compute and apply the tile colour.
        FeiWoNum_Last = -1;
        isShiFeiMode_Last = false;

        leftClick = new UnityEvent();
        leftClick.AddListener(ButtonLeftClick);
    }

    void InitShow()
    {
        // Pixels with alpha below 0.5 ignore the pointer, so only the visible plot shape can be
        // clicked; hits stay off until the mode turns on.
        transform.GetComponent<Image>().alphaHitTestMinimumThreshold = alphaThreshold;
        transform.GetComponent<Image>().raycastTarget = false;//默认情况下，使碰撞器不生效
    }

    void UpdateShow()
    {
        // The raycast flag is written only when the mode changes, not on every frame.
        if (isShiFeiMode_Last != Mainload.isShiFeiMode)
        {
            isShiFeiMode_Last = Mainload.isShiFeiMode;
            transform.GetComponent<Image>().raycastTarget = Mainload.isShiFeiMode;//视肥模式下使碰撞器生效
        }

        if (Mainload.isShiFeiMode)
        {
            // While the mode is on, the tip position follows the mouse each frame, 50 pixels above
            // it.
            Mainload.ShiFeiTipPosi = new Vector3(Input.mousePosition.x, Input.mousePosition.y + 50, 0);
        }

        if (FeiWoNum_Last != FeiWoNum)
        {
            FeiWoNum_Last = FeiWoNum;
            // Each fertility step darkens every channel by 0.013, e.g. FeiWoNum 10 gives grey
            // 0.87. On the frame after a click changes FeiWoNum, this also overwrites the hover
            // tint.
            DiKuaiColor = new Color(1 - FeiWoNum * 0.013f, 1 - FeiWoNum * 0.013f, 1 - FeiWoNum * 0.013f);
            transform.GetComponent<Image>().color = DiKuaiColor;
        }
    }

    /// <summary>
    /// 检测鼠标左键单击并调用其对应函数
    /// </summary>
    /// <param name="eventData">Event data.</param>
    public void OnPointerClick ( PointerEventData eventData )
    {

        // Only left clicks reach ButtonLeftClick, through the leftClick event.
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            leftClick.Invoke();
        }
    }

    public void UpdateBuildFeiwo()
    {
        //更新建设肥沃度时，防止再点界面时候点出来消失掉
        this.GetComponent<PolygonCollider2D>().enabled = false;
        Invoke("BackKuang", 0.1f);
    }

    void ButtonLeftClick()
    {
        if (FeiWoNum < Mainload.FeiWoMax)
        {
            bool hasFeiLiao = false;
            //先判定有没有肥料
            for (int i = 0; i < Mainload.Prop_have.Count; i++)
            {
                if (Mainload.Prop_have[i][0] == "1")
                {
                    hasFeiLiao = true;
                    // The stack count is stored as a string and is compared with GetFeiLiaoNum for
                    // the current fertility.
                    if (int.Parse(Mainload.Prop_have[i][1]) >= FormulaData.GetFeiLiaoNum(FeiWoNum))
                    {
                        FeiWoNum++;
                        string[] Infos = Mainload.NongZ_now[FengDiIndex][NongZIndex][2].Split('|');
                        string TempStr = null;
                        // Rebuilds the farm's '|' list with the entry at this object's name raised
                        // by one, e.g. '3|5|2' with name '1' becomes '3|6|2'.
                        for (int j = 0; j < Infos.Length; j++)
                        {
                            if (j == int.Parse(this.name))
                            {
                                if (j == 0)
                                {
                                    TempStr = (int.Parse(Infos[j]) + 1).ToString();
                                }
                                else
                                {
                                    TempStr = TempStr + "|" + (int.Parse(Infos[j]) + 1).ToString();
                                }
                            }
                            else
                            {
                                if (j == 0)
                                {
                                    TempStr = Infos[j];
                                }
                                else
                                {
                                    TempStr = TempStr + "|" + Infos[j];
                                }
                            }
                        }
                        Mainload.NongZ_now[FengDiIndex][NongZIndex][2] = TempStr;

                        Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - FormulaData.GetFeiLiaoNum(FeiWoNum)) + "";
                        Mainload.FeiWoNum_Enter = FeiWoNum;
                        // An emptied stack is removed; the loop is left right after, so the
                        // shifted indexes are never visited.
                        if (int.Parse(Mainload.Prop_have[i][1]) <= 0)
                        {
                            //肥料没了
                            Mainload.Prop_have.RemoveAt(i);
                        }

                        // FamilyData[5] grows by the same amount that was just taken from the
                        // stack.
                        Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + FormulaData.GetFeiLiaoNum(FeiWoNum)) + "";
                        //更新施肥订单
                        FormulaData.TaskOrder_AddNum(60, 1);

                        // The collider stays off for 0.1 seconds; BackKuang, called by name
                        // through Invoke, turns it back on.
                        this.GetComponent<PolygonCollider2D>().enabled = false;
                        Invoke("BackKuang", 0.1f);
                    }
                    else
                    {
                        //肥料不足
                        Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[135][Mainload.SetData[4]] });
                    }
                    break;
                }
            }
            if (!hasFeiLiao)
            {
                //没有肥料
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[135][Mainload.SetData[4]] });
            }
        }
        else
        {
            //达到施肥上限
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[136][Mainload.SetData[4]] });
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        //鼠标进入时改变颜色
        transform.GetComponent<Image>().color = new Color(1f, 0.9f, 0.9f);
        // The hovered fertility is published for other code to read; exit resets it to -1.
        Mainload.FeiWoNum_Enter = FeiWoNum;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        //鼠标离开时还原颜色
        transform.GetComponent<Image>().color = DiKuaiColor;
        Mainload.FeiWoNum_Enter = -1;
    }

    void BackKuang()
    {
        this.GetComponent<PolygonCollider2D>().enabled = true;
    }
}
