using System.Collections.Generic;

/// <summary>
/// Random names, drawn through TrueRandom from small lists of syllables: surnames, given names by
/// sex ("0" a woman, "1" a man), and names for estates, farms and camps. Language 0 writes the
/// surname first with the syllables joined ("LinWenHao"); every other language writes the given
/// name first and the surname last, after a space ("Wenhao Lin"), as FormuAct's surname checks
/// read a name.
/// </summary>
public class RandName
{
	private static List<string> Xing = new List<string>
	{
		"Ao", "Bai", "Cen", "Dou", "Fan", "Gao", "Hua", "Jiang", "Kong", "Lin",
		"Mei", "Nie", "Ou", "Pan", "Qin", "Rong", "Shi", "Tang", "Wen", "Xia",
		"Yue", "Zhao"
	};

	private static List<string> Ming_Nan = new List<string>
	{
		"Bo", "Cheng", "Feng", "Hao", "Jun", "Kang", "Lei", "Ming", "Rui", "Tao",
		"Wei", "Xun", "Yi", "Zhen"
	};

	private static List<string> Ming_Nv = new List<string>
	{
		"Fang", "Hui", "Jing", "Lan", "Ling", "Mei", "Qing", "Rou", "Su", "Wan",
		"Xiu", "Yan", "Yun", "Zhu"
	};

	private static List<string> DiMing = new List<string>
	{
		"An", "Bei", "Dong", "He", "Lin", "Nan", "Ping", "Qing", "Shan", "Shi",
		"Song", "Tai", "Xi", "Yun"
	};

	/// <summary>
	/// A clan surname.
	/// </summary>
	public static string GetXingShiOnly()
	{
		return Xing[TrueRandom.GetRanom(Xing.Count)];
	}

	/// <summary>
	/// A full name with a random surname.
	/// </summary>
	public static string GetXing_Name(string SexID)
	{
		return NameJoin(GetXingShiOnly(), Ming(SexID) + Ming(SexID));
	}

	/// <summary>
	/// A full name under a clan's surname: ShijiaIndex -1 the player's clan (FamilyData[1]), -2 the
	/// royal clan (ShiJia_king[0]), 0 and up that entry of ShiJia_Now. With DaiNum at 0 or above,
	/// the player's generation name for that generation (ZiBei_Now entry "text|generation|place")
	/// takes the first place of the given name when its place is "0", else the second.
	/// </summary>
	public static string GetMemberNameShijia(string SexID, int ShijiaIndex, int DaiNum)
	{
		string xing;
		if (ShijiaIndex == -1)
		{
			xing = Mainload.FamilyData[1];
		}
		else if (ShijiaIndex == -2)
		{
			xing = Mainload.ShiJia_king[0];
		}
		else
		{
			xing = Mainload.ShiJia_Now[ShijiaIndex][1];
		}
		string first = Ming(SexID);
		string second = Ming(SexID);
		if (DaiNum >= 0)
		{
			for (int i = 0; i < Mainload.ZiBei_Now.Count; i++)
			{
				string[] ZiBei = Mainload.ZiBei_Now[i].Split('|');
				if (ZiBei[1] == DaiNum.ToString())
				{
					if (ZiBei[2] == "0")
					{
						first = ZiBei[0];
					}
					else
					{
						second = ZiBei[0];
					}
					break;
				}
			}
		}
		return NameJoin(xing, first + second);
	}

	/// <summary>
	/// An estate name.
	/// </summary>
	public static string GetFudiName()
	{
		return PlaceName() + " Estate";
	}

	/// <summary>
	/// A farm name.
	/// </summary>
	public static string GetNongZName()
	{
		return PlaceName() + " Farm";
	}

	/// <summary>
	/// A camp name.
	/// </summary>
	public static string GetJunYingName()
	{
		return PlaceName() + " Camp";
	}

	private static string Ming(string SexID)
	{
		List<string> list = SexID == "0" ? Ming_Nv : Ming_Nan;
		return list[TrueRandom.GetRanom(list.Count)];
	}

	/// <summary>
	/// Outside language 0 the second syllable of the given name is written small ("Wenhao").
	/// </summary>
	private static string NameJoin(string xing, string ming)
	{
		if (Mainload.SetData[4] == 0)
		{
			return xing + ming;
		}
		return ming.Substring(0, 1) + ming.Substring(1).ToLower() + " " + xing;
	}

	private static string PlaceName()
	{
		return DiMing[TrueRandom.GetRanom(DiMing.Count)] + DiMing[TrueRandom.GetRanom(DiMing.Count)].ToLower();
	}
}
