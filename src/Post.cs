/// <summary>
/// Holds snake_case string keys as constants, so callers use these names instead of typing the
/// literals. Most keys are the member name in snake case, but a few differ: DeleteFlag is
/// delete_flg, and the four Filter members use a fil_ prefix. UserState01 to UserState05 form a
/// numbered series with two-digit suffixes. Changing any string changes the key at every place it
/// is used.
/// </summary>
public static class Post
{
    public const string DeviceId = "device_id";
    public const string CategoryId = "category_id";
    public const string StartNum = "start_num";
    public const string EndNum = "end_num";
    public const string StageId = "stage_id";
    public const string ClearFlag = "clear_flag";
    public const string StarNum = "star_num";
    public const string FavoriteFlag = "favorite_flag";
    public const string UserPass = "user_pass";
    public const string CountryCode = "country_code";
    public const string UserName = "user_name";
    public const string IconId = "icon_id";
    public const string UserLevel = "user_level";
    public const string UserState01 = "user_state01";
    public const string UserState02 = "user_state02";
    public const string UserState03 = "user_state03";
    public const string UserState04 = "user_state04";
    public const string UserState05 = "user_state05";
    public const string AppVer = "app_ver";
    public const string Model = "model";
    public const string Comment = "comment";
    public const string Problem = "problem";
    public const string DeleteFlag = "delete_flg";
    public const string Difficulty = "difficulty";
    public const string Ward = "ward";
    public const string FilterSize = "fil_size";
    public const string FilterIcon = "fil_icon";
    public const string FilterClear = "fil_clear";
    public const string FilterTry = "fil_try";
}
