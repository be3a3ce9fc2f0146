/*
 * Drives one horse slot button whose role comes from ShowID, and reads its horse index by parsing
 * the GameObject's name. Hover writes the index with a "|1" or "|0" suffix and a panel position
 * into Mainload, and exit clears it. A click clears the hover value and forwards the index to the
 * panel component a fixed number of parents up.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;


public class PerHorseBT: MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
{
    public int ShowID;//0为仓库增加按钮，1为商店增加按钮,2为商店增加骑兵,3为商店减少骑兵,4为个人增加装备,5为个人查看装备,6为组装备增加装备

    void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);
        initShow();
    }

    void initShow()
    {

        if(ShowID == 1)
        {
            // In the shop-add role, a horse whose field 6 is not "null" gets a disabled button.
            if(Mainload.Horse_Have[int.Parse(name)][6] != "null")
            {
                transform.GetComponent<Button>().interactable = false;
            }
            else
            {
                transform.GetComponent<Button>().interactable = true;
            }
        }

    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Store and shop-change roles tag the hover with "|1", the other roles with "|0".
        if (ShowID == 0 || ShowID == 2 || ShowID == 3)
        {
            Mainload.HorseData_Enter = name + "|1";
        }
        else if(ShowID == 1 || ShowID == 4 || ShowID == 5 || ShowID == 6)
        {
            Mainload.HorseData_Enter = name + "|0";
        }


        // The info panel sits up and left of the button; only the horizontal offset scales with
        // UIScal.
        Mainload.HorseInfoPanelPosi = transform.position+new Vector3(-50 * Mainload.UIScal, 50, 0);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Mainload.HorseData_Enter = "null";
    }

    void ClickBT()
    {
        if (ShowID == 0)
        {
            // Clearing the hover value before the panel call hides the info panel for the horse
            // being moved.
            Mainload.HorseData_Enter = "null";
            transform.parent.parent.parent.parent.GetComponent<ShopPanelJ>().AddHorseToKu(int.Parse(name));
            
        }
        else if (ShowID == 1)
        {
            Mainload.HorseData_Enter = "null";
            transform.parent.parent.parent.parent.GetComponent<ShopPanelJ>().AddHorseToShop(int.Parse(name));
        }
        else if (ShowID == 2)
        {
            Mainload.HorseData_Enter = "null";
            transform.parent.parent.parent.parent.GetComponent<ShopPanelN>().AddHorseBT(int.Parse(name));
        }
        else if (ShowID == 3)
        {
            Mainload.HorseData_Enter = "null";
            transform.parent.parent.parent.parent.GetComponent<ShopPanelN>().RemoveHorseBT(int.Parse(name));
        }
        else if (ShowID == 5)
        {
            Mainload.HorseData_Enter = "null";
            transform.parent.parent.parent.parent.GetComponent<ZupuPanelD>().SelectBT(int.Parse(name));
        }
        else if (ShowID == 6)
        {
            Mainload.HorseData_Enter = "null";
            // The group role sits one level higher and passes no horse index.
            transform.parent.parent.parent.GetComponent<ZupuPanelCShowC>().AddZB_A_BT();
        }


    }

}
