/*
 * A spawn point that is armed while it overlaps a road collider tagged LineLuA or LineLuB whose
 * LuRange has a positive DirNum. When OutQNongHu calls OutMember, an armed point may spawn a
 * random member prefab at that road's position under the QNPC container, limited by the shared
 * Mainload.PLNQCanShowNow quota.
 */
using UnityEngine;
using UnityEngine.UI;

public class OutQNongHuPoint : MonoBehaviour
{
    #region 数据
    private bool isCanOutQMember;

    private Vector3 OutQMemberPosi;
    private Transform _QNPC;
    #endregion

    void Awake()
    {
        AwakeData();
    }
    void Start()
    {
        // The QNPC container is found five ancestors up, and spawned members are parented to it.
        _QNPC = transform.parent.parent.parent.parent.parent.Find("QNPC");
    }
    void AwakeData()
    {
        isCanOutQMember = false;
    }

    public void OutMember()
    {
        if (isCanOutQMember)
        {
            // A spawn needs a positive quota and a GetRanom(100) roll below 20, and it uses up one
            // unit of the quota.
            if(Mainload.PLNQCanShowNow>0 && TrueRandom.GetRanom(100) < 20)
            {
                GameObject _ogj = Instantiate(Resources.Load("MemQ/NongZ/" + TrueRandom.GetRanom(7).ToString())) as GameObject;
                _ogj.transform.SetParent(_QNPC);
                _ogj.transform.position = OutQMemberPosi;
                Mainload.PLNQCanShowNow--;
            }
        }
    }


    #region 进入/离开
    private void OnTriggerEnter2D(Collider2D collidedObject)
    {
        if (collidedObject.gameObject.tag == "LineLuA" || collidedObject.gameObject.tag == "LineLuB")
        {
            // Entering sets isCanRemoveQNongHu on the road's LuRange and records the road's
            // grandparent position, even when DirNum leaves the point unarmed.
            collidedObject.gameObject.transform.parent.parent.Find("RangeColliderA").GetComponent<LuRange>().isCanRemoveQNongHu = true;
            OutQMemberPosi = collidedObject.gameObject.transform.parent.parent.position;
            if (collidedObject.gameObject.transform.parent.parent.Find("RangeColliderA").GetComponent<LuRange>().DirNum > 0)
            {
                isCanOutQMember = true;
            }
        }
    }
    void OnTriggerExit2D(Collider2D collidedObject)
    {
        if (collidedObject.gameObject.tag == "LineLuA" || collidedObject.gameObject.tag == "LineLuB")
        {
            collidedObject.gameObject.transform.parent.parent.Find("RangeColliderA").GetComponent<LuRange>().isCanRemoveQNongHu = false;
            // Leaving any such road disarms the point, whichever road armed it.
            isCanOutQMember = false;
        }
    }
    #endregion
}
