public partial class RMScript
{
    private int m_NuggetCount = 6;

    private int m_NuggetCountS = 3;

    private int m_NuggetCountL = 12;

    /// <summary>
    /// Nuggets per map, scaled as Main scales its own counts: the match against "Small" and
    /// "Large" ignores case, and any other size gets the Standard count.
    /// </summary>
    internal int NuggetCount(string mapSize)
    {
        if (string.Compare(mapSize, "Small", true) == 0)
        {
            return m_NuggetCountS;
        }
        if (string.Compare(mapSize, "Large", true) == 0)
        {
            return m_NuggetCountL;
        }
        return m_NuggetCount;
    }

    /// <summary>
    /// Places the treasure nuggets, each with two guardians, kept away from the players, the quest
    /// targets, the cliffs and each other. Unless allowWater is set, they stay on land.
    /// </summary>
    private void GenerateNuggets(string mapSize, Class playerClass, Class questTargetClass, Class cliffClass, bool allowWater)
    {
        var nugget = new ObjectDef("nugget");
        nugget.AddItem("Nugget", 1);
        nugget.AddItem(_gtNuggetGuardianType, 2, 4.0f);
        nugget.SetMinDistance(0.0f);
        nugget.SetMaxDistance(XFractionToMeters(0.5f));
        nugget.AddConstraint(new ClassDistanceConstraint("nugget vs player", playerClass, 40.0f));
        nugget.AddConstraint(new ClassDistanceConstraint("nugget vs quest target", questTargetClass, 10.0f));
        nugget.AddConstraint(new ClassDistanceConstraint("nugget vs cliff", cliffClass, 10.0f));
        nugget.AddConstraint(new TypeDistanceConstraint("nugget vs nugget", "Nugget", 50.0f));
        if (!allowWater)
        {
            nugget.AddConstraint(new TerrainDistanceConstraint("nugget avoid water", "Land", false, 10.0f));
        }
        nugget.PlaceAtLoc(0, 0.5f, 0.5f, NuggetCount(mapSize));
    }
}
