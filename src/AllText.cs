using System.Collections.Generic;

/// <summary>
/// The text tables. Each table is a list of rows, each row one string per language, read as
/// AllText.Table[row][Mainload.SetData[4]] (Text_AllShenFen has one more level: [class][level]).
/// The wording is not known here: each string names its table and row ("Text_UIA 12", with " L1"
/// and so on for the other languages) and carries the marks that the code replaces in that row
/// (@, $, ^, ~, ...). A row that the code splits holds as many parts as the code reads, each part
/// named after the row and its place (".0", ".1", ...).
/// </summary>
public class AllText
{
	/// <summary>
	/// The languages the settings panel offers; SetData[4] runs from 0 to 4.
	/// </summary>
	private const int LanguageNum = 5;

	public static List<List<string>> Text_UIA = Table("Text_UIA", 1841, "",
		At("@", 28, 49, 51, 57, 58, 59, 60, 62, 63, 64, 65, 66, 67, 68, 69, 77, 78, 79, 85, 92, 95, 96, 97,
			99, 100, 101, 102, 103, 104, 105, 106, 107, 108, 113, 114, 115, 116, 117, 138, 139, 143, 144, 145,
			146, 153, 154, 155, 156, 161, 162, 163, 165, 167, 173, 174, 177, 179, 186, 187, 195, 196, 199, 206,
			207, 208, 213, 214, 215, 216, 223, 224, 225, 230, 231, 233, 237, 242, 248, 249, 255, 257, 258, 268,
			269, 270, 271, 272, 282, 284, 286, 287, 289, 291, 302, 365, 368, 378, 383, 386, 387, 425, 426, 430,
			446, 448, 451, 458, 464, 466, 467, 469, 480, 481, 488, 489, 490, 491, 492, 493, 509, 513, 520, 530,
			531, 548, 556, 557, 559, 560, 561, 568, 573, 574, 614, 615, 652, 669, 670, 677, 691, 704, 743, 744,
			746, 753, 769, 770, 773, 777, 778, 792, 795, 806, 831, 861, 874, 878, 879, 880, 881, 883, 892, 893,
			899, 918, 946, 953, 974, 989, 990, 991, 998, 1021, 1022, 1023, 1049, 1050, 1061, 1063, 1064, 1065,
			1068, 1069, 1070, 1071, 1072, 1073, 1074, 1075, 1076, 1079, 1145, 1146, 1147, 1148, 1149, 1153,
			1154, 1155, 1156, 1160, 1161, 1169, 1170, 1172, 1187, 1190, 1193, 1200, 1203, 1204, 1205, 1217,
			1234, 1238, 1239, 1240, 1241, 1255, 1262, 1276, 1278, 1280, 1293, 1306, 1308, 1344, 1365, 1377,
			1384, 1401, 1415, 1421, 1441, 1445, 1449, 1493, 1516, 1517, 1542, 1543, 1550, 1551, 1553, 1559,
			1560, 1573, 1580, 1584, 1589, 1590, 1620, 1621, 1623, 1627, 1636, 1637, 1656, 1660, 1669, 1690,
			1696, 1697, 1698, 1706, 1707, 1717, 1718, 1719, 1720, 1736, 1749, 1756, 1763, 1764, 1765, 1766,
			1783, 1811, 1812, 1813, 1816),
		At("@ $", 29, 118, 119, 132, 141, 142, 148, 149, 164, 166, 171, 175, 193, 194, 232, 262, 336, 349,
			364, 369, 414, 470, 474, 562, 570, 642, 646, 686, 687, 692, 693, 694, 729, 783, 794, 803, 810, 855,
			856, 894, 935, 936, 950, 960, 967, 968, 969, 1066, 1067, 1080, 1089, 1104, 1105, 1162, 1171, 1202,
			1212, 1215, 1216, 1218, 1231, 1247, 1307, 1309, 1311, 1312, 1335, 1376, 1380, 1381, 1383, 1420,
			1455, 1459, 1482, 1483, 1541, 1583, 1613, 1639, 1689, 1712, 1755, 1758),
		At("@ $ ^", 308, 309, 325, 402, 431, 432, 563, 685, 919, 1191, 1197, 1213, 1416, 1676, 1742, 1743,
			1744),
		At("@ $ ~", 217, 781, 808, 863, 1298, 1513),
		At("@ $ ^ ~", 188, 189, 689, 690, 1271),
		At("$", 128, 222, 427, 782, 1103, 1253, 1254, 1797),
		At("$ ^", 558, 1745),
		At("$ ~", 281, 780, 807, 1796),
		At("$ ^ ~", 283),
		At("^", 1192),
		At("@ $ * …", 379),
		At("@ $ ^ ~ *", 1225),
		At("@ $ ^ ~ * #", 1784),
		At("@ $ ^ ~ * # %", 578, 579),
		At("@ $ ~ ?", 1207),
		At(Parts(0, 1, ""), 1176),
		At(Parts(0, 3, ""), 1352));

