/*
 * Static helpers that score a pairing from two sets of attribute strings, roll small random values
 * for morale, passer-by ids and troop-based gains, keep rolling monthly income slots, turn
 * attribute values into a list of localized trait texts, and queue office-appointment events. They
 * share no fields of their own; all state is read from or written to the static Mainload tables
 * and the AllText text tables. The appointment methods read each member's '@'-separated code from
 * column 12 of Mainload.Member_now, sort members into buckets by that code, and append a packed
 * "20" event to Mainload.Event_now when a matching seat is open.
 */
using UnityEngine;


using System.Collections.Generic;



using UnityEngine.SceneManagement;

using System.Linq;

using Steamworks;


public partial class FormulaData : MonoBehaviour {

	/// <summary>
	/// Returns "first|second", with the first number clamped to 20..100 and the second to
	/// -100..100. Each attribute string goes through float.Parse, so any non-numeric value throws.
	/// Worked example: the qiu sum is 200 and the qu sum is 400, so ShuXingQu is -200. Coins_Caili
	/// is 50000, ActID is 3, and no PinXing code matches. The first number is floor(100-50+5)-50 =
	/// 5, which clamps to 20. The second is floor(100-100)-30 = -30.
	/// </summary>
	public static string MemberQu_Relaxinit(bool isTongXing, string Wen_qiu, string Wu_qiu, string Shang_qiu,string Yi_qiu,string Meili_qiu,string PinXing_qiu,string Wen_qu, string Wu_qu, string Shang_qu, string Yi_qu,string Meili_qu,string PinXing_qu,int Coins_Caili,int ActID){

		// ActID 1 adds +30/+10 and ActID 2 adds +50/+20. ActID 3 subtracts 50/30. Any other id
		// leaves both bonuses at zero.
		float ZhuShuai_BnJia=0;

		float ZhuShuai_ShanBian=0;

		if(ActID==1){

			ZhuShuai_BnJia=30;

			ZhuShuai_ShanBian=10;

		}else if(ActID==2){

			ZhuShuai_BnJia=50;

			ZhuShuai_ShanBian=20;

		}else if(ActID==3){

			ZhuShuai_BnJia=-50;

			ZhuShuai_ShanBian=-30;

		}

		// A PinXing code in this list lowers both results by a random amount. Matching is by exact
		// string, so "01" does not match "1".
		List<string> TengJia_PinXing = new List<string>();
		TengJia_PinXing.Add("1");

		TengJia_PinXing.Add("7");
		TengJia_PinXing.Add("8");
		TengJia_PinXing.Add("11");
		TengJia_PinXing.Add("12");
		TengJia_PinXing.Add("13");
		TengJia_PinXing.Add("14");

		// The five qiu values minus the five qu values. The two PinXing strings only drive the
		// penalty checks below and are not part of this sum.
		float ShuXingQu = (float.Parse(Wen_qiu) + float.Parse(Wu_qiu) + float.Parse(Shang_qiu) + float.Parse(Yi_qiu) + float.Parse(Meili_qiu)) - (float.Parse(Wen_qu) + float.Parse(Wu_qu) + float.Parse(Shang_qu) + float.Parse(Yi_qu) + float.Parse(Meili_qu));


		float LvNum = 100;

		float ShanBianNum = 100;

		// A quarter of the gap goes to the first number and half to the second, so the second
		// swings twice as far for the same gap.
		float BNjia = ShuXingQu * 0.25f;

		float ZhuShuaiJiaCheng_LV = 0;

		float JiaXian = ShuXingQu * 0.5f;

		float ZhuShuaiJiaCheng_shanbian = 0;

		// Each matching side subtracts GetRanom(5)+5 from the first number and GetRanom(10)+5 from
		// the second. When both sides match, the two penalties add up.
		if (TengJia_PinXing.Contains(PinXing_qiu)) {

			ZhuShuaiJiaCheng_LV = -TrueRandom.GetRanom(5)-5;

			ZhuShuaiJiaCheng_shanbian = -TrueRandom.GetRanom(10)-5;

		}


		if (TengJia_PinXing.Contains(PinXing_qu)) {

			ZhuShuaiJiaCheng_LV = ZhuShuaiJiaCheng_LV - TrueRandom.GetRanom(5)-5;

			ZhuShuaiJiaCheng_shanbian = ZhuShuaiJiaCheng_shanbian - TrueRandom.GetRanom(10)-5;

		}

	
		// Coins_Caili is divided as a float, so it adds one point per 10000 coins before flooring.
		// For example, 25000 adds 2.5.
		int LvNum_jia = Mathf.FloorToInt (LvNum + BNjia+  ZhuShuaiJiaCheng_LV +(Coins_Caili/10000f));

		int ShanBianNum_jia = Mathf.FloorToInt(ShanBianNum + JiaXian+ZhuShuaiJiaCheng_shanbian);


		// The ActID bonus is added after flooring and before clamping, so a large bonus can still
		// be cut off by the limits below.
		LvNum_jia = LvNum_jia + Mathf.FloorToInt(ZhuShuai_BnJia);

		ShanBianNum_jia = ShanBianNum_jia + Mathf.FloorToInt(ZhuShuai_ShanBian);

		if (LvNum_jia < 20) {
			LvNum_jia = 20;
		} else if (LvNum_jia > 100) {
			LvNum_jia = 100;
		}
		if (ShanBianNum_jia < -100) {
			ShanBianNum_jia = -100;
		} else if (ShanBianNum_jia > 100) {
			ShanBianNum_jia = 100;
		}

		// isTongXing replaces both clamped results with 20+GetRanom(10) and -GetRanom(100). The
		// random penalty draws above have still been consumed.
		if (isTongXing) {

			LvNum_jia = 20 + TrueRandom.GetRanom (10);

			ShanBianNum_jia = -TrueRandom.GetRanom (100);

		}

		return LvNum_jia.ToString()+"|"+ShanBianNum_jia.ToString();

	}

