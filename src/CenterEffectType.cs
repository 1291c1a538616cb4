/// <summary>
/// Three center effect kinds with fixed values 0 to 2.
/// </summary>
public enum CenterEffectType
{
    goal = 0,
    waring = 1,
    ereaPoint = 2,
}
