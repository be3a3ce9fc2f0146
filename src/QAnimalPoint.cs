/*
 * Steers the moving object whose PerQAnimal component sits on this object's parent, reacting to
 * trigger colliders on road tiles. A "LuRange" collider sets the sibling body's sprite sorting
 * order from the tile's position. A "ChangePosi" collider may remove the object; otherwise it
 * picks one of the tile's open diagonal directions. Each removal increments
 * Mainload.PLNQCanShowNow.
 */
using System.Collections.Generic;
using UnityEngine;

public class QAnimalPoint : MonoBehaviour
{
    public int ShowID;
    private List<List<int>> DirXY_Can;
    private bool isCanNoChange;

    private List<string> LuBianYuanName;
    private Transform _body, _Parent;

    void Awake()
    {
        // Cached once, since the trigger handler uses both the body sibling and the parent.
        _body = transform.parent.Find("body");
        _Parent = transform.parent;
    }

    void OnTriggerEnter2D(Collider2D collidedObject)
    {
        if (collidedObject.gameObject.tag == "LuRange")
        {
            // The order is PosiA*10 + PosiB*10 + QNPC_OrderAdd, read from the PerBuildScene two
            // levels above the collider. PosiA 3, PosiB 2 and an add of 5 give 55.
            _body.GetComponent<SpriteRenderer>().sortingOrder = collidedObject.gameObject.transform.parent.parent.GetComponent<PerBuildScene>().PosiA * 10 + collidedObject.gameObject.transform.parent.parent.GetComponent<PerBuildScene>().PosiB * 10 + collidedObject.gameObject.transform.GetComponent<LuRange>().QNPC_OrderAdd;
        }

        if (collidedObject.gameObject.tag == "ChangePosi")
        {
            // ShowID 0 checks isCanRemoveQAnimalA and ShowID 1 checks isCanRemoveQAnimalB on the
            // collider's parent. Any other ShowID is never removed here, only when no direction is
            // open.
            if (ShowID == 0)
            {
                if (collidedObject.gameObject.transform.parent.GetComponent<LuRange>().isCanRemoveQAnimalA)
                {
                    if (TrueRandom.GetRanom(100) < 30)
                    {
                        Destroy(_Parent.gameObject);
                        Mainload.PLNQCanShowNow++;
                        // Destroy takes effect at the end of the frame, so without this return the
                        // direction code would still run on the removed object.
                        return;
                    }
                }
            }
            else if (ShowID == 1)
            {
                if (collidedObject.gameObject.transform.parent.GetComponent<LuRange>().isCanRemoveQAnimalB)
                {
                    if (TrueRandom.GetRanom(100) < 30)
                    {
                        Destroy(_Parent.gameObject);
                        Mainload.PLNQCanShowNow++;
                        return;
                    }
                }
            }


            //改变方向必走
            DirXY_Can = new List<List<int>>();
            // The four names in BianYuanName are the tile's edges in order. Edge i is open when
            // its child under "Build" is inactive, and open edges map to the directions (-1,1),
            // (1,1), (1,-1) and (-1,-1).
            LuBianYuanName = collidedObject.gameObject.transform.parent.parent.Find("RangeColliderA").GetComponent<LuRange>().BianYuanName;

            //方向一符合
            if (!collidedObject.gameObject.transform.parent.parent.Find("Build").Find(LuBianYuanName[0]).gameObject.activeSelf)
            {
                DirXY_Can.Add(new List<int> { -1, 1 });

            }

            if (!collidedObject.gameObject.transform.parent.parent.Find("Build").Find(LuBianYuanName[1]).gameObject.activeSelf)
            {
                DirXY_Can.Add(new List<int> { 1, 1 });

            }

            if (!collidedObject.gameObject.transform.parent.parent.Find("Build").Find(LuBianYuanName[2]).gameObject.activeSelf)
            {
                DirXY_Can.Add(new List<int> { 1, -1 });
            }

            if (!collidedObject.gameObject.transform.parent.parent.Find("Build").Find(LuBianYuanName[3]).gameObject.activeSelf)
            {
                DirXY_Can.Add(new List<int> { -1, -1 });
            }

            if (DirXY_Can.Count > 0)
            {
                isCanNoChange = false;
                for (int i = 0; i < DirXY_Can.Count; i++)
                {
                    if (_Parent.GetComponent<PerQAnimal>().DirctionX == DirXY_Can[i][0] && _Parent.GetComponent<PerQAnimal>().DirctionY == DirXY_Can[i][1])
                    {
                        isCanNoChange = true;
                        break;
                    }
                }

                // A blocked current direction is always replaced. An open one is kept unless a
                // draw below 10 triggers a re-pick, which may land on the same direction.
                if (!isCanNoChange)
                {
                    int indexOfList = TrueRandom.GetRanom(DirXY_Can.Count);//0到count
                    _Parent.GetComponent<PerQAnimal>().DirctionX = DirXY_Can[indexOfList][0];
                    _Parent.GetComponent<PerQAnimal>().DirctionY = DirXY_Can[indexOfList][1];
                }
                else
                {
                    if (TrueRandom.GetRanom(100) < 10)
                    {
                        int indexOfList = TrueRandom.GetRanom(DirXY_Can.Count);//0到count
                        _Parent.GetComponent<PerQAnimal>().DirctionX = DirXY_Can[indexOfList][0];
                        _Parent.GetComponent<PerQAnimal>().DirctionY = DirXY_Can[indexOfList][1];
                    }
                }
            }
            else
            {
                // With every edge closed the object cannot go on and is removed.
                Destroy(_Parent.gameObject);
                Mainload.PLNQCanShowNow++;
            }
        }
    }

}
