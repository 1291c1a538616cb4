/*
 * Captures the screen to a timestamped PNG, shows it in a preview image and hands it to the share
 * button with localized text. SaveScreenShot hides the preview, moves the front panel away and
 * calls CaptureScreenshot; CaptureWait polls until the file appears; CaptureEnd restores the
 * panel, registers the file with the Android media scanner, loads the preview and shares. After
 * the first capture, later clicks reshare it. Start also asks the web service for a replacement
 * store link.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ScreenShotButton : MonoBehaviour
{
	private string path = string.Empty;

	private string fileName = string.Empty;

	private string folderPath = string.Empty;

	private const string folderName = "HyperDome";

	private const string ssName = "";

	private const string extension = ".png";

	public static string AndroidURL = "https://play.google.com/store/apps/details?id=com.obveza.hyperdome2";

	[SerializeField]
	private RawImage targetTexture;

	[SerializeField]
	private GameObject frontPanel;

	/// <summary>
	/// Distance the front panel is moved off screen during capture.
	/// </summary>
	private const float PanelOffsetY = 10000f;

	[SerializeField]
	private ScreenShotShareButton screenShotShareButton;

	[SerializeField]
	private Text screenShotShareButtonLabel;

	private const string line1Jp = "絶対ハマる！新感覚アクションゲーム";

	private const string line1En = "OMG!!";

	private const string line2Jp = "いっしょにあそぼう！！";

	private const string line2En = "Let's play together!";

	private const string hashTag = "#hyperdome_game";

	/// <summary>
	/// Blocks re-entry while a capture runs; cleared when no path can be made or when sharing
	/// starts.
	/// </summary>
	private bool click;

	/// <summary>
	/// Preview height from the inspector, kept so each capture can be scaled to fit it.
	/// </summary>
	private float textureHeight;

	private string AbsoluteFolderPath => Cross.Android.UserData.ExternalStorageDirectory + folderPath;

	// Where the capture lands: the folder below external storage on Android, else the capture path.
	private string AbsolutePath => Application.platform == RuntimePlatform.Android ? AbsoluteFolderPath + "/" + fileName : path;

	private void Start()
	{
		folderPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures) + "/" + folderName;
		if (targetTexture != null)
		{
			textureHeight = targetTexture.rectTransform.sizeDelta.y;
		}
		UrlCheck();
	}

	public void OnClick()
	{
		if (!click)
		{
			click = true;
			SaveScreenShot();
			// Set once the first capture starts, so from then on SaveScreenShot takes its share
			// branch instead of capturing again.
			snapFlg = true;
		}
	}

	public void SaveScreenShot()
	{
		if (!snapFlg)
		{
			// Names have one-second resolution, so two captures within a second share a name; the
			// delete below keeps the old file from ending the wait early.
			fileName = ssName + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + extension;
			path = string.Empty;
			switch (Application.platform)
			{
			case RuntimePlatform.IPhonePlayer:
				path = Application.persistentDataPath + "/" + fileName;
				break;
			case RuntimePlatform.Android:
				if (!System.IO.Directory.Exists(AbsoluteFolderPath))
				{
					try
					{
						System.IO.Directory.CreateDirectory(AbsoluteFolderPath);
					}
					catch
					{
						// No folder, no capture: the click is released as when there is no path.
						click = false;
						return;
					}
				}
				// The wait and the preview read AbsolutePath, so this relative capture path has to
				// reach the same file under external storage for the capture to be found.
				path = "../../../.." + folderPath + "/" + fileName;
				break;
			default:
				path = Application.persistentDataPath + "/" + fileName;
				break;
			}
			if (string.IsNullOrEmpty(path))
			{
				click = false;
				return;
			}
			if (targetTexture != null)
			{
				// Hidden so an earlier preview is not part of the new capture; CaptureEnd shows it
				// again.
				targetTexture.gameObject.SetActive(false);
			}
			try
			{
				if (System.IO.File.Exists(AbsolutePath))
				{
					System.IO.File.Delete(AbsolutePath);
				}
			}
			catch
			{
			}
			if (frontPanel != null)
			{
				Vector3 localPosition = frontPanel.transform.localPosition;
				// Moved off screen for the capture; CaptureEnd adds the same offset back, so the
				// two moves must stay paired.
				frontPanel.transform.localPosition = new Vector3(localPosition.x, localPosition.y - PanelOffsetY, localPosition.z);
			}
			Application.CaptureScreenshot(path);
			Debug.Log("path:" + path);
			StartCoroutine(CaptureWait());
		}
		else
		{
			click = false;
			screenShotShareButton.OnClick();
		}
	}

	private IEnumerator CaptureWait()
	{
		// Polls once per frame, with no time limit, until the file exists, then waits three more
		// end-of-frame points before CaptureEnd reads it.
		while (true)
		{
			if (System.IO.File.Exists(AbsolutePath))
			{
				break;
			}
			yield return null;
		}
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		CaptureEnd();
	}

	private void CaptureEnd()
	{
		if (frontPanel != null)
		{
			Vector3 localPosition = frontPanel.transform.localPosition;
			frontPanel.transform.localPosition = new Vector3(localPosition.x, localPosition.y + PanelOffsetY, localPosition.z);
		}
		ScanMedia(folderPath + "/" + fileName);
		if (targetTexture != null)
		{
			byte[] data = System.IO.File.ReadAllBytes(AbsolutePath);
			Texture2D texture = new Texture2D(0, 0, TextureFormat.RGB24, mipmap: false);
			texture.Apply(updateMipmaps: true, makeNoLongerReadable: true);
			texture.LoadImage(data);
			data = null;
			// The old preview texture is destroyed before the new one replaces it, so repeated
			// captures do not keep earlier textures alive.
			TextureRelease();
			targetTexture.texture = texture;
			targetTexture.SetNativeSize();
			Vector2 sizeDelta = targetTexture.rectTransform.sizeDelta;
			// Scales the native size so the longer side equals textureHeight: with textureHeight
			// 400, a 1080x1920 capture becomes 225x400 and a 1920x1080 one 400x225, truncated to
			// whole units.
			if (sizeDelta.x > sizeDelta.y)
			{
				float height = textureHeight * sizeDelta.y / sizeDelta.x;
				targetTexture.rectTransform.sizeDelta = new Vector2((int)textureHeight, (int)height);
			}
			else
			{
				float width = textureHeight * sizeDelta.x / sizeDelta.y;
				targetTexture.rectTransform.sizeDelta = new Vector2((int)width, (int)textureHeight);
			}
			targetTexture.gameObject.SetActive(true);
		}
		screenShotShareButton.url = string.Empty;
		screenShotShareButton.textureUrl = AbsolutePath;
		// Share text is Japanese or English by country code, followed by the Android store link
		// and the hash tag; url stays empty and the image path carries the capture.
		screenShotShareButton.text = ((!Utility.Japanese) ? (line1En + "\n\n" + line2En + "\n\nAndroid\n" + AndroidURL + "\n\n" + hashTag) : (line1Jp + "\n\n" + line2Jp + "\n\nAndroid\n" + AndroidURL + "\n\n" + hashTag));
		if (screenShotShareButtonLabel != null)
		{
			screenShotShareButtonLabel.text = ((!Utility.Japanese) ? "SHARE" : "シェアする！");
		}
		click = false;
		screenShotShareButton.OnClick();
	}

	/// <summary>
	/// Prefixes the external storage directory to the given path and asks the Android media scanner
	/// to index it as a PNG so it appears in galleries; on other platforms nothing happens. Each
	/// Java reference is released by its using block.
	/// </summary>
	private static void ScanMedia(string fileName)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					using (AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext"))
					{
						using (AndroidJavaClass mediaScannerConnection = new AndroidJavaClass("android.media.MediaScannerConnection"))
						{
							using (AndroidJavaClass environment = new AndroidJavaClass("android.os.Environment"))
							{
								using (AndroidJavaObject externalStorageDirectory = environment.CallStatic<AndroidJavaObject>("getExternalStorageDirectory", new object[0]))
								{
									string scanPath = externalStorageDirectory.Call<string>("toString", new object[0]) + fileName;
									Debug.Log("search path : " + scanPath);
									mediaScannerConnection.CallStatic("scanFile", context, new string[1]
									{
										scanPath
									}, new string[1]
									{
										"image/png"
									}, null);
								}
							}
						}
					}
				}
			}
		}
	}

	private void TextureRelease()
	{
		if (targetTexture.mainTexture != null)
		{
			Destroy(targetTexture.mainTexture);
		}
	}

	[SerializeField]
	private GameObject zoomFilter;

	private bool zoomAnim;

	private bool zoom;

	private bool snapFlg;

	/// <summary>
	/// zoomAnim stays true until ZoomEnd or ZoomBackEnd, so toggles in that time are ignored;
	/// ZoomBackEnd also hides the filter.
	/// </summary>
	private void TextureZoom()
	{
		if (!zoomAnim)
		{
			zoomAnim = true;
			zoomFilter.SetActive(true);
			zoom = !zoom;
		}
	}

	private void ZoomEnd()
	{
		zoomAnim = false;
	}

	private void ZoomBackEnd()
	{
		zoomAnim = false;
		zoomFilter.SetActive(false);
	}

	/// <summary>
	/// Static, so the replaced AndroidURL is shared by all instances; captures shared before the
	/// load finishes use the built-in link.
	/// </summary>
	private static Action<Cross.WebService.Main> onMainLoaded = delegate(Cross.WebService.Main m)
	{
		if (m != null && m.data.Length != 0 && m.data[0] != null && m.data[0].string01 != null)
		{
			AndroidURL = m.data[0].string01.ToString();
		}
	};

	private void UrlCheck()
	{
		Cross.WebService.Service.LoadMain(onMainLoaded);
	}
}
