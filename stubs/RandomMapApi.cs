// Stands in for the game engine's random-map API, which is a host program and is not rebuilt here.
// It holds only the members that RMScript and its parts call. What a call gives the map (the map
// size, each area built, each grouping or object placed, each trigger effect and its parameters) is
// written as one plain line to RandomMap.Record, for the host and the tests to read back. No
// placement geometry, terrain or rendering is simulated: Build always succeeds, and setters that
// change nothing a caller reads are empty. RandInt's upper bound is inclusive.
using System.Collections.Generic;
using System.Globalization;

public abstract class RandomMap
{
    /// <summary>
    /// What the map created last asked of the engine, one line per call, in the order made.
    /// </summary>
    public static readonly List<string> Record = new List<string>();

    /// <summary>
    /// Set by the host: the number of players, counting player 0 (nature) as the engine does.
    /// </summary>
    public int cNumberPlayers;

    /// <summary>
    /// Set by the host: the players that are human.
    /// </summary>
    public readonly HashSet<int> HumanPlayers = new HashSet<int>();

    /// <summary>
    /// Set by the host: the map's variables, read by VariableGet.
    /// </summary>
    public readonly Dictionary<string, string> Variables = new Dictionary<string, string>();

    private System.Random m_Random = new System.Random(0);

    private int m_Width;

    private int m_Height;

    private int m_LastEffect = -1;

    protected RandomMap()
    {
        Record.Clear();
    }

    public abstract void Main();

    /// <summary>
    /// Set by the host: the seed of RandInt and RandFloat.
    /// </summary>
    public void SetSeed(int seed)
    {
        m_Random = new System.Random(seed);
    }

    public string VariableGet(string name, string defaultValue)
    {
        return Variables.TryGetValue(name, out var value) ? value : defaultValue;
    }

    public bool IsPlayerHuman(int player)
    {
        return HumanPlayers.Contains(player);
    }

    public int RandInt(int min, int max)
    {
        return m_Random.Next(min, max + 1);
    }

    public float RandFloat(float min, float max)
    {
        return min + (float)m_Random.NextDouble() * (max - min);
    }

    public void Info(string message)
    {
        System.Console.WriteLine(message);
    }

    public void SetMapSize(int width, int height)
    {
        m_Width = width;
        m_Height = height;
        Record.Add("map size " + width + " x " + height);
    }

    /// <summary>
    /// A tile is 2 m on a side, so the map holds (width / 2) * (height / 2) tiles.
    /// </summary>
    public float AreaTilesToFraction(int tiles)
    {
        return tiles / (m_Width / 2.0f * (m_Height / 2.0f));
    }

    public float XFractionToMeters(float fraction)
    {
        return fraction * m_Width;
    }

    public void SetStatusText(string text, float progress)
    {
    }

    public void InitializeAsWater(string waterType, float height, float blend)
    {
    }

    public void SetMapType(string mapType)
    {
    }

    public void SetPlacementTeam(int team)
    {
    }

    public void SetPlacementSection(float from, float to)
    {
    }

    public void PlacePlayersCircular(float minFraction, float maxFraction, float angle)
    {
    }

    public void CreatePlayerAreas(Class playerClass, int tiles, bool build)
    {
    }

    public void PlaceExternalObjects(Class objectClass, float distance)
    {
    }

    public void AddTriggerEffect(string name)
    {
        m_LastEffect = Record.Count;
        Record.Add("effect " + name);
    }

    /// <summary>
    /// Fills a parameter of the effect added last.
    /// </summary>
    public void SetTriggerEffectParam(string name, string value, bool useVariable)
    {
        Record[m_LastEffect] += " | " + name + "=" + value;
    }

    public void SetTriggerEffectParamInt(string name, int value, bool useVariable)
    {
        SetTriggerEffectParam(name, value.ToString(CultureInfo.InvariantCulture), useVariable);
    }

    public void SetTriggerEffectParamFloat(string name, float value, bool useVariable)
    {
        SetTriggerEffectParam(name, value.ToString(CultureInfo.InvariantCulture), useVariable);
    }

    public void SetTriggerEffectParamArmy(string name, int player, int army, bool useVariable)
    {
        SetTriggerEffectParam(name, player + "," + army, useVariable);
    }

    public void SetTriggerEffectParamUnit(string name, int unitID, bool useVariable)
    {
        SetTriggerEffectParamInt(name, unitID, useVariable);
    }
}

public enum ElevationType
{
}

public enum GroupingRotationType
{
}

public class Class
{
    public static readonly Class All = new Class("all");

    public readonly string Name;

