/*
 * Steers and culls a moving figure whose root is this object's parent. Entering a "LuRange"
 * trigger sets the sprite and canvas sorting order from that tile. Entering a "ChangePosi" trigger
 * either destroys the root at random or sets a diagonal DirctionX/DirctionY on its PerQGong from
 * the tile edges left open. Each destruction increments Mainload.PLNQCanShowNow, and RemoveCD
 * counts ChangePosi entries to delay random removal.
 */
using System.Collections.Generic;
using UnityEngine;

public class QGongPoint : MonoBehaviour
{
    List<List<int>> DirXY_Can;
    bool isCanNoChange;
    /// <summary>
    /// Starts at 0 and rises by one per ChangePosi entry, so random removal can first happen on the
    /// third entry.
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
            // PosiA*10 + PosiB*10 + QNPC_OrderAdd, e.g. 2, 3 and 4 give 54; the canvas copies it
            // so UI and body draw at the same depth.
            _body.GetComponent<SpriteRenderer>().sortingOrder = collidedObject.gameObject.transform.parent.parent.GetComponent<PerBuildScene>().PosiA * 10 + collidedObject.gameObject.transform.parent.parent.GetComponent<PerBuildScene>().PosiB * 10 + collidedObject.gameObject.transform.GetComponent<LuRange>().QNPC_OrderAdd;
            _UI.GetComponent<Canvas>().sortingOrder = _body.GetComponent<SpriteRenderer>().sortingOrder;
        }
        if (collidedObject.gameObject.tag == "ChangePosi")
        {
            // Needs the edge's LuRange to allow removal, a GetRanom(100) roll under 10 and
            // RemoveCD above 1.
            if ((collidedObject.gameObject.transform.parent.GetComponent<LuRange>().IsCanRemoveQPu && TrueRandom.GetRanom(100) < 10 && RemoveCD > 1))
            {
                Destroy(_Parent.gameObject);
                Mainload.PLNQCanShowNow++;
            }
            else
            {
                DirXY_Can = new List<List<int>>();
                // Names at index 0 to 3 pair with directions (-1,1), (1,1), (1,-1) and (-1,-1); an
                // inactive child of that name under "Build" marks the direction open, so the list
                // needs four names.
                LuBianYuanName = collidedObject.gameObject.transform.parent.parent.Find("RangeColliderA").GetComponent<LuRange>().BianYuanName;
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
                        if ((_Parent.GetComponent<PerQGong>().DirctionX == DirXY_Can[i][0]) &&
                            (_Parent.GetComponent<PerQGong>().DirctionY == DirXY_Can[i][1]))
                        {
                            isCanNoChange = true;
                            break;
                        }
                    }
                    // If the current direction is blocked, any open one is picked. If it is still
                    // open, it is kept, except that a roll under 10 re-picks, possibly landing on
                    // the same one.
                    if (!isCanNoChange)
                    {
                        int a = TrueRandom.GetRanom(DirXY_Can.Count);
                        _Parent.GetComponent<PerQGong>().DirctionX = DirXY_Can[a][0];
                        _Parent.GetComponent<PerQGong>().DirctionY = DirXY_Can[a][1];
                    }
                    else
                    {
                        if (TrueRandom.GetRanom(100) < 10)
                        {
                            int   b = TrueRandom.GetRanom(DirXY_Can.Count);
                            _Parent.GetComponent<PerQGong>().DirctionX = DirXY_Can[b][0];
                            _Parent.GetComponent<PerQGong>().DirctionY = DirXY_Can[b][1];
                        }
                    }




                }
                else
                {
                    // No edge is open, so the figure is removed.
                    Destroy(_Parent.gameObject);
                    Mainload.PLNQCanShowNow++;
                }

            }
            // Counted whichever branch ran, even after a destroy.
            RemoveCD = RemoveCD + 1;

        }
    }
}
