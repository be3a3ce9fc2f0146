/*
 * Gives a walker with PerQNongHu on its parent the same contact handling. "LuRange" contacts set
 * the sort order of "body" and "UI". "ChangePosi" contacts either destroy the parent, gated by the
 * range's isCanRemoveQNongHu, a 10-in-100 roll and RemoveCD, or steer it to an open diagonal. No
 * tint check guards removal, and a tile with no open heading destroys the parent at once. Each
 * removal increments Mainload.PLNQCanShowNow.
 */
using System.Collections.Generic;
using UnityEngine;

public class QNongHuPoint : MonoBehaviour
{
	private List<List<int>> DirXY_Can;

	private bool isCanNoChange;

	/// <summary>
	/// Incremented after each "ChangePosi" contact that does not take the random removal; that
	/// removal needs it above 1.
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
			// For example, PosiA 1, PosiB 4 and QNPC_OrderAdd 2 give 52, which the UI canvas then
			// copies.
			_body.GetComponent<SpriteRenderer>().sortingOrder = collidedObject.gameObject.transform.parent.parent.GetComponent<PerBuildScene>().PosiA * 10 + collidedObject.gameObject.transform.parent.parent.GetComponent<PerBuildScene>().PosiB * 10 + collidedObject.gameObject.transform.GetComponent<LuRange>().QNPC_OrderAdd;
			_UI.GetComponent<Canvas>().sortingOrder = _body.GetComponent<SpriteRenderer>().sortingOrder;
		}
		if (!(collidedObject.gameObject.tag == "ChangePosi"))
		{
			return;
		}
		if (collidedObject.gameObject.transform.parent.GetComponent<LuRange>().isCanRemoveQNongHu && TrueRandom.GetRanom(100) < 10 && RemoveCD > 1)
		{
			Object.Destroy(_Parent.gameObject);
			Mainload.PLNQCanShowNow++;
		}
		else
		{
			DirXY_Can = new List<List<int>>();
			LuBianYuanName = collidedObject.gameObject.transform.parent.parent.Find("RangeColliderA").GetComponent<LuRange>().BianYuanName;
			// Each inactive "Build" child named by BianYuanName 0 to 3 opens (-1,1), (1,1), (1,-1)
			// or (-1,-1) in that order.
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
					if (_Parent.GetComponent<PerQNongHu>().DirctionX == DirXY_Can[i][0] && _Parent.GetComponent<PerQNongHu>().DirctionY == DirXY_Can[i][1])
					{
						isCanNoChange = true;
						break;
					}
				}
				// A blocked heading is always replaced at random, and an open one is rerolled only
				// when the 10-in-100 roll fires.
				if (!isCanNoChange)
				{
					int ranom = TrueRandom.GetRanom(DirXY_Can.Count);
					_Parent.GetComponent<PerQNongHu>().DirctionX = DirXY_Can[ranom][0];
					_Parent.GetComponent<PerQNongHu>().DirctionY = DirXY_Can[ranom][1];
				}
				else if (TrueRandom.GetRanom(100) < 10)
				{
					int ranom2 = TrueRandom.GetRanom(DirXY_Can.Count);
					_Parent.GetComponent<PerQNongHu>().DirctionX = DirXY_Can[ranom2][0];
					_Parent.GetComponent<PerQNongHu>().DirctionY = DirXY_Can[ranom2][1];
				}
			}
			else
			{
				// All four children are active, which leaves no heading, so the walker is removed.
				Object.Destroy(_Parent.gameObject);
				Mainload.PLNQCanShowNow++;
			}
			RemoveCD++;
		}
	}
}