	/// <summary>
	/// The random bound is floor((Wu+JiMou)/10), and 4 is subtracted from the draw. For example, Wu
	/// 30 and JiMou 25 give a bound of floor(5.5) = 5, so the result is GetRanom(5)-4.
	/// </summary>
	public static int ShiQiOur_Change(float Wu,float JiMou){

		return TrueRandom.GetRanom( Mathf.FloorToInt((Wu+JiMou)/10))-4;

	}


	/// <summary>
	/// Walks Member_now with a random step of GetRanom(2)+1, so members can be skipped. It returns
	/// column 0 of the first visited member whose code starts "5@3@2" and whose column 15 is "0".
	/// If none is found it returns the literal string "null", not a null reference.
	/// </summary>
	public static string Member_ForZhuShuai(){

		string retStr = "null";

		for (int i = 0; i < Mainload.Member_now.Count; i=i+TrueRandom.GetRanom(2)+1) {

			string[] MemberData = Mainload.Member_now [i] [12].Split ('|') [0].Split ('@');

			if (MemberData [0] == "5" && MemberData [1] == "3" && MemberData [2] == "2" && Mainload.Member_now [i] [15] == "0") {

				retStr = Mainload.Member_now [i] [0];
				break;

			}

		}

		return retStr;

	}


	/// <summary>
	/// 10 plus the integer in FamilyData[2], capped at 30. For example, "4" gives 14 and "25" gives
	/// 30. There is no lower bound, so a negative value passes through.
	/// </summary>
	public static int RandOut_memberShijia(){
		
		int RandJump = 10 + int.Parse(Mainload.FamilyData [2]); 

		if (RandJump > 30) {

			RandJump = 30;

		}
			
		return RandJump;
	}

	/// <summary>
	/// 50 minus twice FamilyData[2], with a floor of 15. For example, "5" gives 40, and "20" gives
	/// 10, which is raised to 15.
	/// </summary>
	public static int RandOut_LuRen(){

		int RandJump = 50-int.Parse(Mainload.FamilyData [2])*2; 

		if (RandJump < 15) {

			RandJump = 15;

		} 

		return RandJump;
	}



	/// <summary>
	/// The default id is 6+GetRanom(2). The first roll succeeds when GetRanom(100) is below
	/// 20+20*FamilyData[2], capped at 90; level 2 gives 60 and level 4 or more gives 90. On success
	/// the id becomes GetRanom(3). On failure a second, independent roll below 10 gives
	/// GetRanom(3)+3; otherwise the default is kept.
	/// </summary>
	public static string outLuRenID(){

		string LuRenID = (TrueRandom.GetRanom (2) + 6).ToString ();
		int TrueOut = 20 + (int.Parse (Mainload.FamilyData [2]) * 20);

		if (TrueOut > 90) {
			TrueOut = 90;
		}

		if( TrueRandom.GetRanom(100) < TrueOut ){

			LuRenID = TrueRandom.GetRanom (3).ToString ();

			// An id of "2" is kept only when this second roll fails. Otherwise it is redrawn from
			// GetRanom(2).
			if( LuRenID == "2" && TrueRandom.GetRanom(100) < 80 ){

				LuRenID =  TrueRandom.GetRanom (2).ToString ();

			}

		}else if(TrueRandom.GetRanom(100) < 10){

			LuRenID = (TrueRandom.GetRanom (3)+3).ToString ();

		}

		return LuRenID;

	}


	/// <summary>
	/// GetMoney_Month is used as three pairs: (0,1), (2,3) and (4,5). Passing -1 copies each odd
	/// slot into the even slot before it and zeroes the odd slot. For example, slot 1 holding 7
	/// becomes slot 0 = 7 and slot 1 = 0. Any other index adds CoinsNum to that slot without a
	/// range check.
	/// </summary>
	public static void Update_GetMoneyMonth(int GetIndex,int CoinsNum){

		if (GetIndex == -1) {

			Mainload.GetMoney_Month [0] = Mainload.GetMoney_Month [1];
			Mainload.GetMoney_Month [2] = Mainload.GetMoney_Month [3];
			Mainload.GetMoney_Month [4] = Mainload.GetMoney_Month [5];

			Mainload.GetMoney_Month [1] = 0;
			Mainload.GetMoney_Month [3] = 0;
			Mainload.GetMoney_Month [5] = 0;


		} else {

			Mainload.GetMoney_Month [GetIndex] = Mainload.GetMoney_Month [GetIndex] + CoinsNum;

		}

	}


