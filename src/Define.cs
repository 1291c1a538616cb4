/*
 * Holds shared constants: name prefixes for sprites that are looked up by name, such as tutorial,
 * icon, favorite, check, grid point and line sprites, plus the smallest and largest grid sizes, 3
 * and 5.
 */
using UnityEngine;

public class Define : MonoBehaviour
{
	public const string WhiteSpriteName = "white";

	public const string TutorialSpriteBaseName = "bg_tutorial_";

	public const string IconSpriteBaceName = "user_icon_";

	public const string FavoriteSpriteBaceName = "favorite_";

	public const string CheckSpriteBaceName = "check_";

	public const string BasePointSpriteBaceName = "g_point_";

	public const string StartPointSpriteBaceName = "g_point_start_";

	public const string CurrentPointSpriteBaceName = "g_point_now_";

	public const string LineSpriteBaceName = "g_line_";

	public const int GridMin = 3;

	public const int GridMax = 5;
}
