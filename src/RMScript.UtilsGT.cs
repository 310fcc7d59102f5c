public partial class RMScript
{
    /// <summary>
    /// The fields of a unit type that TriggerEffect_ModifyProtounit can change.
    /// </summary>
    public enum ModifyProtoUnitFields
    {
        Hitpoints,
        MeleeDps,
        RangedDps
    }

    /// <summary>
    /// The unit that guards each nugget. UtilsGT_Init sets its strength for the player's tier.
    /// </summary>
    private readonly string _gtNuggetGuardianType = "NuggetGuardian";

    private int _gtTier;

    /// <summary>
    /// Works out the player's tier from the "playerLevel" map variable (default
    /// _gtStartingPlayerLevel; a value that is not a number counts as that default). The level is
    /// kept between _gtStartingPlayerLevel and _gtMaxPlayerLevel, and each _gtLevelsPerTier levels
    /// above the start make one tier: levels 20-24 give tier 0, and level 40 gives tier 4, the last
    /// entry of the _gtNugget arrays.
    /// </summary>
    internal void UtilsGT_PreInit()
    {
        if (!int.TryParse(VariableGet("playerLevel", _gtStartingPlayerLevel.ToString()), out var level))
        {
            level = _gtStartingPlayerLevel;
        }
        level = System.Math.Clamp(level, _gtStartingPlayerLevel, _gtMaxPlayerLevel);
        _gtTier = (level - _gtStartingPlayerLevel) / _gtLevelsPerTier;
    }

    /// <summary>
    /// Records the tier in the _gtPlayerTier quest var and sets the nugget guardians' hit points and
    /// melee and ranged DPS for that tier.
    /// </summary>
    internal void UtilsGT_Init()
    {
        TriggerEffect_QuestVarSet(_gtPlayerTier, _gtTier);
        TriggerEffect_ModifyProtounit(0, _gtNuggetGuardianType, ModifyProtoUnitFields.Hitpoints, _gtNuggetHp[_gtTier]);
        TriggerEffect_ModifyProtounit(0, _gtNuggetGuardianType, ModifyProtoUnitFields.MeleeDps, _gtNuggetMeleeDps[_gtTier]);
        TriggerEffect_ModifyProtounit(0, _gtNuggetGuardianType, ModifyProtoUnitFields.RangedDps, _gtNuggetRangedDps[_gtTier]);
    }
}
