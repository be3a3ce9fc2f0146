using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The estate layouts a clan's estate is drawn from: ShiJia_Now field 10 holds an index into this
/// table (FormuAct.NewShijia_InOldShijia, FormulaData.NewShijiaData). Each entry is one estate's
/// building rows in the form InitBuildData.BuildDataFuDiInit gives.
/// </summary>
public class InitFudiBuild : MonoBehaviour
{
    public static List<List<List<string>>> AllFudidata = new List<List<List<string>>>
    {
        InitBuildData.BuildDataFuDiInit()
    };
}
