/*
 * Builds an ID from the parsed EventID_FaZui with FormulaData.GetTanheID, records it as an event
 * on the chosen member, then appends a matching entry naming that member to the king city's event
 * list.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class CreateMemberEvent : MonoBehaviour
{

    public static void AddEvent_TanHe(string EventID_FaZui, int ShijiaIndex, int MemberClassID, int MemberIndex, int ShijiaIndex_GuanLian, string MemberID_GuanLian)
    {
        string Tanhe = FormulaData.GetTanheID(int.Parse(EventID_FaZui));

        AddMemberEvent(Tanhe + "@" + ShijiaIndex_GuanLian.ToString() + "@" + MemberID_GuanLian + "@0@1", ShijiaIndex, MemberClassID, MemberIndex, ShijiaIndex_GuanLian, MemberID_GuanLian, false, true);

        string Shijia_tong = "null";
        // ShijiaIndex picks the roster: -1 Member_now, -2 Member_King, -100 Member_Hanmen, 0 or
        // above Member_other of that index; any other negative keeps "null" as the member field.
        if (ShijiaIndex == -1)
        {
            Shijia_tong = Mainload.Member_now[MemberIndex][0];

        }
        else if (ShijiaIndex == -2)
        {
            Shijia_tong = Mainload.Member_King[MemberIndex][0];
        }
        else if (ShijiaIndex >= 0)
        {
            Shijia_tong = Mainload.Member_other[ShijiaIndex][MemberIndex][0];
        }
        else if (ShijiaIndex == -100)
        {
            Shijia_tong = Mainload.Member_Hanmen[MemberIndex][0];
        }

        string NewKingEvent = "L~" + Tanhe + "~5@4@1@-1@-1~1^0^1^" + ShijiaIndex.ToString() + "^" + Shijia_tong + "^" + ShijiaIndex_GuanLian + "^" + MemberID_GuanLian;

        // Slot 14 holds "|"-separated entries, and the literal "null" marks it empty, so the first
        // entry replaces it rather than being appended.
        if (Mainload.KingCityData_now[14] == "null")
        {
            Mainload.KingCityData_now[14] = NewKingEvent;
        }
        else
        {
            Mainload.KingCityData_now[14] = Mainload.KingCityData_now[14] + "|" + NewKingEvent;
        }
    }
}