	/// <summary>
	/// Row k of ShuXingCiTiao_Member holds "low|high" bands for one attribute. A value below the
	/// high end of band 0 gives text part 0, a value inside band 2 gives part 2, and a value at or
	/// above the low end of band 3 gives part 3. Values that fall between bands add nothing. The
	/// texts are read from Text_ShuXingCiTiao_Member[k][SetData[4]] split on '|'.
	/// </summary>
	public static List<string> GetShuXingCiTiao(int OldNow, float Wen,float Wu,float Shang,float Yi,float JiMou,float Meili,float XingYun,float ShengYu,float oldMax,int TianFuID,int TianFuNum,int ShengYuCD){

		List<string> retStr = new List<string> ();

		// Low-band texts for the attributes are added only when OldNow has reached OldFenjie[1].
		// For example, a young member with a low Wen gets no Wen entry at all.
		if (Wen < int.Parse (Mainload.ShuXingCiTiao_Member [0] [0].Split ('|') [1])) {

			if (OldNow >= Mainload.OldFenjie[1]) {

				retStr.Add (AllText.Text_ShuXingCiTiao_Member [0] [Mainload.SetData[4]].Split ('|')[0]);

			}

		}else if(Wen >= int.Parse (Mainload.ShuXingCiTiao_Member [0] [2].Split ('|') [0]) && Wen < int.Parse (Mainload.ShuXingCiTiao_Member [0] [2].Split ('|') [1])){
			
			retStr.Add (AllText.Text_ShuXingCiTiao_Member [0] [Mainload.SetData[4]].Split ('|')[2]);

		}
		else if(Wen >= int.Parse (Mainload.ShuXingCiTiao_Member [0] [3].Split ('|') [0])){
			
			retStr.Add (AllText.Text_ShuXingCiTiao_Member [0] [Mainload.SetData[4]].Split ('|')[3]);

		}


		if (Wu < int.Parse (Mainload.ShuXingCiTiao_Member [1] [0].Split ('|') [1])) {

			if (OldNow >= Mainload.OldFenjie[1]) {

				retStr.Add (AllText.Text_ShuXingCiTiao_Member [1] [Mainload.SetData[4]].Split ('|')[0]);

			}

		}else if(Wu >= int.Parse (Mainload.ShuXingCiTiao_Member [1] [2].Split ('|') [0]) && Wu < int.Parse (Mainload.ShuXingCiTiao_Member [1] [2].Split ('|') [1])){

			retStr.Add (AllText.Text_ShuXingCiTiao_Member [1] [Mainload.SetData[4]].Split ('|')[2]);

		}
		else if(Wu >= int.Parse (Mainload.ShuXingCiTiao_Member [1] [3].Split ('|') [0])){

			retStr.Add (AllText.Text_ShuXingCiTiao_Member [1] [Mainload.SetData[4]].Split ('|')[3]);

		}

		if (Shang < int.Parse (Mainload.ShuXingCiTiao_Member [2] [0].Split ('|') [1])) {

			if (OldNow >= Mainload.OldFenjie[1]) {

				retStr.Add (AllText.Text_ShuXingCiTiao_Member [2] [Mainload.SetData[4]].Split ('|')[0]);

			}  

		}else if(Shang >= int.Parse (Mainload.ShuXingCiTiao_Member [2] [2].Split ('|') [0]) && Shang < int.Parse (Mainload.ShuXingCiTiao_Member [2] [2].Split ('|') [1])){
			
			retStr.Add (AllText.Text_ShuXingCiTiao_Member [2] [Mainload.SetData[4]].Split ('|')[2]);

		}
		else if(Shang >= int.Parse (Mainload.ShuXingCiTiao_Member [2] [3].Split ('|') [0])){
			
			retStr.Add (AllText.Text_ShuXingCiTiao_Member [2] [Mainload.SetData[4]].Split ('|')[3]);

		}

		if (Yi < int.Parse (Mainload.ShuXingCiTiao_Member [3] [0].Split ('|') [1])) {

			if (OldNow >= Mainload.OldFenjie[1]) {

				retStr.Add (AllText.Text_ShuXingCiTiao_Member [3] [Mainload.SetData[4]].Split ('|')[0]);

			}

		}else if(Yi >= int.Parse (Mainload.ShuXingCiTiao_Member [3] [2].Split ('|') [0]) && Yi < int.Parse (Mainload.ShuXingCiTiao_Member [3] [2].Split ('|') [1])){

				retStr.Add (AllText.Text_ShuXingCiTiao_Member [3] [Mainload.SetData[4]].Split ('|')[2]);

		}
		else if(Yi >= int.Parse (Mainload.ShuXingCiTiao_Member [3] [3].Split ('|') [0])){

			retStr.Add (AllText.Text_ShuXingCiTiao_Member [3] [Mainload.SetData[4]].Split ('|')[3]);

		}


		// This entry is added between the Yi and JiMou entries, so the list order follows these
		// checks. It needs ShengYuCD of at least 100 and OldNow between OldFenjie[1] and
		// OldFenjie[2], inclusive. Row 14 is added whole, without splitting.
		if (ShengYuCD >= 100 && OldNow >= Mainload.OldFenjie[1] && OldNow <= Mainload.OldFenjie[2]) {

			retStr.Add (AllText.Text_ShuXingCiTiao_Member [14] [Mainload.SetData [4]]);

		}

		if (JiMou < int.Parse (Mainload.ShuXingCiTiao_Member [4] [0].Split ('|') [1])) {

			if (OldNow >= Mainload.OldFenjie[1]) {

				retStr.Add (AllText.Text_ShuXingCiTiao_Member [4] [Mainload.SetData[4]].Split ('|')[0]);

			}

		}else if(JiMou >= int.Parse (Mainload.ShuXingCiTiao_Member [4] [2].Split ('|') [0]) && JiMou < int.Parse (Mainload.ShuXingCiTiao_Member [4] [2].Split ('|') [1])){

			retStr.Add (AllText.Text_ShuXingCiTiao_Member [4] [Mainload.SetData[4]].Split ('|')[2]);
		}
		else if(JiMou >= int.Parse (Mainload.ShuXingCiTiao_Member [4] [3].Split ('|') [0])){

			retStr.Add (AllText.Text_ShuXingCiTiao_Member [4] [Mainload.SetData[4]].Split ('|')[3]);
		}


		if (Meili < int.Parse (Mainload.ShuXingCiTiao_Member [5] [0].Split ('|') [1])) {

			if (OldNow >= Mainload.OldFenjie[1]) {

				retStr.Add (AllText.Text_ShuXingCiTiao_Member [5] [Mainload.SetData[4]].Split ('|')[0]);

			}

		}else if(Meili >= int.Parse (Mainload.ShuXingCiTiao_Member [5] [2].Split ('|') [0]) && Meili < int.Parse (Mainload.ShuXingCiTiao_Member [5] [2].Split ('|') [1])){

			retStr.Add (AllText.Text_ShuXingCiTiao_Member [5] [Mainload.SetData[4]].Split ('|')[2]);

		}
		else if(Meili >= int.Parse (Mainload.ShuXingCiTiao_Member [5] [3].Split ('|') [0])){

			retStr.Add (AllText.Text_ShuXingCiTiao_Member [5] [Mainload.SetData[4]].Split ('|')[3]);

		}


		// Unlike the other attributes, a low XingYun gets its text at any age.
		if (XingYun < int.Parse (Mainload.ShuXingCiTiao_Member [6] [0].Split ('|') [1])) {

			retStr.Add (AllText.Text_ShuXingCiTiao_Member [6] [Mainload.SetData[4]].Split ('|')[0]);

		}else if(XingYun >= int.Parse (Mainload.ShuXingCiTiao_Member [6] [2].Split ('|') [0]) && XingYun < int.Parse (Mainload.ShuXingCiTiao_Member [6] [2].Split ('|') [1])){

			retStr.Add (AllText.Text_ShuXingCiTiao_Member [6] [Mainload.SetData[4]].Split ('|')[2]);

		}
		else if(XingYun >= int.Parse (Mainload.ShuXingCiTiao_Member [6] [3].Split ('|') [0])){

			retStr.Add (AllText.Text_ShuXingCiTiao_Member [6] [Mainload.SetData[4]].Split ('|')[3]);

		}

		if (ShengYu < int.Parse (Mainload.ShuXingCiTiao_Member [7] [0].Split ('|') [1])) {

			if (OldNow >= Mainload.OldFenjie[1]) {

				retStr.Add (AllText.Text_ShuXingCiTiao_Member [7] [Mainload.SetData[4]].Split ('|')[0]);

			}

		}else if(ShengYu >= int.Parse (Mainload.ShuXingCiTiao_Member [7] [2].Split ('|') [0]) && ShengYu < int.Parse (Mainload.ShuXingCiTiao_Member [7] [2].Split ('|') [1])){

			retStr.Add (AllText.Text_ShuXingCiTiao_Member [7] [Mainload.SetData[4]].Split ('|')[2]);

		}
		else if(ShengYu >= int.Parse (Mainload.ShuXingCiTiao_Member [7] [3].Split ('|') [0])){

			retStr.Add (AllText.Text_ShuXingCiTiao_Member [7] [Mainload.SetData[4]].Split ('|')[3]);

		}

		// With integer ages and oldMax 80, ages 75 to 78 get part 0 and ages 79 and above get part
		// 1. Age 78 also satisfies the second test, but the first branch wins.
		if (OldNow >= oldMax - 5 && OldNow < oldMax - 1) {

			retStr.Add (AllText.Text_ShuXingCiTiao_Member [8] [Mainload.SetData[4]].Split ('|')[0]);

		}else if(OldNow >= oldMax - 2){
			
			retStr.Add (AllText.Text_ShuXingCiTiao_Member [8] [Mainload.SetData[4]].Split ('|')[1]);

		}

		// Row 13 is added whole, without splitting on '|'.
		if (oldMax >= 95) {

			retStr.Add (AllText.Text_ShuXingCiTiao_Member [13] [Mainload.SetData[4]]);

		}

		// TianFuID values 1 to 4 map to rows 9 to 12, and only when TianFuNum is strictly above
		// 80. Any other id adds nothing.
		if (TianFuID == 1) {

			if (TianFuNum > 80) {

				retStr.Add (AllText.Text_ShuXingCiTiao_Member [9] [Mainload.SetData[4]]);

			}

		}else if (TianFuID == 2){

			if (TianFuNum > 80) {

				retStr.Add (AllText.Text_ShuXingCiTiao_Member [10] [Mainload.SetData[4]]);

			}

		}else if (TianFuID == 3) {

			if (TianFuNum > 80) {

				retStr.Add (AllText.Text_ShuXingCiTiao_Member [11] [Mainload.SetData[4]]);

			}

		}else if (TianFuID == 4) {

			if (TianFuNum > 80) {

				retStr.Add (AllText.Text_ShuXingCiTiao_Member [12] [Mainload.SetData[4]]);

			}

		}


		return retStr;

	}


