/*
 * Static properties giving device and app facts. Most come over JNI from the current Activity or
 * from Java classes and are cached in static fields after the first read. A missing answer becomes
 * an empty string, or version 0, so a cached field is never null and Java is not asked again.
 * DeviceId, DeviceModel, VersionName and SaveStorageDirectory read Unity on each access instead.
 */
using UnityEngine;

namespace Cross.Android {
	/// <summary>
	/// 端末情報: what the engine and the device's Java side report, read once
	/// </summary>
	public static class UserData {
		private static string macAddress;
		private static string countryCode;
		private static string countryCodeSim;
		private static string language;
		/// <summary>
		/// Nullable so null means not read yet, while 0 can be a cached result.
		/// </summary>
		private static int? versionCode;
		private static string externalStorageDirectory;
		private static string packageName;

		public static string DeviceId { get { return SystemInfo.deviceUniqueIdentifier; } }

		public static string DeviceModel { get { return SystemInfo.deviceModel; } }

		public static string VersionName { get { return Application.version; } }

		/// <summary>
		/// アプリの保存先（末尾に区切り文字）
		/// </summary>
		public static string SaveStorageDirectory { get { return Application.persistentDataPath + "/"; } }

		public static string MacAddress {
			get {
				if (macAddress == null) {
					// A null at any link (no wifi service, no connection info, null address) is
					// cached as an empty string.
					using (AndroidJavaObject wifi = Activity.Call<AndroidJavaObject>("getSystemService", "wifi")) {
						AndroidJavaObject info = wifi == null ? null : wifi.Call<AndroidJavaObject>("getConnectionInfo");
						macAddress = (info == null ? null : info.Call<string>("getMacAddress")) ?? string.Empty;
					}
				}
				return macAddress;
			}
		}

		/// <summary>
		/// 端末の国コード（Locale）
		/// </summary>
		public static string CountryCode {
			get {
				if (countryCode == null) {
					countryCode = Locale("getCountry");
				}
				return countryCode;
			}
		}

		/// <summary>
		/// SIMの国コード（SIMがなければ空）
		/// </summary>
		public static string CountryCodeSim {
			get {
				if (countryCodeSim == null) {
					using (AndroidJavaObject telephony = Activity.Call<AndroidJavaObject>("getSystemService", "phone")) {
						countryCodeSim = (telephony == null ? null : telephony.Call<string>("getSimCountryIso")) ?? string.Empty;
					}
				}
				return countryCodeSim;
			}
		}

		/// <summary>
		/// SIMの国コード、なければ言語コード
		/// </summary>
		public static string CountryCodeSimOrLanguage {
			get {
				// The SIM country is preferred; with no SIM it falls back to the default locale's
				// language, e.g. "en" on an English device. That language is cached in its own
				// field.
				if (!string.IsNullOrEmpty(CountryCodeSim)) {
					return CountryCodeSim;
				}
				if (language == null) {
					language = Locale("getLanguage");
				}
				return language;
			}
		}

		public static int VersionCode {
			get {
				if (versionCode == null) {
					using (AndroidJavaObject manager = Activity.Call<AndroidJavaObject>("getPackageManager")) {
						// Looks up this app's package with flags 0; a null manager or package info
						// caches 0.
						AndroidJavaObject info = manager == null ? null : manager.Call<AndroidJavaObject>("getPackageInfo", PackageName, 0);
						versionCode = info == null ? 0 : info.Get<int>("versionCode");
					}
				}
				return versionCode.Value;
			}
		}

		/// <summary>
		/// 外部ストレージ（末尾に区切り文字なし）
		/// </summary>
		public static string ExternalStorageDirectory {
			get {
				if (externalStorageDirectory == null) {
					using (AndroidJavaClass environment = new AndroidJavaClass("android.os.Environment")) {
						using (AndroidJavaObject file = environment.CallStatic<AndroidJavaObject>("getExternalStorageDirectory")) {
							externalStorageDirectory = file == null ? string.Empty : file.Call<string>("getAbsolutePath");
						}
					}
				}
				return externalStorageDirectory;
			}
		}

		public static string PackageName {
			get {
				if (packageName == null) {
					// Falls back to Unity's identifier when Java returns null.
					packageName = Activity.Call<string>("getPackageName") ?? Application.identifier;
				}
				return packageName;
			}
		}

		/// <summary>
		/// Fetched anew on every access through a UnityPlayer class wrapper that is disposed right
		/// away.
		/// </summary>
		private static AndroidJavaObject Activity {
			get {
				using (AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					return player.GetStatic<AndroidJavaObject>("currentActivity");
				}
			}
		}

		private static string Locale(string method) {
			using (AndroidJavaClass locale = new AndroidJavaClass("java.util.Locale")) {
				using (AndroidJavaObject current = locale.CallStatic<AndroidJavaObject>("getDefault")) {
					// Reads the device default locale at call time; since callers cache the
					// result, a later locale change is not seen.
					return (current == null ? null : current.Call<string>(method)) ?? string.Empty;
				}
			}
		}
	}
}
