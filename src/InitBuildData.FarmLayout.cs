/*
 * Builds a fixed table of 69 rows, with ids TZB0 through TZB68, and returns it from a static
 * method on a partial MonoBehaviour class. Each row is a list of twelve string literals. The
 * method reads no fields or other state, so it can be called at any time and in any order. Nothing
 * here parses or checks the values, so any numeric or pipe-separated field has to be parsed by
 * whatever reads the table.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class InitBuildData : MonoBehaviour
{
    /// <summary>
    /// Returns a new outer list on every call. A caller that adds, removes or edits rows changes
    /// only its own copy, and the next call gets all 69 rows again. Rows are added in the order of
    /// the number after "TZB" in the first field, so row i has id "TZB" + i; for example, index 37
    /// holds "TZB37".
    /// </summary>
    public static List<List<string>> BuildDataNongZ()
    {
        // Each inner list holds an id, a numeric code, a constant "1", a pair written "a|b", a
        // value from 0 to 3, a value of 1, 2, 4 or 6, "1|1", "0", "1|1", a flag of 0 or 1, and two
        // trailing "0" entries.
        List<List<string>> buildList = new List<List<string>>();
        // The first three rows use codes 39, 40 and 41, and their sixth field is 4, 4 and 6. Most
        // later rows have 1 in that field.
        buildList.Add(new List<string> { "TZB0", "39", "1", "6|2", "1", "4", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB1", "40", "1", "4|2", "1", "4", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB2", "41", "1", "2|4", "0", "6", "1|1", "0", "1|1", "0", "0", "0" });
        // Code 103 repeats over many rows that differ only in the pair and the fifth field. The
        // code alone does not identify a row; only the id in the first field is distinct for every
        // row.
        buildList.Add(new List<string> { "TZB3", "103", "1", "2|2", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB4", "103", "1", "2|2", "1", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB5", "103", "1", "3|2", "1", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB6", "103", "1", "4|2", "1", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB7", "103", "1", "5|2", "1", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB8", "103", "1", "6|2", "1", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB9", "103", "1", "7|2", "1", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB10", "103", "1", "8|2", "1", "1", "1|1", "0", "1|1", "0", "0", "0" });
        // Pairs are not unique. "8|2" appears in TZB10 and TZB12, which have fifth fields 1 and 2,
        // and again in TZB63 with code 37. A lookup by pair can therefore match several rows.
        buildList.Add(new List<string> { "TZB11", "103", "1", "8|3", "2", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB12", "103", "1", "8|2", "2", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB13", "103", "1", "2|3", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB14", "103", "1", "2|4", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });

        // TZB15 and TZB16 share code 103 and the pair "2|6", and differ only in the fifth field: 0
        // in TZB15 and 3 in TZB16.
        buildList.Add(new List<string> { "TZB15", "103", "1", "2|6", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB16", "103", "1", "2|6", "3", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB17", "103", "1", "8|4", "2", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB18", "103", "1", "7|6", "3", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB19", "103", "1", "6|6", "3", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB20", "103", "1", "8|6", "3", "1", "1|1", "0", "1|1", "0", "0", "0" });
        // Code 108 appears only in this row, and its pair "9|5" is also used by the code-82 row
        // TZB32.
        buildList.Add(new List<string> { "TZB21", "108", "1", "9|5", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB22", "103", "1", "3|6", "3", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB23", "103", "1", "4|6", "3", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB24", "103", "1", "5|6", "3", "1", "1|1", "0", "1|1", "0", "0", "0" });

        // The code-82 rows with second part 5 have first parts 4 through 15. They are spread over
        // TZB25 to TZB36 and TZB48 to TZB49, with code-103 rows TZB28 and TZB29 added in between.
        buildList.Add(new List<string> { "TZB25", "82", "1", "4|5", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB26", "82", "1", "5|5", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB27", "82", "1", "6|5", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB28", "103", "1", "2|5", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB29", "103", "1", "8|6", "2", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB30", "82", "1", "7|5", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB31", "82", "1", "8|5", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB32", "82", "1", "9|5", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB33", "82", "1", "10|5", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB34", "82", "1", "11|5", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB35", "82", "1", "12|5", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB36", "82", "1", "13|5", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        // Rows with codes 49 and 133 (TZB37 to TZB42) and with codes 43 and 44 (TZB59 and TZB60)
        // are the only rows with "1" in the tenth field. Every other row has "0" there.
        buildList.Add(new List<string> { "TZB37", "49", "1", "9|3", "0", "4", "1|1", "0", "1|1", "1", "0", "0" });
        buildList.Add(new List<string> { "TZB38", "49", "1", "9|1", "0", "4", "1|1", "0", "1|1", "1", "0", "0" });
        buildList.Add(new List<string> { "TZB39", "49", "1", "11|1", "0", "4", "1|1", "0", "1|1", "1", "0", "0" });
        buildList.Add(new List<string> { "TZB40", "49", "1", "11|3", "0", "4", "1|1", "0", "1|1", "1", "0", "0" });
        buildList.Add(new List<string> { "TZB41", "133", "1", "9|6", "0", "4", "1|1", "0", "1|1", "1", "0", "0" });
        buildList.Add(new List<string> { "TZB42", "133", "1", "11|6", "0", "4", "1|1", "0", "1|1", "1", "0", "0" });
        // Code 37 appears only in TZB43 and TZB63, and both have 2 in the fifth field.
        buildList.Add(new List<string> { "TZB43", "37", "1", "2|6", "2", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB44", "77", "1", "5|4", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB45", "77", "1", "6|4", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB46", "77", "1", "8|4", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB47", "77", "1", "8|3", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB48", "82", "1", "14|5", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB49", "82", "1", "15|5", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        // TZB50 through TZB58 keep first part 13 and cover second parts 0 to 9, all except 5. The
        // pair "13|5" is already used by TZB36, which has the same code 82.
        buildList.Add(new List<string> { "TZB50", "82", "1", "13|6", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB51", "82", "1", "13|7", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB52", "82", "1", "13|8", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB53", "82", "1", "13|4", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB54", "82", "1", "13|3", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB55", "82", "1", "13|2", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB56", "82", "1", "13|1", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB57", "82", "1", "13|0", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB58", "82", "1", "13|9", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        // TZB59 and TZB60 are the only rows with 2 in the sixth field, and both have 3 in the
        // fifth field.
        buildList.Add(new List<string> { "TZB59", "43", "1", "7|7", "3", "2", "1|1", "0", "1|1", "1", "0", "0" });
        buildList.Add(new List<string> { "TZB60", "44", "1", "5|7", "3", "2", "1|1", "0", "1|1", "1", "0", "0" });
        buildList.Add(new List<string> { "TZB61", "82", "1", "4|4", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB62", "82", "1", "7|4", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB63", "37", "1", "8|2", "2", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB64", "82", "1", "7|6", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB65", "82", "1", "4|6", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB66", "77", "1", "5|6", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB67", "77", "1", "6|6", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        buildList.Add(new List<string> { "TZB68", "77", "1", "8|6", "0", "1", "1|1", "0", "1|1", "0", "0", "0" });
        // The list is returned as built, with no sorting or removal of repeats, so callers see the
        // rows in the order they were added.
        return buildList;
    }
}