	/// <summary>
	/// The divisor is (GetRanom(9)+4)*25. A draw of 0 gives 100, so 1000 troops yield 10. A draw of
	/// 8 gives 300, so 1000 troops yield floor(3.33) = 3.
	/// </summary>
	public static int AddJunShiQIForYuanZhu(int JunNum){

		float rangeOur = (TrueRandom.GetRanom (9) + 4) * 25;

		return Mathf.FloorToInt (JunNum / rangeOur);

	}


	/// <summary>
	/// Only about a quarter of Member_now is considered, because the scan starts at GetRanom(4) and
	/// steps by 4. Only the first non-empty bucket, in the order Shou, Zhu, JuShou, ZhongLao, is
	/// tried. If that bucket's seat column is not "-1", nothing is queued and later buckets are not
	/// tried.
	/// </summary>
	public static void GetGuan_FanWang(int memberKingIndex,int CityID){

		string memberKing = Mainload.Member_King [memberKingIndex ] [0];

		// OutGuanRan indexes the '|' entries after '~' in the city's first text column. The
		// CityData_now row read below is OutGuanRan+1, because row 0 holds the city-wide seats
		// used by the JuShou and ZhongLao branches.
		int OutGuanRan = TrueRandom.GetRanom (AllText.Text_City [CityID] [0].Split ('~') [1].Split ('|').Length);

		List<int> Cheng_Shou = new List<int> ();

		List<int> Cheng_Zhu = new List<int> ();

		List<int> Cheng_JuShou= new List<int> ();

		List<int> Cheng_ZhongLao= new List<int> ();

		for (int ii = TrueRandom.GetRanom(4); ii < Mainload.Member_now.Count; ii=ii+4) {

			string[] MemberData = Mainload.Member_now [ii] [12].Split ('|') [0].Split ('@');

			// The tests are chained with else-if, so each member lands in at most one bucket.
			// Codes with a first field other than "5" are ignored.
			if (MemberData [0] == "5" && MemberData [1] == "0" && MemberData [2] == "0") {

				Cheng_Shou.Add (ii);

			} else if (MemberData [0] == "5" && MemberData [1] == "1" && MemberData [2] == "0" || MemberData [0] == "5" && MemberData [1] == "0" && (MemberData [2] == "1" || MemberData [2] == "2")) {

				Cheng_Zhu.Add (ii);

			} else if (MemberData [0] == "5" && MemberData [1] == "2" && MemberData [2] == "0" || MemberData [0] == "5" && MemberData [1] == "1" && MemberData [2] == "1") {

				Cheng_JuShou.Add (ii);

			} else if (MemberData [0] == "5" && MemberData [1] == "3" && MemberData [2] == "0" || MemberData [0] == "5" && MemberData [1] == "2" && (MemberData [2] == "1" || MemberData [2] == "2" || MemberData [2] == "3")) {
				
				Cheng_ZhongLao.Add (ii);

			} 

		}

		if (Cheng_Shou.Count > 0) {
			
			int OutMemberID = Cheng_Shou [TrueRandom.GetRanom (Cheng_Shou.Count)];

			// A coin flip picks seat column 2 (code 0@2) or column 1 (code 0@1). Only the chosen
			// column is checked, with no fallback to the other.
			if (TrueRandom.GetRanom (2) == 0) {

				if (Mainload.CityData_now [CityID] [OutGuanRan+1] [2].Split ('|') [0] != "-1") {
					
					// Event payload: type "20", then -2@0@ with the Member_King name, -1@0@ with
					// the chosen member's name, then 1@5@ with the rank, seat, city and entry
					// index.
					Mainload.Event_now.Add (new List<string> { "20","1|-2@0@"+memberKing+"|-1@0@"+Mainload.Member_now[OutMemberID][0]+"|1@5@0@2@"+CityID.ToString()+"@"+(OutGuanRan).ToString()+"|0"});

				}

			} else {

				if (Mainload.CityData_now [CityID] [OutGuanRan + 1] [1].Split ('|') [0] != "-1") {

					
					Mainload.Event_now.Add (new List<string> { "20","1|-2@0@"+memberKing+"|-1@0@"+Mainload.Member_now[OutMemberID][0]+"|1@5@0@1@"+CityID.ToString()+"@"+(OutGuanRan).ToString()+"|0"});

				}

			}

		} else if (Cheng_Zhu.Count > 0) {

			if (Mainload.CityData_now [CityID] [OutGuanRan + 1] [0].Split ('|') [0] != "-1") {

				int OutMemberID = Cheng_Zhu [TrueRandom.GetRanom (Cheng_Zhu.Count)];

				Mainload.Event_now.Add (new List<string> { "20","1|-2@0@"+memberKing+"|-1@0@"+Mainload.Member_now[OutMemberID][0]+"|1@5@1@1@"+CityID.ToString()+"@"+(OutGuanRan).ToString()+"|0"});

			}

			} else if (Cheng_JuShou.Count > 0) {

			int OutMemberID = Cheng_JuShou [TrueRandom.GetRanom (Cheng_JuShou.Count)];

				// outBu 0, 1 or any other value checks row-0 columns 4, 3 or 2 and queues codes
				// 2@3, 2@2 or 2@1. The entry index is sent as -1 because these seats are
				// city-wide.
				int outBu = TrueRandom.GetRanom (3);

				if (outBu == 0) {

					if (Mainload.CityData_now [CityID] [0] [4].Split ('|') [0] != "-1") {
						
						Mainload.Event_now.Add (new List<string> { "20","1|-2@0@"+memberKing+"|-1@0@"+Mainload.Member_now[OutMemberID][0]+"|1@5@2@3@"+CityID.ToString()+"@-1|0"});

					}

				} else if (outBu == 1) {

					if (Mainload.CityData_now [CityID] [0] [3].Split ('|') [0] != "-1") {

						Mainload.Event_now.Add (new List<string> { "20","1|-2@0@"+memberKing+"|-1@0@"+Mainload.Member_now[OutMemberID][0]+"|1@5@2@2@"+CityID.ToString()+"@-1|0"});

					}

				} else {
					
					if (Mainload.CityData_now [CityID] [0] [2].Split ('|') [0] != "-1") {

						Mainload.Event_now.Add (new List<string> { "20","1|-2@0@"+memberKing+"|-1@0@"+Mainload.Member_now[OutMemberID][0]+"|1@5@2@1@"+CityID.ToString()+"@-1|0"});

					}

				}

			} else if (Cheng_ZhongLao.Count > 0) {

				if (Mainload.CityData_now [CityID] [0] [1].Split ('|') [0] != "-1") {

					int OutMemberID = Cheng_ZhongLao [TrueRandom.GetRanom (Cheng_ZhongLao.Count)];

					Mainload.Event_now.Add (new List<string> { "20","1|-2@0@"+memberKing+"|-1@0@"+Mainload.Member_now[OutMemberID][0]+"|1@5@3@1@"+CityID.ToString()+"@-1|0"});

				}

			}

	
	}


