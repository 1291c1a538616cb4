/*
 * Persists the selected Theme in PlayerPrefs and notifies registered listeners: setting Theme
 * saves it at once and calls the registered callbacks with the value read back, which is 0 when
 * nothing is saved.
 */
using System;
using UnityEngine;

public static class Global
{
	public const string ThemeKey = "Global.ThemeKey";

	private static Theme theme;

	public static Theme Theme
	{
		get
		{
			return (Theme)PlayerPrefs.GetInt(ThemeKey, 0);
		}
		set
		{
			theme = value;
			PlayerPrefs.SetInt(ThemeKey, (int)theme);
			PlayerPrefs.Save();
			UpdateTheme();
		}
	}

	private static Action<Theme> registerTheme
	{
		get;
		set;
	}

	public static void RegisterTheme(Action<Theme> registerTheme)
	{
		// Removing first keeps a callback from being added twice, so registering it again still
		// fires it once per update.
		Global.registerTheme -= registerTheme;
		Global.registerTheme += registerTheme;
	}

	public static void UpdateTheme()
	{
		if (Global.registerTheme != null)
		{
			Global.registerTheme(Theme);
		}
	}
}
