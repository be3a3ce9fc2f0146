using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Walking range of a road tile (the RangeColliderA of its show). The walkers (Q…Point) read the
/// draw-order offset, the names of the four edge pieces under the show's "Build" and the removal
/// flags; the spawn points (OutQ…Point) set the flags while they touch the road and spawn only when
/// DirNum is above zero.
/// </summary>
public class LuRange : MonoBehaviour
{
    public int QNPC_OrderAdd;
    /// <summary>
    /// Edge pieces in the order of the diagonals (-1,1), (1,1), (1,-1), (-1,-1).
    /// </summary>
    public List<string> BianYuanName = new List<string>();
    /// <summary>
    /// Number of open edges: an edge is open when its piece under "Build" is hidden.
    /// </summary>
    public int DirNum;

    public bool isCanRemoveQNongHu;
    public bool IsCanRemoveQLuRen;
    public bool IsCanRemoveQPu;
    public bool isCanRemoveQAnimalA;
    public bool isCanRemoveQAnimalB;
    public bool IsCanRemoveQMember;
    public bool isCanRemoveQHanMen;

    void FixedUpdate()
    {
        int Num = 0;
        for (int i = 0; i < BianYuanName.Count; i++)
        {
            if (!transform.parent.Find("Build").Find(BianYuanName[i]).gameObject.activeSelf)
            {
                Num++;
            }
        }
        DirNum = Num;
    }
}
