/// <summary>
/// Each member has its own value, so a lookup by value finds its own EnumLabel.
/// </summary>
public enum GooglePlayGamesAchievementId
{
    [Cross.EnumLabel("ACHIEVEMENT_ID_LOCAL_STAGE_CLEAR_50")]
    LocalStageClear50 = 50,
    [Cross.EnumLabel("ACHIEVEMENT_ID_LOCAL_STAGE_CLEAR_100")]
    LocalStageClear100 = 100,
    [Cross.EnumLabel("ACHIEVEMENT_ID_USER_STAGE_CLEAR_50")]
    UserStageClear50,
    [Cross.EnumLabel("ACHIEVEMENT_ID_USER_STAGE_CLEAR_100")]
    UserStageClear100,
    [Cross.EnumLabel("ACHIEVEMENT_ID_STAGE_CREATE")]
    StageCreate = 1,
}

public enum GooglePlayGamesLeaderboardId
{
    [Cross.EnumLabel("LEADERBOARD_ID_USER_STAGE_CLEAR")]
    UserStageClear = 0,
}
