/*
 * Connects a UI item slot to pointer events and turns hovers and clicks into calls on the panel
 * that owns the slot. Hovering writes the slot's name and PriceInit into Mainload.PropData_Enter,
 * along with a position for the info panel, and leaving resets it to the string "null". Start
 * builds two UnityEvents that OnPointerClick fires for the left and right buttons. ShowId then
 * picks one branch, which clears the hover string and calls a method on a component a fixed number
 * of parents up, passing transform.name as text or parsed as an int. Start also reformats the
 * "Num" child's text once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using DG.Tweening;


public class PerProp : MonoBehaviour,IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    /// <summary>
    /// Selects the mode. It decides which branch ButtonLeftClick and ButtonRightClick take and
    /// whether hover is reported at all. ShowId 29 is skipped by both hover handlers and has no
    /// click branch. Values with no branch, such as 4, 22 or 34 to 36, make left clicks do nothing.
    /// </summary>
    public int ShowId;
    /// <summary>
    /// Appended after a pipe to the hover string. It stays as text and is never parsed here.
    /// </summary>
    public string PriceInit;

    private int haveNum= 0;
    private int selectNum= 0;

    /// <summary>
    /// Created in Start and fired by OnPointerClick. Each event gets exactly one listener.
    /// </summary>
    private UnityEvent leftClick;
    private UnityEvent rightClick;//右击鼠标事件

    // Start is called before the first frame update
    void Start()
    {
        // OnPointerClick invokes these events, so they have to exist before any click arrives.
        leftClick = new UnityEvent();
        rightClick = new UnityEvent();
        leftClick.AddListener(ButtonLeftClick);
        rightClick.AddListener(ButtonRightClick);
        initShow();
    }
    private void initShow()
    {
        // Runs once, from Start. The tests are ordered so Contains is reached only for non-null
        // text. A single space, and anything with a slash such as "3/5", is left as it is. Any
        // other text must be an integer: "1200" is parsed to 1200 and replaced by
        // FormulaData.NumShow(1200), while non-numeric text makes int.Parse throw.
        if(transform.Find("Num").GetComponent<Text>().text!=" "
            && transform.Find("Num").GetComponent<Text>().text != null
            && !transform.Find("Num").GetComponent<Text>().text.Contains("/"))
        {
            transform.Find("Num").GetComponent<Text>().text = FormulaData.NumShow(int.Parse(transform.Find("Num").GetComponent<Text>().text));
        }
    }
    //鼠标进入
    public void OnPointerEnter(PointerEventData eventData)
    {
        // Slots with ShowId 29 never publish hover data.
        if (ShowId != 29)
        {
            // Hover data is the name and price joined by a pipe. A slot named "105" with PriceInit
            // "300" writes "105|300".
            Mainload.PropData_Enter = transform.name + "|" + PriceInit;
            // Only the x offset scales with UIScal. With UIScal 2 the panel anchor sits 60 to the
            // left of the slot and always 30 above it.
            Mainload.PropInfoPanelPosi = transform.position + new Vector3(-30 * Mainload.UIScal, 30, 0);
        }
    }
    //鼠标退出
    public void OnPointerExit(PointerEventData eventData)
    {
        if (ShowId != 29)
        {
            // The reset value is the literal string "null", not a null reference. Every click
            // branch writes the same value.
            Mainload.PropData_Enter = "null";
        }
    }

    /// <summary>
    /// Dispatches through the two events instead of calling the handlers directly.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        // Middle and other buttons match neither test and are ignored.
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            leftClick.Invoke();
        }
        else if (eventData.button == PointerEventData.InputButton.Right)
        {
            rightClick.Invoke();
        }
    }
    //单击
    private void ButtonLeftClick()
    {        
        // Each branch first resets PropData_Enter to "null", so the hover string no longer names
        // this slot once the click is handed off. Most handlers are looked up on the fourth
        // ancestor. If the hierarchy depth changes, GetComponent returns null and the call that
        // follows throws.
        if (ShowId == 0)
        {
            Mainload.PropData_Enter = "null";
            //仓库界面 从仓库移动到储藏物件格
            transform.parent.parent.parent.parent.GetComponent<AllKuCunPanelA>().ShowThrowProp(transform.name);
        }
        else if (ShowId == 1)
        {
            Mainload.PropData_Enter = "null";
            //商铺
            transform.parent.parent.parent.parent.GetComponent<ShopPanelE>().AddPropToShop(transform.name);            
        }
        else if (ShowId == 2)
        {
            Mainload.PropData_Enter = "null";
            //促销
            transform.parent.parent.parent.parent.GetComponent<Act_MemberOtherOrQuC>().AddBT(transform.name);
        }
        else if (ShowId == 3)
        {
            // Only ShowId 3 and 38 advance Mainload.PreOrderIndex, and only while
            // Mainload.isFirstGame is true. The increment happens before the panel is called.
            if (Mainload.isFirstGame)
            {
                Mainload.PreOrderIndex++;
            }            
            // Reaches the fourth ancestor with SendMessage by method name. Every component on that
            // GameObject that has an AddPropBT method receives the name string, and by default
            // Unity logs an error if none does.
            Mainload.PropData_Enter = "null";
            //点击出售仓库物品界面
            transform.parent.parent.parent.parent.gameObject.SendMessage("AddPropBT", transform.name);
        }
        else if (ShowId == 5)
        {
            Mainload.PropData_Enter = "null";
            //点击物品界面 添加到仓库
            transform.parent.parent.parent.parent.GetComponent<ShopPanelE>().AddPropToKu(transform.name);            
        }
        else if (ShowId == 6)
        {
            Mainload.PropData_Enter = "null";
            //点击物品界面 从展示架移除
            transform.parent.parent.parent.parent.GetComponent<H_CangShuGe_PanelA>().RemoveProp(transform.name);
        }
        else if (ShowId == 7)
        {
            Mainload.PropData_Enter = "null";
            //左侧仓库添加到右边
            transform.parent.parent.parent.parent.GetComponent<ShopPanelM>().AddPropBT(transform.name);
        }
        else if (ShowId == 8)
        {
            Mainload.PropData_Enter = "null";
            //右侧移除到左侧
            transform.parent.parent.parent.parent.GetComponent<ShopPanelM>().RemovePropBT(transform.name);
        }
        else if (ShowId == 9)
        {
            Mainload.PropData_Enter = "null";
            //打包出售--移除
            transform.parent.parent.parent.parent.GetComponent<ShopPanelO>().RemovePropBT(transform.name);
        }
        else if (ShowId == 10)
        {
            Mainload.PropData_Enter = "null";
            //打包出售--添加
            transform.parent.parent.parent.parent.GetComponent<ShopPanelO>().AddPropBT(transform.name);
        }
        else if (ShowId == 11)
        {
            // Also dispatched by name with SendMessage, here to RemovePropBT on the fourth
            // ancestor.
            Mainload.PropData_Enter = "null";
            //竞拍拍卖界面 移除出卖品字符串数组
            transform.parent.parent.parent.parent.gameObject.SendMessage("RemovePropBT", transform.name);
        }
        else if (ShowId == 12)
        {
            Mainload.PropData_Enter = "null";
            //村里 促销界面 移除
            transform.parent.parent.parent.parent.GetComponent<Act_MemberOtherOrQuC>().RemoveBT(transform.name);
        }
        else if (ShowId == 13)
        {
            Mainload.PropData_Enter = "null";
            //活着王中王 添加
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHZPanelD>().AddPropBT(transform.name);
        }
        else if (ShowId == 14)
        {
            Mainload.PropData_Enter = "null";
            //活着王中王 移除
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHZPanelD>().RemovePropBT(transform.name);
        }
        else if (ShowId == 15)
        {
            // Branches that call int.Parse need the slot's GameObject name to be an integer string
            // such as "12". Any other name makes the click throw.
            Mainload.PropData_Enter = "null";
            //农爷爷品尝
            transform.parent.parent.parent.parent.GetComponent<F_NongZPanelG>().Click_Left(int.Parse(transform.name));
        }
        else if (ShowId == 16)
        {
            // Looks only two levels up for OldHouseBoxPanelA, not four. The right-click branch for
            // 16 uses the same depth.
            Mainload.PropData_Enter = "null";
            //卖废品 单个卖
            transform.parent.parent.GetComponent<OldHouseBoxPanelA>().SellPerProp(int.Parse(transform.name));
        }
        else if (ShowId == 17)
        {
            Mainload.PropData_Enter = "null";
            //卖给城里饿的人
            transform.parent.parent.parent.parent.GetComponent<CityXianNoShouPanelB>().AddPropBT(int.Parse(transform.name));
        }
        else if (ShowId == 18)
        {
            Mainload.PropData_Enter = "null";
            //卖给城里饿的人
            transform.parent.parent.parent.parent.GetComponent<CityXianNoShouPanelB>().RemovePropBT(int.Parse(transform.name));
        }
        else if (ShowId == 19)
        {
            Mainload.PropData_Enter = "null";
            //族谱 选择配料
            transform.parent.parent.parent.parent.GetComponent<ZupuPanelCShowA>().AddBT(int.Parse(transform.name));
        }
        else if (ShowId == 20)
        {
            Mainload.PropData_Enter = "null";
            //族谱 选择配料
            transform.parent.parent.parent.parent.GetComponent<ZupuPanelCShowA>().RemoveBT(int.Parse(transform.name));
        }
        else if (ShowId == 21)
        {
            Mainload.PropData_Enter = "null";
            //看望奶奶外婆 添加
            transform.parent.parent.parent.parent.GetComponent<Act_MemberOtherOrQuG>().AddPropBT(int.Parse(transform.name));
        }  
        else if (ShowId == 23)
        {
            Mainload.PropData_Enter = "null";
            //送名自己添加
            transform.parent.parent.parent.parent.GetComponent<F_SenPanelF>().AddBT(int.Parse(transform.name));
        }
        else if (ShowId == 24)
        {
            Mainload.PropData_Enter = "null";
            //送名自己移除
            transform.parent.parent.parent.parent.GetComponent<F_SenPanelF>().RemoveBT(int.Parse(transform.name));
        }
        else if (ShowId == 25)
        {
            Mainload.PropData_Enter = "null";
            //品尝
            transform.parent.parent.parent.parent.GetComponent<Event_15_PanelB>().Click_Left(int.Parse(transform.name));
        }
        else if (ShowId == 26)
        {
            Mainload.PropData_Enter = "null";
            //活着王中王 添加
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHZPanelE>().AddPropBT(int.Parse(transform.name));
        }
        else if (ShowId == 27)
        {
            Mainload.PropData_Enter = "null";
            //活着王中王 移除
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHZPanelE>().RemovePropBT(int.Parse(transform.name));
        }
        else if (ShowId == 28)
        {
            Mainload.PropData_Enter = "null";
            //族谱 事件 选择头像
            transform.parent.parent.parent.parent.GetComponent<ZupuPanelCShowB>().SelectBT(int.Parse(transform.name));
        }
        else if (ShowId == 30)
        {
            Mainload.PropData_Enter = "null";
            //商铺物品营销
            transform.parent.parent.parent.parent.GetComponent<ShopPanelY>().ClickBT(transform.name);
        }
        else if (ShowId == 31)
        {
            Mainload.PropData_Enter = "null";
            //集会界面 添加
            transform.parent.parent.parent.parent.GetComponent<JiHuiPanelB>().AddBT(int.Parse(transform.name));
        }
        else if (ShowId == 32)
        {
            Mainload.PropData_Enter = "null";
            //集会界面 移除
            transform.parent.parent.parent.parent.GetComponent<JiHuiPanelB>().RemoveBT(int.Parse(transform.name));
        }
        else if (ShowId == 33)
        {
            Mainload.PropData_Enter = "null";
            //收集展示格 移除一个物品
            transform.parent.parent.parent.parent.GetComponent<H_CangShuGe_PanelB>().RemoveBT(transform.name);
        }
        else if (ShowId == 37)
        {
            Mainload.PropData_Enter = "null";
            //祖谱 商会 选择物品          
            transform.parent.parent.parent.parent.GetComponent<CityShangHuiPanelC>().SelectBT(int.Parse(transform.name));
        }
        else if (ShowId == 38)
        {
            // ZupuPanelD.SelectBT is reached from ShowId 38, 42, 43 and 44 with the same parsed
            // name. Only 38 also bumps PreOrderIndex.
            if (Mainload.isFirstGame)
            {
                Mainload.PreOrderIndex++;
            }
            Mainload.PropData_Enter = "null";
            //族谱 首领 选择1
            transform.parent.parent.parent.parent.GetComponent<ZupuPanelD>().SelectBT(int.Parse(transform.name));
        }
        else if (ShowId == 39)
        {
            // ShowId 39 to 41 look three levels up and pass nothing from the slot, so the name is
            // not read.
            Mainload.PropData_Enter = "null";
            //族谱 首领 B
            transform.parent.parent.parent.GetComponent<ZupuPanelCShowC>().AddZB_B_BT();
        }
        else if (ShowId == 40)
        {
            Mainload.PropData_Enter = "null";
            //族谱 首领 C
            transform.parent.parent.parent.GetComponent<ZupuPanelCShowC>().AddZB_C_BT();
        }
        else if (ShowId == 41)
        {
            Mainload.PropData_Enter = "null";
            //族谱 首领 D
            transform.parent.parent.parent.GetComponent<ZupuPanelCShowC>().AddZB_D_BT();
        }
        else if (ShowId == 42)
        {
            Mainload.PropData_Enter = "null";
            //族谱 事件  A
            transform.parent.parent.parent.parent.GetComponent<ZupuPanelD>().SelectBT(int.Parse(transform.name));
        }
        else if (ShowId == 43)
        {
            Mainload.PropData_Enter = "null";
            //族谱 事件  B
            transform.parent.parent.parent.parent.GetComponent<ZupuPanelD>().SelectBT(int.Parse(transform.name));
        }
        else if (ShowId == 44)
        {
            Mainload.PropData_Enter = "null";
            //族谱 事件  C
            transform.parent.parent.parent.parent.GetComponent<ZupuPanelD>().SelectBT(int.Parse(transform.name));
        }
        else if (ShowId == 45)
        {
            Mainload.PropData_Enter = "null";
            //看望奶奶外婆 移除
            transform.parent.parent.parent.parent.GetComponent<Act_MemberOtherOrQuG>().RemovePropBT(int.Parse(transform.name));
        }
        else if (ShowId == 46)
        {
            Mainload.PropData_Enter = "null";
            //活动 农 添加
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHDPanelC>().AddBT(transform.name);
        }
        else if (ShowId ==47)
        {
            Mainload.PropData_Enter = "null";
            //活动 农 移除
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHDPanelC>().RemoveBT(transform.name);
        }
        else if (ShowId == 48)
        {
            Mainload.PropData_Enter = "null";
            //活着王中王 添加
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHZPanelC>().AddBT(transform.name);
        }
        else if (ShowId == 49)
        {
            Mainload.PropData_Enter = "null";
            //活着王中王 移除
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHZPanelC>().RemoveBT(transform.name);
        }
        else if (ShowId == 50)
        {
            Mainload.PropData_Enter = "null";
            //敬老事件 添加
            transform.parent.parent.parent.parent.GetComponent<EventTipInfoPanelB>().AddPropBT(int.Parse(transform.name));
        }
        else if (ShowId == 51)
        {
            Mainload.PropData_Enter = "null";
            //敬老事件 移除
            transform.parent.parent.parent.parent.GetComponent<EventTipInfoPanelB>().RemovePropBT(int.Parse(transform.name));
        }
        else if (ShowId == 52)
        {
            Mainload.PropData_Enter = "null";
            //民间大拍卖 添加
            transform.parent.parent.parent.parent.GetComponent<MinJuEventPanelHB>().AddBT(int.Parse(transform.name));
        }
        else if (ShowId == 53)
        {
            Mainload.PropData_Enter = "null";
            //民间大拍卖 移除
            transform.parent.parent.parent.parent.GetComponent<MinJuEventPanelHB>().RemoveBT(int.Parse(transform.name));
        }
        else if (ShowId == 54)
        {
            Mainload.PropData_Enter = "null";
            // Left click goes to Click_Left here, and ButtonRightClick sends right clicks to
            // Click_Right on the same component.
            transform.parent.parent.parent.parent.GetComponent<ShiJiaPanelF>().Click_Left(int.Parse(transform.name));
        }
        else if (ShowId == 55)
        {
            Mainload.PropData_Enter = "null";
            //活动 添加
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHZ_BG>().AddBT(transform.name);
        }
        else if (ShowId == 56)
        {
            Mainload.PropData_Enter = "null";
            //活动 移除
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHZ_BG>().RemoveBT(transform.name);
        }
        else if (ShowId == 57)
        {
            Mainload.PropData_Enter = "null";
            //活动 添加
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHD_BO>().AddBT(transform.name);
        }
        else if (ShowId == 58)
        {
            Mainload.PropData_Enter = "null";
            //活动 移除
            transform.parent.parent.parent.parent.GetComponent<Act_MemberHD_BO>().RemoveBT(transform.name);
        }

        else if (ShowId == 59)
        {
            Mainload.PropData_Enter = "null";
            //愚人节 添加
            transform.parent.parent.parent.parent.GetComponent<Event_20_PanelYZ>().AddPropBT(int.Parse(transform.name));
        }
        else if (ShowId == 60)
        {
            Mainload.PropData_Enter = "null";
            //愚人节 移除
            transform.parent.parent.parent.parent.GetComponent<Event_20_PanelYZ>().RemovePropBT(int.Parse(transform.name));
        }
    }

    //右击
    void ButtonRightClick()
    {
        // Only ShowId 15, 16, 25 and 54 react to the right button. Every other mode ignores it and
        // leaves PropData_Enter unchanged. Each pairs with a left-click branch on the same
        // component: 15, 25 and 54 call Click_Right instead of Click_Left, and 16 calls
        // SellPerClass instead of SellPerProp.
        if (ShowId == 15)
        {
            Mainload.PropData_Enter = "null";
            //农爷爷扔了
            transform.parent.parent.parent.parent.GetComponent<F_NongZPanelG>().Click_Right(int.Parse(transform.name));
        }
        else if (ShowId == 16)
        {
            // Two levels up, the same depth as the left-click branch for 16.
            Mainload.PropData_Enter = "null";
            //卖废品 单类卖
            transform.parent.parent.GetComponent<OldHouseBoxPanelA>().SellPerClass(int.Parse(transform.name));
        }
        else if (ShowId == 25)
        {
            Mainload.PropData_Enter = "null";
            //扔了
            transform.parent.parent.parent.parent.GetComponent<Event_15_PanelB>().Click_Right(int.Parse(transform.name));
        }
        else if (ShowId == 54)
        {
            Mainload.PropData_Enter = "null";
            //扔了
            transform.parent.parent.parent.parent.GetComponent<ShiJiaPanelF>().Click_Right(int.Parse(transform.name));
        }
    }
}
