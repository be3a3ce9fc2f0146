/*
 * Runs a panel where the player picks one of 15 XingFa options and one of 6 ZeFa options for a
 * member named in an event, then applies the choice. Start wires the 23 buttons and sets their
 * sizes and labels once. OnEnable, which Unity runs before Start on the first activation, reloads
 * the suggested options from Mainload.AllMemberEventData, finds the two members named in
 * EventG_Data, and scales the panel in with a tween. Clicks only change XingFaID or ZeFaID and
 * refresh which buttons can be pressed; SureBT commits through FormulaData and removes the event,
 * while CancelBT hands control back to the sibling PanelY. The caller must fill the public fields
 * before activating the panel, because OnEnable reads them at once.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Event_20_PanelZ : MonoBehaviour
{
	/// <summary>
	/// Each lambda captures its own string literal, so the id passed to XingFaSelect or ZeFaSelect
	/// is the child's name, which SelectTipShow later resolves again with Find. Listeners are added
	/// only here, once in the component's lifetime, so disabling and re-enabling the panel does not
	/// stack duplicate handlers.
	/// </summary>
	private void Start()
	{
		base.transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.CancelBT));
		base.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.SureBT));
		base.transform.Find("AllXingFa").Find("0").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.XingFaSelect("0");
		});
		base.transform.Find("AllXingFa").Find("1").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.XingFaSelect("1");
		});
		base.transform.Find("AllXingFa").Find("2").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.XingFaSelect("2");
		});
		base.transform.Find("AllXingFa").Find("3").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.XingFaSelect("3");
		});
		base.transform.Find("AllXingFa").Find("4").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.XingFaSelect("4");
		});
		base.transform.Find("AllXingFa").Find("5").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.XingFaSelect("5");
		});
		base.transform.Find("AllXingFa").Find("6").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.XingFaSelect("6");
		});
		base.transform.Find("AllXingFa").Find("7").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.XingFaSelect("7");
		});
		base.transform.Find("AllXingFa").Find("8").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.XingFaSelect("8");
		});
		base.transform.Find("AllXingFa").Find("9").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.XingFaSelect("9");
		});
		base.transform.Find("AllXingFa").Find("10").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.XingFaSelect("10");
		});
		base.transform.Find("AllXingFa").Find("11").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.XingFaSelect("11");
		});
		base.transform.Find("AllXingFa").Find("12").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.XingFaSelect("12");
		});
		base.transform.Find("AllXingFa").Find("13").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.XingFaSelect("13");
		});
		base.transform.Find("AllXingFa").Find("14").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.XingFaSelect("14");
		});
		base.transform.Find("AllZeFa").Find("0").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.ZeFaSelect("0");
		});
		base.transform.Find("AllZeFa").Find("1").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.ZeFaSelect("1");
		});
		base.transform.Find("AllZeFa").Find("2").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.ZeFaSelect("2");
		});
		base.transform.Find("AllZeFa").Find("3").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.ZeFaSelect("3");
		});
		base.transform.Find("AllZeFa").Find("4").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.ZeFaSelect("4");
		});
		base.transform.Find("AllZeFa").Find("5").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.ZeFaSelect("5");
		});
		// Layout and labels depend on Mainload.SetData[4] as read at this moment; because Start
		// runs once, a later change to that value is not reflected on these buttons.
		this.initSize();
		this.InitShow();
	}

	/// <summary>
	/// Unity calls this on every activation, and on the first one before Start, so the data pass
	/// and SelectTipShow run while the buttons still have no listeners and default labels; neither
	/// step reads those.
	/// </summary>
	private void OnEnable()
	{
		// Scale is forced to zero before the data work, and the tween then grows it to 1 over 0.3
		// seconds, with OutBack overshooting slightly before it settles.
		base.transform.localScale = new Vector3(0f, 0f, 0f);
		this.OnEnableData();
		this.OnEnableShow();
		base.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
	}

	/// <summary>
	/// Chooses one of two fixed layouts by Mainload.SetData[4]: 0 gives 140x30 buttons with font
	/// size 18, and any other value gives 150x30 with font size 16. The early return keeps the
	/// second layout from overwriting the first.
	/// </summary>
	private void initSize()
	{
		if (Mainload.SetData[4] == 0)
		{
			base.transform.Find("AllXingFa").Find("0").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
			base.transform.Find("AllXingFa").Find("1").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
			base.transform.Find("AllXingFa").Find("2").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
			base.transform.Find("AllXingFa").Find("3").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
			base.transform.Find("AllXingFa").Find("4").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
			base.transform.Find("AllXingFa").Find("5").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
			base.transform.Find("AllXingFa").Find("6").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
			base.transform.Find("AllXingFa").Find("7").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
			base.transform.Find("AllXingFa").Find("8").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
			base.transform.Find("AllXingFa").Find("9").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
			base.transform.Find("AllXingFa").Find("10").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
			base.transform.Find("AllXingFa").Find("11").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
			base.transform.Find("AllXingFa").Find("12").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
			base.transform.Find("AllXingFa").Find("13").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
			base.transform.Find("AllXingFa").Find("14").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
			base.transform.Find("AllZeFa").Find("0").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
			base.transform.Find("AllZeFa").Find("1").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
			base.transform.Find("AllZeFa").Find("2").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
			base.transform.Find("AllZeFa").Find("3").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
			base.transform.Find("AllZeFa").Find("4").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
			base.transform.Find("AllZeFa").Find("5").GetComponent<RectTransform>().sizeDelta = new Vector2(140f, 30f);
			base.transform.Find("AllXingFa").Find("0").Find("Text").GetComponent<Text>().fontSize = 18;
			base.transform.Find("AllXingFa").Find("1").Find("Text").GetComponent<Text>().fontSize = 18;
			base.transform.Find("AllXingFa").Find("2").Find("Text").GetComponent<Text>().fontSize = 18;
			base.transform.Find("AllXingFa").Find("3").Find("Text").GetComponent<Text>().fontSize = 18;
			base.transform.Find("AllXingFa").Find("4").Find("Text").GetComponent<Text>().fontSize = 18;
			base.transform.Find("AllXingFa").Find("5").Find("Text").GetComponent<Text>().fontSize = 18;
			base.transform.Find("AllXingFa").Find("6").Find("Text").GetComponent<Text>().fontSize = 18;
			base.transform.Find("AllXingFa").Find("7").Find("Text").GetComponent<Text>().fontSize = 18;
			base.transform.Find("AllXingFa").Find("8").Find("Text").GetComponent<Text>().fontSize = 18;
			base.transform.Find("AllXingFa").Find("9").Find("Text").GetComponent<Text>().fontSize = 18;
			base.transform.Find("AllXingFa").Find("10").Find("Text").GetComponent<Text>().fontSize = 18;
			base.transform.Find("AllXingFa").Find("11").Find("Text").GetComponent<Text>().fontSize = 18;
			base.transform.Find("AllXingFa").Find("12").Find("Text").GetComponent<Text>().fontSize = 18;
			base.transform.Find("AllXingFa").Find("13").Find("Text").GetComponent<Text>().fontSize = 18;
			base.transform.Find("AllXingFa").Find("14").Find("Text").GetComponent<Text>().fontSize = 18;
			base.transform.Find("AllZeFa").Find("0").Find("Text").GetComponent<Text>().fontSize = 18;
			base.transform.Find("AllZeFa").Find("1").Find("Text").GetComponent<Text>().fontSize = 18;
			base.transform.Find("AllZeFa").Find("2").Find("Text").GetComponent<Text>().fontSize = 18;
			base.transform.Find("AllZeFa").Find("3").Find("Text").GetComponent<Text>().fontSize = 18;
			base.transform.Find("AllZeFa").Find("4").Find("Text").GetComponent<Text>().fontSize = 18;
			base.transform.Find("AllZeFa").Find("5").Find("Text").GetComponent<Text>().fontSize = 18;
			return;
		}
		base.transform.Find("AllXingFa").Find("0").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
		base.transform.Find("AllXingFa").Find("1").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
		base.transform.Find("AllXingFa").Find("2").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
		base.transform.Find("AllXingFa").Find("3").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
		base.transform.Find("AllXingFa").Find("4").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
		base.transform.Find("AllXingFa").Find("5").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
		base.transform.Find("AllXingFa").Find("6").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
		base.transform.Find("AllXingFa").Find("7").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
		base.transform.Find("AllXingFa").Find("8").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
		base.transform.Find("AllXingFa").Find("9").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
		base.transform.Find("AllXingFa").Find("10").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
		base.transform.Find("AllXingFa").Find("11").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
		base.transform.Find("AllXingFa").Find("12").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
		base.transform.Find("AllXingFa").Find("13").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
		base.transform.Find("AllXingFa").Find("14").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
		base.transform.Find("AllZeFa").Find("0").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
		base.transform.Find("AllZeFa").Find("1").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
		base.transform.Find("AllZeFa").Find("2").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
		base.transform.Find("AllZeFa").Find("3").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
		base.transform.Find("AllZeFa").Find("4").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
		base.transform.Find("AllZeFa").Find("5").GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 30f);
		base.transform.Find("AllXingFa").Find("0").Find("Text").GetComponent<Text>().fontSize = 16;
		base.transform.Find("AllXingFa").Find("1").Find("Text").GetComponent<Text>().fontSize = 16;
		base.transform.Find("AllXingFa").Find("2").Find("Text").GetComponent<Text>().fontSize = 16;
		base.transform.Find("AllXingFa").Find("3").Find("Text").GetComponent<Text>().fontSize = 16;
		base.transform.Find("AllXingFa").Find("4").Find("Text").GetComponent<Text>().fontSize = 16;
		base.transform.Find("AllXingFa").Find("5").Find("Text").GetComponent<Text>().fontSize = 16;
		base.transform.Find("AllXingFa").Find("6").Find("Text").GetComponent<Text>().fontSize = 16;
		base.transform.Find("AllXingFa").Find("7").Find("Text").GetComponent<Text>().fontSize = 16;
		base.transform.Find("AllXingFa").Find("8").Find("Text").GetComponent<Text>().fontSize = 16;
		base.transform.Find("AllXingFa").Find("9").Find("Text").GetComponent<Text>().fontSize = 16;
		base.transform.Find("AllXingFa").Find("10").Find("Text").GetComponent<Text>().fontSize = 16;
		base.transform.Find("AllXingFa").Find("11").Find("Text").GetComponent<Text>().fontSize = 16;
		base.transform.Find("AllXingFa").Find("12").Find("Text").GetComponent<Text>().fontSize = 16;
		base.transform.Find("AllXingFa").Find("13").Find("Text").GetComponent<Text>().fontSize = 16;
		base.transform.Find("AllXingFa").Find("14").Find("Text").GetComponent<Text>().fontSize = 16;
		base.transform.Find("AllZeFa").Find("0").Find("Text").GetComponent<Text>().fontSize = 16;
		base.transform.Find("AllZeFa").Find("1").Find("Text").GetComponent<Text>().fontSize = 16;
		base.transform.Find("AllZeFa").Find("2").Find("Text").GetComponent<Text>().fontSize = 16;
		base.transform.Find("AllZeFa").Find("3").Find("Text").GetComponent<Text>().fontSize = 16;
		base.transform.Find("AllZeFa").Find("4").Find("Text").GetComponent<Text>().fontSize = 16;
		base.transform.Find("AllZeFa").Find("5").Find("Text").GetComponent<Text>().fontSize = 16;
	}

	/// <summary>
	/// Fills the static texts from the AllText tables, using Mainload.SetData[4] as the column
	/// index in every lookup, so that value must be a valid index for each row. Each option label
	/// is only the part before the first '|' of its entry; an entry without '|' is shown whole,
	/// because Split then returns a single element.
	/// </summary>
	private void InitShow()
	{
		base.transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[608][Mainload.SetData[4]];
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[609][Mainload.SetData[4]];
		base.transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[610][Mainload.SetData[4]];
		base.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
		base.transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];
		base.transform.Find("AllXingFa").Find("0").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[0][Mainload.SetData[4]].Split(new char[]
		{
			'|'
		})[0];
		base.transform.Find("AllXingFa").Find("1").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[1][Mainload.SetData[4]].Split(new char[]
		{
			'|'
		})[0];
		base.transform.Find("AllXingFa").Find("2").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[2][Mainload.SetData[4]].Split(new char[]
		{
			'|'
		})[0];
		base.transform.Find("AllXingFa").Find("3").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[3][Mainload.SetData[4]].Split(new char[]
		{
			'|'
		})[0];
		base.transform.Find("AllXingFa").Find("4").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[4][Mainload.SetData[4]].Split(new char[]
		{
			'|'
		})[0];
		base.transform.Find("AllXingFa").Find("5").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[5][Mainload.SetData[4]].Split(new char[]
		{
			'|'
		})[0];
		base.transform.Find("AllXingFa").Find("6").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[6][Mainload.SetData[4]].Split(new char[]
		{
			'|'
		})[0];
		base.transform.Find("AllXingFa").Find("7").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[7][Mainload.SetData[4]].Split(new char[]
		{
			'|'
		})[0];
		base.transform.Find("AllXingFa").Find("8").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[8][Mainload.SetData[4]].Split(new char[]
		{
			'|'
		})[0];
		base.transform.Find("AllXingFa").Find("9").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[9][Mainload.SetData[4]].Split(new char[]
		{
			'|'
		})[0];
		base.transform.Find("AllXingFa").Find("10").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[10][Mainload.SetData[4]].Split(new char[]
		{
			'|'
		})[0];
		base.transform.Find("AllXingFa").Find("11").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[11][Mainload.SetData[4]].Split(new char[]
		{
			'|'
		})[0];
		base.transform.Find("AllXingFa").Find("12").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[12][Mainload.SetData[4]].Split(new char[]
		{
			'|'
		})[0];
		base.transform.Find("AllXingFa").Find("13").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[13][Mainload.SetData[4]].Split(new char[]
		{
			'|'
		})[0];
		base.transform.Find("AllXingFa").Find("14").Find("Text").GetComponent<Text>().text = AllText.Text_AllXingFa[14][Mainload.SetData[4]].Split(new char[]
		{
			'|'
		})[0];
		base.transform.Find("AllZeFa").Find("0").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[0][Mainload.SetData[4]].Split(new char[]
		{
			'|'
		})[0];
		base.transform.Find("AllZeFa").Find("1").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[1][Mainload.SetData[4]].Split(new char[]
		{
			'|'
		})[0];
		base.transform.Find("AllZeFa").Find("2").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[2][Mainload.SetData[4]].Split(new char[]
		{
			'|'
		})[0];
		base.transform.Find("AllZeFa").Find("3").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[3][Mainload.SetData[4]].Split(new char[]
		{
			'|'
		})[0];
		base.transform.Find("AllZeFa").Find("4").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[4][Mainload.SetData[4]].Split(new char[]
		{
			'|'
		})[0];
		base.transform.Find("AllZeFa").Find("5").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[5][Mainload.SetData[4]].Split(new char[]
		{
			'|'
		})[0];
	}

	/// <summary>
	/// Rebuilds all per-activation state from the public fields: the suggested options, the current
	/// selection, and, for each of the two members named in EventG_Data, the list holding it
	/// (MemberClass), the household index (ShiJiaIndex) and its row. Both flags start false on each
	/// opening and become true only when the member is found in Member_now or Member_other and
	/// passes the status test below.
	/// </summary>
	private void OnEnableData()
	{
		// Element 0 of EventG_Data holds '~'-separated parts, and the second part indexes
		// Mainload.AllMemberEventData. That row is indexed by ZhiChi_SelectID, so the selection
		// also chooses which stored suggestion is used. The entry has the form "XingFa|ZeFa"; for
		// example, "3|2" yields the best XingFa "3" and the best ZeFa "2".
		this.XingFaID_Best = Mainload.AllMemberEventData[int.Parse(this.EventG_Data[0].Split(new char[]
		{
			'~'
		})[1])][this.ZhiChi_SelectID].Split(new char[]
		{
			'|'
		})[0];
		this.ZeFaID_Best = Mainload.AllMemberEventData[int.Parse(this.EventG_Data[0].Split(new char[]
		{
			'~'
		})[1])][this.ZhiChi_SelectID].Split(new char[]
		{
			'|'
		})[1];
		// -1 means no suggestion. It is mapped to the last button of each group (XingFa 14, ZeFa
		// 5), so the later Find calls resolve to an existing child and int.Parse in SureBT gets a
		// number.
		if (this.XingFaID_Best == "-1")
		{
			this.XingFaID_Best = "14";
		}
		if (this.ZeFaID_Best == "-1")
		{
			this.ZeFaID_Best = "5";
		}
		// The selection starts at the suggestion on every opening, so a choice abandoned through
		// CancelBT is not kept.
		this.XingFaID = this.XingFaID_Best;
		this.ZeFaID = this.ZeFaID_Best;
		this.isGuan_Dangshi = false;
		this.isGuan_GuanLian = false;
		// EventG_Data[3] is "-1" when member A is looked up in Mainload.Member_now and Member_qu.
		// Any other value is parsed as the household index into Member_other and Member_Other_qu.
		// EventG_Data[4] is compared with field 0 of each row.
		if (this.EventG_Data[3] == "-1")
		{
			bool isFoundA = false;
			for (int i = 0; i < Mainload.Member_now.Count; i++)
			{
				if (this.EventG_Data[4] == Mainload.Member_now[i][0])
				{
					isFoundA = true;
					this.MemberClass_A = 0;
					this.memberIndex_A = i;
					this.ShiJiaIndex_A = -1;
					// Field 12 is split at '|', and its first part is split at '@'. The flag stays
					// false only when part 0 is not "5" and part 2 is "0": "2@x@0" leaves it
					// false, while "5@x@0" or "2@x@1" sets it true. Because of short-circuiting,
					// part 2 is never read when part 0 is "5". Either way the search stops at the
					// first match.
					if (Mainload.Member_now[i][12].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[0] != "5" && Mainload.Member_now[i][12].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[2] == "0")
					{
						break;
					}
					this.isGuan_Dangshi = true;
					break;
				}
			}
			// The fallback search has no break, so if several rows share the id, the last one
			// wins. It never sets the flag, so a member found here leaves isGuan_Dangshi false. If
			// neither list holds the id, the A fields keep the values they already had.
			if (!isFoundA)
			{
				for (int j = 0; j < Mainload.Member_qu.Count; j++)
				{
					if (this.EventG_Data[4] == Mainload.Member_qu[j][0])
					{
						this.MemberClass_A = 1;
						this.memberIndex_A = j;
						this.ShiJiaIndex_A = -1;
					}
				}
			}
		}
		else
		{
			bool isFoundA = false;
			// Same search over the household at EventG_Data[3], except that the status string is
			// field 9 of the row instead of field 12. ShiJiaIndex_A keeps the household index that
			// SureBT later passes to FormulaData.
			for (int k = 0; k < Mainload.Member_other[int.Parse(this.EventG_Data[3])].Count; k++)
			{
				if (this.EventG_Data[4] == Mainload.Member_other[int.Parse(this.EventG_Data[3])][k][0])
				{
					isFoundA = true;
					this.MemberClass_A = 0;
					this.memberIndex_A = k;
					this.ShiJiaIndex_A = int.Parse(this.EventG_Data[3]);
					if (Mainload.Member_other[this.ShiJiaIndex_A][k][9].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[0] != "5" && Mainload.Member_other[this.ShiJiaIndex_A][k][9].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[2] == "0")
					{
						break;
					}
					this.isGuan_Dangshi = true;
					break;
				}
			}
			if (!isFoundA)
			{
				for (int l = 0; l < Mainload.Member_Other_qu[int.Parse(this.EventG_Data[3])].Count; l++)
				{
					if (this.EventG_Data[4] == Mainload.Member_Other_qu[int.Parse(this.EventG_Data[3])][l][0])
					{
						this.MemberClass_A = 1;
						this.memberIndex_A = l;
						this.ShiJiaIndex_A = int.Parse(this.EventG_Data[3]);
					}
				}
			}
		}
		// Member B is found exactly as A, using EventG_Data[5] for the household and
		// EventG_Data[6] for the id, and it sets isGuan_GuanLian instead.
		if (this.EventG_Data[5] == "-1")
		{
			bool isFoundB = false;
			for (int m = 0; m < Mainload.Member_now.Count; m++)
			{
				if (this.EventG_Data[6] == Mainload.Member_now[m][0])
				{
					isFoundB = true;
					this.MemberClass_B = 0;
					this.memberIndex_B = m;
					this.ShiJiaIndex_B = -1;
					if (Mainload.Member_now[m][12].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[0] != "5" && Mainload.Member_now[m][12].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[2] == "0")
					{
						break;
					}
					this.isGuan_GuanLian = true;
					break;
				}
			}
			if (!isFoundB)
			{
				for (int n = 0; n < Mainload.Member_qu.Count; n++)
				{
					if (this.EventG_Data[6] == Mainload.Member_qu[n][0])
					{
						this.MemberClass_B = 1;
						this.memberIndex_B = n;
						this.ShiJiaIndex_B = -1;
					}
				}
			}
		}
		else
		{
			bool isFoundB = false;
			for (int num = 0; num < Mainload.Member_other[int.Parse(this.EventG_Data[5])].Count; num++)
			{
				if (this.EventG_Data[6] == Mainload.Member_other[int.Parse(this.EventG_Data[5])][num][0])
				{
					isFoundB = true;
					this.MemberClass_B = 0;
					this.memberIndex_B = num;
					this.ShiJiaIndex_B = int.Parse(this.EventG_Data[5]);
					if (Mainload.Member_other[this.ShiJiaIndex_B][num][9].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[0] != "5" && Mainload.Member_other[this.ShiJiaIndex_B][num][9].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[2] == "0")
					{
						break;
					}
					this.isGuan_GuanLian = true;
					break;
				}
			}
			if (!isFoundB)
			{
				for (int num2 = 0; num2 < Mainload.Member_Other_qu[int.Parse(this.EventG_Data[5])].Count; num2++)
				{
					if (this.EventG_Data[6] == Mainload.Member_Other_qu[int.Parse(this.EventG_Data[5])][num2][0])
					{
						this.MemberClass_B = 1;
						this.memberIndex_B = num2;
						this.ShiJiaIndex_B = int.Parse(this.EventG_Data[5]);
					}
				}
			}
		}
		// Only the member being acted on matters here: selection 1 gates XingFa 12 and 13 on A's
		// flag, selection 2 gates them on B's flag, and any other selection leaves them unchanged.
		// SelectTipShow, called right after through OnEnableShow, recomputes the same condition.
		if (this.ZhiChi_SelectID == 1)
		{
			if (this.isGuan_Dangshi)
			{
				base.transform.Find("AllXingFa").Find("12").GetComponent<Button>().interactable = true;
				base.transform.Find("AllXingFa").Find("13").GetComponent<Button>().interactable = true;
				return;
			}
			base.transform.Find("AllXingFa").Find("12").GetComponent<Button>().interactable = false;
			base.transform.Find("AllXingFa").Find("13").GetComponent<Button>().interactable = false;
			return;
		}
		else
		{
			if (this.ZhiChi_SelectID != 2)
			{
				return;
			}
			if (this.isGuan_GuanLian)
			{
				base.transform.Find("AllXingFa").Find("12").GetComponent<Button>().interactable = true;
				base.transform.Find("AllXingFa").Find("13").GetComponent<Button>().interactable = true;
				return;
			}
			base.transform.Find("AllXingFa").Find("12").GetComponent<Button>().interactable = false;
			base.transform.Find("AllXingFa").Find("13").GetComponent<Button>().interactable = false;
			return;
		}
	}

	/// <summary>
	/// Must run after OnEnableData, because SelectTipShow reads XingFaID, ZeFaID and the two flags
	/// that the data pass sets.
	/// </summary>
	private void OnEnableShow()
	{
		this.SelectTipShow();
	}

	/// <summary>
	/// The current choice is shown by making its button non-interactable; every other button is
	/// re-enabled first, except 12 and 13 when the punished side is not an official. XingFaID and
	/// ZeFaID must name existing children. Otherwise Find returns
	/// null and GetComponent throws a NullReferenceException.
	/// </summary>
	private void SelectTipShow()
	{
		// All buttons are re-enabled before the chosen two are disabled again, so the previously
		// chosen option becomes pressable after a new click.
		base.transform.Find("AllXingFa").Find("0").GetComponent<Button>().interactable = true;
		base.transform.Find("AllXingFa").Find("1").GetComponent<Button>().interactable = true;
		base.transform.Find("AllXingFa").Find("2").GetComponent<Button>().interactable = true;
		base.transform.Find("AllXingFa").Find("3").GetComponent<Button>().interactable = true;
		base.transform.Find("AllXingFa").Find("4").GetComponent<Button>().interactable = true;
		base.transform.Find("AllXingFa").Find("5").GetComponent<Button>().interactable = true;
		base.transform.Find("AllXingFa").Find("6").GetComponent<Button>().interactable = true;
		base.transform.Find("AllXingFa").Find("7").GetComponent<Button>().interactable = true;
		base.transform.Find("AllXingFa").Find("8").GetComponent<Button>().interactable = true;
		base.transform.Find("AllXingFa").Find("9").GetComponent<Button>().interactable = true;
		base.transform.Find("AllXingFa").Find("10").GetComponent<Button>().interactable = true;
		base.transform.Find("AllXingFa").Find("11").GetComponent<Button>().interactable = true;
		// With ZhiChi_SelectID 1 and isGuan_Dangshi false, the first clause is false and the
		// button is locked. With selection 2, the first clause is true and isGuan_GuanLian alone
		// decides. With any other selection, both clauses are true and the button is enabled.
		base.transform.Find("AllXingFa").Find("12").GetComponent<Button>().interactable = (this.ZhiChi_SelectID != 1 || this.isGuan_Dangshi) && (this.ZhiChi_SelectID != 2 || this.isGuan_GuanLian);
		base.transform.Find("AllXingFa").Find("13").GetComponent<Button>().interactable = (this.ZhiChi_SelectID != 1 || this.isGuan_Dangshi) && (this.ZhiChi_SelectID != 2 || this.isGuan_GuanLian);
		base.transform.Find("AllXingFa").Find("14").GetComponent<Button>().interactable = true;
		base.transform.Find("AllZeFa").Find("0").GetComponent<Button>().interactable = true;
		base.transform.Find("AllZeFa").Find("1").GetComponent<Button>().interactable = true;
		base.transform.Find("AllZeFa").Find("2").GetComponent<Button>().interactable = true;
		base.transform.Find("AllZeFa").Find("3").GetComponent<Button>().interactable = true;
		base.transform.Find("AllZeFa").Find("4").GetComponent<Button>().interactable = true;
		base.transform.Find("AllZeFa").Find("5").GetComponent<Button>().interactable = true;
		// If XingFaID names 12 or 13 while they are locked, they simply stay non-interactable, so
		// a suggestion of 12 or 13 can remain selected even though the player could not click it.
		base.transform.Find("AllXingFa").Find(this.XingFaID).GetComponent<Button>().interactable = false;
		base.transform.Find("AllZeFa").Find(this.ZeFaID).GetComponent<Button>().interactable = false;
	}

	/// <summary>
	/// Reached only from the listeners added in Start, so id is always one of "0" to "14". The
	/// newly selected button becomes non-interactable, which blocks a repeated click on it.
	/// </summary>
	private void XingFaSelect(string id)
	{
		this.XingFaID = id;
		this.SelectTipShow();
	}

	/// <summary>
	/// Same as XingFaSelect for the ZeFa group, whose ids run from "0" to "5".
	/// </summary>
	private void ZeFaSelect(string id)
	{
		this.ZeFaID = id;
		this.SelectTipShow();
	}

	/// <summary>
	/// Commits nothing: no game data is written and the event stays in Mainload.Event_now. The next
	/// OnEnable resets the choice to the suggestion.
	/// </summary>
	private void CancelBT()
	{
		base.transform.parent.Find("PanelY").gameObject.SetActive(true);
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Commits the choice according to ResultData: 0 measures it against the sizes of the option
	/// tables, 1 against the suggested options, and any other value goes straight to removing the
	/// event. ZhiChi_SelectID picks who goes to Member_ChuFa (1 for A, 2 for B). With any other
	/// value there is no Member_ChuFa call, but field 16 of the MemberIndex_Guan row is still
	/// updated.
	/// </summary>
	private void SureBT()
	{
		if (this.ResultData == 0)
		{
			if (this.ZhiChi_SelectID == 1)
			{
				// The two RelaxEventG_Shijia calls get opposite deltas. If the XingFa table had 15
				// entries and XingFaID were "3", A would receive 3 - 15 = -12 and B would receive
				// 15 - 3 = 12; the ZeFa delta is built the same way from AllZeFaData.Count.
				FormulaData.Member_ChuFa(this.MemberClass_A, this.ShiJiaIndex_A, this.memberIndex_A, int.Parse(this.XingFaID), int.Parse(this.ZeFaID), true, true);
				FormulaData.RelaxEventG_Shijia(this.ShiJiaIndex_A, this.memberIndex_A, this.MemberClass_A, int.Parse(this.XingFaID) - Mainload.AllXingFaData.Count, int.Parse(this.ZeFaID) - Mainload.AllZeFaData.Count);
				FormulaData.RelaxEventG_Shijia(this.ShiJiaIndex_B, this.memberIndex_B, this.MemberClass_B, Mainload.AllXingFaData.Count - int.Parse(this.XingFaID), Mainload.AllZeFaData.Count - int.Parse(this.ZeFaID));
			}
			else if (this.ZhiChi_SelectID == 2)
			{
				// Mirror of the branch above: B is acted on, and the signs swap, so B gets id
				// minus count and A gets count minus id.
				FormulaData.Member_ChuFa(this.MemberClass_B, this.ShiJiaIndex_B, this.memberIndex_B, int.Parse(this.XingFaID), int.Parse(this.ZeFaID), true, true);
				FormulaData.RelaxEventG_Shijia(this.ShiJiaIndex_A, this.memberIndex_A, this.MemberClass_A, Mainload.AllXingFaData.Count - int.Parse(this.XingFaID), Mainload.AllZeFaData.Count - int.Parse(this.ZeFaID));
				FormulaData.RelaxEventG_Shijia(this.ShiJiaIndex_B, this.memberIndex_B, this.MemberClass_B, int.Parse(this.XingFaID) - Mainload.AllXingFaData.Count, int.Parse(this.ZeFaID) - Mainload.AllZeFaData.Count);
			}
			// When TrueRandom.GetRanom(100) returns a value below 50, a member event with the
			// fixed descriptor "6@0@null@0@1" is added for the Member_now row at MemberIndex_Guan.
			// This happens only in the ResultData 0 path.
			if (TrueRandom.GetRanom(100) < 50)
			{
				CreateMemberEvent.AddMemberEvent("6@0@null@0@1", -1, 0, this.MemberIndex_Guan, 0, "null", false, true);
			}
			// Field 16 of that row goes to FormulaData.YiBaiNumChange together with the value
			// ShengYuChange_EventG derives from the chosen ids and the table counts, and the
			// result replaces the field. MemberIndex_Guan must be a valid Member_now index.
			Mainload.Member_now[this.MemberIndex_Guan][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[this.MemberIndex_Guan][16], FormulaData.ShengYuChange_EventG(int.Parse(this.XingFaID), Mainload.AllXingFaData.Count, int.Parse(this.ZeFaID), Mainload.AllZeFaData.Count).ToString(), true);
		}
		else if (this.ResultData == 1)
		{
			if (this.ZhiChi_SelectID == 1)
			{
				// Same shape as ResultData 0, but the sixth argument to Member_ChuFa is false and
				// the deltas are measured from the suggestion. Choosing XingFa "9" against a
				// suggestion of "4" gives A 9 - 4 = 5 and B 4 - 9 = -5, and choosing the
				// suggestion itself gives both 0.
				FormulaData.Member_ChuFa(this.MemberClass_A, this.ShiJiaIndex_A, this.memberIndex_A, int.Parse(this.XingFaID), int.Parse(this.ZeFaID), false, true);
				FormulaData.RelaxEventG_Shijia(this.ShiJiaIndex_A, this.memberIndex_A, this.MemberClass_A, int.Parse(this.XingFaID) - int.Parse(this.XingFaID_Best), int.Parse(this.ZeFaID) - int.Parse(this.ZeFaID_Best));
				FormulaData.RelaxEventG_Shijia(this.ShiJiaIndex_B, this.memberIndex_B, this.MemberClass_B, int.Parse(this.XingFaID_Best) - int.Parse(this.XingFaID), int.Parse(this.ZeFaID_Best) - int.Parse(this.ZeFaID));
			}
			else if (this.ZhiChi_SelectID == 2)
			{
				FormulaData.Member_ChuFa(this.MemberClass_B, this.ShiJiaIndex_B, this.memberIndex_B, int.Parse(this.XingFaID), int.Parse(this.ZeFaID), false, true);
				FormulaData.RelaxEventG_Shijia(this.ShiJiaIndex_A, this.memberIndex_A, this.MemberClass_A, int.Parse(this.XingFaID_Best) - int.Parse(this.XingFaID), int.Parse(this.ZeFaID_Best) - int.Parse(this.ZeFaID));
				FormulaData.RelaxEventG_Shijia(this.ShiJiaIndex_B, this.memberIndex_B, this.MemberClass_B, int.Parse(this.XingFaID) - int.Parse(this.XingFaID_Best), int.Parse(this.ZeFaID) - int.Parse(this.ZeFaID_Best));
			}
			// ShengYuChange_EventG gets the suggested ids where ResultData 0 passes the table
			// counts, so its input here is how far the choice departs from the suggestion.
			Mainload.Member_now[this.MemberIndex_Guan][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[this.MemberIndex_Guan][16], FormulaData.ShengYuChange_EventG(int.Parse(this.XingFaID), int.Parse(this.XingFaID_Best), int.Parse(this.ZeFaID), int.Parse(this.ZeFaID_Best)).ToString(), true);
		}
		// Cleanup runs for every ResultData. The event is removed through FormulaData.RemoveEventG
		// by CityID, XianID and EventIndex, and then the head of Mainload.Event_now is dropped,
		// which requires the shown event to be the first queued one. RemoveAt throws if the list
		// is empty.
		FormulaData.RemoveEventG(this.CityID, this.XianID, this.EventIndex);
		Mainload.isShowPanel = false;
		base.transform.parent.parent.Find("Back").gameObject.SetActive(false);
		Mainload.Event_now.RemoveAt(0);
		// The parent is closed first and this panel second. Because this panel's own active flag
		// is cleared as well, it stays hidden the next time the parent is activated, until
		// something activates it directly.
		base.transform.parent.gameObject.SetActive(false);
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Set by the caller before activation. 1 acts on member A and 2 on member B. It also indexes
	/// the AllMemberEventData entry that holds the suggestion, and it picks which flag gates XingFa
	/// 12 and 13.
	/// </summary>
	public int ZhiChi_SelectID;

	/// <summary>
	/// Selects the scoring in SureBT: 0 is relative to the option-table counts and 1 to the
	/// suggestion; any other value only removes the event.
	/// </summary>
	public int ResultData;

	/// <summary>
	/// Event record read by OnEnableData. Part 1 of element 0, split at '~', indexes
	/// AllMemberEventData. Elements 3 and 4 give A's household ("-1" or an index) and id, and
	/// elements 5 and 6 give the same for B.
	/// </summary>
	public string[] EventG_Data;

	/// <summary>
	/// Row in Mainload.Member_now whose field 16 SureBT rewrites and which may receive the random
	/// member event.
	/// </summary>
	public int MemberIndex_Guan;

	/// <summary>
	/// CityID, XianID and EventIndex are only passed through to FormulaData.RemoveEventG in SureBT.
	/// </summary>
	public int CityID;

	public int XianID;

	public int EventIndex;

	/// <summary>
	/// Suggested options from AllMemberEventData, stored as child-name strings with -1 already
	/// replaced by the last option; ResultData 1 measures its deltas from them.
	/// </summary>
	private string XingFaID_Best;

	private string ZeFaID_Best;

	/// <summary>
	/// Current choice, kept as a child name so that SelectTipShow can Find it directly and SureBT
	/// can parse it with int.Parse.
	/// </summary>
	private string XingFaID;

	private string ZeFaID;

	/// <summary>
	/// 0 when A was found in Member_now or Member_other, 1 when A was found in Member_qu or
	/// Member_Other_qu.
	/// </summary>
	private int MemberClass_A;

	/// <summary>
	/// -1 when A was looked up in Member_now and Member_qu, otherwise the household index parsed
	/// from EventG_Data[3].
	/// </summary>
	private int ShiJiaIndex_A;

	private int memberIndex_A;

	/// <summary>
	/// Set from A's status field in OnEnableData; when ZhiChi_SelectID is 1, it decides whether
	/// XingFa 12 and 13 can be picked.
	/// </summary>
	private bool isGuan_Dangshi;

	/// <summary>
	/// MemberClass_B, ShiJiaIndex_B and memberIndex_B mean the same as the A fields, for member B,
	/// located through EventG_Data[5] and [6].
	/// </summary>
	private int MemberClass_B;

	private int ShiJiaIndex_B;

	private int memberIndex_B;

	/// <summary>
	/// B's counterpart of isGuan_Dangshi, used when ZhiChi_SelectID is 2.
	/// </summary>
	private bool isGuan_GuanLian;
}
