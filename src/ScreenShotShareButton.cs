/*
 * Holds the text, link and image path set by the caller and passes them to SocialConnector.Share
 * on click.
 */
using UnityEngine;

public class ScreenShotShareButton : MonoBehaviour
{
	public string text = string.Empty;

	public string url = string.Empty;

	public string textureUrl = string.Empty;

	public void OnClick()
	{
		SocialConnector.Share(text, url, textureUrl);
	}
}
