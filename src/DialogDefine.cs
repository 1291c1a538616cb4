/// <summary>
/// Declares the dialog enums. Button type None is 0, while the other enums start at 1.
/// </summary>
public enum DialogButtonType
{
    None = 0,
    Url = 1,
    ApplicationQuit = 2,
}

public enum DialogId
{
    Initialize = 1,
}

public enum DialogIfType
{
    VersionUp = 1,
    Stage = 2,
}

public enum DialogIncentiveType
{
    Test = 1,
}