	/// <summary>
	/// Reads the '@' fields of column 9 of one Member_other entry and acts only when field 0 is "5"
	/// and field 2 is above 0. The steps run in sequence, and isOut stops later steps once an event
	/// is queued. Events carry ShijiaIndexA where GetGuan_FanWang uses -2.
	/// </summary>
	public static void GetGuan_ShijiaEventAuto(int ShijiaIndexA,int MemberIndexA){

		string ZhiWei_one = Mainload.Member_other [ShijiaIndexA] [MemberIndexA] [9].Split ('|') [0].Split ('@') [0];

		int ZhiWei_two = int.Parse( Mainload.Member_other [ShijiaIndexA] [MemberIndexA] [9].Split ('|') [0].Split ('@') [2]);

		string MemberNameOwn = Mainload.Member_other [ShijiaIndexA] [MemberIndexA] [0];

		// Fields 1, 3 and 4 are parsed only here. Each must be an integer, otherwise int.Parse
		// throws.
		if (ZhiWei_one == "5" && ZhiWei_two > 0) {

			int ZhiWei_three = int.Parse( Mainload.Member_other [ShijiaIndexA] [MemberIndexA] [9].Split ('|') [0].Split ('@') [1]);

			int JingChengID = int.Parse( Mainload.Member_other [ShijiaIndexA] [MemberIndexA] [9].Split ('|') [0].Split ('@') [3]);

			int CityGuanRan = int.Parse( Mainload.Member_other [ShijiaIndexA] [MemberIndexA] [9].Split ('|') [0].Split ('@') [4]);

			List<int> Cheng_Shou = new List<int> ();

			List<int> Cheng_Zhu = new List<int> ();

			List<int> Cheng_JuShou= new List<int> ();

			List<int> Cheng_ZhongLao= new List<int> ();

			List<int> Cheng_ZaiXiang = new List<int> ();

			List<int> Cheng_CanZhu = new List<int> ();


			// Uses the same stride-4 random-start scan and bucket codes as GetGuan_FanWang, plus
			// two more buckets for "5@4@0"/"5@3@1" and for "5@5@0" or "5@4" with a positive third
			// field.
			for (int ii = TrueRandom.GetRanom(4); ii < Mainload.Member_now.Count; ii=ii+4) {

				string[] MemberData = Mainload.Member_now [ii] [12].Split ('|') [0].Split ('@');

				if (MemberData [0] == "5" && MemberData [1] == "0" && MemberData [2] == "0") {

					Cheng_Shou.Add (ii);

				} else if (MemberData [0] == "5" && MemberData [1] == "1" && MemberData [2] == "0" || MemberData [0] == "5" && MemberData [1] == "0" && (MemberData [2] == "1" || MemberData [2] == "2")) {

					Cheng_Zhu.Add (ii);

				} else if (MemberData [0] == "5" && MemberData [1] == "2" && MemberData [2] == "0" || MemberData [0] == "5" && MemberData [1] == "1" && MemberData [2] == "1") {

					Cheng_JuShou.Add (ii);

				} else if (MemberData [0] == "5" && MemberData [1] == "3" && MemberData [2] == "0" || MemberData [0] == "5" && MemberData [1] == "2" && (MemberData [2] == "1" || MemberData [2] == "2" || MemberData [2] == "3")) {

					Cheng_ZhongLao.Add (ii);

				} else if (MemberData [0] == "5" && MemberData [1] == "4" && MemberData [2] == "0" || MemberData [0] == "5" && MemberData [1] == "3" && MemberData [2] == "1") {

					Cheng_ZaiXiang.Add (ii);

				} else if (MemberData [0] == "5" && MemberData [1] == "5" && MemberData [2] == "0" || MemberData [0] == "5" && MemberData [1] == "4" && int.Parse(MemberData [2]) > 0) {

					Cheng_CanZhu.Add (ii);

				}

			}

			bool isOut = false;

			// Needs both the city id and the entry index from the source member to be set. The
			// coin flip always queues an event, because there is no seat check in this branch.
			if (ZhiWei_three == 1 && Cheng_Shou.Count > 0 && JingChengID != -1 && CityGuanRan != -1) {

				int OutMemberID = Cheng_Shou [TrueRandom.GetRanom (Cheng_Shou.Count)];

				if (TrueRandom.GetRanom (2) == 0) {

					isOut = true;
					
					Mainload.Event_now.Add (new List<string> { "20","1|"+ShijiaIndexA.ToString()+"@0@"+MemberNameOwn+"|-1@0@"+Mainload.Member_now[OutMemberID][0]+"|1@5@0@2@"+JingChengID.ToString()+"@"+(CityGuanRan).ToString()+"|0"});

				} else {

						isOut = true;

						Mainload.Event_now.Add (new List<string> { "20","1|"+ShijiaIndexA.ToString()+"@0@"+MemberNameOwn+"|-1@0@"+Mainload.Member_now[OutMemberID][0]+"|1@5@0@1@"+JingChengID.ToString()+"@"+(CityGuanRan).ToString()+"|0"});


				}

			} else if (!isOut && ZhiWei_three == 3 && Cheng_Zhu.Count > 0) {

				// Redraws the entry index from the localized city text. When the seat in column 5
				// is not "-1", the index becomes -1 and the event below is skipped.
				if (JingChengID != -1) {

					CityGuanRan = TrueRandom.GetRanom (AllText.Text_City [JingChengID] [Mainload.SetData[4]].Split ('~') [1].Split ('|').Length);

					if (Mainload.CityData_now [JingChengID] [CityGuanRan+1] [5].Split ('|') [0] != "-1") {

						CityGuanRan = -1;

					}

				}

				if (JingChengID != -1 &&CityGuanRan != -1) {

					int OutMemberID = Cheng_Zhu [TrueRandom.GetRanom (Cheng_Zhu.Count)];

					isOut = true;

					Mainload.Event_now.Add (new List<string> { "20","1|"+ShijiaIndexA.ToString()+"@0@"+MemberNameOwn+"|-1@0@"+Mainload.Member_now[OutMemberID][0]+"|1@5@1@1@"+JingChengID.ToString()+"@"+(CityGuanRan).ToString()+"|0"});

				}

			}

			// This is a separate if, so after a failed Zhu attempt the JuShou bucket is still
			// tried. CityGuanRan is passed on as it stands, which after the redraw above may be
			// -1.
			if (!isOut && ZhiWei_three == 3 && Cheng_JuShou.Count > 0 && JingChengID != -1) {

				int OutMemberID = Cheng_JuShou [TrueRandom.GetRanom (Cheng_JuShou.Count)];

				int outBu = TrueRandom.GetRanom (3);


				if (outBu == 0) {

					isOut = true;

					Mainload.Event_now.Add (new List<string> { "20","1|"+ShijiaIndexA.ToString()+"@0@"+MemberNameOwn+"|-1@0@"+Mainload.Member_now[OutMemberID][0]+"|1@5@2@3@"+JingChengID.ToString()+"@"+(CityGuanRan).ToString()+"|0"});

				} else if (outBu == 1) {

					isOut = true;

					Mainload.Event_now.Add (new List<string> { "20","1|"+ShijiaIndexA.ToString()+"@0@"+MemberNameOwn+"|-1@0@"+Mainload.Member_now[OutMemberID][0]+"|1@5@2@2@"+JingChengID.ToString()+"@"+(CityGuanRan).ToString()+"|0"});

				} else {


					isOut = true;

					Mainload.Event_now.Add (new List<string> { "20","1|"+ShijiaIndexA.ToString()+"@0@"+MemberNameOwn+"|-1@0@"+Mainload.Member_now[OutMemberID][0]+"|1@5@2@1@"+JingChengID.ToString()+"@"+(CityGuanRan).ToString()+"|0"});

				}

			} else if (!isOut && (ZhiWei_three == 4 && ZhiWei_two == 2 || ZhiWei_three == 5 && ZhiWei_two == 1 || ZhiWei_three == 6)) {

				// Reached only when the JuShou condition above is false, because this block is its
				// else-if. It picks a random city from Text_City and drops it when that city's
				// column-0 seat is not "-1".
				if(Cheng_ZhongLao.Count > 0){
					
					JingChengID = TrueRandom.GetRanom(AllText.Text_City.Count);


					if (Mainload.CityData_now [JingChengID] [0] [0].Split ('|') [0] != "-1") {

						JingChengID = -1;

					}


					if (JingChengID != -1) {

						int OutMemberID = Cheng_ZhongLao [TrueRandom.GetRanom (Cheng_ZhongLao.Count)];

						isOut = true;

						Mainload.Event_now.Add (new List<string> { "20","1|"+ShijiaIndexA.ToString()+"@0@"+MemberNameOwn+"|-1@0@"+Mainload.Member_now[OutMemberID][0]+"|1@5@3@1@"+JingChengID.ToString()+"@"+(CityGuanRan).ToString()+"|0"});
					}

				}

				}

			// For field 2 equal to 1, entries 1 to 6 of Guan_JingCheng[0] are scanned with a 20%
			// chance per entry. For field 2 equal to 2, entries from 8 to the end are scanned with
			// 30%. An entry is taken when it equals "-2|null" or the roll succeeds; the first hit
			// breaks the loop, and the scan may queue nothing.
			if (!isOut && (ZhiWei_three >= 5 && Cheng_ZaiXiang.Count > 0)) {

				int OutMemberID = Cheng_ZaiXiang [TrueRandom.GetRanom (Cheng_ZaiXiang.Count)];


				if (ZhiWei_two == 1) {

					for (int gid = 1; gid < 7; gid++) {

						if (Mainload.Guan_JingCheng [0] [gid] == "-2|null" || TrueRandom.GetRanom(100) < 20) {

							isOut = true;

							Mainload.Event_now.Add (new List<string> {"20", "1|"+ShijiaIndexA.ToString()+"@0@"+MemberNameOwn+"|-1@0@"+Mainload.Member_now[OutMemberID][0]+"|1@5@4@"+gid.ToString()+"@"+JingChengID.ToString()+"@"+(CityGuanRan).ToString()+"|0"});

							break;

						}

					}

				} else if (ZhiWei_two == 2) {

						for (int gid = 8; gid < Mainload.Guan_JingCheng [0].Count; gid++) {

						if (Mainload.Guan_JingCheng [0] [gid] == "-2|null" || TrueRandom.GetRanom(100) < 30) {

								isOut = true;
								Mainload.Event_now.Add (new List<string> { "20", "1|"+ShijiaIndexA.ToString()+"@0@"+MemberNameOwn+"|-1@0@"+Mainload.Member_now[OutMemberID][0]+"|1@5@4@"+gid.ToString()+"@"+JingChengID.ToString()+"@"+(CityGuanRan).ToString()+"|0"});

								break;

							}

						}

					}

				}

			// The last step, for field 1 equal to 6. It scans Guan_JingCheng[1] from entry 1 with
			// a 30% chance per entry. isOut is not set here because no later step reads it.
			if (!isOut && ZhiWei_three == 6 && Cheng_CanZhu.Count > 0) {

				int OutMemberID = Cheng_CanZhu [TrueRandom.GetRanom (Cheng_CanZhu.Count)];

				for (int gid = 1; gid < Mainload.Guan_JingCheng [1].Count; gid++) {
					
					if (Mainload.Guan_JingCheng [1] [gid] == "-2|null" || TrueRandom.GetRanom(100) < 30) {

						Mainload.Event_now.Add (new List<string> { "20", "1|"+ShijiaIndexA.ToString()+"@0@"+MemberNameOwn+"|-1@0@"+Mainload.Member_now[OutMemberID][0]+"|1@5@5@"+gid.ToString()+"@"+JingChengID.ToString()+"@"+(CityGuanRan).ToString()+"|0"});

						break;

					}

				}

			}

			} 


	}

}
