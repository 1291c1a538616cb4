/// <summary>
/// The local and user stage-clear members share the values 50 and 100. Lookups by value cannot tell
/// each pair apart, and only the EnumLabel strings differ.
/// </summary>
public enum GooglePlayGamesAchievementId
{
    [Cross.EnumLabel("ACHIEVEMENT_ID_LOCAL_STAGE_CLEAR_50")]
    LocalStageClear50 = 50,
    [Cross.EnumLabel("ACHIEVEMENT_ID_LOCAL_STAGE_CLEAR_100")]
    LocalStageClear100 = 100,
    [Cross.EnumLabel("ACHIEVEMENT_ID_USER_STAGE_CLEAR_50")]
    UserStageClear50 = 50,
    [Cross.EnumLabel("ACHIEVEMENT_ID_USER_STAGE_CLEAR_100")]
    UserStageClear100 = 100,
    [Cross.EnumLabel("ACHIEVEMENT_ID_STAGE_CREATE")]
    StageCreate = 1,
}

public enum GooglePlayGamesLeaderboardId
{
    [Cross.EnumLabel("LEADERBOARD_ID_USER_STAGE_CLEAR")]
    UserStageClear = 0,
}
