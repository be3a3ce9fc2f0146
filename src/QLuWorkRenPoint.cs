/*
 * Moves a worker figure rooted at this object's parent, keeping its heading in PerQWorkRen. On a
 * "LuRange" trigger the body sprite and UI canvas get a sorting order from the tile's
 * PerBuildScene. On a "ChangePosi" trigger the root may be destroyed at random (permission read
 * from the edge's IsCanRemoveQLuRen); otherwise the heading is reset among the diagonal directions
 * whose edge is open, with destruction when none is. Each destruction adds one to
 * Mainload.PLNQCanShowNow.
 */
using System.Collections.Generic;
using UnityEngine;

public class QLuWorkRenPoint : MonoBehaviour
{
    List<List<int>> DirXY_Can;
    bool isCanNoChange;
    /// <summary>
    /// Begins at 0; random destruction needs it above 1, so never before the third ChangePosi
    /// entry.
    /// </summary>
    int RemoveCD;
    List<string> LuBianYuanName;

    Transform _body;
    Transform _UI;
    Transform _Parent;

    private void Awake()
    {
        _body = this.transform.parent.Find("body");
        _UI = this.transform.parent.Find("UI");
        _Parent = this.transform.parent;
    }
    void OnTriggerEnter2D(Collider2D collidedObject)
    {
        if (collidedObject.gameObject.tag == "LuRange")
        {

            // Example: PosiA 0, PosiB 4 and QNPC_OrderAdd 7 give 0 + 40 + 7 = 47 for both sprite
            // and canvas.
            _body.GetComponent<SpriteRenderer>().sortingOrder = collidedObject.gameObject.transform.parent.parent.GetComponent<PerBuildScene>().PosiA * 10 + collidedObject.gameObject.transform.parent.parent.GetComponent<PerBuildScene>().PosiB * 10 + collidedObject.gameObject.transform.GetComponent<LuRange>().QNPC_OrderAdd;
            _UI.GetComponent<Canvas>().sortingOrder = _body.GetComponent<SpriteRenderer>().sortingOrder;
        }
        if (collidedObject.gameObject.tag == "ChangePosi")
        {
            // Requires the edge permission, a GetRanom(100) roll below 30, RemoveCD above 1 and a
            // body color not equal to Color(0.5,0.5,0.5) with alpha 1; a body in that grey only
            // leaves through the no-exit branch.
            if ((collidedObject.gameObject.transform.parent.GetComponent<LuRange>().IsCanRemoveQLuRen && TrueRandom.GetRanom(100) < 30 && RemoveCD > 1 && _body.GetComponent<SpriteRenderer>().color != new Color(0.5f, 0.5f, 0.5f)))
            {

                Destroy(_Parent.gameObject);
                Mainload.PLNQCanShowNow++;

            }
            else
            {
                DirXY_Can = new List<List<int>>();
                LuBianYuanName = collidedObject.gameObject.transform.parent.parent.Find("RangeColliderA").GetComponent<LuRange>().BianYuanName;
                // Slots 0 to 3 of BianYuanName stand for (-1,1), (1,1), (1,-1) and (-1,-1) in that
                // order; a slot counts as open when its "Build" child is inactive.
                if (!collidedObject.gameObject.transform.parent.parent.Find("Build").Find(LuBianYuanName[0]).gameObject.activeSelf)
                {
                    DirXY_Can.Add(new List<int>() { -1, 1 });
                }
                if (!collidedObject.gameObject.transform.parent.parent.Find("Build").Find(LuBianYuanName[1]).gameObject.activeSelf)
                {
                    DirXY_Can.Add(new List<int>() { 1, 1 });
                }
                if (!collidedObject.gameObject.transform.parent.parent.Find("Build").Find(LuBianYuanName[2]).gameObject.activeSelf)
                {
                    DirXY_Can.Add(new List<int>() { 1, -1 });
                }
                if (!collidedObject.gameObject.transform.parent.parent.Find("Build").Find(LuBianYuanName[3]).gameObject.activeSelf)
                {
                    DirXY_Can.Add(new List<int>() { -1, -1 });
                }
                if (DirXY_Can.Count > 0)
                {
                    isCanNoChange = false;
                    for (int i = 0; i < DirXY_Can.Count; i++)
                    {
                        if ((_Parent.GetComponent<PerQWorkRen>().DirctionX == DirXY_Can[i][0]) &&
                            (_Parent.GetComponent<PerQWorkRen>().DirctionY == DirXY_Can[i][1]))
                        {
                            isCanNoChange = true;
                            break;
                        }
                    }
                    // An open current heading is kept unless a second roll below 10 redraws it; a
                    // blocked one is always redrawn from the open list.
                    if (!isCanNoChange)
                    {
                        int a = TrueRandom.GetRanom(DirXY_Can.Count);
                        _Parent.GetComponent<PerQWorkRen>().DirctionX = DirXY_Can[a][0];
                        _Parent.GetComponent<PerQWorkRen>().DirctionY = DirXY_Can[a][1];
                    }
                    else
                    {
                        if (TrueRandom.GetRanom(100) < 10)
                        {
                            int b = TrueRandom.GetRanom(DirXY_Can.Count);
                            _Parent.GetComponent<PerQWorkRen>().DirctionX = DirXY_Can[b][0];
                            _Parent.GetComponent<PerQWorkRen>().DirctionY = DirXY_Can[b][1];
                        }
                    }
                }
                else
                {
                    // Nothing is open, so the worker is destroyed.
                    Destroy(_Parent.gameObject);
                    Mainload.PLNQCanShowNow++;
                }

            }
            // Advanced after every ChangePosi entry, whatever branch ran.
            RemoveCD = RemoveCD + 1;
        }
    }
}
