/*
 * Acts as a clickable lock over one city on the world map, identified by the object's name. It
 * tints red by default and green on hover when FormulaData.isCanUnlock allows it. Drags are passed
 * on to the map. A press released after fewer than two drag events unlocks the city: it sets data
 * flags, shows the city's child groups, queues a tip and hides the lock. A locked city queues a
 * failure tip instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

//定点移动2
public class PerLockMap : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IBeginDragHandler, IDragHandler
{
    /// <summary>
    /// Parsed from the object's name; it indexes CityData_now and Text_City and names the child
    /// under AllPosi.
    /// </summary>
    int CityID;
    /// <summary>
    /// Used as the alpha hit-test cutoff, so pixels under 0.15 alpha don't receive pointer events.
    /// It is also the tint alpha, doubled to 0.3 on a locked hover.
    /// </summary>
    private float alphaThreshold = 0.15f;
    /// <summary>
    /// Counts OnDrag calls since the last pointer down. A press with a single drag event still
    /// counts as a click.
    /// </summary>
    int DragNum = 0;
    private void Start()
    {
        initData();
        initShow();
    }
    void initData()
    {//-1是皇城
        CityID = int.Parse(name);
        transform.GetComponent<Image>().alphaHitTestMinimumThreshold = alphaThreshold;
    }
    void initShow()
    {
        transform.GetComponent<Image>().color=new Color(1, 0, 0, alphaThreshold);
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        // Hover only previews the state: green if the city can be unlocked, a stronger red if not.
        // OnPointerExit restores the base red.
        if (FormulaData.isCanUnlock(CityID))
        {
            transform.GetComponent<Image>().color=new Color(0, 1, 0, alphaThreshold);
        }
        else
        {
            transform.GetComponent<Image>().color=new Color(1, 0, 0, alphaThreshold*2);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        transform.GetComponent<Image>().color=new Color(1, 0, 0, alphaThreshold);
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Drags are forwarded to AllMapInit two levels up, so the map still pans when the drag
        // starts on a lock.
        transform.parent.parent.GetComponent<AllMapInit>().OnBeginDrag(eventData);
    }
    public void OnDrag(PointerEventData eventData)
    {
        DragNum += 1;
        transform.parent.parent.GetComponent<AllMapInit>().OnDrag(eventData);
    }
    public void OnPointerDown(PointerEventData eventData)//拖动时不能点击，
    {
        DragNum = 0;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (DragNum < 2)
        {
            if (FormulaData.isCanUnlock(CityID))
            {
                if(CityID==-1)
                {
                    // The city with ID -1 sets KingCityData_now[15] and shows PerKingMap under
                    // AllPosi/-1 instead of the per-city groups.
                    Mainload.KingCityData_now[15]="1";
                    transform.parent.parent.Find("AllPosi").Find("-1").Find("PerKingMap").gameObject.SetActive(true);
                    Mainload.Tip_Show.Add(new List<String>(){ "0" , AllText.Text_TipShow[260][Mainload.SetData[4]] });
                }
                else
                {
                    FormulaData.TaskOrder_AddNum(32, 1);//神算


                    // The Contains check keeps duplicates out of CityID_CanAttack.
                    if (!Mainload.CityID_CanAttack.Contains(CityID))
                    {
                        Mainload.CityID_CanAttack.Add(CityID);
                    }
                    Mainload.CityData_now[CityID][0][15] = "1";
                    transform.parent.parent.Find("AllPosi").Find(CityID.ToString()).Find("AllFengdi").gameObject.SetActive(true);
                    transform.parent.parent.Find("AllPosi").Find(CityID.ToString()).Find("AllStreet").gameObject.SetActive(true);
                    transform.parent.parent.Find("AllPosi").Find(CityID.ToString()).Find("Shijia").gameObject.SetActive(true);
                    transform.parent.parent.Find("AllPosi").Find(CityID.ToString()).Find("AllXian").gameObject.SetActive(true);
                    // The tip's "@" is replaced by part 0 of the city's '~'-separated Text_City
                    // entry, in the text column chosen by Mainload.SetData[4].
                    Mainload.Tip_Show.Add(new List<String>(){ "0" , AllText.Text_TipShow[146][Mainload.SetData[4]].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0]) });
                }
                // Hidden after unlocking, so it no longer catches pointer events over the revealed
                // city.
                gameObject.SetActive(false);
            }
            else
            {
                // Failure tips carry "1" as their first element instead of "0", with separate
                // texts for the -1 city and ordinary cities.
                if (CityID == -1)
                {
                    Mainload.Tip_Show.Add(new List<String>() { "1", AllText.Text_TipShow[284][Mainload.SetData[4]] });
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<String>() { "1", AllText.Text_TipShow[147][Mainload.SetData[4]] });
                }

            }
        }
        
    }
}
