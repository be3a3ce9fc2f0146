/*
 * Builds, on each call, a fresh table of 96 rows of strings in a fixed order, using no input and
 * no other state. Every row holds eight strings: an id made of "TMB" plus the row's own index, a
 * numeric code, the constants "1", "0" and "1", a pair of integers joined by "|", a signed
 * integer, and a closing "0". Nothing is parsed here, so callers get plain text and must split the
 * pair on "|" and convert the numbers themselves. Rows are appended in id order, so each id's
 * numeric suffix equals its list index, from TMB0 at 0 to TMB95 at 95.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class InitBuildData : MonoBehaviour
{
	/// <summary>
	/// The method is static, so it runs without a component instance. It reads no fields, so it
	/// returns the same 96 rows every time, each time in a new outer list with new inner lists. One
	/// caller can therefore edit its copy without touching another caller's.
	/// </summary>
	public static List<List<string>> BuildDataFuDiInit()
	{
		// The list grows by Add with no preset capacity. The calls below fix the row count at 96,
		// so index 95 is the last valid row.
		List<List<string>> list = new List<List<string>>();
		// Row layout by position: 0 is the id, 1 the code, 2 to 4 the constants "1", "0" and "1",
		// 5 the "a|b" pair, 6 the signed value, and 7 the closing "0". In this first row the pair
		// "4|1" splits into 4 and 1, and index 6 is -2.
		list.Add(new List<string>
		{
			"TMB0",
			"15",
			"1",
			"0",
			"1",
			"4|1",
			"-2",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB1",
			"11",
			"1",
			"0",
			"1",
			"6|1",
			"-2",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB2",
			"13",
			"1",
			"0",
			"1",
			"2|1",
			"-2",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB3",
			"138",
			"1",
			"0",
			"1",
			"11|1",
			"-2",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB4",
			"138",
			"1",
			"0",
			"1",
			"0|2",
			"-1",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB5",
			"9",
			"1",
			"0",
			"1",
			"12|3",
			"-3",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB6",
			"14",
			"1",
			"0",
			"1",
			"8|1",
			"-2",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB7",
			"10",
			"1",
			"0",
			"1",
			"12|10",
			"-3",
			"0"
		});
		// The code field can be "0", as it is here, so a reader cannot treat zero as an empty or
		// missing code.
		list.Add(new List<string>
		{
			"TMB8",
			"0",
			"1",
			"0",
			"1",
			"1|8",
			"-1",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB9",
			"139",
			"1",
			"0",
			"1",
			"0|11",
			"-1",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB10",
			"16",
			"1",
			"0",
			"1",
			"5|14",
			"-4",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB11",
			"13",
			"1",
			"0",
			"1",
			"7|14",
			"-4",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB12",
			"11",
			"1",
			"0",
			"1",
			"9|14",
			"-4",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB13",
			"143",
			"1",
			"0",
			"1",
			"11|13",
			"-3",
			"0"
		});
		// The pair "13|8" appears again on TMB46, so pairs are not unique across rows and only the
		// id identifies a row.
		list.Add(new List<string>
		{
			"TMB14",
			"169",
			"1",
			"0",
			"1",
			"13|8",
			"-1",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB15",
			"139",
			"1",
			"0",
			"1",
			"0|5",
			"-1",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB16",
			"137",
			"1",
			"0",
			"1",
			"0|14",
			"-1",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB17",
			"13",
			"1",
			"0",
			"1",
			"3|14",
			"-4",
			"0"
		});
		// TMB18 is the last row with a negative value at index 6. Rows TMB0 through TMB18 all hold
		// values from -4 to -1 there, and every later row holds 0 to 3.
		list.Add(new List<string>
		{
			"TMB18",
			"19",
			"1",
			"0",
			"1",
			"12|5",
			"-3",
			"0"
		});
		// TMB19 through TMB28 share code "18" and index 6 value "0". Their pairs all start with
		// 13, and the second parts cover 10 to 14 and then 6 down to 2.
		list.Add(new List<string>
		{
			"TMB19",
			"18",
			"1",
			"0",
			"1",
			"13|10",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB20",
			"18",
			"1",
			"0",
			"1",
			"13|11",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB21",
			"18",
			"1",
			"0",
			"1",
			"13|12",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB22",
			"18",
			"1",
			"0",
			"1",
			"13|13",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB23",
			"18",
			"1",
			"0",
			"1",
			"13|14",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB24",
			"18",
			"1",
			"0",
			"1",
			"13|6",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB25",
			"18",
			"1",
			"0",
			"1",
			"13|5",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB26",
			"18",
			"1",
			"0",
			"1",
			"13|4",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB27",
			"18",
			"1",
			"0",
			"1",
			"13|3",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB28",
			"18",
			"1",
			"0",
			"1",
			"13|2",
			"0",
			"0"
		});
		// This pair's first component is "-1", so a parser of this field must accept a leading
		// minus sign before the "|". Index 6 is "2" here, which no other code "18" row uses. TMB30
		// to TMB35 follow with "1" and pairs "0|16" to "5|16".
		list.Add(new List<string>
		{
			"TMB29",
			"18",
			"1",
			"0",
			"1",
			"-1|15",
			"2",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB30",
			"18",
			"1",
			"0",
			"1",
			"0|16",
			"1",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB31",
			"18",
			"1",
			"0",
			"1",
			"1|16",
			"1",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB32",
			"18",
			"1",
			"0",
			"1",
			"2|16",
			"1",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB33",
			"18",
			"1",
			"0",
			"1",
			"3|16",
			"1",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB34",
			"18",
			"1",
			"0",
			"1",
			"4|16",
			"1",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB35",
			"18",
			"1",
			"0",
			"1",
			"5|16",
			"1",
			"0"
		});
		// TMB36 to TMB74 form the longest run with one code: 39 rows with code "83", all with
		// index 6 value "0".
		list.Add(new List<string>
		{
			"TMB36",
			"83",
			"1",
			"0",
			"1",
			"3|8",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB37",
			"83",
			"1",
			"0",
			"1",
			"4|8",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB38",
			"83",
			"1",
			"0",
			"1",
			"5|8",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB39",
			"83",
			"1",
			"0",
			"1",
			"6|8",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB40",
			"83",
			"1",
			"0",
			"1",
			"7|8",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB41",
			"83",
			"1",
			"0",
			"1",
			"8|8",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB42",
			"83",
			"1",
			"0",
			"1",
			"9|8",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB43",
			"83",
			"1",
			"0",
			"1",
			"10|8",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB44",
			"83",
			"1",
			"0",
			"1",
			"11|8",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB45",
			"83",
			"1",
			"0",
			"1",
			"12|8",
			"0",
			"0"
		});
		// This row has the same pair as TMB14 ("13|8") but a different code, 83 instead of 169.
		list.Add(new List<string>
		{
			"TMB46",
			"83",
			"1",
			"0",
			"1",
			"13|8",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB47",
			"83",
			"1",
			"0",
			"1",
			"14|8",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB48",
			"83",
			"1",
			"0",
			"1",
			"15|8",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB49",
			"83",
			"1",
			"0",
			"1",
			"16|8",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB50",
			"83",
			"1",
			"0",
			"1",
			"16|7",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB51",
			"83",
			"1",
			"0",
			"1",
			"17|7",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB52",
			"83",
			"1",
			"0",
			"1",
			"5|3",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB53",
			"83",
			"1",
			"0",
			"1",
			"5|4",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB54",
			"83",
			"1",
			"0",
			"1",
			"5|5",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB55",
			"83",
			"1",
			"0",
			"1",
			"5|6",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB56",
			"83",
			"1",
			"0",
			"1",
			"5|7",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB57",
			"83",
			"1",
			"0",
			"1",
			"6|3",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB58",
			"83",
			"1",
			"0",
			"1",
			"9|3",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB59",
			"83",
			"1",
			"0",
			"1",
			"8|3",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB60",
			"83",
			"1",
			"0",
			"1",
			"9|4",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB61",
			"83",
			"1",
			"0",
			"1",
			"9|5",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB62",
			"83",
			"1",
			"0",
			"1",
			"9|6",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB63",
			"83",
			"1",
			"0",
			"1",
			"9|7",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB64",
			"83",
			"1",
			"0",
			"1",
			"10|9",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB65",
			"83",
			"1",
			"0",
			"1",
			"10|10",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB66",
			"83",
			"1",
			"0",
			"1",
			"10|11",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB67",
			"83",
			"1",
			"0",
			"1",
			"10|12",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB68",
			"83",
			"1",
			"0",
			"1",
			"10|13",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB69",
			"83",
			"1",
			"0",
			"1",
			"5|9",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB70",
			"83",
			"1",
			"0",
			"1",
			"5|10",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB71",
			"83",
			"1",
			"0",
			"1",
			"5|11",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB72",
			"83",
			"1",
			"0",
			"1",
			"5|12",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB73",
			"83",
			"1",
			"0",
			"1",
			"5|13",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB74",
			"83",
			"1",
			"0",
			"1",
			"7|3",
			"0",
			"0"
		});
		// From here to the end the codes are 191, 192 and 197, apart from TMB93's 28. Index 6 now
		// varies from 0 to 3 row by row instead of staying fixed within a run.
		list.Add(new List<string>
		{
			"TMB75",
			"192",
			"1",
			"0",
			"1",
			"7|4",
			"2",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB76",
			"192",
			"1",
			"0",
			"1",
			"3|3",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB77",
			"192",
			"1",
			"0",
			"1",
			"3|5",
			"3",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB78",
			"192",
			"1",
			"0",
			"1",
			"3|9",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB79",
			"192",
			"1",
			"0",
			"1",
			"3|11",
			"2",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB80",
			"192",
			"1",
			"0",
			"1",
			"6|9",
			"2",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB81",
			"192",
			"1",
			"0",
			"1",
			"8|9",
			"3",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB82",
			"192",
			"1",
			"0",
			"1",
			"8|11",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB83",
			"192",
			"1",
			"0",
			"1",
			"6|11",
			"1",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB84",
			"197",
			"1",
			"0",
			"1",
			"7|6",
			"2",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB85",
			"191",
			"1",
			"0",
			"1",
			"6|13",
			"3",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB86",
			"191",
			"1",
			"0",
			"1",
			"6|4",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB87",
			"191",
			"1",
			"0",
			"1",
			"6|6",
			"2",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB88",
			"191",
			"1",
			"0",
			"1",
			"3|7",
			"3",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB89",
			"191",
			"1",
			"0",
			"1",
			"2|5",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB90",
			"191",
			"1",
			"0",
			"1",
			"2|3",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB91",
			"191",
			"1",
			"0",
			"1",
			"2|10",
			"2",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB92",
			"191",
			"1",
			"0",
			"1",
			"2|12",
			"2",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB93",
			"28",
			"1",
			"0",
			"1",
			"12|7",
			"2",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB94",
			"192",
			"1",
			"0",
			"1",
			"10|6",
			"0",
			"0"
		});
		list.Add(new List<string>
		{
			"TMB95",
			"192",
			"1",
			"0",
			"1",
			"10|4",
			"1",
			"0"
		});
		// The caller holds the only reference to the returned list. Nothing is cached, so every
		// call builds all 96 rows again.
		return list;
	}
}
