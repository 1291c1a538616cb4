/// <summary>
/// Names background music and sound effects by fixed integer values, with Bgm and Se members mixed
/// rather than grouped.
/// </summary>
public enum Audio
{
    BgmGame = 0,
    BgmTitle = 1,
    SeAllButton = 2,
    SeDeath = 3,
    SeBestScore = 4,
    SeDailyBest = 5,
    BgmGame2 = 6,
    BgmGame3 = 7,
    SeLine = 8,
    NewSeBigShadow1 = 9,
    NewSeBigShadow2 = 10,
    NewSeGasaGasa = 11,
    SeFrog = 12,
    SeBackRain = 13,
    SeBackJungle = 14,
}