	public static List<List<string>> Text_TipShow = Table("Text_TipShow", 404, "",
		At("@", 13, 17, 18, 19, 25, 28, 29, 46, 48, 55, 56, 65, 80, 81, 102, 110, 115, 117, 118, 122, 123,
			124, 146, 157, 159, 182, 186, 188, 191, 208, 209, 210, 214, 219, 225, 230, 246, 249, 250, 255, 256,
			257, 265, 266, 267, 341, 342, 357, 368, 369, 392),
		At("@ $", 23, 51, 62, 73, 76, 77, 78, 79, 103, 112, 113, 119, 144, 155, 181, 189, 205, 211, 216, 217,
			221, 228, 235, 275, 356, 367, 383, 391),
		At("@ $ ^", 215, 229),
		At("@ $ ~", 206));

	public static List<List<string>> Text_JiaoHuJinDu = Table("Text_JiaoHuJinDu", 620, "",
		At("@", 15, 16, 17, 18, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38,
			41, 43, 45, 54, 55, 56, 57, 58, 59, 76, 77, 78, 79, 80, 81, 82, 83, 84, 85, 86, 91, 92, 93, 94, 95,
			96, 97, 98, 99, 100, 101, 102, 103, 104, 105, 106, 113, 116, 121, 125, 133, 134, 135, 138, 139, 140,
			142, 147, 154, 157, 158, 159, 172, 173, 174, 179, 192, 193, 199, 200, 201, 227, 230, 231, 235, 236,
			240, 241, 246, 252, 253, 261, 262, 263, 269, 272, 275, 277, 288, 292, 293, 294, 307, 308, 312, 315,
			318, 324, 325, 327, 328, 330, 333, 334, 335, 336, 341, 343, 346, 348, 353, 354, 357, 364, 365, 368,
			384, 385, 386, 387, 390, 391, 392, 395, 396, 397, 400, 401, 402, 404, 405, 406, 409, 410, 411, 412,
			413, 414, 415, 416, 418, 419, 420, 421, 423, 424, 425, 426, 428, 429, 430, 431, 433, 434, 435, 438,
			439, 444, 447, 448, 449, 457, 458, 459, 460, 461, 466, 467, 468, 469, 475, 480, 484, 489, 491, 497,
			498, 503, 507, 508, 512, 514, 515, 516, 520, 529, 531, 537, 538, 539, 540, 542, 547, 548, 549, 554,
			555, 556, 557, 566, 567, 568, 569, 571, 572, 573, 574, 575, 576, 577, 578, 587, 588, 592, 604, 605,
			612, 615, 616, 617, 618, 619),
		At("@ $", 40, 49, 52, 110, 229, 234, 238, 245, 250, 251, 311, 332, 338, 340, 345, 367, 377, 389, 490,
			525, 609, 613),
		At("@ $ ^", 19),
		At("@ $ ~", 128, 369, 370, 371, 372, 373, 374, 375, 376, 399, 443),
		At("@ $ ^ ~", 382, 408),
		At("$", 46, 48, 254, 450),
		At("^", 381),
		At("^ ~", 379, 380),
		At("^ ~ |", 378));

	public static List<List<string>> PreGameGuideText = Table("PreGameGuideText", 49, "",
		At("@", 3, 9, 12, 15, 22, 25, 27, 29, 32, 34),
		At("@ $ ^", 10));

