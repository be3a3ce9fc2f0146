/*
 * Calls the game's rule methods directly and checks the lists they change on Mainload. The tests
 * cover adding and undoing a member event, the short death call, a birth, a vacant office, the
 * starting damage of buildings, and importing a bundled layout. Every test except the
 * Build_ToPoSun one starts a fresh MainScene. None of them inherits OwnDataDir.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The members written from their callers, and the defaults that the short calls rest on.
/// </summary>
public class RulesTests
{
    [Fact]
    public void AddedMemberEventIsKeptWithItsFieldsAndItsRemovalUndoesIt()
    {
        Play.Start("MainScene");
        // head is the row itself, so reads of head[24] and head[31] see what AddMemberEvent and
        // RemoveMember_Event change; events and stats keep the values from before.
        List<string> head = Mainload.Member_now[0];
        string events = head[24];
        string[] stats = head[31].Split('|');
        // The harassment event as FormuAct.RebelsHealingAndRecommendations gives it:
        // "id@clan@memberId@amount@1", whose lasting changes are the second parts of fields 4 to 6.
        string eventData = "15@0@null@0@1";
        // Fields 4 and 6 of event 15 are set so the outcome is known: +3 on part 0 of field 31 and
        // -2 on part 2.
        Mainload.AllMemberEventData[15][4] = "0|3";
        Mainload.AllMemberEventData[15][6] = "0|-2";
        // The same -1, 0, 0 is passed to GetMemberEventIndex and RemoveMember_Event, so all three
        // address the same member.
        Assert.True(CreateMemberEvent.AddMemberEvent(eventData, -1, 0, 0, 0));
        int index = FormulaData.GetMemberEventIndex(-1, 0, 0, eventData);
        Assert.Equal(eventData, head[24].Split('|')[index]);
        // E.g. parts 0 and 2 both at 10 become 13 and 8.
        Assert.Equal(int.Parse(stats[0]) + 3, int.Parse(head[31].Split('|')[0]));
        Assert.Equal(int.Parse(stats[2]) - 2, int.Parse(head[31].Split('|')[2]));
        // The same event twice is not added.
        Assert.False(CreateMemberEvent.AddMemberEvent(eventData, -1, 0, 0, 0));
        // Removing it returns field 24 to its exact earlier text and undoes both stat changes.
        CreateMemberEvent.RemoveMember_Event(-1, 0, 0, index);
        Assert.Equal(events, head[24]);
        Assert.Equal(stats[0], head[31].Split('|')[0]);
        Assert.Equal(stats[2], head[31].Split('|')[2]);
    }

    [Fact]
    public void ShortDeathCallQueuesTheDeathWithNoKiller()
    {
        Play.Start("MainScene");
        int last = Mainload.Member_now.Count - 1;
        // The id is read before the call, since the death is matched by id in Event_now.
        string id = Mainload.Member_now[last][0];
        // As FormulaData.GuardsAndCityWars's office checks call it: member and cause only.
        FormulaData.Member_now_Dead(last, "5");
        // A kind-2 event whose data is id, cause 5, then 0|null for the missing killer.
        Assert.Contains(Mainload.Event_now, e => e[0] == "2" && e[1] == id + "|5|0|null");
    }

    [Fact]
    public void BirthAddsTheChildBelowItsMotherAndQueuesItsNaming()
    {
        Play.Start("MainScene");
        int count = Mainload.Member_now.Count;
        FormulaData.New_MemberNow(1, 0, -1, 1, "null", "null", "null");
        List<string> child = Mainload.Member_now[count];
        // The newborn's field 6 is "1".
        Assert.Equal("1", child[6]);
        // The child's part 1 of field 4 is one more than row 0's.
        Assert.Equal(int.Parse(Mainload.Member_now[0][4].Split('|')[1]) + 1, int.Parse(child[4].Split('|')[1]));
        // The child's id joins the list in row 0's field 2.
        Assert.Contains(child[0], Mainload.Member_now[0][2].Split('|'));
        // Naming is queued as the last event, kind "1" with the child's id.
        Assert.Equal(new List<string> { "1", child[0] }, Mainload.Event_now[Mainload.Event_now.Count - 1]);
    }

    [Fact]
    public void VacantPostIsFilledOrOfferedToThePlayer()
    {
        Play.Start("MainScene");
        // Marks the post as empty before the automatic change.
        Mainload.CityData_now[0][0][1] = "-2|null";
        int queued = Mainload.Event_now.Count;
        FormulaData.GuanChange_Auto(0, -1, 3, 1, true);
        // Either outcome passes: the post was filled, or a kind-70 offer beginning -1@0@ was
        // queued for the player.
        Assert.True(Mainload.CityData_now[0][0][1] != "-2|null" || Mainload.Event_now[queued][1].StartsWith("70|-1@0@"));
    }

    [Fact]
    public void OnlyOtherCitiesStartWithDamagedBuildings()
    {
        // Build_ToPoSun with 0 keeps "2"; with 100 it returns "-3".
        Assert.Equal("2", InitBuildData.Build_ToPoSun("2", 0));
        Assert.Equal("-3", InitBuildData.Build_ToPoSun("2", 100));
    }

    [Fact]
    public void ABundledLayoutImportsWithoutTheFileDialog()
    {
        Play.Start("MainScene");
        int buildings = Mainload.BuildInto_m.Count;
        int coins = FormulaData.GetCoinsNum();
        // Picking the bundled Lv10A layout and confirming uses no "file" command; buildings must
        // grow, coins fall and the panel close.
        Play.Run("click MainUI_LeftUI/Fudi_Data/ActBT", "frames 1", "click LanTuPanel/PanelA/FudiShow/Lv10A", "frames 1", "click LanTuPanel/PanelC/SureBT", "frames 60");
        Assert.True(Mainload.BuildInto_m.Count > buildings);
        Assert.True(FormulaData.GetCoinsNum() < coins);
        Assert.False(Mainload.isLanTuPanelOpen);
    }
}
