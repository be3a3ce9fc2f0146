/*
 * Shows or hides this object's children to reflect how many records in shared lists point at the
 * building whose row is found by the grandparent's sibling index. Start counts the matches once,
 * then Update watches a shared "ID|count" change string and, when its ID matches this building,
 * takes the new count, clears the string and redraws. Column 1 of the building's row chooses the
 * source list and the display rule: "6" shows one child per member, and "7" shows all children or
 * none.
 */
using UnityEngine;

public class BuildNPCShow : MonoBehaviour
{
    /// <summary>
    /// Column 0 of this building's row in Mainload.BuildInto_m, matched against record fields and
    /// change messages.
    /// </summary>
    string BuildID;
    int MemberNum;
    // Start is called before the first frame update
    void Start()
    {
        // initData must run first because MemberShow reads MemberNum and BuildID.
        initData();
        initShow();
    }
    void Update()
    {
        UpdateData();

    }

    void initData()
    {
        MemberNum = 0;
        // The row is picked by the grandparent's sibling index, so the scene hierarchy order must
        // match the order of Mainload.BuildInto_m.
        BuildID = Mainload.BuildInto_m[transform.parent.parent.GetSiblingIndex()][0];
        if (Mainload.BuildInto_m[transform.parent.parent.GetSiblingIndex()][1] == "6")
        {
            for (int i=0;i< Mainload.Member_now.Count;i++)
            {
                // Each record's column 3 needs at least three '|' parts, or Split indexing throws.
                if (Mainload.Member_now[i][3].Split('|')[2] == BuildID)
                {
                    MemberNum = MemberNum + 1;
                }
            }
        }
        else if (Mainload.BuildInto_m[transform.parent.parent.GetSiblingIndex()][1] == "7")
        {
            for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
            {
                if (Mainload.MenKe_Now[i][9].Split('|')[1] == BuildID)
                {
                    MemberNum = MemberNum + 1;
                }
            }
        }
    }
    void initShow()
    {
        MemberShow();
    }
    void UpdateData()
    {
        // "null" is a text sentinel meaning no pending change, not a null reference.
        if (Mainload.BuildMemberChangeForShow != "null")
        {
            if (Mainload.BuildMemberChangeForShow.Split('|')[0] == BuildID)
            {
                // For example, "5|3" with BuildID "5" sets MemberNum to 3.
                MemberNum = int.Parse(Mainload.BuildMemberChangeForShow.Split('|')[1]);
                // Only the instance whose ID matches clears the message, so other buildings leave
                // it untouched.
                Mainload.BuildMemberChangeForShow = "null";
                MemberShow();
            }
        }
    }
    void MemberShow()
    {
        if (Mainload.BuildInto_m[transform.parent.parent.GetSiblingIndex()][1] == "6")
        {
            for (int j = 0; j < transform.childCount; j++)
            {
                // With MemberNum 2 and four children, children 0 and 1 show and 2 and 3 hide; a
                // count above childCount shows them all.
                if (j < MemberNum)
                {
                    transform.GetChild(j).gameObject.SetActive(true);
                }
                else
                {
                    transform.GetChild(j).gameObject.SetActive(false);
                }
            }
        }
        else if (Mainload.BuildInto_m[transform.parent.parent.GetSiblingIndex()][1] == "7")
        {
            // Here only whether the count is above zero matters.
            if (MemberNum > 0)
            {
                for (int j = 0; j < transform.childCount; j++)
                {
                    transform.GetChild(j).gameObject.SetActive(true);
                }
            }
            else
            {
                for (int j = 0; j < transform.childCount; j++)
                {
                    transform.GetChild(j).gameObject.SetActive(false);
                }
            }
        }
    }
}
