using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Root of one placed building in an estate, farm, city or home scene. Its sibling index is the row
/// of the building in the Mainload.BuildInto_* table that BuildBigClass names. buildstateID is the
/// direction: 0 to 3 for a sound building, -1 to -4 for the same directions when it is damaged.
/// buildstateID_Last is the last direction that was taken without a collision; the edit buttons
/// go back to it when an edit is left unconfirmed.
/// </summary>
public class PerBuildScene : MonoBehaviour
{
    public string BuildBigClass;//M||Z||S||C||H
    public string buildClassID;
    public int PosiA;
    public int PosiB;
    public int buildstateID;
    public int buildstateID_Last;
    /// <summary>
    /// Set by the field and workshop shows when a worker is assigned to the building.
    /// </summary>
    public bool isAnPaiNonghu;

    // Overlaps per direction, reported by the ChangeStateCollider children (named by direction).
    private Dictionary<int, int> PengNum = new Dictionary<int, int>();

    void Start()
    {
        buildstateID_Last = buildstateID;
        ZhuanBuild(buildstateID);
    }

    /// <summary>
    /// Counts the overlaps of the collider that tests direction StateID: true when one begins,
    /// false when it ends.
    /// </summary>
    public void GetPeng(int StateID, bool isPeng)
    {
        if (!PengNum.ContainsKey(StateID))
        {
            PengNum.Add(StateID, 0);
        }
        if (isPeng)
        {
            PengNum[StateID]++;
        }
        // Overlaps are reported only in the build modes, so an end may come without its beginning.
        else if (PengNum[StateID] > 0)
        {
            PengNum[StateID]--;
        }
    }

    /// <summary>
    /// Shows the building in state StateID: the child named after the state is shown and the other
    /// state children are hidden. A direction that overlaps nothing is taken as the new
    /// buildstateID_Last and written to the building's row.
    /// </summary>
    public void ZhuanBuild(int StateID)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            int ChildState;
            if (int.TryParse(transform.GetChild(i).name, out ChildState))
            {
                transform.GetChild(i).gameObject.SetActive(ChildState == StateID);
            }
        }

        if (!PengNum.ContainsKey(StateID) || PengNum[StateID] == 0)
        {
            buildstateID_Last = StateID;
            SaveState();
        }
    }

    /// <summary>
    /// Repairs a damaged building into the same direction. isGuoKu true: the city treasury
    /// (CityData_now[city][0][9]) pays, as BuildAutoFix has checked or credited it; false: the
    /// player pays in coins, and with too few coins only tip 8 is shown.
    /// </summary>
    public void FixBuild(bool isGuoKu)
    {
        // BuildAutoFix calls this without looking at the state: a sound building is left alone.
        if (buildstateID >= 0)
        {
            return;
        }
        int Cost = FormulaData.FixBuildCost(int.Parse(buildClassID));
        if (isGuoKu)
        {
            int CityID = int.Parse(Mainload.SceneID.Split('|')[1]);
            Mainload.CityData_now[CityID][0][9] = (int.Parse(Mainload.CityData_now[CityID][0][9]) - Cost).ToString();
        }
        else
        {
            if (FormulaData.GetCoinsNum() >= Cost)
            {
                FormulaData.ChangeCoins(-Cost);
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
                return;
            }
        }
        // -1 is direction 0 damaged, so -1 becomes 0 and -4 becomes 3.
        // A repair keeps the direction, so it is taken whether or not that direction overlaps.
        buildstateID = -buildstateID - 1;
        ZhuanBuild(buildstateID);
        buildstateID_Last = buildstateID;
        SaveState();
    }

    /// <summary>
    /// The state column differs by class, as PerBuildShow writes it: 6 for M, 4 for Z, C and H, and
    /// 5 for S.
    /// </summary>
    void SaveState()
    {
        int Index = transform.GetSiblingIndex();
        if (BuildBigClass == "M")
        {
            Mainload.BuildInto_m[Index][6] = buildstateID_Last.ToString();
        }
        else if (BuildBigClass == "Z")
        {
            Mainload.BuildInto_z[Index][4] = buildstateID_Last.ToString();
        }
        else if (BuildBigClass == "S")
        {
            Mainload.BuildInto_s[Index][5] = buildstateID_Last.ToString();
        }
        else if (BuildBigClass == "C")
        {
            Mainload.BuildInto_c[Index][4] = buildstateID_Last.ToString();
        }
        else if (BuildBigClass == "H")
        {
            Mainload.BuildInto_h[Index][4] = buildstateID_Last.ToString();
        }
    }
}
