/// <summary>
/// Holds string prefixes for character images and icons, plus the empty icon name.
/// </summary>
public static class ImageName
{
    public static class Character
    {
        public const string Image = "chara_";
        public const string Icon = "chara_icon_";
        public const string IconEmpty = "chara_icon_empty";
    }
}
