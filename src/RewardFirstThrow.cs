/*
 * Sends the device id and package name to a remote install endpoint once per install. The
 * PlayerPrefs flag is set only in the Success callback, so the request is sent again on every
 * start until one succeeds.
 */
using UnityEngine;
using Cross;
using Cross.Android;

public class RewardFirstThrow : MonoBehaviour {

	public const string UserInsertInstallInfoKey = "RewardFirstThrow.UserInsertInstallInfoKey";
	
	// Start is called before the first frame update executed.
	void Start ()
	{
		// A stored value above 0 means a previous request already succeeded.
		if (PlayerPrefs.GetInt (UserInsertInstallInfoKey, 0) > 0) {
			return;
		}

		var device_id = Utility.DeviceId;

		var json = JsonManager.Create (
		           	"http://203.0.113.10:8080/reward/rest/user/insert_install_info",
			            Success,
			            "device_id", device_id, "package_name", UserData.PackageName, "referrer_string", "-1");
		json.Start ();
	}

	void Success (JsonOperation jo)
	{
		PlayerPrefs.SetInt (UserInsertInstallInfoKey, 1);
		PlayerPrefs.Save ();
	}
}
