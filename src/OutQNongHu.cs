/*
 * Counts fixed steps while five Mainload panel flags are all false, and each time the count passes
 * its maximum asks a randomly picked child point to try a spawn. The count starts at a random
 * value, so instances need not fire on the same step.
 */
using UnityEngine;
using UnityEngine.UI;

public class OutQNongHu : MonoBehaviour
{
    #region 数据
    private int OutQMemberCD_Max = 100;
    private int OutQMemberCD;
    private Transform _Transform;
    #endregion

    void Start()
    {
        initData();
    }
    #region 固定循环
    private void FixedUpdate()
    {
        if(!Mainload.isMemberMeetPanelOpen && !Mainload.isQMemberNowQuPanelOpen && !Mainload.isMemberHanMenPanelOpen 
            && !Mainload.isQMemberKingPanelOpen && !Mainload.isQMemberHuRenPanelOpen)
        {
            if (OutQMemberCD < OutQMemberCD_Max)
            {
                OutQMemberCD++;
            }
            else
            {
                // From 0 the counter climbs to 100 and fires on the next step, so tries come 101
                // fixed steps apart.
                OutQMemberCD = 0;
                int x = TrueRandom.GetRanom(_Transform.childCount);
                // Every child must carry an OutQNongHuPoint.
                _Transform.GetChild(x).GetComponent<OutQNongHuPoint>().OutMember();
            }
        }
    }
    #endregion
    void initData()
    {
        _Transform = transform;
        OutQMemberCD = TrueRandom.GetRanom(OutQMemberCD_Max);
    }

}
