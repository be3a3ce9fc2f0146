/*
 * Drives a walking figure rooted at this object's parent, with its heading stored on PerQLuRen. A
 * "LuRange" trigger restacks the body sprite and UI canvas by tile position. A "ChangePosi"
 * trigger either deletes the figure at random or chooses a diagonal heading among the tile's open
 * edges, deleting it if none is open. Every deletion bumps Mainload.PLNQCanShowNow, and RemoveCD
 * holds off random deletion for the first two ChangePosi entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class QLuRenPoint : MonoBehaviour
{
    List<List<int>> DirXY_Can;
    bool isCanNoChange;
    /// <summary>
    /// Zero at start, so the RemoveCD &gt; 1 test first passes on the third ChangePosi entry.
    /// </summary>
    int RemoveCD;
    List<string> LuBianYuanName;

    Transform _body;
    Transform _UI;
    Transform _Parent;

    private void Awake()
    {
        // Both lookups need "body" and "UI" directly under the parent root.
        _body = this.transform.parent.Find("body");
        _UI = this.transform.parent.Find("UI");
        _Parent = this.transform.parent;
    }
    void OnTriggerEnter2D(Collider2D collidedObject)
    {
        if (collidedObject.gameObject.tag == "LuRange")
        {

            // Worked case: PosiA 1, PosiB 5 and QNPC_OrderAdd 3 give 10 + 50 + 3 = 63, which the
            // canvas then mirrors.
            _body.GetComponent<SpriteRenderer>().sortingOrder = collidedObject.gameObject.transform.parent.parent.GetComponent<PerBuildScene>().PosiA*10+ collidedObject.gameObject.transform.parent.parent.GetComponent<PerBuildScene>().PosiB * 10 + collidedObject.gameObject.transform.GetComponent<LuRange>().QNPC_OrderAdd;
            _UI.GetComponent<Canvas>().sortingOrder = _body.GetComponent<SpriteRenderer>().sortingOrder;
        }
        if (collidedObject.gameObject.tag == "ChangePosi")
        {
            // Random deletion here takes a roll under 30 and skips a body tinted exactly
            // Color(0.5,0.5,0.5) at alpha 1, the alpha that constructor gives. Such a body can
            // still be deleted below when no edge is open.
            if ((collidedObject.gameObject.transform.parent.GetComponent<LuRange>().IsCanRemoveQLuRen && TrueRandom.GetRanom(100) < 30 && RemoveCD > 1&& _body.GetComponent<SpriteRenderer>().color != new Color(0.5f, 0.5f, 0.5f)))
            {
                
                    Destroy(_Parent.gameObject);
                    Mainload.PLNQCanShowNow++;
                
            }
            else
            {
                DirXY_Can = new List<List<int>>();
                LuBianYuanName = collidedObject.gameObject.transform.parent.parent.Find("RangeColliderA").GetComponent<LuRange>().BianYuanName;
                // Index 0..3 of BianYuanName pairs with (-1,1), (1,1), (1,-1) and (-1,-1); an
                // inactive "Build" child of that name leaves the heading open.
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
                        if ((_Parent.GetComponent<PerQLuRen>().DirctionX == DirXY_Can[i][0]) &&
                            (_Parent.GetComponent<PerQLuRen>().DirctionY == DirXY_Can[i][1]))
                        {
                            isCanNoChange = true;
                            break;
                        }
                    }
                    // A blocked heading is replaced by a random open one. An open heading survives
                    // unless a roll under 10 forces a fresh draw, which may return it.
                    if (!isCanNoChange)
                    {
                        int a = TrueRandom.GetRanom(DirXY_Can.Count);
                        _Parent.GetComponent<PerQLuRen>().DirctionX = DirXY_Can[a][0];
                        _Parent.GetComponent<PerQLuRen>().DirctionY = DirXY_Can[a][1];
                    }
                    else
                    {
                        if (TrueRandom.GetRanom(100) < 10)
                        {
                            int b = TrueRandom.GetRanom(DirXY_Can.Count);
                            _Parent.GetComponent<PerQLuRen>().DirctionX = DirXY_Can[b][0];
                            _Parent.GetComponent<PerQLuRen>().DirctionY = DirXY_Can[b][1];
                        }
                    }
                }
                else
                {
                    // With every edge built up there is nowhere to turn, so the figure goes.
                    Destroy(_Parent.gameObject);
                    Mainload.PLNQCanShowNow++;
                }

            }
            // Incremented after either branch, including a deletion.
            RemoveCD = RemoveCD + 1;
        }
    }
}