    public Class(string name)
    {
        Name = name;
    }
}

public class ClassDistanceConstraint
{
    public ClassDistanceConstraint(string name, Class avoided, float distance)
    {
    }
}

public class TypeDistanceConstraint
{
    public TypeDistanceConstraint(string name, string avoidedType, float distance)
    {
    }

    public void SetBufferDistance(float distance)
    {
    }
}

public class TerrainDistanceConstraint
{
    public TerrainDistanceConstraint(string name, string terrain, bool avoid, float distance)
    {
    }
}

public class Area
{
    public readonly string Name;

    private readonly List<string> m_Classes = new List<string>();

    public Area(string name)
    {
        Name = name;
    }

    public void AddToClass(Class areaClass)
    {
        m_Classes.Add(areaClass.Name);
    }

    /// <summary>
    /// Records the area with its classes and always succeeds.
    /// </summary>
    public bool Build()
    {
        RandomMap.Record.Add("area " + Name + (m_Classes.Count > 0 ? " class " + string.Join(",", m_Classes) : ""));
        return true;
    }

    /// <summary>
    /// Takes any of the distance constraints.
    /// </summary>
    public void AddConstraint(object constraint)
    {
    }

    public void SetSize(float minFraction, float maxFraction)
    {
    }

    public void SetLocation(float x, float y)
    {
    }

    public void SetBaseHeight(float height)
    {
    }

    public void SetHeightBlend(int blend)
    {
    }

    public void SetMix(string mix)
    {
    }

    public void SetMinBlobs(int count)
    {
    }

    public void SetMaxBlobs(int count)
    {
    }

    public void SetMinBlobDistance(float distance)
    {
    }

    public void SetMaxBlobDistance(float distance)
    {
    }

    public void SetCoherence(float coherence)
    {
    }

    public void SetSmoothDistance(int distance)
    {
    }

    public void SetObeyWorldCircleConstraint(bool obey)
    {
    }

    public void SetAsPlayersArea(int player)
    {
    }

    public void SetToPlayerLoc(int player)
    {
    }

    public void SetWarnFailure(bool warn)
    {
    }

    public void SetQuest(bool quest)
    {
    }

    public void SetElevationType(ElevationType type)
    {
    }

    public void SetElevationEdgeFalloffDist(float distance)
    {
    }

    public void SetElevationRelative(bool relative)
    {
    }

    public void SetForestType(string forestType)
    {
    }

    public void SetForestDensity(float density)
    {
    }

    public void SetForestClumpiness(float clumpiness)
    {
    }

    public void SetForestUnderbrush(float underbrush)
    {
    }
}

public class Grouping
{
    private readonly string m_Name;

    private readonly string m_File;

    public Grouping(string name, string file)
    {
        m_Name = name;
        m_File = file;
    }

    public void PlaceAtLoc(int player, float x, float y)
    {
        RandomMap.Record.Add("grouping " + m_Name + ": " + m_File);
    }

    public void AddToClass(Class groupingClass)
    {
    }

    /// <summary>
    /// Takes any of the distance constraints.
    /// </summary>
    public void AddConstraint(object constraint)
    {
    }

    public void SetMinDistance(float distance)
    {
    }

    public void SetMaxDistance(float distance)
    {
    }

    public void SetRotationType(GroupingRotationType type)
    {
    }
}

public class ObjectDef
{
    private readonly string m_Name;

    private readonly List<string> m_Items = new List<string>();

    public ObjectDef(string name)
    {
        m_Name = name;
    }

    public void AddItem(string type, int count)
    {
        m_Items.Add(type + " x" + count);
    }

    public void AddItem(string type, int count, float clusterDistance)
    {
        AddItem(type, count);
    }

    /// <summary>
    /// Places count groups, each holding every item, around (x, y).
    /// </summary>
    public void PlaceAtLoc(int player, float x, float y, int count = 1)
    {
        RandomMap.Record.Add(Placed(count));
    }

    /// <summary>
    /// Places one group, holding every item, inside the area.
    /// </summary>
    public void PlaceInArea(int player, Area area)
    {
        RandomMap.Record.Add(Placed(1) + " in " + area.Name);
    }

    private string Placed(int count)
    {
        return "object " + m_Name + ": " + string.Join(", ", m_Items) + "; " + count + " placed";
    }

    /// <summary>
    /// Takes any of the distance constraints.
    /// </summary>
    public void AddConstraint(object constraint)
    {
    }

    public void SetMinDistance(float distance)
    {
    }

    public void SetMaxDistance(float distance)
    {
    }
}
