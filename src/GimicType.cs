/// <summary>
/// Thirteen stage gimmick kinds, numbered 0 to 12 in declaration order.
/// </summary>
public enum GimicType
{
    floor = 0,
    outGround = 1,
    wall = 2,
    boostZone = 3,
    decelerationBoostZone = 4,
    MirageWall = 5,
    NarrowZone = 6,
    UpperMistZone = 7,
    Coin = 8,
    tailParticle = 9,
    fall = 10,
    riseWall = 11,
    bug = 12,
}