	// Tables read by an id from the game's data hold a row for every id that data names, with room to
	// spare. Some counts are read by the code and must match the data: AllBookClass (the 12 shelf
	// fields of a library), AllCitySawSet (CitySawSetData), ZhengLing_City (the slots of each
	// ZhengLing_City_now row), Text_City (12 cities, each "city~county|county|county|county", so
	// CityData_now[city] holds the city and 4 counties), AllMemberZhize (10, ZupuPanelL0 to L9).
	public static List<List<string>> AllBookClass = Table("AllBookClass", 12, "");
	public static List<List<string>> AllCitySawSet = Table("AllCitySawSet", 7, "");
	public static List<List<string>> AllGuanEvent = Table("AllGuanEvent", 8, "@ $");
	public static List<List<string>> AllMemberZhize = Table("AllMemberZhize", 10, Parts(0, 1, ""));
	public static List<List<string>> AllXuePaiText = Table("AllXuePaiText", 6, "");
	public static List<List<string>> AllZhengLing = Table("AllZhengLing", 5, "");
	public static List<List<string>> CiTiaoInfo = Table("CiTiaoInfo", 10, Parts(0, 1, ""));
	public static List<List<string>> CostName_King = Table("CostName_King", 9, "");
	public static List<List<string>> GuanInfo = Table("GuanInfo", 17, "");
	public static List<List<string>> LoadTip = Table("LoadTip", 10, "");
	public static List<List<string>> NeiGameGuideText = Table("NeiGameGuideText", 4, Parts(0, 1, ""),
		At("_ @|_ 1 2 3 4|_ 5 6", 0),
		At(Parts(0, 3, ""), 1));
	public static List<List<string>> SheZheng_king = Table("SheZheng_king", 7, "");
	public static List<List<string>> SheZheng_king_Info = Table("SheZheng_king_Info", 7, "");
	public static List<List<string>> ShijiaZui_KingSouCha = Table("ShijiaZui_KingSouCha", 6, "");
	public static List<List<string>> Text_AllBuff = Table("Text_AllBuff", 100, "");
	public static List<List<string>> Text_AllBuild = Table("Text_AllBuild", 250, Parts(0, 1, ""));
	public static List<List<string>> Text_AllChengHao = Table("Text_AllChengHao", 5, "");
	public static List<List<string>> Text_AllClassXueYuan = Table("Text_AllClassXueYuan", 4, "");
	public static List<List<string>> Text_AllEventPanJun = Table("Text_AllEventPanJun", 19, "");
	public static List<List<string>> Text_AllEvent_MinJu = Table("Text_AllEvent_MinJu", 20, "");
	public static List<List<string>> Text_AllFengdi = Table("Text_AllFengdi", 16, "");
	public static List<List<string>> Text_AllHunYinState = Table("Text_AllHunYinState", 5, "");
	public static List<List<string>> Text_AllJiHui = Table("Text_AllJiHui", 30, "");
	public static List<List<string>> Text_AllJiHuiBuildClass = Table("Text_AllJiHuiBuildClass", 20, "");
	public static List<List<string>> Text_AllJueWei = Table("Text_AllJueWei", 10, "@");
	public static List<List<string>> Text_AllKuang = Table("Text_AllKuang", 10, "");
	public static List<List<string>> Text_AllLike = Table("Text_AllLike", 30, "");
	public static List<List<string>> Text_AllMemberEvent = Table("Text_AllMemberEvent", 100, "_.0 @ $ ~|_.1|_.2 @ $ ^ ~ ￥");
	public static List<List<string>> Text_AllMemberSkill = Table("Text_AllMemberSkill", 20, "");
	public static List<List<string>> Text_AllMemberState = Table("Text_AllMemberState", 30, "");
	public static List<List<string>> Text_AllProp = Table("Text_AllProp", 300, "");
	public static List<List<string>> Text_AllPropClass = Table("Text_AllPropClass", 20, "");
	public static List<List<string>> Text_AllSchool = Table("Text_AllSchool", 12, "");
	public static List<List<string>> Text_AllShijiaEvent_Auto = Table("Text_AllShijiaEvent_Auto", 250, ShijiaEvent("BC", ""),
		At(ShijiaEvent("ABC", ""), 7, 32, 33, 40, 63, 104, 112, 114, 115, 134, 139, 144, 180, 187),
		At(ShijiaEvent("C", ""), 9, 30, 56, 57, 58, 68, 69, 74, 80, 83, 84, 98, 99, 101, 105, 110, 111, 116, 118, 125, 126, 129, 130,
			131, 135, 136, 137, 138, 140, 142, 145, 146, 147, 148, 149, 150, 151, 152, 153, 154, 155, 156, 157,
			158, 159, 160, 168, 169, 170, 174, 175, 176, 177, 178, 179, 181, 182, 185, 186, 188, 189, 191),
		At(ShijiaEvent("BC", "C"), 47, 48, 49, 50, 51, 75, 86, 87),
		At(ShijiaEvent("BC", "BC"), 60),
		At(ShijiaEvent("ABC", "C"), 76, 78),
		At(ShijiaEvent("B", ""), 183, 184),
		At(ShijiaEvent("", ""), 192, 193, 194, 195, 196, 197, 198, 199, 200, 201, 202, 203, 204, 205, 206, 207, 208, 209, 210, 211,
			212, 213, 214, 215, 216, 217, 218, 219, 220, 221, 222, 223, 224, 225, 226, 227, 228, 229, 230, 231,
			232, 233, 234, 235, 236, 237, 238, 239, 240, 241, 242, 243, 244, 245, 246, 247, 248, 249));
	public static List<List<string>> Text_AllShijiaEvent_City = Table("Text_AllShijiaEvent_City", 12, "_.0 ~|_.1|_.2");
	public static List<List<string>> Text_AllTaskOrder = Table("Text_AllTaskOrder", 100, "_.0 ^|_.1");
	public static List<List<string>> Text_AllTianFu = Table("Text_AllTianFu", 10, "");
	public static List<List<string>> Text_AllTitleKingQu = Table("Text_AllTitleKingQu", 6, "");
	public static List<List<string>> Text_AllWork = Table("Text_AllWork", 20, "");
	public static List<List<string>> Text_AllXiQu = Table("Text_AllXiQu", 30, Parts(0, 1, ""));
	public static List<List<string>> Text_AllXingFa = Table("Text_AllXingFa", 20, "_.0|_.1 @ $ ^ ~");
	public static List<List<string>> Text_AllZeFa = Table("Text_AllZeFa", 10, "_.0|_.1 @ $ ^ ~");
	public static List<List<string>> Text_All_GongMing = Table("Text_All_GongMing", 10, "");
	public static List<List<string>> Text_All_KeJu = Table("Text_All_KeJu", 8, Parts(0, 1, ""));
	public static List<List<string>> Text_AnimalForShouLie = Table("Text_AnimalForShouLie", 20, "");
	public static List<List<string>> Text_BuildGroup = Table("Text_BuildGroup", 12, "");
	public static List<List<string>> Text_City = Table("Text_City", 12, "_~" + Parts(0, 3, ""));
	public static List<List<string>> Text_DiXing = Table("Text_DiXing", 6, "");
	public static List<List<string>> Text_FanWang = Table("Text_FanWang", 15, "");
	public static List<List<string>> Text_FengdiLaw = Table("Text_FengdiLaw", 20, Parts(0, 1, ""));
	public static List<List<string>> Text_Guide = Table("Text_Guide", 30, "@ $ ^");
	public static List<List<string>> Text_MainUITip = Table("Text_MainUITip", 30, "",
		At("@", 0, 1, 2, 3, 4, 5, 8, 9));
	public static List<List<string>> Text_MemberDataInfo = Table("Text_MemberDataInfo", 20, "");
	public static List<List<string>> Text_Months = Table("Text_Months", 13, "");
	public static List<List<string>> Text_PanJun = Table("Text_PanJun", 30, "");
	public static List<List<string>> Text_PinXing = Table("Text_PinXing", 10, "");
	public static List<List<string>> Text_ShiJiaTese = Table("Text_ShiJiaTese", 6, "");
	public static List<List<string>> Text_ShuXingCiTiao_Member = Table("Text_ShuXingCiTiao_Member", 15, "",
		At(Parts(0, 3, ""), 0, 1, 2, 3, 4, 5, 6, 7),
		At(Parts(0, 1, ""), 8));
	public static List<List<string>> Text_Tax = Table("Text_Tax", 3, "");
	public static List<List<string>> Text_TaxFanWang = Table("Text_TaxFanWang", 10, "_.0 @|_.1");
	public static List<List<string>> Text_WuChan = Table("Text_WuChan", 10, "");
	public static List<List<string>> ZhengLingInfo_City = Table("ZhengLingInfo_City", 6, "");
	public static List<List<string>> ZhengLing_City = Table("ZhengLing_City", 6, "");

