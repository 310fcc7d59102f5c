public partial class RMScript
{
    /// <summary>
    /// A terrain of the picker: the terrain types that Main lays out, and the region whose animals
    /// live on it.
    /// </summary>
    public class TerrainData
    {
        public string waterType;

        public string baseMix;

        public string forestType;

        public string stragglerTreeType;

        public string grassBladesType;

        public TerrainPickerRegionType region;
    }

    public enum TerrainPickerRegionType
    {
        Mediterranean
    }

    /// <summary>
    /// The animals of a region, with how many predators and dangerous animals a group should hold.
    /// </summary>
    public class AnimalCollective
    {
        public string huntableType;

        public string predatorType;

        public string dangerousType;

        public string fishType;

        public int suggestedPredatorNum;

        public int suggestedDangerousTypeNum;
    }

    public string waterType;

    public string baseMix;

    public string forestType;

    public string stragglerTreeType;

    public string grassBladesType;

    public TerrainPickerRegionType region;

    public string huntableType;

    public string predatorType;

    public string dangerousType;

    public string fishType;

    public int suggestedPredatorNum;

    public int suggestedDangerousTypeNum;

    /// <summary>
    /// Forest builds that failed in a row; Main's forest loop stops at five.
    /// </summary>
    private int m_FailCount = 0;

    /// <summary>
    /// Fills the picker's lists, then takes the named terrain's types and the animals of its region.
    /// </summary>
    private void GetTerrain(string terrainName)
    {
        terrainList["Greek Coast"] = new TerrainData
        {
            waterType = "CoastWater",
            baseMix = "GreekGrass",
            forestType = "GreekForest",
            stragglerTreeType = "TreeOlive",
            grassBladesType = "GrassBlades",
            region = TerrainPickerRegionType.Mediterranean
        };
        animalList[TerrainPickerRegionType.Mediterranean] = new AnimalCollective
        {
            huntableType = "Deer",
            predatorType = "Wolf",
            dangerousType = "Boar",
            fishType = "FishMackerel",
            suggestedPredatorNum = 3,
            suggestedDangerousTypeNum = 2
        };
        var terrain = terrainList[terrainName];
        var animals = animalList[terrain.region];
        waterType = terrain.waterType;
        baseMix = terrain.baseMix;
        forestType = terrain.forestType;
        stragglerTreeType = terrain.stragglerTreeType;
        grassBladesType = terrain.grassBladesType;
        region = terrain.region;
        huntableType = animals.huntableType;
        predatorType = animals.predatorType;
        dangerousType = animals.dangerousType;
        fishType = animals.fishType;
        suggestedPredatorNum = animals.suggestedPredatorNum;
        suggestedDangerousTypeNum = animals.suggestedDangerousTypeNum;
    }
}
