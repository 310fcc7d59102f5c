/// <summary>
/// A small area of the map that holds one herd of huntables. Callers add their constraints to
/// MainArea before Place.
/// </summary>
public class GenericHuntingArea
{
    public Area MainArea;

    private readonly string m_HuntableType;

    private readonly int m_Count;

    public GenericHuntingArea(RMScript.TerrainPickerRegionType region, string huntableType, int count)
    {
        MainArea = new Area(region + " hunting area");
        MainArea.SetSize(0.005f, 0.01f);
        MainArea.SetWarnFailure(false);
        m_HuntableType = huntableType;
        m_Count = count;
    }

    /// <summary>
    /// Builds MainArea and, where it could be built, places the herd of count huntables in it.
    /// </summary>
    public void Place()
    {
        if (MainArea.Build())
        {
            var herd = new ObjectDef("hunt");
            herd.AddItem(m_HuntableType, m_Count, 4.0f);
            herd.PlaceInArea(0, MainArea);
        }
    }
}
