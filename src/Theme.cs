/// <summary>
/// Three color themes, Blue, Green and Red, numbered 0 to 2.
/// </summary>
public enum Theme
{
    Blue = 0,
    Green = 1,
    Red = 2,
}