	public static List<List<List<string>>> Text_AllShenFen = ShenFen();

	/// <summary>
	/// Rows that take a spec of their own instead of their table's.
	/// </summary>
	private class Marked
	{
		public string Spec;
		public int[] Rows;
	}

	private static Marked At(string spec, params int[] rows)
	{
		return new Marked { Spec = spec, Rows = rows };
	}

	/// <summary>
	/// Builds rowNum rows of one string per language. A spec holding "_" is the whole row with "_"
	/// standing for the row's name; any other spec follows the name. For example row 29 of
	/// "Text_UIA" with "@ $" reads "Text_UIA 29 @ $" in language 0 and "Text_UIA 29 L1 @ $" in
	/// language 1; with Parts(0, 1, "") it reads "Text_UIA 29.0|Text_UIA 29.1".
	/// </summary>
	private static List<List<string>> Table(string name, int rowNum, string spec, params Marked[] marked)
	{
		List<string> specs = new List<string>();
		for (int i = 0; i < rowNum; i++)
		{
			specs.Add(spec);
		}
		for (int i = 0; i < marked.Length; i++)
		{
			for (int j = 0; j < marked[i].Rows.Length; j++)
			{
				specs[marked[i].Rows[j]] = marked[i].Spec;
			}
		}
		List<List<string>> table = new List<List<string>>();
		for (int i = 0; i < rowNum; i++)
		{
			List<string> row = new List<string>();
			for (int lang = 0; lang < LanguageNum; lang++)
			{
				string rowName = name + " " + i + (lang > 0 ? " L" + lang : "");
				row.Add(specs[i].Contains("_") ? specs[i].Replace("_", rowName) : (rowName + " " + specs[i]).TrimEnd());
			}
			table.Add(row);
		}
		return table;
	}

