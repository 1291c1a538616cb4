/*
 * Groups three enums: ad placements, history categories and country codes. AdSetting skips 0: None
 * is -1 and the real placements are numbered from 1.
 */
namespace Cross
{
    public enum AdSetting
    {
        None = -1,
        BannerMediation = 1,
        InitializeInterstitial = 2,
        ReslutInterstitial = 3,
        ExitDialog = 4,
        IconLeft = 5,
        IconCenter = 6,
        IconRight = 7,
        TitleMore = 8,
    }

    public enum CommonHistoryType
    {
        Stage = 1,
        UserData = 2,
        Retry = 3,
        PlayCount = 4,
        Arcade = 5,
    }

    public enum CountryCode
    {
        JP = 0,
        US = 1,
    }
}
