/*
 * Builds trade orders for the building at Mainload.BuildIndex_click in a player shop. Each time
 * the panel opens in a new Time_now[1] period, it also rolls whether existing orders get their
 * fill flag set. The item id arrives in PropID_Create from the sibling PanelY, with the string
 * "null" meaning no item is chosen. The dropdown picks class "0", capped by owned stock and
 * consuming it, or class "1", capped only by building level. CreateBT appends a five-field record
 * to Trade_Playershop, which TradeShow draws as one row per order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
 
public class ShopPanelX : MonoBehaviour
{
  /// <summary>
  /// Item id for the next order, written by ShopPanelY.ClickBT before it reactivates this panel;
  /// CreateBT resets it to "null" after each order.
  /// </summary>
  public string PropID_Create;
  /// <summary>
  /// Quantity for the next order; cleared to 0 on every enable and after CreateBT, and kept from
  /// going negative by inputA's final check.
  /// </summary>
  private int PropNum_Create;
  /// <summary>
  /// Dropdown value as a string, "0" or "1"; inputA, AddNumBT and CreateBT branch on these two
  /// strings.
  /// </summary>
  private string TradeClass_Create;
  /// <summary>
  /// First index into Trade_Playershop; it must be set in OnEnableData before TradeShow reads the
  /// order list.
  /// </summary>
  private int ShopStreetIndex;
  /// <summary>
  /// Fixed-step counter for long-press repeat; AddRemoveBT sets it to 10000 while no button is
  /// held, so the next hold fires at once.
  /// </summary>
  private int CD_Now;
  /// <summary>
  /// Last Time_now[1] for which orders were rolled; it starts at 0, so the first enable rolls
  /// unless Time_now[1] is 0, and reopening with the same value skips the roll.
  /// </summary>
  private int Change_TimeLast;
  private List<UnityEngine.UI.Dropdown.OptionData> TradeClassShow;
  private GameObject PerTradeCreateA;

  private void Awake()
  {
    // Loaded in Awake because Unity runs OnEnable before Start, and the first OnEnable already
    // instantiates rows from this prefab in TradeShow.
    this.PerTradeCreateA = (GameObject) Resources.Load("PerTradeCreat");
  }

  private void Start()
  {
    this.gameObject.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() => this.CloseBT());
    this.gameObject.transform.Find("SelectPropBT").GetComponent<Button>().onClick.AddListener(() => this.SelectPropBT());
    this.gameObject.transform.Find("CreateBT").GetComponent<Button>().onClick.AddListener(() => this.CreateBT());
    this.initShow();
  }

  private void OnEnable()
  {
    // Data must come first: it sets ShopStreetIndex and resets the quantity and dropdown that
    // OnEnableShow then draws.
    this.OnEnableData();
    this.OnEnableShow();
  }

  /// <summary>
  /// Long-press repeat is counted in fixed steps, so its rate follows the physics timestep rather
  /// than the frame rate.
  /// </summary>
  private void FixedUpdate() => this.AddRemoveBT();

  private void initShow()
  {
    // Each text is picked from AllText.Text_UIA by entry number, with Mainload.SetData[4] choosing
    // the column.
    this.gameObject.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[845][Mainload.SetData[4]];
    this.gameObject.transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[846][Mainload.SetData[4]];
    this.gameObject.transform.Find("SelectPropBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[37][Mainload.SetData[4]];
    this.gameObject.transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[847][Mainload.SetData[4]];
    this.gameObject.transform.Find("TipD").GetComponent<Text>().text = AllText.Text_UIA[848][Mainload.SetData[4]];
    this.gameObject.transform.Find("CreateBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[849][Mainload.SetData[4]];
    this.gameObject.transform.Find("TipF").GetComponent<Text>().text = AllText.Text_UIA[832][Mainload.SetData[4]];
    // Option order matters: dropdown value 0 becomes TradeClass_Create "0" and value 1 becomes "1"
    // in TradeClassChange.
    Dropdown.OptionData optionData1 = new Dropdown.OptionData();
    Dropdown.OptionData optionData2 = new Dropdown.OptionData();
    optionData1.text = AllText.Text_UIA[285][Mainload.SetData[4]];
    optionData2.text = AllText.Text_UIA[682][Mainload.SetData[4]];
    this.TradeClassShow = new List<UnityEngine.UI.Dropdown.OptionData>()
    {
      optionData1,
      optionData2
    };
    this.gameObject.transform.Find("TradeClass").GetComponent<Dropdown>().options = this.TradeClassShow;
  }

  private void OnEnableData()
  {
    // The street index is the second '|' part of SceneID; a second part of "3" gives 3.
    this.ShopStreetIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
    // Resets the class to option 0 on every opening; OnEnableShow reads it back through
    // TradeClassChange.
    this.gameObject.transform.Find("TradeClass").GetComponent<Dropdown>().value = 0;
    this.PropNum_Create = 0;
    // The roll runs once per change of Time_now[1], however often the panel is reopened in
    // between.
    if (this.Change_TimeLast != Mainload.Time_now[1])
    {
      this.Change_TimeLast = Mainload.Time_now[1];
      // Each order is a string list: [0] class, [1] item id, [2] quantity, [3] fill flag, [4] a
      // "first|second" Time_now stamp written by CreateBT.
      for (int index = 0; index < Mainload.Trade_Playershop[this.ShopStreetIndex][Mainload.BuildIndex_click].Count; ++index)
      {
        int yearOffset = 0;
        // Adds 12 to the gap when the stamp's first part differs from Time_now[0].
        if (Mainload.Trade_Playershop[this.ShopStreetIndex][Mainload.BuildIndex_click][index][4].Split('|')[0] != Mainload.Time_now[0].ToString())
          yearOffset = 12;
        // elapsed is the absolute difference between the stamp's second part and Time_now[1], plus
        // that offset; stamp "5|3" with Time_now at 5 and 7 gives 4.
        int elapsed = int.Parse(Mainload.Trade_Playershop[this.ShopStreetIndex][Mainload.BuildIndex_click][index][4].Split('|')[1]) <= Mainload.Time_now[1] ? yearOffset + Mainload.Time_now[1] - int.Parse(Mainload.Trade_Playershop[this.ShopStreetIndex][Mainload.BuildIndex_click][index][4].Split('|')[1]) : yearOffset + int.Parse(Mainload.Trade_Playershop[this.ShopStreetIndex][Mainload.BuildIndex_click][index][4].Split('|')[1]) - Mainload.Time_now[1];
        // Orders stamped in the current period give 0 and are not rolled.
        if (elapsed > 0)
        {
          // orderValue is the order's total value: the item's AllPropdata field [0] times the ordered
          // quantity.
          float orderValue = float.Parse(Mainload.AllPropdata[int.Parse(Mainload.Trade_Playershop[this.ShopStreetIndex][Mainload.BuildIndex_click][index][1])][0]) * float.Parse(Mainload.Trade_Playershop[this.ShopStreetIndex][Mainload.BuildIndex_click][index][2]);
          // The fill chance rises as the order's value falls and as time passes. Price 2000 times
          // 500 items gives orderValue = 1,000,000, so the threshold is 100 + 5 × elapsed. An order already
          // marked "1" can be rolled again but stays "1".
          if (Mainload.Trade_Playershop[this.ShopStreetIndex][Mainload.BuildIndex_click][index][0] == "0" && TrueRandom.GetRanom(100) < 1E+08f / orderValue + elapsed * 5)
            Mainload.Trade_Playershop[this.ShopStreetIndex][Mainload.BuildIndex_click][index][3] = "1";
          else if (Mainload.Trade_Playershop[this.ShopStreetIndex][Mainload.BuildIndex_click][index][0] == "1" && TrueRandom.GetRanom(100) < 1E+08f / orderValue + elapsed * 5)
            Mainload.Trade_Playershop[this.ShopStreetIndex][Mainload.BuildIndex_click][index][3] = "1";
        }
      }
    }
  }

  private void OnEnableShow()
  {
    // PropNumShow must run first, because TradeClassChange calls inputA, which reads the quantity
    // back from the Num field text.
    this.PropNumShow();
    this.TradeClassChange();
    this.TradeShow();
    this.PropIconShow();
  }

  private void PropIconShow()
  {
    // Destroy takes effect at the end of the frame, so childCount and GetChild stay stable while
    // this loop clears the old icon.
    for (int index = 0; index < this.transform.Find("PropShow").childCount; ++index)
      UnityEngine.Object.Destroy((UnityEngine.Object) this.transform.Find("PropShow").GetChild(index).gameObject);
    // With no item chosen the slot is left empty.
    if (!(this.PropID_Create != "null"))
      return;
    GameObject instance = UnityEngine.Object.Instantiate<GameObject>((GameObject) Resources.Load("AllProp/" + this.PropID_Create));
    ((UnityEngine.Object) instance).name = this.PropID_Create;
    instance.transform.GetComponent<PerProp>().ShowId = 29;
    instance.transform.GetComponent<PerProp>().PriceInit = "1";
    // SetParent keeps the world transform by default, so scale and local position are reset
    // afterwards to sit at the slot's origin.
    instance.transform.SetParent(this.gameObject.transform.Find("PropShow"));
    instance.transform.Find("Num").GetComponent<Text>().text = " ";
    instance.transform.localScale = new Vector3(1f, 1f, 1f);
    instance.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
  }

  private void PropNumShow()
  {
    this.gameObject.transform.Find("Num").GetComponent<InputField>().text = this.PropNum_Create.ToString();
  }

  private void TradeShow()
  {
    // Clears all rows; the deferred Destroy keeps child indices valid during the loop.
    for (int index = 0; index < this.gameObject.transform.Find("AllTrade").Find("Viewport").Find("Content").childCount; ++index)
      UnityEngine.Object.Destroy((UnityEngine.Object) this.gameObject.transform.Find("AllTrade").Find("Viewport").Find("Content").GetChild(index).gameObject);
    // Content height is 50 plus 80 per order, so 3 orders give 290 and the scroll view covers
    // every row.
    this.gameObject.transform.Find("AllTrade").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float) (50 + 80 * Mainload.Trade_Playershop[this.ShopStreetIndex][Mainload.BuildIndex_click].Count));
    for (int index = 0; index < Mainload.Trade_Playershop[this.ShopStreetIndex][Mainload.BuildIndex_click].Count; ++index)
    {
      GameObject orderRow = UnityEngine.Object.Instantiate<GameObject>(this.PerTradeCreateA);
      ((UnityEngine.Object) orderRow).name = index.ToString();
      orderRow.transform.SetParent(this.gameObject.transform.Find("AllTrade").Find("Viewport").Find("Content"));
      orderRow.transform.localScale = new Vector3(1f, 1f, 1f);
      // Rows are stacked 80 apart starting at -45: indices 0, 1 and 2 sit at -45, -125 and -205.
      orderRow.transform.localPosition = new Vector3(0.0f, (float) (-45 - 80 * index), 0.0f);
    }
  }

  /// <summary>
  /// Clamps the typed quantity and writes any corrected value back into Num; it also runs from
  /// TradeClassChange, so a class switch re-clamps the current text.
  /// </summary>
  public void inputA()
  {
    int inputValue = FormulaData.InputNum(this.gameObject.transform.Find("Num").GetComponent<InputField>().text);
    if (this.TradeClass_Create == "0")
    {
      // Stock of the chosen item from Prop_have entries [id, count]; it stays 0 when the item is
      // not owned.
      int ownedCount = 0;
      for (int index = 0; index < Mainload.Prop_have.Count; ++index)
      {
        if (this.PropID_Create == Mainload.Prop_have[index][0])
        {
          ownedCount = int.Parse(Mainload.Prop_have[index][1]);
          break;
        }
      }
      if (this.gameObject.transform.Find("Num").GetComponent<InputField>().text != "")
      {
        // Class "0" keeps the quantity within both TradeNumMax and the owned count, rewriting the
        // text only when it changed; with a cap of 500, owned 300 and input 800, both checks fail
        // and the last branch gives 300.
        if (inputValue <= this.TradeNumMax(Mainload.BuildInto_s[Mainload.BuildIndex_click][2]) && inputValue <= ownedCount)
          this.PropNum_Create = inputValue;
        else if (inputValue <= this.TradeNumMax(Mainload.BuildInto_s[Mainload.BuildIndex_click][2]) && inputValue > ownedCount)
        {
          this.PropNum_Create = ownedCount;
          this.gameObject.transform.Find("Num").GetComponent<InputField>().text = this.PropNum_Create.ToString();
        }
        else if (inputValue > this.TradeNumMax(Mainload.BuildInto_s[Mainload.BuildIndex_click][2]) && inputValue <= ownedCount)
        {
          this.PropNum_Create = this.TradeNumMax(Mainload.BuildInto_s[Mainload.BuildIndex_click][2]);
          this.gameObject.transform.Find("Num").GetComponent<InputField>().text = this.PropNum_Create.ToString();
        }
        else if (ownedCount > this.TradeNumMax(Mainload.BuildInto_s[Mainload.BuildIndex_click][2]))
        {
          this.PropNum_Create = this.TradeNumMax(Mainload.BuildInto_s[Mainload.BuildIndex_click][2]);
          this.gameObject.transform.Find("Num").GetComponent<InputField>().text = this.PropNum_Create.ToString();
        }
        else if (ownedCount <= this.TradeNumMax(Mainload.BuildInto_s[Mainload.BuildIndex_click][2]))
        {
          this.PropNum_Create = ownedCount;
          this.gameObject.transform.Find("Num").GetComponent<InputField>().text = this.PropNum_Create.ToString();
        }
      }
      else
      {
        // An empty field is treated as 0 and shown as such.
        this.PropNum_Create = 0;
        this.gameObject.transform.Find("Num").GetComponent<InputField>().text = this.PropNum_Create.ToString();
      }
    }
    else if (this.TradeClass_Create == "1")
    {
      if (this.gameObject.transform.Find("Num").GetComponent<InputField>().text != "")
      {
        // Class "1" is bounded only by TradeNumMax, with no stock check.
        if (inputValue <= this.TradeNumMax(Mainload.BuildInto_s[Mainload.BuildIndex_click][2]))
        {
          this.PropNum_Create = inputValue;
        }
        else
        {
          this.PropNum_Create = this.TradeNumMax(Mainload.BuildInto_s[Mainload.BuildIndex_click][2]);
          this.gameObject.transform.Find("Num").GetComponent<InputField>().text = this.PropNum_Create.ToString();
        }
      }
      else
      {
        this.PropNum_Create = 0;
        this.gameObject.transform.Find("Num").GetComponent<InputField>().text = this.PropNum_Create.ToString();
      }
    }
    // A negative input passes the upper-bound checks above unchanged, so it is caught here and
    // reset to 0.
    if (FormulaData.InputNum(this.gameObject.transform.Find("Num").GetComponent<InputField>().text) >= 0)
      return;
    this.PropNum_Create = 0;
    this.gameObject.transform.Find("Num").GetComponent<InputField>().text = this.PropNum_Create.ToString();
  }

  /// <summary>
  /// Upper bound for a typed quantity: ceil(1,000,000 divided by field [0] of the item's
  /// AllPropdata entry), times the level Lv; 3000 at level 3 gives 334 × 3 = 1002. It returns 0
  /// with no item chosen, which clamps any typed quantity to 0.
  /// </summary>
  private int TradeNumMax(string Lv)
  {
    int tradeNumMax = 0;
    if (this.PropID_Create != "null")
      tradeNumMax = Mathf.CeilToInt(1000000f / float.Parse(Mainload.AllPropdata[int.Parse(this.PropID_Create)][0])) * int.Parse(Lv);
    return tradeNumMax;
  }

  /// <summary>
  /// Repeats AddNumBT or ReduceNumBT while a button reports a long press, with the add button
  /// taking precedence; with ButtonLongDownCD at 5, a new hold fires on its first step and then
  /// every sixth step as the counter climbs from 0 to 5.
  /// </summary>
  private void AddRemoveBT()
  {
    if (this.gameObject.transform.Find("AddNumBT").GetComponent<ButtonLongDown>().isDownLong)
    {
      if (this.CD_Now < Mainload.ButtonLongDownCD)
      {
        ++this.CD_Now;
      }
      else
      {
        this.CD_Now = 0;
        this.AddNumBT();
      }
    }
    else if (this.gameObject.transform.Find("ReduceNumBT").GetComponent<ButtonLongDown>().isDownLong)
    {
      if (this.CD_Now < Mainload.ButtonLongDownCD)
      {
        ++this.CD_Now;
      }
      else
      {
        this.CD_Now = 0;
        this.ReduceNumBT();
      }
    }
    else
      this.CD_Now = 10000;
  }

  /// <summary>
  /// Reads the selected option into TradeClass_Create and re-clamps the quantity for the new class.
  /// </summary>
  public void TradeClassChange()
  {
    this.TradeClass_Create = this.gameObject.transform.Find("TradeClass").GetComponent<Dropdown>().value.ToString();
    this.inputA();
  }

  private void SelectPropBT()
  {
    // Hands over to PanelY, whose ClickBT or close button reactivates this panel and re-runs
    // OnEnable.
    this.gameObject.transform.parent.Find("PanelY").gameObject.SetActive(true);
    this.gameObject.SetActive(false);
  }

  /// <summary>
  /// Steps down by PerTradeAddPropNum and drops to 0 when less than one step remains; at 0, or with
  /// no item, it queues a tip instead.
  /// </summary>
  private void ReduceNumBT()
  {
    if (this.PropID_Create != "null")
    {
      if (this.PropNum_Create >= Mainload.PerTradeAddPropNum)
      {
        this.PropNum_Create -= Mainload.PerTradeAddPropNum;
        this.PropNumShow();
      }
      else if (this.PropNum_Create < Mainload.PerTradeAddPropNum && this.PropNum_Create > 0)
      {
        this.PropNum_Create = 0;
        this.PropNumShow();
      }
      else
        Mainload.Tip_Show.Add(new List<string>()
        {
          "1",
          AllText.Text_TipShow[4][Mainload.SetData[4]]
        });
    }
    else
      Mainload.Tip_Show.Add(new List<string>()
      {
        "1",
        AllText.Text_TipShow[1][Mainload.SetData[4]]
      });
  }

  /// <summary>
  /// Steps up by PerTradeAddPropNum; the cap here is the building level times 5000 whatever the
  /// item, while typed input goes through TradeNumMax.
  /// </summary>
  private void AddNumBT()
  {
    if (this.PropID_Create != "null")
    {
      if (this.TradeClass_Create == "0")
      {
        int ownedAmount = 0;
        for (int index = 0; index < Mainload.Prop_have.Count; ++index)
        {
          if (this.PropID_Create == Mainload.Prop_have[index][0])
          {
            ownedAmount = int.Parse(Mainload.Prop_have[index][1]);
            break;
          }
        }
        if (this.PropNum_Create < int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][2]) * 5000)
        {
          // For class "0" the step is cut to the stock not yet ordered: owned 250, current 200 and
          // step 100 add 50, reaching 250; with nothing left a tip is queued.
          if (ownedAmount - this.PropNum_Create >= Mainload.PerTradeAddPropNum)
          {
            this.PropNum_Create += Mainload.PerTradeAddPropNum;
            this.PropNumShow();
          }
          else if (ownedAmount - this.PropNum_Create < Mainload.PerTradeAddPropNum && ownedAmount - this.PropNum_Create > 0)
          {
            this.PropNum_Create += ownedAmount - this.PropNum_Create;
            this.PropNumShow();
          }
          else
            Mainload.Tip_Show.Add(new List<string>()
            {
              "1",
              AllText.Text_TipShow[22][Mainload.SetData[4]]
            });
        }
        else
          Mainload.Tip_Show.Add(new List<string>()
          {
            "1",
            AllText.Text_TipShow[15][Mainload.SetData[4]]
          });
      }
      else
      {
        // A class other than "0" or "1" does nothing.
        if (!(this.TradeClass_Create == "1"))
          return;
        if (this.PropNum_Create < int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][2]) * 5000)
        {
          this.PropNum_Create += Mainload.PerTradeAddPropNum;
          this.PropNumShow();
        }
        else
          Mainload.Tip_Show.Add(new List<string>()
          {
            "1",
            AllText.Text_TipShow[15][Mainload.SetData[4]]
          });
      }
    }
    else
      Mainload.Tip_Show.Add(new List<string>()
      {
        "1",
        AllText.Text_TipShow[1][Mainload.SetData[4]]
      });
  }

  private void CreateBT()
  {
    if (this.PropID_Create != "null")
    {
      if (this.PropNum_Create > 0)
      {
        // The fields match what OnEnableData reads: the fill flag [3] starts at "0", and [4]
        // stamps Time_now as "first|second".
        Mainload.Trade_Playershop[this.ShopStreetIndex][Mainload.BuildIndex_click].Add(new List<string>()
        {
          this.TradeClass_Create,
          this.PropID_Create,
          this.PropNum_Create.ToString(),
          "0",
          Mainload.Time_now[0].ToString() + "|" + Mainload.Time_now[1].ToString()
        });
        // Class "0" takes the ordered quantity out of owned stock, removes the entry at 0 or
        // below, and adds the same amount to FamilyData[5].
        if (this.TradeClass_Create == "0")
        {
          for (int index = 0; index < Mainload.Prop_have.Count; ++index)
          {
            if (this.PropID_Create == Mainload.Prop_have[index][0])
            {
              Mainload.Prop_have[index][1] = (int.Parse(Mainload.Prop_have[index][1]) - this.PropNum_Create).ToString();
              if (int.Parse(Mainload.Prop_have[index][1]) <= 0)
                Mainload.Prop_have.RemoveAt(index);
              // Stopping at the first match also keeps the loop from stepping past an index just
              // removed.
              break;
            }
          }
          Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + this.PropNum_Create).ToString();
        }
        // Clears the selection and redraws, so the new order appears as a row and the form is
        // empty for the next one.
        this.PropID_Create = "null";
        this.PropNum_Create = 0;
        this.TradeShow();
        this.PropIconShow();
        this.PropNumShow();
        this.gameObject.transform.Find("TradeClass").GetComponent<Dropdown>().value = 0;
      }
      else
        Mainload.Tip_Show.Add(new List<string>()
        {
          "1",
          AllText.Text_TipShow[16][Mainload.SetData[4]]
        });
    }
    else
      Mainload.Tip_Show.Add(new List<string>()
      {
        "1",
        AllText.Text_TipShow[1][Mainload.SetData[4]]
      });
  }

  /// <summary>
  /// Only hides the panel; PropID_Create keeps its item for the next opening, while the quantity is
  /// reset on enable.
  /// </summary>
  private void CloseBT() => this.gameObject.SetActive(false);
}
