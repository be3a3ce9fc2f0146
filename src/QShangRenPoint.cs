/*
 * Gives a walker with PerQShangRen on its parent the shared contact handling. "LuRange" contacts
 * set the sort order of "body" and "UI". "ChangePosi" contacts either destroy the parent or steer
 * it along an open diagonal. Removal needs the range's IsCanRemoveQLuRen, a 30-in-100 roll,
 * RemoveCD above 1 and a body not tinted exactly (0.5, 0.5, 0.5). If no heading is open, the
 * walker is removed at once, and each removal increments Mainload.PLNQCanShowNow.
 */
using System.Collections.Generic;
using UnityEngine;

public class QShangRenPoint : MonoBehaviour
{
	private List<List<int>> DirXY_Can;

	private bool isCanNoChange;

	/// <summary>
	/// Counts "ChangePosi" contacts that ended in steering; removal waits until this exceeds 1.
	/// </summary>
	private int RemoveCD;

	private List<string> LuBianYuanName;

	private Transform _body;

	private Transform _UI;

	private Transform _Parent;

	private void Awake()
	{
		_body = base.transform.parent.Find("body");
		_UI = base.transform.parent.Find("UI");
		_Parent = base.transform.parent;
	}

	private void OnTriggerEnter2D(Collider2D collidedObject)
	{
		if (collidedObject.gameObject.tag == "LuRange")
		{
			// For example, PosiA 0, PosiB 5 and QNPC_OrderAdd 3 give 53; the UI canvas takes the
			// same value.
			_body.GetComponent<SpriteRenderer>().sortingOrder = collidedObject.gameObject.transform.parent.parent.GetComponent<PerBuildScene>().PosiA * 10 + collidedObject.gameObject.transform.parent.parent.GetComponent<PerBuildScene>().PosiB * 10 + collidedObject.gameObject.transform.GetComponent<LuRange>().QNPC_OrderAdd;
			_UI.GetComponent<Canvas>().sortingOrder = _body.GetComponent<SpriteRenderer>().sortingOrder;
		}
		if (!(collidedObject.gameObject.tag == "ChangePosi"))
		{
			return;
		}
		// The roll threshold here is 30 of 100, and a grey body skips removal and goes straight to
		// steering.
		if (collidedObject.gameObject.transform.parent.GetComponent<LuRange>().IsCanRemoveQLuRen && TrueRandom.GetRanom(100) < 30 && RemoveCD > 1 && _body.GetComponent<SpriteRenderer>().color != new Color(0.5f, 0.5f, 0.5f))
		{
			Object.Destroy(_Parent.gameObject);
			Mainload.PLNQCanShowNow++;
		}
		else
		{
			DirXY_Can = new List<List<int>>();
			LuBianYuanName = collidedObject.gameObject.transform.parent.parent.Find("RangeColliderA").GetComponent<LuRange>().BianYuanName;
			// Each of the four names in BianYuanName refers to a "Build" child; an inactive one
			// opens (-1,1), (1,1), (1,-1) or (-1,-1) in index order.
			if (!collidedObject.gameObject.transform.parent.parent.Find("Build").Find(LuBianYuanName[0]).gameObject.activeSelf)
			{
				DirXY_Can.Add(new List<int>
				{
					-1,
					1
				});
			}
			if (!collidedObject.gameObject.transform.parent.parent.Find("Build").Find(LuBianYuanName[1]).gameObject.activeSelf)
			{
				DirXY_Can.Add(new List<int>
				{
					1,
					1
				});
			}
			if (!collidedObject.gameObject.transform.parent.parent.Find("Build").Find(LuBianYuanName[2]).gameObject.activeSelf)
			{
				DirXY_Can.Add(new List<int>
				{
					1,
					-1
				});
			}
			if (!collidedObject.gameObject.transform.parent.parent.Find("Build").Find(LuBianYuanName[3]).gameObject.activeSelf)
			{
				DirXY_Can.Add(new List<int>
				{
					-1,
					-1
				});
			}
			if (DirXY_Can.Count > 0)
			{
				isCanNoChange = false;
				for (int i = 0; i < DirXY_Can.Count; i++)
				{
					if (_Parent.GetComponent<PerQShangRen>().DirctionX == DirXY_Can[i][0] && _Parent.GetComponent<PerQShangRen>().DirctionY == DirXY_Can[i][1])
					{
						isCanNoChange = true;
						break;
					}
				}
				// A heading that has become blocked is always replaced; one that is still open
				// changes only on the 10-in-100 reroll.
				if (!isCanNoChange)
				{
					int ranom = TrueRandom.GetRanom(DirXY_Can.Count);
					_Parent.GetComponent<PerQShangRen>().DirctionX = DirXY_Can[ranom][0];
					_Parent.GetComponent<PerQShangRen>().DirctionY = DirXY_Can[ranom][1];
				}
				else if (TrueRandom.GetRanom(100) < 10)
				{
					int ranom2 = TrueRandom.GetRanom(DirXY_Can.Count);
					_Parent.GetComponent<PerQShangRen>().DirctionX = DirXY_Can[ranom2][0];
					_Parent.GetComponent<PerQShangRen>().DirctionY = DirXY_Can[ranom2][1];
				}
			}
			else
			{
				// With every named child active no heading is left, so the parent is destroyed.
				Object.Destroy(_Parent.gameObject);
				Mainload.PLNQCanShowNow++;
			}
			RemoveCD++;
		}
	}
}
