using System.Linq;
using Xunit;

// The stand-in engine records into one shared list, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RMScriptTests
{
    /// <summary>
    /// Each row gives a map size, the side expected in the first record line, the factor that
    /// counts scale by, and the nugget count. "sMALL" checks that the size match ignores case, and
    /// "Huge" falls back to the Standard count.
    /// </summary>
    [Theory]
    [InlineData("sMALL", 368, 1, 3)]
    [InlineData("Large", 447, 4, 12)]
    [InlineData("Huge", 400, 2, 6)]
    public void Main_lays_out_a_whole_map_scaled_by_its_size(string mapSize, int dimension, int multiplier, int nuggets)
    {
        var map = new RMScript();
        map.Variables["mapSize"] = mapSize;
        // Level 31 gives tier (31 - 20) / 5 = 2, which the quest var line below checks.
        map.Variables["playerLevel"] = "31";
        // This count includes player 0 (nature), so the map has three players, of whom 1 and 3 are
        // human.
        map.cNumberPlayers = 4;
        map.HumanPlayers.Add(1);
        map.HumanPlayers.Add(3);
        map.SetSeed(7);

        map.Main();

        var record = RandomMap.Record;
        Assert.Equal("map size " + dimension + " x " + dimension, record[0]);
        Assert.Equal(new[] { "area PlayerLand1 class player", "area PlayerLand2 class player" }, record.Where(line => line.EndsWith("class player")));
        Assert.Equal(4 * 4 - 1, record.Count(line => line == "area Mediterranean hunting area"));
        Assert.Contains("effect Quest Var Set | QVName=GT_PlayerTier | Value=2", record);
        Assert.Equal(13 * multiplier, record.Count(line => line.StartsWith("area forest")));
        Assert.Contains("object GoldMine: MineGold x1; " + 6 * multiplier + " placed", record);
        Assert.Single(record, line => line.StartsWith("object predator: Wolf x") && line.EndsWith("; " + 2 * multiplier + " placed"));
        Assert.Equal(3 * multiplier - 1, record.Count(line => line == "object dangerous: Boar x2; 1 placed"));
        Assert.Contains("object fish: FishMackerel x1; " + 7 * multiplier + " placed", record);
        // Only the final line is checked, so the nuggets must be the last thing Main places.
        Assert.Equal("object nugget: Nugget x1, NuggetGuardian x2; " + nuggets + " placed", record[^1]);
    }

    /// <summary>
    /// Levels outside 20 to 40 are clamped: 15 gives tier 0 and 45 gives tier 4. "high" is not a
    /// number, so it counts as the starting level and gives tier 0.
    /// </summary>
    [Theory]
    [InlineData("15", 0, "150", "0.18", "0.15")]
    [InlineData("24", 0, "150", "0.18", "0.15")]
    [InlineData("25", 1, "180", "0.18", "0.15")]
    [InlineData("40", 4, "700", "0.7", "0.7")]
    [InlineData("45", 4, "700", "0.7", "0.7")]
    [InlineData("high", 0, "150", "0.18", "0.15")]
    public void Player_level_gives_the_tier_and_the_guardians_strength(string level, int tier, string hp, string meleeDps, string rangedDps)
    {
        var map = new RMScript();
        map.Variables["playerLevel"] = level;

        // PreInit must run first, because Init reads the tier that PreInit sets.
        map.UtilsGT_PreInit();
        map.UtilsGT_Init();

        // The whole record is compared, so any extra engine call fails the test. Field is the
        // enum's position: 0 for Hitpoints through 2 for RangedDps.
        Assert.Equal(new[]
        {
            "effect Quest Var Set | QVName=GT_PlayerTier | Value=" + tier,
            "effect Modify ProtoUnit | PlayerID=0 | ProtoUnit=NuggetGuardian | Field=0 | Delta=" + hp + " | Relativity=Absolute",
            "effect Modify ProtoUnit | PlayerID=0 | ProtoUnit=NuggetGuardian | Field=1 | Delta=" + meleeDps + " | Relativity=Absolute",
            "effect Modify ProtoUnit | PlayerID=0 | ProtoUnit=NuggetGuardian | Field=2 | Delta=" + rangedDps + " | Relativity=Absolute"
        }, RandomMap.Record);
    }

    [Theory]
    [InlineData("Small", 3)]
    [InlineData("LARGE", 12)]
    [InlineData("Standard", 6)]
    [InlineData("Huge", 6)]
    public void Nugget_count_follows_the_map_size(string mapSize, int count)
    {
        // NuggetCount reads only its own fields, so a bare script needs no setup.
        Assert.Equal(count, new RMScript().NuggetCount(mapSize));
    }

    [Fact]
    public void TriggerEffect_helpers_add_their_effect_then_its_parameters()
    {
        var map = new RMScript();

        map.TriggerEffect_AICreateDefendPlan(1, 2, "defend", "10,0,10", 30.5f, 5, 12.0f);
        map.TriggerEffect_ArmyDeploy(1, 2, "Hoplite", "5,0,5", 3, "true");
        map.TriggerEffect_ModifyProtounit(0, "Wolf", RMScript.ModifyProtoUnitFields.RangedDps, 1.5f);
        map.TriggerEffect_PlayerDestroyAllUnits(2);
        map.TriggerEffect_PlayerDestroyAllBuildings(2);
        map.TriggerEffect_ModifyUnit();

        // SetTriggerEffectParam appends to the effect added last, so each line holds its
        // parameters in the order the helper sets them. An effect with no parameters stays a bare
        // line.
        Assert.Equal(new[]
        {
            "effect AI Create Defend Plan | SrcArmy=1,2 | PlanName=defend | Area=10,0,10 | EngageRange=30.5 | EvaluationFrequency=5 | GatherDistance=12",
            "effect Army Deploy | SrcArmy=1,2 | ProtoName=Hoplite | Location=5,0,5 | Count=3 | Heading=0 | Clear=true",
            "effect Modify ProtoUnit | PlayerID=0 | ProtoUnit=Wolf | Field=2 | Delta=1.5 | Relativity=Absolute",
            "effect Player Destroy All Units | Player=2",
            "effect Player Destroy All Buildings | Player=2",
            "effect Modify Unit"
        }, RandomMap.Record);
    }
}
