/*
 * Gives static access to device and account data: the generated account id is kept in a text file
 * in the save storage directory, the device id falls back from the platform id to the MAC address
 * to a PlayerPrefs value, and the other properties pass through UserData. Japanese, true when the
 * country code is jp in any letter case, picks the language of shared text and dialogs.
 */
using Cross;
using Cross.Android;
using System;
using UnityEngine;

public class Utility : Singleton<Utility>
{
	private const string DeviceIdKey = "Utility.DeviceIdKey";

	private const string GenerateIdFile = "GenerateId.txt";

	private static string generateId = string.Empty;

	public static bool Japanese => CountryCode.ToLower() == "jp";

	public static string AdvertisingId => UserData.DeviceModel;

	public static string GenerateId
	{
		// Reads the whole file on every access and caches it in generateId; returns null when the
		// file is missing and empty text after a null or empty id was written, so callers test
		// with IsNullOrEmpty.
		get
		{
			string path = SaveStorageDirectory + GenerateIdFile;
			Debug.Log("GenerateId Read : " + path);
			if (System.IO.File.Exists(path))
			{
				using (System.IO.StreamReader streamReader = new System.IO.StreamReader(path))
				{
					generateId = streamReader.ReadToEnd();
					streamReader.Close();
				}
				return generateId;
			}
			return null;
		}
		set
		{
			if (value == null)
			{
				value = string.Empty;
			}
			string path = SaveStorageDirectory + GenerateIdFile;
			Debug.Log("GenerateId Write : " + path);
			// The file is created and closed before the writer, opened with append false, replaces
			// its contents character by character.
			using (System.IO.FileStream fileStream = FileCustom.Create(path))
			{
				fileStream.Close();
			}
			using (System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(path, append: false))
			{
				for (int i = 0; i < value.Length; i++)
				{
					streamWriter.Write(value[i]);
				}
				streamWriter.Close();
			}
		}
	}

	public static string DeviceId
	{
		get
		{
			string id = UserData.DeviceId;
			if (!string.IsNullOrEmpty(id))
			{
				return id;
			}
			id = UserData.MacAddress;
			if (!string.IsNullOrEmpty(id))
			{
				return id;
			}
			// The setter stores only this PlayerPrefs value, which is read last, so it takes
			// effect only when the platform id and MAC address are both empty.
			return PlayerPrefs.GetString(DeviceIdKey, string.Empty);
		}
		set
		{
			PlayerPrefs.SetString(DeviceIdKey, value);
			PlayerPrefs.Save();
		}
	}

	public static string DeviceModel => UserData.DeviceModel;

	public static string CountryCode => UserData.CountryCode;

	public static string CountryCodeSim => UserData.CountryCodeSim;

	public static string CountryCodeSimOrLanguage => UserData.CountryCodeSimOrLanguage;

	public static int VersionCode => UserData.VersionCode;

	public static string VersionName => UserData.VersionName;

	public static string SaveStorageDirectory => UserData.SaveStorageDirectory;
}
