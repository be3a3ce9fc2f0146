/*
 * A button showing one member of Member_King (MemberClass 0) or Member_King_qu (MemberClass 1),
 * with a small scaled PerLiHuiSmall badge as its child. Clicking it requests that member's panel
 * and destroys the button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class PerKMShow : MonoBehaviour {

    public int MemberClass;
    public int MemberIndex;
    /// <summary>
    /// Lets the click find the member again by ID. It stays null for MemberClass values other than
    /// 0 and 1.
    /// </summary>
    private string MemberID;
    void Start () {
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);
        initShow();
	}
	private void initShow()
    {
        if (MemberClass == 0)
        {
            MemberID = Mainload.Member_King[MemberIndex][0];
            GameObject jj = Instantiate((GameObject)Resources.Load("PerLiHuiSmall"));
            jj.name = MemberIndex.ToString();
            // The badge ShowID is 12 for class 0 and 1 for class 1.
            jj.transform.GetComponent<PerLiHuiSmall>().ShowID = 12;
            jj.transform.SetParent(transform);
            jj.transform.localScale = new Vector3(0.011f, 0.011f, 1f);
            jj.transform.localPosition = new Vector3(0f, 0.1f, 0f);
        }else if (MemberClass == 1)
        {
            MemberID = Mainload.Member_King_qu[MemberIndex][0];
            GameObject jj = Instantiate((GameObject)Resources.Load("PerLiHuiSmall"));
            jj.name = MemberIndex.ToString();
            jj.transform.GetComponent<PerLiHuiSmall>().ShowID = 1;
            jj.transform.SetParent(transform);
            jj.transform.localScale = new Vector3(0.011f, 0.011f, 1f);
            jj.transform.localPosition = new Vector3(0f, 0.1f, 0f);
        }
    }
    private void ClickBT()
    {
        // The index is looked up again from MemberID. A negative result skips setting KingClick to
        // "class|index" and raising the open flag.
        MemberIndex = FormulaData.Get_Memberindex(-2,MemberClass,MemberID);
        if (MemberIndex >= 0)
        {
            Mainload.KingClick = MemberClass.ToString() + "|" + MemberIndex.ToString();
            Mainload.isKingPostMeetPanelOpen = true;
        }
        Mainload.KingMemberID_OutBuild.Remove(MemberID);//不论结果如何，是都移出列表
        Destroy(gameObject);
    }
}
