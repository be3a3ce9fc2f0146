/*
 * Handles one entry from the shop's trade list: the player picks a quantity and confirms a
 * purchase (class "1") or a sale (class "0"). Each enable reads the entry at TradeIndex from
 * Mainload.OtherTrade_shop_Temp and computes the unit price, plus the held count for sales. It
 * then lays out the labels. The quantity changes through typed input, or through tap and
 * long-press buttons polled in FixedUpdate, and is capped by the entry's stock and by
 * FamilyData[5] or the held count. Confirming moves coins and items in Mainload, shrinks or
 * removes the entry, redraws ShopPanelV and returns to it.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShopPanelW : MonoBehaviour
{
	/// <summary>
	/// Step size used by the add and reduce buttons.
	/// </summary>
	private int PerAdd = 100;

	/// <summary>
	/// Index of the entry in the shop's trade list. It is set from outside before the panel is
	/// enabled and read in OnEnableData.
	/// </summary>
	public int TradeIndex;

	private int shopStreetIndex;

	private string TradeClass;

	private int PropID;

	/// <summary>
	/// Price percentage for this item; it is 100 when PropPrice_Now has no entry for it.
	/// </summary>
	private float PricesInit;

	private int PriceNum;

	/// <summary>
	/// Counts FixedUpdate ticks between long-press steps.
	/// </summary>
	private int CD_Now;

	private int SelectNum;

	private int propHaveNum;

	private int PropNum;

	private void Start()
	{
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate
		{
			CloseBT();
		});
		base.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate
		{
			SureBT();
		});
		initShow();
	}

	private void OnEnable()
	{
		// Starts at y = 0 and slides down to y = -540 over 0.3 seconds.
		base.transform.localPosition = new Vector3(-960f, 0f, 0f);
		OnEnableData();
		OnEnableShow();
		base.transform.DOLocalMoveY(-540f, 0.3f).SetEase(Ease.OutBack, 1f);
	}

	private void FixedUpdate()
	{
		// Long-press repeat is driven by physics ticks, so its rate follows the fixed timestep
		// rather than the frame rate.
		AddRemoveBT();
	}

	private void initShow()
	{
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[835][Mainload.SetData[4]];
		base.transform.Find("Coins").Find("Tip").GetComponent<Text>()
			.text = AllText.Text_UIA[836][Mainload.SetData[4]];
	}

	private void OnEnableData()
	{
		// Each opening starts from a quantity of zero.
		SelectNum = 0;
        shopStreetIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        // If TradeIndex is out of range, the other fields keep their values from the previous
        // opening.
        if (TradeIndex < Mainload.OtherTrade_shop_Temp[shopStreetIndex][Mainload.BuildIndex_click].Count)
        {
            TradeClass = Mainload.OtherTrade_shop_Temp[shopStreetIndex][Mainload.BuildIndex_click][TradeIndex][0];
            PropID = int.Parse(Mainload.OtherTrade_shop_Temp[shopStreetIndex][Mainload.BuildIndex_click][TradeIndex][1]);
            PropNum = int.Parse(Mainload.OtherTrade_shop_Temp[shopStreetIndex][Mainload.BuildIndex_click][TradeIndex][2]);
            PricesInit = 100f;
            for (int i = 0; i < Mainload.PropPrice_Now[shopStreetIndex].Count; i++)
            {
                // Price entries are "id|percent" strings, and the first matching id wins.
                if (Mainload.PropPrice_Now[shopStreetIndex][i].Split('|')[0] == PropID.ToString())
                {
                    PricesInit = float.Parse(Mainload.PropPrice_Now[shopStreetIndex][i].Split('|')[1]);
                    break;
                }
            }
            // Unit price is the item's base price scaled by the percentage and rounded up. A base
            // of 37 at 120 gives 44.4, so the price is 45.
            PriceNum = Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[PropID][0]) * (PricesInit / 100f));
            if (TradeClass == "0")
            {
                // The held count is looked up only for sales, and a missing item counts as 0.
                propHaveNum = 0;
                for (int j = 0; j < Mainload.Prop_have.Count; j++)
                {
                    if (PropID.ToString() == Mainload.Prop_have[j][0])
                    {
                        propHaveNum = int.Parse(Mainload.Prop_have[j][1]);
                        break;
                    }
                }
            }
        }
	}

	private void OnEnableShow()
	{
		if (TradeClass == "1")
		{
			base.transform.Find("SelectTip").GetComponent<Text>().text = AllText.Text_UIA[1253][Mainload.SetData[4]].Replace("$", AllText.Text_AllProp[PropID][Mainload.SetData[4]]);
			// Rebuilding the layout now makes the tip's size reflect the new text before SetPosi
			// reads it.
			LayoutRebuilder.ForceRebuildLayoutImmediate(base.transform.Find("SelectTip").GetComponent<RectTransform>());
			base.transform.Find("SureBT").Find("Text").GetComponent<Text>()
				.text = AllText.Text_UIA[226][Mainload.SetData[4]];
		}
		else if (TradeClass == "0")
		{
			base.transform.Find("SelectTip").GetComponent<Text>().text = AllText.Text_UIA[1254][Mainload.SetData[4]].Replace("$", AllText.Text_AllProp[PropID][Mainload.SetData[4]]);
			LayoutRebuilder.ForceRebuildLayoutImmediate(base.transform.Find("SelectTip").GetComponent<RectTransform>());
			base.transform.Find("SureBT").Find("Text").GetComponent<Text>()
				.text = AllText.Text_UIA[285][Mainload.SetData[4]];
		}
		base.transform.Find("AllNum").GetComponent<Text>().text = AllText.Text_UIA[1255][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(PropNum));
		// Delayed so the layout has settled before the input field is placed after the tip text.
		Invoke("SetPosi", 0.1f);
	}

	private void SetPosi()
	{
		base.transform.Find("SelectNum").localPosition = new Vector3(base.transform.Find("SelectTip").localPosition.x + base.transform.Find("SelectTip").GetComponent<RectTransform>().sizeDelta.x, base.transform.Find("SelectNum").localPosition.y, 0f);
		SelectNumShow();
	}

	private void SelectNumShow()
	{
		if (TradeClass == "0")
		{
			base.transform.Find("HaveNum").GetComponent<Text>().text = "(" + propHaveNum + ")";
		}
		else
		{
			base.transform.Find("HaveNum").GetComponent<Text>().text = " ";
		}
		// HaveNum sits 9 units per digit plus 10 after the input's x. A quantity of 250 has 3
		// digits, so the offset is 37.
		base.transform.Find("HaveNum").localPosition = new Vector3(base.transform.Find("SelectNum").localPosition.x + (float)(9 * SelectNum.ToString().Length) + 10f, base.transform.Find("HaveNum").localPosition.y, 0f);
		base.transform.Find("SelectNum").GetComponent<InputField>().text = SelectNum.ToString();
		base.transform.Find("Coins").Find("Num").GetComponent<Text>()
			.text = FormulaData.NumShow(PriceNum * SelectNum);
	}

	public void inputA()
	{
		// Clamps the typed value to the range from 0 to the smaller of the entry's stock and the
		// player's limit. Empty text or a negative value gives 0.
		int inputValue = FormulaData.InputNum(base.transform.Find("SelectNum").GetComponent<InputField>().text);
		if (TradeClass == "1")
		{
			// For purchases the limit is FamilyData[5]. With stock 500 and FamilyData[5] at 300,
			// typing 400 selects 300.
			if (int.Parse(Mainload.FamilyData[5]) >= PropNum)
			{
				if (base.transform.Find("SelectNum").GetComponent<InputField>().text != "")
				{
					if (inputValue >= 0)
					{
						if (inputValue < PropNum)
						{
							SelectNum = inputValue;
						}
						else
						{
							SelectNum = PropNum;
						}
					}
					else
					{
						SelectNum = 0;
					}
				}
				else
				{
					SelectNum = 0;
				}
			}
			else if (base.transform.Find("SelectNum").GetComponent<InputField>().text != "")
			{
				if (inputValue >= 0)
				{
					if (inputValue < int.Parse(Mainload.FamilyData[5]))
					{
						SelectNum = inputValue;
					}
					else
					{
						SelectNum = int.Parse(Mainload.FamilyData[5]);
					}
				}
				else
				{
					SelectNum = 0;
				}
			}
			else
			{
				SelectNum = 0;
			}
		}
		else if (TradeClass == "0")
		{
			// For sales the limit is the held count propHaveNum.
			if (propHaveNum >= PropNum)
			{
				if (base.transform.Find("SelectNum").GetComponent<InputField>().text != "")
				{
					if (inputValue >= 0)
					{
						if (inputValue < PropNum)
						{
							SelectNum = inputValue;
						}
						else
						{
							SelectNum = PropNum;
						}
					}
					else
					{
						SelectNum = 0;
					}
				}
				else
				{
					SelectNum = 0;
				}
			}
			else if (base.transform.Find("SelectNum").GetComponent<InputField>().text != "")
			{
				if (inputValue >= 0)
				{
					if (inputValue < propHaveNum)
					{
						SelectNum = inputValue;
					}
					else
					{
						SelectNum = propHaveNum;
					}
				}
				else
				{
					SelectNum = 0;
				}
			}
			else
			{
				SelectNum = 0;
			}
		}
		// Writing SelectNum back to the field replaces the typed text with the clamped value.
		SelectNumShow();
	}

	private void AddRemoveBT()
	{
		// Reduce wins if both buttons report a long press. A step fires once CD_Now reaches
		// ButtonLongDownCD, and then the count restarts from 0.
		if (base.transform.Find("Reduce_BT").GetComponent<ButtonLongDown>().isDownLong)
		{
			if (CD_Now < Mainload.ButtonLongDownCD)
			{
				CD_Now++;
				return;
			}
			CD_Now = 0;
			Reduce_BT();
		}
		else if (base.transform.Find("Add_BT").GetComponent<ButtonLongDown>().isDownLong)
		{
			if (CD_Now < Mainload.ButtonLongDownCD)
			{
				CD_Now++;
				return;
			}
			CD_Now = 0;
			Add_BT();
		}
		else
		{
			// Parking the counter at 10000 lets the first tick of the next long press fire at
			// once, unless ButtonLongDownCD is larger.
			CD_Now = 10000;
		}
	}

	private void Reduce_BT()
	{
		if (SelectNum > 0)
		{
			// Steps down by PerAdd and stops at 0, so 150 becomes 50 and then 0.
			SelectNum -= PerAdd;
			if (SelectNum < 0)
			{
				SelectNum = 0;
			}
		}
		SelectNumShow();
	}

	private void Add_BT()
	{
		if (TradeClass == "1")
		{
			// The step is capped at the smaller of the stock and FamilyData[5]. A warning tip is
			// queued only when FamilyData[5] is the lower cap and has been reached.
			if (int.Parse(Mainload.FamilyData[5]) >= PropNum)
			{
				if (SelectNum + PerAdd < PropNum)
				{
					SelectNum += PerAdd;
				}
				else
				{
					SelectNum = PropNum;
				}
			}
			else if (SelectNum + PerAdd < int.Parse(Mainload.FamilyData[5]))
			{
				SelectNum += PerAdd;
			}
			else
			{
				SelectNum = int.Parse(Mainload.FamilyData[5]);
				Mainload.Tip_Show.Add(new List<string>
				{
					"1",
					AllText.Text_TipShow[21][Mainload.SetData[4]]
				});
			}
		}
		else if (TradeClass == "0")
		{
			// Sales use the same capping, with the held count as the second limit and a different
			// warning text.
			if (propHaveNum >= PropNum)
			{
				if (SelectNum + PerAdd < PropNum)
				{
					SelectNum += PerAdd;
				}
				else
				{
					SelectNum = PropNum;
				}
			}
			else if (SelectNum + PerAdd < propHaveNum)
			{
				SelectNum += PerAdd;
			}
			else
			{
				SelectNum = propHaveNum;
				Mainload.Tip_Show.Add(new List<string>
				{
					"1",
					AllText.Text_TipShow[22][Mainload.SetData[4]]
				});
			}
		}
		SelectNumShow();
	}

	private void SureBT()
	{
		if (TradeClass == "1")
		{
			if (SelectNum > 0)
			{
				// Coins are checked against the full total before anything changes. If they fall
				// short, only a warning tip is queued.
				if (FormulaData.GetCoinsNum() >= PriceNum * SelectNum)
				{
					FormulaData.ChangeCoins(-(PriceNum * SelectNum));
					// Adds the bought amount to the player's existing stack, or appends a new
					// id/count entry when there is none.
					bool flag = false;
					for (int i = 0; i < Mainload.Prop_have.Count; i++)
					{
						if (PropID.ToString() == Mainload.Prop_have[i][0])
						{
							flag = true;
							Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + SelectNum).ToString();
							break;
						}
					}
					if (!flag)
					{
						Mainload.Prop_have.Add(new List<string>
						{
							PropID.ToString(),
							SelectNum.ToString()
						});
					}
					// FamilyData[5] is lowered by the bought amount, the same value inputA and
					// Add_BT use as the purchase cap.
					Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - SelectNum).ToString();
					Mainload.OtherTrade_shop_Temp[shopStreetIndex][Mainload.BuildIndex_click][TradeIndex][2] = (int.Parse(Mainload.OtherTrade_shop_Temp[shopStreetIndex][Mainload.BuildIndex_click][TradeIndex][2]) - SelectNum).ToString();
					// An emptied entry is removed, which shifts later entries down.
					// UpdateShowTrade below rebuilds the ShopPanelV rows so their index names
					// match again.
					if (int.Parse(Mainload.OtherTrade_shop_Temp[shopStreetIndex][Mainload.BuildIndex_click][TradeIndex][2]) <= 0)
					{
						Mainload.OtherTrade_shop_Temp[shopStreetIndex][Mainload.BuildIndex_click].RemoveAt(TradeIndex);
					}
					// Completion messages are queued with "0", while the refusal and cap warnings
					// use "1".
					Mainload.Tip_Show.Add(new List<string>
					{
						"0",
						"@ +$".Replace("@", AllText.Text_AllProp[PropID][Mainload.SetData[4]]).Replace("$", SelectNum.ToString())
					});
					base.transform.parent.Find("PanelV").GetComponent<ShopPanelV>().UpdateShowTrade();
					FormulaData.TaskOrder_AddNum(51, 1);
					CloseBT();
				}
                else
                {
                    Mainload.Tip_Show.Add(new List<string>
					{
						"1",
						AllText.Text_TipShow[8][Mainload.SetData[4]]
					});
                }
			}
            else
            {
                Mainload.Tip_Show.Add(new List<string>
				{
					"1",
					AllText.Text_TipShow[16][Mainload.SetData[4]]
				});
            }
        }
        else if (TradeClass == "0")
        {
            if (SelectNum > 0)
            {
                // Sales have no coin check. The player receives the total, and the held stack is
                // reduced and removed once it reaches 0 or below.
                FormulaData.ChangeCoins(PriceNum * SelectNum);
                for (int j = 0; j < Mainload.Prop_have.Count; j++)
                {
                    if (PropID.ToString() == Mainload.Prop_have[j][0])
                    {
                        Mainload.Prop_have[j][1] = (int.Parse(Mainload.Prop_have[j][1]) - SelectNum).ToString();
                        if (int.Parse(Mainload.Prop_have[j][1]) <= 0)
                        {
                            Mainload.Prop_have.RemoveAt(j);
                        }
                        break;
                    }
                }
                // FamilyData[5] rises by the sold amount, the reverse of the purchase branch.
                Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + SelectNum).ToString();
                Mainload.OtherTrade_shop_Temp[shopStreetIndex][Mainload.BuildIndex_click][TradeIndex][2] = (int.Parse(Mainload.OtherTrade_shop_Temp[shopStreetIndex][Mainload.BuildIndex_click][TradeIndex][2]) - SelectNum).ToString();
                if (int.Parse(Mainload.OtherTrade_shop_Temp[shopStreetIndex][Mainload.BuildIndex_click][TradeIndex][2]) <= 0)
                {
                    Mainload.OtherTrade_shop_Temp[shopStreetIndex][Mainload.BuildIndex_click].RemoveAt(TradeIndex);
                }
                base.transform.parent.Find("PanelV").GetComponent<ShopPanelV>().UpdateShowTrade();
                Mainload.Tip_Show.Add(new List<string>
                {
                    "0",
                    AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@", (PriceNum * SelectNum).ToString())
                });
                FormulaData.TaskOrder_AddNum(51, 1);
                CloseBT();
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string>
                {
                    "1",
                   AllText.Text_TipShow[16][Mainload.SetData[4]]
                });
            }
        }
	}

	private void CloseBT()
	{
		// If PanelV was inactive, reactivating it runs its OnEnable again, which refreshes the
		// data, selects tab A and replays its slide-in.
		base.transform.parent.Find("PanelV").gameObject.SetActive(value: true);
		base.gameObject.SetActive(value: false);
	}
}