	/// <summary>
	/// A clan event's row (Text_AllShijiaEvent_Auto): its texts, then the choices A~B~C of state 0
	/// (part 4) and of state 1 (part 5). A choice that Event_20_PanelA has no branch for is "null"
	/// (the panel hides it); choices0 and choices1 name those with a branch.
	/// </summary>
	private static string ShijiaEvent(string choices0, string choices1)
	{
		return Parts(0, 1, "@ $ ^") + "|" + Parts(2, 3, "@ $ ^ ~") + "|" + Choices(4, choices0) + "|" + Choices(5, choices1);
	}

	private static string Choices(int part, string choices)
	{
		List<string> list = new List<string>();
		for (int i = 0; i < 3; i++)
		{
			list.Add(choices.Contains("ABC"[i]) ? "_." + part + "." + i : "null");
		}
		return string.Join("~", list.ToArray());
	}

	/// <summary>
	/// Parts "from" to "to" of a row that the code splits on '|', each named "_.n" and followed by
	/// marks. Parts(0, 1, "@") is "_.0 @|_.1 @".
	/// </summary>
	private static string Parts(int from, int to, string marks)
	{
		List<string> parts = new List<string>();
		for (int i = from; i <= to; i++)
		{
			parts.Add(("_." + i + " " + marks).TrimEnd());
		}
		return string.Join("|", parts.ToArray());
	}

	/// <summary>
	/// Classes 0 to 6, each of levels 0 to 9, each level a row of 16 '|' parts (ranks). In class 5
	/// the ranks that the code fills with their city or county carry "@": all of levels 0 to 2 but
	/// the ranks written to the member's story as they are (level 0 from part 3, level 1 from part
	/// 2, level 2 from part 4), and part 1 of level 3.
	/// </summary>
	private static List<List<List<string>>> ShenFen()
	{
		List<List<List<string>>> table = new List<List<List<string>>>();
		for (int i = 0; i < 7; i++)
		{
			if (i == 5)
			{
				table.Add(Table("Text_AllShenFen 5", 10, Parts(0, 15, ""),
					At(Parts(0, 2, "@") + "|" + Parts(3, 15, ""), 0),
					At(Parts(0, 1, "@") + "|" + Parts(2, 15, ""), 1),
					At(Parts(0, 3, "@") + "|" + Parts(4, 15, ""), 2),
					At(Parts(0, 0, "") + "|" + Parts(1, 1, "@") + "|" + Parts(2, 15, ""), 3)));
			}
			else
			{
				table.Add(Table("Text_AllShenFen " + i, 10, Parts(0, 15, "")));
			}
		}
		return table;
	}
}
