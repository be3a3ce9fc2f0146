/*
 * Controls a walker whose parent holds sibling children named "body" and "UI" next to this trigger
 * object. A "LuRange" contact sets the sort order of both children from the tile. A "ChangePosi"
 * contact either removes the parent on a random roll or points it along an open diagonal. Awake
 * caches the transforms, and Start then reads ShowID from the parent's PerQMember. Only ShowID 0,
 * 2 and 3 have a removal path, and every removal increments Mainload.PLNQCanShowNow.
 */
using System.Collections.Generic;
using UnityEngine;

public class QNPCPoint : MonoBehaviour
{
	private int ShowID;

	/// <summary>
	/// Rebuilt on each "ChangePosi" contact as [x, y] pairs, each component -1 or 1.
	/// </summary>
	private List<List<int>> DirXY_Can;

	private bool isCanNoChange;

	/// <summary>
	/// Random removal needs this above 1, so the first two handled "ChangePosi" contacts never
	/// remove the walker.
	/// </summary>
	private int RemoveCD;

	private List<string> LuBianYuanName;

	private Transform _Transform;

	private Transform _body;

	private Transform _UI;

	private Transform _Parent;

	private void Awake()
	{
		_Transform = base.transform;
		_body = _Transform.parent.Find("body");
		_UI = _Transform.parent.Find("UI");
		_Parent = _Transform.parent;
	}

	private void Start()
	{
		initData();
	}

	private void initData()
	{
		// Runs from Start, after Awake has already set _Parent.
		ShowID = _Parent.GetComponent<PerQMember>().ShowID;
	}

	private void OnTriggerEnter2D(Collider2D collidedObject)
	{
		if (collidedObject.gameObject.tag == "LuRange")
		{
			// Order is PosiA*10 + PosiB*10 + QNPC_OrderAdd. For example, PosiA 3, PosiB 2 and add
			// 1 give 51, and the canvas copies that value so the UI sorts with the sprite.
			_body.GetComponent<SpriteRenderer>().sortingOrder = collidedObject.gameObject.transform.parent.parent.GetComponent<PerBuildScene>().PosiA * 10 + collidedObject.gameObject.transform.parent.parent.GetComponent<PerBuildScene>().PosiB * 10 + collidedObject.gameObject.transform.GetComponent<LuRange>().QNPC_OrderAdd;
			_UI.GetComponent<Canvas>().sortingOrder = _body.GetComponent<SpriteRenderer>().sortingOrder;
		}
		if (!(collidedObject.gameObject.tag == "ChangePosi"))
		{
			return;
		}
		if (ShowID == 0 || ShowID == 2)
		{
			// A body tinted exactly (0.5, 0.5, 0.5) grey is never removed by this roll.
			if (collidedObject.gameObject.transform.parent.GetComponent<LuRange>().IsCanRemoveQMember && TrueRandom.GetRanom(100) < 10 && RemoveCD > 1 && _body.GetComponent<SpriteRenderer>().color != new Color(0.5f, 0.5f, 0.5f))
			{
				Object.Destroy(_Parent.gameObject);
				// Object.Destroy takes effect at the end of the frame, so the parent's PerQMember
				// is still readable here.
				Mainload.MemQShiJiaCanShow_Now.Add(_Parent.GetComponent<PerQMember>().MemberData);
				Mainload.PLNQCanShowNow++;
				RemoveCD++;
				return;
			}
		}
		// A ShowID 0 or 2 walker whose roll failed also fails this check and falls through to
		// steering.
		if (ShowID == 3 && collidedObject.gameObject.transform.parent.GetComponent<LuRange>().isCanRemoveQHanMen && TrueRandom.GetRanom(100) < 25 && RemoveCD > 1 && _body.GetComponent<SpriteRenderer>().color != new Color(0.5f, 0.5f, 0.5f))
		{
			Object.Destroy(_Parent.gameObject);
			Mainload.PLNQCanShowNow++;
		}
		else
		{
			DirXY_Can = new List<List<int>>();
			LuBianYuanName = collidedObject.gameObject.transform.parent.parent.Find("RangeColliderA").GetComponent<LuRange>().BianYuanName;
			// BianYuanName entries 0 to 3 name children of the tile's "Build". Each inactive child
			// opens one heading: 0 is (-1,1), 1 is (1,1), 2 is (1,-1) and 3 is (-1,-1).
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
					if (_Parent.GetComponent<PerQMember>().DirctionX == DirXY_Can[i][0] && _Parent.GetComponent<PerQMember>().DirctionY == DirXY_Can[i][1])
					{
						isCanNoChange = true;
						break;
					}
				}
				// A heading that is no longer open is always swapped for a random open one. A
				// heading that is still open is rerolled only on the 10-in-100 branch, and the
				// reroll may pick the same pair.
				if (!isCanNoChange)
				{
					int ranom = TrueRandom.GetRanom(DirXY_Can.Count);
					_Parent.GetComponent<PerQMember>().DirctionX = DirXY_Can[ranom][0];
					_Parent.GetComponent<PerQMember>().DirctionY = DirXY_Can[ranom][1];
				}
				else if (TrueRandom.GetRanom(100) < 10)
				{
					int ranom2 = TrueRandom.GetRanom(DirXY_Can.Count);
					_Parent.GetComponent<PerQMember>().DirctionX = DirXY_Can[ranom2][0];
					_Parent.GetComponent<PerQMember>().DirctionY = DirXY_Can[ranom2][1];
				}
			}
			else if (ShowID == 0 || ShowID == 2)
			{
				// With no open heading, ShowID 0 and 2 are removed after 0.5 s, ShowID 3 is
				// removed at once, and any other ShowID stays.
				Invoke("DeleThis", 0.5f);
			}
			else if (ShowID == 3)
			{
				Object.Destroy(_Parent.gameObject);
				Mainload.PLNQCanShowNow++;
			}
			RemoveCD++;
		}
	}

	/// <summary>
	/// Called by the delayed Invoke and performs the same steps as the immediate ShowID 0/2
	/// removal, including returning MemberData.
	/// </summary>
	private void DeleThis()
	{
		Object.Destroy(_Parent.gameObject);
		Mainload.MemQShiJiaCanShow_Now.Add(_Parent.GetComponent<PerQMember>().MemberData);
		Mainload.PLNQCanShowNow++;
	}
}
