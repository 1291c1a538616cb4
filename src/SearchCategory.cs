/// <summary>
/// Five search categories numbered 1 to 5, with no member at 0.
/// </summary>
public enum SearchCategory
{
    Rating = 1,
    New = 2,
    Play = 3,
    Difficulty = 4,
    Favorites = 5,
}
