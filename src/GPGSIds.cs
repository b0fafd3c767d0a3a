/// <summary>
/// Lists the game's achievements twice: as AchievementID members, and as string constants in GPGIds
/// with one constant per member.
/// </summary>
public enum AchievementID {
    redshirt,
    creosote,
    completionist,
    third_wheel,
    luddite,
    a_short_story,
    ive_got_hands,
    hoarder,
    exterminator,
    just_a_flesh_wound,
    could_eat_a_horse,
    back_to_nature
}

/// <summary>
/// Each constant's name is achievement_ plus a member name, and its value is that name upper-cased
/// after ACHIEVEMENT_ID_. When adding an achievement, keep both lists to the same names.
/// </summary>
public static class GPGIds
{
    public const string achievement_redshirt = "ACHIEVEMENT_ID_REDSHIRT";
    public const string achievement_creosote = "ACHIEVEMENT_ID_CREOSOTE";
    public const string achievement_completionist = "ACHIEVEMENT_ID_COMPLETIONIST";
    public const string achievement_third_wheel = "ACHIEVEMENT_ID_THIRD_WHEEL";
    public const string achievement_luddite = "ACHIEVEMENT_ID_LUDDITE";
    public const string achievement_a_short_story = "ACHIEVEMENT_ID_A_SHORT_STORY";
    public const string achievement_ive_got_hands = "ACHIEVEMENT_ID_IVE_GOT_HANDS";
    public const string achievement_hoarder = "ACHIEVEMENT_ID_HOARDER";
    public const string achievement_exterminator = "ACHIEVEMENT_ID_EXTERMINATOR";
    public const string achievement_just_a_flesh_wound = "ACHIEVEMENT_ID_JUST_A_FLESH_WOUND";
    public const string achievement_could_eat_a_horse = "ACHIEVEMENT_ID_COULD_EAT_A_HORSE";
    public const string achievement_back_to_nature = "ACHIEVEMENT_ID_BACK_TO_NATURE";
}
