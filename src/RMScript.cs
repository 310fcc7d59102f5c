/*
 * Builds a random map and exposes wrappers that add scripted trigger effects. Main works in a
 * fixed order: it reads the map size, sizes and floods the map, raises a coast and the human
 * players' land, reserves four quest areas, then places hills, cliffs, forests, mines, game
 * animals, fish, straggler trees and nuggets. Each placement constrains against classes and types
 * made earlier, so that order matters: anything placed before a class is filled cannot avoid it.
 * The size-dependent fields hold the Standard values by default, and Main overwrites them for
 * Small or Large. The trigger wrappers share one pattern: each calls AddTriggerEffect with a
 * display name, then sets that effect's named parameters in a fixed order.
 */
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
    public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>();

    public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType, AnimalCollective>();

    private Class playerGroupingClass = new Class("player Grouping");

    /// <summary>
    /// Sets the army on the "SrcArmy" key, then the plan name, area position, engage range,
    /// evaluation frequency and gather distance, each under its own key.
    /// </summary>
    public void TriggerEffect_AICreateDefendPlan(int armyPlayerID, int armyID, string strPlanName, string strPos, float engageRange, int evaluationFrequency, float gatherDist)
    {
        AddTriggerEffect("AI Create Defend Plan");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
        SetTriggerEffectParam("PlanName", strPlanName, false);
        SetTriggerEffectParam("Area", strPos, false);
        SetTriggerEffectParamFloat("EngageRange", engageRange, false);
        SetTriggerEffectParamInt("EvaluationFrequency", evaluationFrequency, false);
        SetTriggerEffectParamFloat("GatherDistance", gatherDist, false);
    }

    /// <summary>
    /// The quest variable is passed by name only, so the same strQuestVar string must be used by
    /// the Set and Modify wrappers that write it.
    /// </summary>
    public void TriggerEffect_QuestVarEcho(string strQuestVar)
    {
        AddTriggerEffect("Quest Var Echo");
        SetTriggerEffectParam("QVName", strQuestVar, false);
    }

    /// <summary>
    /// strOp is passed through unchecked as the "Oper" text, and val as an integer "Value".
    /// </summary>
    public void TriggerEffect_QuestVarModify(string strQuestVar, string strOp, int val)
    {
        AddTriggerEffect("Quest Var Modify");
        SetTriggerEffectParam("QVName", strQuestVar, false);
        SetTriggerEffectParam("Oper", strOp, false);
        SetTriggerEffectParamInt("Value", val, false);
    }

    /// <summary>
    /// Only integer values are written here; a float needs another effect.
    /// </summary>
    public void TriggerEffect_QuestVarSet(string strQuestVar, int val)
    {
        AddTriggerEffect("Quest Var Set");
        SetTriggerEffectParam("QVName", strQuestVar, false);
        SetTriggerEffectParamInt("Value", val, false);
    }

    /// <summary>
    /// The quest is given by numeric ID and the objective by name, so both must match the quest
    /// that was set up.
    /// </summary>
    public void TriggerEffect_QuestObjectiveFail(int questID, string strObjectiveName)
    {
        AddTriggerEffect("Quest Objective : Fail");
        SetTriggerEffectParamInt("QuestID", questID, false);
        SetTriggerEffectParam("ObjectiveName", strObjectiveName, false);
    }

    /// <summary>
    /// Takes the same parameters as the fail wrapper and differs only in the effect name.
    /// </summary>
    public void TriggerEffect_QuestObjectiveComplete(int questID, string strObjectiveName)
    {
        AddTriggerEffect("Quest Objective : Complete");
        SetTriggerEffectParamInt("QuestID", questID, false);
        SetTriggerEffectParam("ObjectiveName", strObjectiveName, false);
    }

    public void TriggerEffect_ForbidAndDisableUnit(int playerID, string strUnit)
    {
        AddTriggerEffect("Forbid and Disable Unit");
        SetTriggerEffectParamInt("PlayerID", playerID, false);
        SetTriggerEffectParam("ProtoUnit", strUnit, false);
    }

    /// <summary>
    /// Adds the effect and sets no parameters, so any parameters must be set by the caller after
    /// this returns.
    /// </summary>
    public void TriggerEffect_ModifyUnit()
    {
        AddTriggerEffect("Modify Unit");
    }

    /// <summary>
    /// Passes "Absolute" as the relativity, so delta is written as the field's new value rather
    /// than added to it.
    /// </summary>
    public void TriggerEffect_ModifyProtounit(int playerID, string strUnit, ModifyProtoUnitFields field, float delta)
    {
        TriggerEffect_ModifyProtounit(playerID, strUnit, field, delta, "Absolute");
    }

    /// <summary>
    /// field is an enum and is written as its integer value, so reordering ModifyProtoUnitFields
    /// changes which field a saved script targets.
    /// </summary>
    public void TriggerEffect_ModifyProtounit(int playerID, string strUnit, ModifyProtoUnitFields field, float delta, string strRelativity)
    {
        AddTriggerEffect("Modify ProtoUnit");
        SetTriggerEffectParamInt("PlayerID", playerID, false);
        SetTriggerEffectParam("ProtoUnit", strUnit, false);
        SetTriggerEffectParamInt("Field", (int)field, false);
        SetTriggerEffectParamFloat("Delta", delta, false);
        SetTriggerEffectParam("Relativity", strRelativity, false);
    }

    public void TriggerEffect_UnforbidAndEnableUnit(int playerID, string strUnit)
    {
        AddTriggerEffect("Unforbid and Enable Unit");
        SetTriggerEffectParamInt("PlayerID", playerID, false);
        SetTriggerEffectParam("ProtoUnit", strUnit, false);
    }

    /// <summary>
    /// Sets its key as "Player", where the unit wrappers use "PlayerID"; the key strings must match
    /// what each effect expects.
    /// </summary>
    public void TriggerEffect_SetPlayerDefeated(int playerID)
    {
        AddTriggerEffect("Set Player Defeated");
        SetTriggerEffectParamInt("Player", playerID, false);
    }

    public void TriggerEffect_PlayerDestroyAllUnits(int playerID)
    {
        AddTriggerEffect("Player Destroy All Units");
        SetTriggerEffectParamInt("Player", playerID, false);
    }

    public void TriggerEffect_PlayerDestroyAllBuildings(int playerID)
    {
        AddTriggerEffect("Player Destroy All Buildings");
        SetTriggerEffectParamInt("Player", playerID, false);
    }

    /// <summary>
    /// strPos and strFlashBool are passed as text, so a position or boolean must already be in the
    /// string form the effect parses.
    /// </summary>
    public void TriggerEffect_FlareMinimap(int playerID, float duration, string strPos, string strFlashBool)
    {
        AddTriggerEffect("Flare Minimap");
        SetTriggerEffectParamInt("PlayerID", playerID, false);
        SetTriggerEffectParamFloat("Duration", duration, false);
        SetTriggerEffectParam("Position", strPos, false);
        SetTriggerEffectParam("Flash", strFlashBool, false);
    }

    /// <summary>
    /// The colour comes as three separate float channels, each written under its own key.
    /// </summary>
    public void TriggerEffect_FlashUI(string strName, int flashLimit, float colorR, float colorG, float colorB)
    {
        AddTriggerEffect("Flash UI");
        SetTriggerEffectParam("Name", strName, false);
        SetTriggerEffectParamInt("FlashLimit", flashLimit, false);
        SetTriggerEffectParamFloat("ColorR", colorR, false);
        SetTriggerEffectParamFloat("ColorG", colorG, false);
        SetTriggerEffectParamFloat("ColorB", colorB, false);
    }

    /// <summary>
    /// Start and stop times are integers; eventID is written as "Event", the key this effect uses
    /// in place of the "EventID" used by the fire and move wrappers.
    /// </summary>
    public void TriggerEffect_CounterAddTimer(string strName, int startTime, int endTime, string strMsg, int eventID)
    {
        AddTriggerEffect("Counter:Add Timer");
        SetTriggerEffectParam("Name", strName, false);
        SetTriggerEffectParamInt("Start", startTime, false);
        SetTriggerEffectParamInt("Stop", endTime, false);
        SetTriggerEffectParam("Msg", strMsg, false);
        SetTriggerEffectParamInt("Event", eventID, false);
    }

    public void TriggerEffect_SetLighting(string setName, float fadeTime)
    {
        AddTriggerEffect("Set Lighting");
        SetTriggerEffectParam("SetName", setName, false);
        SetTriggerEffectParamFloat("FadeTime", fadeTime, false);
    }

    /// <summary>
    /// The army is named by the pair of owning player and army ID, which SetTriggerEffectParamArmy
    /// writes as one parameter.
    /// </summary>
    public void TriggerEffect_ArmyBuildBuilding(int armyPlayerID, int armyID, string strUnit, string strPos)
    {
        AddTriggerEffect("Army Build Building");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
        SetTriggerEffectParam("ProtoUnit", strUnit, false);
        SetTriggerEffectParam("DstPoint", strPos, false);
    }

    public void TriggerEffect_ArmyFlash(int armyPlayerID, int armyID, float duration)
    {
        AddTriggerEffect("Army Flash");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
        SetTriggerEffectParamFloat("Duration", duration, false);
    }

    public void TriggerEffect_ArmyConvert(int armyPlayerID, int armyID, int playerIDConvert)
    {
        AddTriggerEffect("Army Convert");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
        SetTriggerEffectParamInt("PlayerID", playerIDConvert, false);
    }

    /// <summary>
    /// The AttackMove flag is a string, so callers pass its text form rather than a bool.
    /// </summary>
    public void TriggerEffect_ArmyMove(int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove)
    {
        AddTriggerEffect("Army Move");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
        SetTriggerEffectParam("DstPoint", strDestPos, false);
        SetTriggerEffectParam("AttackMove", strBoolAttackMove, false);
    }

    /// <summary>
    /// Identical to the four-argument overload except for the extra "EventID" parameter.
    /// </summary>
    public void TriggerEffect_ArmyMove(int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove, int eventID)
    {
        AddTriggerEffect("Army Move");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
        SetTriggerEffectParam("DstPoint", strDestPos, false);
        SetTriggerEffectParam("AttackMove", strBoolAttackMove, false);
        SetTriggerEffectParamInt("EventID", eventID, false);
    }

    /// <summary>
    /// Delegates with a heading of 0, so units deployed through this overload all use the default
    /// facing.
    /// </summary>
    public void TriggerEffect_ArmyDeploy(int armyPlayerID, int armyID, string strUnit, string strPos, int count, string strBoolClear)
    {
        TriggerEffect_ArmyDeploy(armyPlayerID, armyID, strUnit, strPos, count, 0, strBoolClear);
    }

    /// <summary>
    /// strBoolClear is passed as text under "Clear" after the count and heading.
    /// </summary>
    public void TriggerEffect_ArmyDeploy(int armyPlayerID, int armyID, string strUnit, string strPos, int count, int heading, string strBoolClear)
    {
        AddTriggerEffect("Army Deploy");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
        SetTriggerEffectParam("ProtoName", strUnit, false);
        SetTriggerEffectParam("Location", strPos, false);
        SetTriggerEffectParamInt("Count", count, false);
        SetTriggerEffectParamInt("Heading", heading, false);
        SetTriggerEffectParam("Clear", strBoolClear, false);
    }

    public void TriggerEffect_ArmySetStance(int armyPlayerID, int armyID, string stanceStr)
    {
        AddTriggerEffect("Army Set Stance");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
        SetTriggerEffectParam("Stance", stanceStr, false);
    }

    /// <summary>
    /// Sets one status between two players; the one-way wrapper below uses the same keys under a
    /// different effect name.
    /// </summary>
    public void TriggerEffect_Diplomacy(int player1ID, string strStatus, int player2ID)
    {
        AddTriggerEffect("Diplomacy");
        SetTriggerEffectParamInt("Player1", player1ID, false);
        SetTriggerEffectParam("Status", strStatus, false);
        SetTriggerEffectParamInt("Player2", player2ID, false);
    }

    public void TriggerEffect_DiplomacyOneWay(int player1ID, string strStatus, int player2ID)
    {
        AddTriggerEffect("Diplomacy One Way");
        SetTriggerEffectParamInt("Player1", player1ID, false);
        SetTriggerEffectParam("Status", strStatus, false);
        SetTriggerEffectParamInt("Player2", player2ID, false);
    }

    /// <summary>
    /// The resource is named by string and the amount is an integer.
    /// </summary>
    public void TriggerEffect_GrantResources(int playerID, string strResource, int amount)
    {
        AddTriggerEffect("Grant Resources");
        SetTriggerEffectParamInt("PlayerID", playerID, false);
        SetTriggerEffectParam("ResName", strResource, false);
        SetTriggerEffectParamInt("Amount", amount, false);
    }

    /// <summary>
    /// The revealer's name is what TriggerEffect_RevealerSetActiveState uses later to switch it, so
    /// both calls must use the same string.
    /// </summary>
    public void TriggerEffect_RevealerCreate(int playerID, string strRevealerName, string strPos, float distLOS, string strBoolBlackmapOnly)
    {
        AddTriggerEffect("Revealer : Create");
        SetTriggerEffectParamInt("PlayerID", playerID, false);
        SetTriggerEffectParam("RevealerName", strRevealerName, false);
        SetTriggerEffectParam("RevealerLoc", strPos, false);
        SetTriggerEffectParamFloat("RevealerLOS", distLOS, false);
        SetTriggerEffectParam("BlackmapOnly", strBoolBlackmapOnly, false);
    }

    public void TriggerEffect_RevealerSetActiveState(string strRevealerName, string strBool)
    {
        AddTriggerEffect("Revealer : Set Active State");
        SetTriggerEffectParam("RevealerName", strRevealerName, false);
        SetTriggerEffectParam("ActiveState", strBool, false);
    }

    /// <summary>
    /// Only one integer parameter can be passed to the named AI function.
    /// </summary>
    public void TriggerEffect_AIFunc(int playerID, string strFuncName, int parameter)
    {
        AddTriggerEffect("AI Func");
        SetTriggerEffectParamInt("PlayerID", playerID, false);
        SetTriggerEffectParam("FnName", strFuncName, false);
        SetTriggerEffectParamInt("Parameter", parameter, false);
    }

    /// <summary>
    /// Unlike TriggerEffect_UnitCreate, this sets a count and heading as well.
    /// </summary>
    public void TriggerEffect_UnitCreateMulti(int playerID, string strUnit, string strPos, int count, int heading)
    {
        AddTriggerEffect("Unit Create Multi");
        SetTriggerEffectParamInt("PlayerID", playerID, false);
        SetTriggerEffectParam("ProtoName", strUnit, false);
        SetTriggerEffectParam("Location", strPos, false);
        SetTriggerEffectParamInt("Count", count, false);
        SetTriggerEffectParamInt("Heading", heading, false);
    }

    public void TriggerEffect_UnitCreate(int playerID, string strUnit, string strPos)
    {
        AddTriggerEffect("Unit Create");
        SetTriggerEffectParamInt("PlayerID", playerID, false);
        SetTriggerEffectParam("ProtoName", strUnit, false);
        SetTriggerEffectParam("Location", strPos, false);
    }

    public void TriggerEffect_SetTechStatus(int playerID, int techID, int statusToSet)
    {
        AddTriggerEffect("Set Tech Status");
        SetTriggerEffectParamInt("PlayerID", playerID, false);
        SetTriggerEffectParamInt("TechID", techID, false);
        SetTriggerEffectParamInt("Status", statusToSet, false);
    }

    /// <summary>
    /// The ID is written as "EventID"; the parameter name triggerID is the value a trigger event is
    /// fired by.
    /// </summary>
    public void TriggerEffect_FireEvent(int triggerID)
    {
        AddTriggerEffect("Fire Event");
        SetTriggerEffectParamInt("EventID", triggerID, false);
    }

    /// <summary>
    /// Both flags are text under the "Fog" and "Black" keys.
    /// </summary>
    public void TriggerEffect_RenderFogBlackMap(string boolShowFog, string boolShowBlackMap)
    {
        AddTriggerEffect("Render Fog/Black Map");
        SetTriggerEffectParam("Fog", boolShowFog, false);
        SetTriggerEffectParam("Black", boolShowBlackMap, false);
    }

    public void TriggerEffect_PlaySoundSet(string strSetName)
    {
        AddTriggerEffect("Play SoundSet");
        SetTriggerEffectParam("SetName", strSetName, false);
    }

    /// <summary>
    /// The unit is set through SetTriggerEffectParamUnit under "SrcObject", not as a player or
    /// army.
    /// </summary>
    public void TriggerEffect_AttachEffect(int unitID, string filename)
    {
        AddTriggerEffect("Attach Effect");
        SetTriggerEffectParamUnit("SrcObject", unitID, false);
        SetTriggerEffectParam("Filename", filename, false);
    }

    private string m_PopupTextResourceBonus = "{61954}";

    private int m_CurrentCTTriggerIndex = 1001;

    private int m_CurrentCHTriggerIndex = 1001;

    private int m_TechStatusActive = 2;

    private int m_TechStatusObtainable = 1;

    /// <summary>
    /// Eight entries, one for each row of the three age tables below.
    /// </summary>
    private int[] m_TechData_Start = new int[] { 74, 113, 780, 833, 1916, 1420, 1576, 2364 };

    /// <summary>
    /// Eight rows of three columns; m_TechData_ChampionAge and m_TechData_DummyAge have the same
    /// shape, so one row and column index reads matching cells in all three tables.
    /// </summary>
    private int[,] m_TechData_Age = new int[,] { 
        {
            0,
            1,
            2
        }, {
            110,
            111,
            112
        }, {
            773,
            774,
            775
        }, {
            830,
            831,
            832
        }, {
            1917,
            1918,
            1919
        }, {
            1483,
            1418,
            1419
        }, {
            1573,
            1574,
            1575
        }, {
            2365,
            2366,
            2367
        }
    };

    private int[,] m_TechData_ChampionAge = new int[,] { 
        {
            0,
            1498,
            1179
        }, {
            110,
            111,
            112
        }, {
            1777,
            1499,
            1181
        }, {
            1757,
            1500,
            1180
        }, {
            1917,
            1992,
            1993
        }, {
            1483,
            1501,
            1505
        }, {
            1744,
            1646,
            1648
        }, {
            2365,
            2467,
            2468
        }
    };

    /// <summary>
    /// Most cells hold -1; only rows 1 and 5 hold any non-negative values.
    /// </summary>
    private int[,] m_TechData_DummyAge = new int[,] { 
        {
            -1,
            -1,
            -1
        }, {
            442,
            443,
            444
        }, {
            -1,
            -1,
            -1
        }, {
            -1,
            -1,
            -1
        }, {
            -1,
            -1,
            -1
        }, {
            1484,
            -1,
            -1
        }, {
            -1,
            -1,
            -1
        }, {
            -1,
            -1,
            -1
        }
    };

    private string m_DefaultTerrain = "Greek Coast";

    private string m_MapSize = "Standard";

    private string m_MapType = "grass";

    /// <summary>
    /// Standard target area; Main swaps in the Small or Large figure and takes the square root to
    /// get the map side.
    /// </summary>
    private int m_PlayerTiles = 40000;

    private int m_PlayerTilesS = 34000;

    private int m_PlayerTilesL = 50000;

    /// <summary>
    /// Scales the forest, mine, predator, dangerous and fish counts in Main: 1 for Small, 2 for
    /// Standard, 4 for Large.
    /// </summary>
    private int m_MapSizeMultiplier = 2;

    private int m_MapSizeMultiplierS = 1;

    private int m_MapSizeMultiplierL = 4;

    private int _gtCurrentTrackingIndex = 1001;

    private readonly int _gtLevelsPerTier = 5;

    private readonly int _gtMaxPlayerLevel = 40;

    /// <summary>
    /// The nugget hit point, melee and ranged arrays each hold five entries.
    /// </summary>
    private readonly float[] _gtNuggetHp = new float[] { 150.0f, 180.0f, 225.0f, 450.0f, 700.0f };

    private readonly float[] _gtNuggetMeleeDps = new float[] { 0.18f, 0.18f, 0.27f, 0.55f, 0.7f };

    private readonly float[] _gtNuggetRangedDps = new float[] { 0.15f, 0.15f, 0.27f, 0.55f, 0.7f };

    private readonly string _gtPlayerTier = "GT_PlayerTier";

    private readonly int _gtStartingPlayerLevel = 20;

    /// <summary>
    /// Generates the whole map in a fixed sequence, and the status fraction goes up from 0.01 to
    /// 1.0 as each stage ends.
    /// </summary>
    public override void Main()
    {
        // Runs before the map size is read or the map is created.
        UtilsGT_PreInit();
        SetStatusText("", 0.01f);
        // The current "Standard" value is passed as the second argument to VariableGet.
        m_MapSize = VariableGet("mapSize", m_MapSize);
        // The comparison ignores case; any value other than Small or Large, including an unknown
        // string, keeps 40000 tiles and multiplier 2.
        if (string.Compare(m_MapSize, "Small", true) == 0)
        {
            m_PlayerTiles = m_PlayerTilesS;
            m_MapSizeMultiplier = m_MapSizeMultiplierS;
        }
        else if (string.Compare(m_MapSize, "Large", true) == 0)
        {
            m_PlayerTiles = m_PlayerTilesL;
            m_MapSizeMultiplier = m_MapSizeMultiplierL;
        }
        // The side is twice the square root of the tile target, truncated: Standard 40000 gives
        // 200 times 2 = 400 m, Small 34000 gives 368 m, Large 50000 gives 447 m.
        var mapDimension = (int)(2.0 * System.Math.Sqrt(m_PlayerTiles));
        Info("Map size=" + mapDimension + "m x " + mapDimension + "m");
        SetMapSize(mapDimension, mapDimension);
        GetTerrain(m_DefaultTerrain);
        // The map is first filled with waterType; the coast and player areas later get a base
        // height of 4 above it.
        InitializeAsWater(waterType, 5.0f, 2f);
        SetMapType(m_MapType);
        SetStatusText("", 0.1f);
        // These classes are empty when made; constraints hold the class objects, so areas added to
        // a class later are taken into account by constraints built here.
        var groupingClass = new Class("player");
        var cliffClass = new Class("cliff");
        var forestClass = new Class("forest");
        var questTargetClass = new Class("questTargets");
        var hillClass = new Class("hill");
        var avoidAll = new ClassDistanceConstraint("avoid all", Class.All, 2.0f);
        // This differs from landConstraint only in its boolean; hills, game animals, predators,
        // dangerous animals and trees take avoidWater, while fish take landConstraint.
        var avoidWater = new TerrainDistanceConstraint("avoid water", "Land", false, 10.0f);
        var landConstraint = new TerrainDistanceConstraint("land constraint", "Land", true, 10.0f);
        var avoidForest = new ClassDistanceConstraint("avoid forest", forestClass, 5.0f);
        // 35 m from player areas; only cliffs use it, and the 10 m coast variant is not added to
        // anything in Main.
        var avoidPlayer = new ClassDistanceConstraint("keep away from the player", groupingClass, 35.0f);
        var coastAvoidPlayer = new ClassDistanceConstraint("keep coast away from the player", groupingClass, 10.0f);
        var avoidQuestTarget = new ClassDistanceConstraint("quest target constraint", questTargetClass, 5.0f);
        var avoidQuestTargetFar = new ClassDistanceConstraint("quest target constraint far", questTargetClass, 30.0f);
        var avoidQuestTargetCoast = new ClassDistanceConstraint("quest target constraint coast", questTargetClass, 10.0f);
        var forestAvoidResource = new TypeDistanceConstraint("forest", "resource", 4.0f);
        var forestVsForest = new ClassDistanceConstraint("forest vs forest", forestClass, 30.0f);
        // Gold and stone each keep 75 m from their own kind, which limits how many of the
        // requested mines fit on a small map.
        var goldVsGold = new TypeDistanceConstraint("gold vs gold", "MineGold", 75.0f);
        var stoneVsStone = new TypeDistanceConstraint("stone vs stone", "MineStone", 75.0f);
        var hillVsHill = new ClassDistanceConstraint("hill v hill", hillClass, 20.0f);
        var huntVsHunt = new TypeDistanceConstraint("deer vs deer", huntableType, 40.0f);
        var huntVsGold = new TypeDistanceConstraint("deer vs gold", "gold", 5.0f);
        // The three animal-against-resource constraints each get a buffer distance of 10 besides
        // their own distance.
        huntVsGold.SetBufferDistance(10.0f);
        var huntVsStone = new TypeDistanceConstraint("deer vs stone", "stone", 5.0f);
        huntVsStone.SetBufferDistance(10.0f);
        var huntVsTree = new TypeDistanceConstraint("deer vs tree", "tree", 6.0f);
        huntVsTree.SetBufferDistance(10.0f);
        var cliffVsCliff = new ClassDistanceConstraint("cliff vs cliff", cliffClass, 40.0f);
        var predatorVsPredator = new TypeDistanceConstraint("predator vs predator", predatorType, 80.0f);
        var predatorVsForest = new ClassDistanceConstraint("predator vs forest", forestClass, 10.0f);
        var dangerousVsDangerous = new TypeDistanceConstraint("dangerous vs dangerous", dangerousType, 60.0f);
        var dangerousVsForest = new ClassDistanceConstraint("dangerous vs forest", forestClass, 10.0f);
        var fishVsFish = new TypeDistanceConstraint("fish vs fish", "Resource_Fish", 15.0f);
        SetStatusText("", 0.3f);
        // Covers 65 percent of the map centred at x 0.76, and ignores the world circle so it can
        // reach past it; it is built before players are placed.
        var coastArea = new Area("coast");
        coastArea.SetSize(0.65f, 0.65f);
        coastArea.SetBaseHeight(4f);
        coastArea.SetHeightBlend(3);
        coastArea.SetMix(baseMix);
        coastArea.SetMinBlobs(6);
        coastArea.SetMaxBlobs(8);
        coastArea.SetMinBlobDistance(20.0f);
        coastArea.SetMaxBlobDistance(30.0f);
        coastArea.SetLocation(0.76f, 0.5f);
        coastArea.SetCoherence(0.4f);
        coastArea.SetSmoothDistance(15);
        coastArea.SetObeyWorldCircleConstraint(false);
        coastArea.Build();
        // Players are put on a circle of radius 0.3 inside the placement section 0.7 to 0.85.
        SetPlacementTeam(0);
        SetPlacementSection(0.7f, 0.85f);
        PlacePlayersCircular(0.3f, 0.3f, 0.0f);
        CreatePlayerAreas(groupingClass, 200, false);
        SetStatusText("", 0.4f);
        // Each human's land is 2.5 percent of the map.
        var playerAreaSize = 0.025f;
        var playerAreaIndex = 1;
        // Starts at 1, so index 0 gets no land; the loop tests each other index and skips any that
        // IsPlayerHuman rejects.
        for (var i = 1; i < cNumberPlayers; i++)
        {
            if (IsPlayerHuman(i))
            {
                // playerAreaIndex counts only humans, so names run without gaps: if players 1 and
                // 3 are human, they get PlayerLand1 and PlayerLand2.
                var playerArea = new Area("PlayerLand" + playerAreaIndex);
                playerArea.SetAsPlayersArea(i);
                playerArea.SetSize(playerAreaSize, playerAreaSize);
                playerArea.AddToClass(groupingClass);
                playerArea.SetBaseHeight(4f);
                playerArea.SetHeightBlend(3);
                playerArea.SetMix(baseMix);
                playerArea.SetMinBlobs(2);
                playerArea.SetMaxBlobs(3);
                playerArea.SetMinBlobDistance(10.0f);
                playerArea.SetMaxBlobDistance(15.0f);
                playerArea.SetSmoothDistance(10);
                playerArea.SetCoherence(0.7f);
                playerArea.SetToPlayerLoc(i);
                // Warnings are off, so a player area that does not fit fails without notice and
                // the loop carries on.
                playerArea.SetWarnFailure(false);
                playerArea.Build();
                playerAreaIndex++;
            }
        }
        // Four 600-tile quest areas at fixed points with full coherence; they are made before the
        // hills, forests and objects that must avoid them.
        var questAreaA = new Area("Quest_Area_A");
        questAreaA.SetQuest(true);
        questAreaA.SetSize(AreaTilesToFraction(600), AreaTilesToFraction(600));
        questAreaA.SetLocation(0.45f, 0.82f);
        questAreaA.SetCoherence(1f);
        questAreaA.Build();
        var questAreaB = new Area("Quest_Area_B");
        questAreaB.SetQuest(true);
        questAreaB.SetSize(AreaTilesToFraction(600), AreaTilesToFraction(600));
        questAreaB.SetLocation(0.5f, 0.5f);
        questAreaB.SetCoherence(1f);
        questAreaB.Build();
        var questAreaC = new Area("Quest_Area_C");
        questAreaC.SetQuest(true);
        questAreaC.SetSize(AreaTilesToFraction(600), AreaTilesToFraction(600));
        questAreaC.SetLocation(0.65f, 0.2f);
        questAreaC.SetCoherence(1f);
        questAreaC.Build();
        var questAreaD = new Area("Quest_Area_D");
        questAreaD.SetQuest(true);
        questAreaD.SetSize(AreaTilesToFraction(600), AreaTilesToFraction(600));
        questAreaD.SetLocation(0.85f, 0.6f);
        questAreaD.SetCoherence(1f);
        questAreaD.Build();
        // Puts the external objects into questTargetClass, which the avoidQuestTarget constraints
        // below read; it has to run before any of those placements.
        PlaceExternalObjects(questTargetClass, 0.0f);
        UtilsGT_Init();
        SetStatusText("", 0.5f);
        var hillCount = 15;
        for (var i = 0; i < hillCount; i++)
        {
            var hillArea = new Area("hill" + i);
            // Hill height scales with size: maxHillHeight is 2 at 200 tiles and 3 at 500, so a
            // 350-tile hill gets a height between 2.0 and 2.5.
            var hillTiles = RandInt(200, 500);
            var hillSize = AreaTilesToFraction(hillTiles);
            hillArea.SetSize(hillSize, hillSize);
            hillArea.SetCoherence(RandFloat(0.7f, 0.9f));
            hillArea.SetSmoothDistance(RandInt(5, 10));
            hillArea.SetMinBlobs(2);
            hillArea.SetMaxBlobs(4);
            hillArea.SetMinBlobDistance(4.0f);
            hillArea.SetMaxBlobDistance(16.0f);
            var maxHillHeight = 2.0f + (hillTiles - 200) / 300.0f;
            var hillHeight = RandFloat(2.0f, maxHillHeight);
            hillArea.SetBaseHeight(hillHeight);
            // The raw enum value 0 is cast, and the height is relative to the ground below.
            hillArea.SetElevationType((ElevationType)0);
            hillArea.SetElevationEdgeFalloffDist(6.0f);
            hillArea.SetElevationRelative(true);
            hillArea.SetHeightBlend(2);
            hillArea.SetWarnFailure(false);
            // Hills keep apart from one another, from water and from quest targets; a hill that
            // can't fit is skipped without a warning.
            hillArea.AddConstraint(hillVsHill);
            hillArea.AddConstraint(avoidWater);
            hillArea.AddConstraint(avoidQuestTarget);
            hillArea.AddToClass(hillClass);
            hillArea.Build();
        }
        var cliffCount = 6;
        // A single grouping is reused for all six attempts, with each search going out from the
        // map centre to half the map width.
        var cliffGrouping = new Grouping("tiny cliff", "Shared/Shared_Terrain_RMCliff");
        cliffGrouping.SetMinDistance(0.0f);
        cliffGrouping.SetMaxDistance(XFractionToMeters(0.5f));
        cliffGrouping.AddToClass(cliffClass);
        cliffGrouping.AddConstraint(cliffVsCliff);
        cliffGrouping.AddConstraint(avoidWater);
        cliffGrouping.AddConstraint(avoidPlayer);
        cliffGrouping.AddConstraint(avoidQuestTarget);
        for (var i = 0; i < cliffCount; i++)
        {
            // The rotation type is set again on every pass before placing, with the raw enum value
            // 4.
            cliffGrouping.SetRotationType((GroupingRotationType)4);
            cliffGrouping.PlaceAtLoc(0, 0.5f, 0.5f);
        }
        SetStatusText("", 0.6f);
        // 13 forests per unit of multiplier: 13 on Small, 26 on Standard, 52 on Large.
        var forestCount = 13 * m_MapSizeMultiplier;
        for (var i = 0; i < forestCount; i++)
        {
            var forestArea = new Area("forest" + i);
            forestArea.SetWarnFailure(false);
            forestArea.SetSize(AreaTilesToFraction(150), AreaTilesToFraction(250));
            forestArea.SetForestType(forestType);
            forestArea.SetForestDensity(1.0f);
            forestArea.SetForestClumpiness(0.5f);
            forestArea.SetForestUnderbrush(0.0f);
            forestArea.SetMinBlobs(1);
            forestArea.SetMaxBlobs(3);
            forestArea.SetMinBlobDistance(3.0f);
            forestArea.SetMaxBlobDistance(12.0f);
            forestArea.SetCoherence(0.5f);
            forestArea.SetSmoothDistance(5);
            forestArea.AddToClass(forestClass);
            forestArea.AddConstraint(avoidAll);
            forestArea.AddConstraint(forestVsForest);
            forestArea.AddConstraint(forestAvoidResource);
            forestArea.AddConstraint(avoidQuestTarget);
            // m_FailCount counts failed builds in a row; a success resets it to 0, and the fifth
            // failure in a row stops the loop, so crowded maps end early rather than trying every
            // forest.
            if (!forestArea.Build())
            {
                m_FailCount++;
                if (m_FailCount >= 5)
                {
                    break;
                }
            }
            else
            {
                m_FailCount = 0;
            }
        }
        SetStatusText("", 0.7f);
        // Gold and stone each get 6 times the multiplier, 12 on Standard, placed with one
        // PlaceAtLoc call from the centre.
        var goldCount = 6 * m_MapSizeMultiplier;
        var goldMine = new ObjectDef("GoldMine");
        goldMine.AddItem("MineGold", 1);
        goldMine.SetMinDistance(0.0f);
        goldMine.SetMaxDistance(XFractionToMeters(0.5f));
        goldMine.AddConstraint(avoidAll);
        goldMine.AddConstraint(avoidQuestTarget);
        goldMine.AddConstraint(goldVsGold);
        goldMine.PlaceAtLoc(0, 0.5f, 0.5f, goldCount);
        var stoneCount = 6 * m_MapSizeMultiplier;
        var stoneMine = new ObjectDef("StoneMine");
        stoneMine.AddItem("MineStone", 1);
        stoneMine.SetMinDistance(0.0f);
        stoneMine.SetMaxDistance(XFractionToMeters(0.5f));
        stoneMine.AddConstraint(avoidAll);
        stoneMine.AddConstraint(avoidQuestTarget);
        stoneMine.AddConstraint(stoneVsStone);
        stoneMine.PlaceAtLoc(0, 0.5f, 0.5f, stoneCount);
        SetStatusText("", 0.8f);
        // Drawn once, so every hunting area gets the same herd size.
        var huntableCount = RandInt(6, 8);
        // Starts at 1, so it runs 4 times the player count minus one: with 3 players it builds 11
        // areas.
        for (var i = 1; i < 4 * cNumberPlayers; i++)
        {
            var generalHuntingArea = new GenericHuntingArea(region, huntableType, huntableCount);
            generalHuntingArea.MainArea.AddConstraint(avoidQuestTarget);
            generalHuntingArea.MainArea.AddConstraint(huntVsHunt);
            generalHuntingArea.MainArea.AddConstraint(avoidWater);
            generalHuntingArea.MainArea.AddConstraint(huntVsGold);
            generalHuntingArea.MainArea.AddConstraint(huntVsStone);
            generalHuntingArea.MainArea.AddConstraint(huntVsTree);
            generalHuntingArea.Place();
        }
        SetStatusText("", 0.83f);
        var predator = new ObjectDef("predator");
        // Drawn once, so all predator groups are the same size, between 1 and
        // suggestedPredatorNum.
        var predatorCount = RandInt(1, suggestedPredatorNum);
        predator.AddItem(predatorType, predatorCount, 4.0f);
        predator.SetMinDistance(0.0f);
        predator.SetMaxDistance(XFractionToMeters(0.5f));
        predator.AddConstraint(avoidAll);
        predator.AddConstraint(avoidWater);
        predator.AddConstraint(predatorVsPredator);
        predator.AddConstraint(predatorVsForest);
        predator.AddConstraint(avoidQuestTargetFar);
        // Places 2 times the multiplier groups, 4 on Standard, and they must keep 30 m from quest
        // targets, which is more than the other objects keep.
        predator.PlaceAtLoc(0, 0.5f, 0.5f, 2 * m_MapSizeMultiplier);
        SetStatusText("", 0.86f);
        var dangerous = new ObjectDef("dangerous");
        dangerous.AddItem(dangerousType, suggestedDangerousTypeNum, 4.0f);
        dangerous.SetMinDistance(0.0f);
        dangerous.SetMaxDistance(XFractionToMeters(0.5f));
        dangerous.AddConstraint(avoidAll);
        dangerous.AddConstraint(avoidWater);
        dangerous.AddConstraint(dangerousVsDangerous);
        dangerous.AddConstraint(dangerousVsForest);
        dangerous.AddConstraint(avoidQuestTarget);
        // Starts at 1, so it places 3 times the multiplier minus one groups: 5 on Standard, 2 on
        // Small.
        for (var i = 1; i < 3 * m_MapSizeMultiplier; i++)
        {
            dangerous.PlaceAtLoc(0, 0.5f, 0.5f);
        }
        SetStatusText("", 0.89f);
        var fish = new ObjectDef("fish");
        fish.AddItem(fishType, 1);
        fish.SetMinDistance(0.0f);
        fish.SetMaxDistance(XFractionToMeters(0.5f));
        fish.AddConstraint(fishVsFish);
        fish.AddConstraint(landConstraint);
        // Fish spread from x 0.15, the opposite side from the coast centred at 0.76, with 7 times
        // the multiplier requested; they don't use avoidAll.
        fish.PlaceAtLoc(0, 0.15f, 0.5f, 7 * m_MapSizeMultiplier);
        SetStatusText("", 0.92f);
        var stragglerTree = new ObjectDef("straggler tree");
        stragglerTree.AddItem(stragglerTreeType, 1);
        stragglerTree.AddItem(grassBladesType, 2, 2.0f);
        stragglerTree.SetMinDistance(0.0f);
        stragglerTree.SetMaxDistance(XFractionToMeters(0.5f));
        stragglerTree.AddConstraint(avoidAll);
        stragglerTree.AddConstraint(avoidWater);
        stragglerTree.AddConstraint(avoidQuestTarget);
        // Fifty trees regardless of map size, each placed with two grass blades within 2 m of it.
        stragglerTree.PlaceAtLoc(0, 0.5f, 0.5f, 50);
        SetStatusText("", 0.98f);
        // The last step; it gets the map size string and the player, quest target and cliff
        // classes already filled above.
        GenerateNuggets(m_MapSize, groupingClass, questTargetClass, cliffClass, false);
        SetStatusText("", 1.0f);
    }
}
