/*
 * A hover target that publishes which tooltip to show. Entering writes its ShowID and world
 * position into Mainload for the tooltip script to pick up. Exiting or disabling resets the ID to
 * -1 so the tooltip hides. An ID of 7 is first refined from the rank and index held by
 * PerWenGuanPosi on the parent object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GuanTipPoint : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public int ShowID;
    void OnDisable()
    {
        Mainload.GuanID_Enter = -1;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Mapping for ID 7: rank 0 turns index 1 to 6 into IDs 7 to 12, and index 7 or more into
        // 13. Rank 1 turns index 1 and 2 into 14 and 15, and rank 2 turns index 1 into 16. For
        // example, rank 0 with index 3 gives 9. Any other combination leaves ShowID as it is. This
        // branch needs PerWenGuanPosi on the parent.
        if (ShowID == 7)
        {
            if (transform.parent.GetComponent<PerWenGuanPosi>().JingGuanLv == 0)
            {
                if (transform.parent.GetComponent<PerWenGuanPosi>().JingGuanIndex == 1)
                {
                    ShowID = 7;
                }
                else if (transform.parent.GetComponent<PerWenGuanPosi>().JingGuanIndex == 2)
                {
                    ShowID = 8;
                }
                else if (transform.parent.GetComponent<PerWenGuanPosi>().JingGuanIndex == 3)
                {
                    ShowID = 9;
                }
                else if (transform.parent.GetComponent<PerWenGuanPosi>().JingGuanIndex == 4)
                {
                    ShowID = 10;
                }
                else if (transform.parent.GetComponent<PerWenGuanPosi>().JingGuanIndex == 5)
                {
                    ShowID = 11;
                }
                else if (transform.parent.GetComponent<PerWenGuanPosi>().JingGuanIndex == 6)
                {
                    ShowID = 12;
                }
                else if(transform.parent.GetComponent<PerWenGuanPosi>().JingGuanIndex>=7)
                {
                    ShowID = 13;
                }
            }
            else if (transform.parent.GetComponent<PerWenGuanPosi>().JingGuanLv == 1)
            {
                if (transform.parent.GetComponent<PerWenGuanPosi>().JingGuanIndex == 1)
                {
                    ShowID = 14;
                }
                else if (transform.parent.GetComponent<PerWenGuanPosi>().JingGuanIndex == 2)
                {
                    ShowID = 15;
                }
            }
            else if (transform.parent.GetComponent<PerWenGuanPosi>().JingGuanLv == 2)
            {
                if(transform.parent.GetComponent<PerWenGuanPosi>().JingGuanIndex == 1)
                {
                    ShowID = 16;
                }
            }
        }

        Mainload.GuanID_Enter = ShowID;
        // The position is written along with the ID. The tooltip compares both against its last
        // values, so moving to another point with the same ID still moves the tooltip.
        Mainload.GuanTipPointPosi_Enter = this.transform.position;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Mainload.GuanID_Enter = -1;
    }
}
