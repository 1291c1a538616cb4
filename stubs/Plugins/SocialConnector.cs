// Stand-in for the SocialConnector plugin (the device's share sheet): records as "share" what
// would be shared and whether the image file is there.
using System.IO;
using UnityEngine;

public static class SocialConnector
{
	public static void Share(string text, string url, string textureUrl)
	{
		string image = string.IsNullOrEmpty(textureUrl) ? "none" : textureUrl + (File.Exists(textureUrl) ? " (exists)" : " (missing)");
		EngineHost.Record("share", "text \"" + text.Replace("\n", "\\n") + "\", url \"" + url + "\", image " + image);
	}
}
