/// <summary>
/// Holds string constants for achievement and leaderboard identifiers, so callers refer to them by
/// name instead of repeating literals; because they are const, each value is compiled into every
/// caller, so changing one requires rebuilding those callers.
/// </summary>
public static class GPGSIds
{
    public const string achievement_3 = "YOUR_ACHIEVEMENT_3_ID";
    public const string achievement_4 = "YOUR_ACHIEVEMENT_4_ID";
    public const string achievement_5 = "YOUR_ACHIEVEMENT_5_ID";
    public const string achievement_6 = "YOUR_ACHIEVEMENT_6_ID";
    public const string achievement_7 = "YOUR_ACHIEVEMENT_7_ID";
    public const string achievement_8 = "YOUR_ACHIEVEMENT_8_ID";
    public const string achievement_9 = "YOUR_ACHIEVEMENT_9_ID";
    public const string achievement_10 = "YOUR_ACHIEVEMENT_10_ID";
    /// <summary>
    /// The only leaderboard identifier here; every other constant is an achievement.
    /// </summary>
    public const string leaderboard_best_score = "YOUR_LEADERBOARD_BEST_SCORE_ID";
    /// <summary>
    /// Declaration order has no effect on const values.
    /// </summary>
    public const string achievement_1 = "YOUR_ACHIEVEMENT_1_ID";
    public const string achievement_2 = "YOUR_ACHIEVEMENT_2_ID";
}
