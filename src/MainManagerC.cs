/*
 * Runs the account and ad setup: on the first Update it registers or logs in with the web service,
 * and it gives static access to the interstitial ad and to a server-set chance of showing a Unity
 * ad. A failed login falls back to registering, and a successful registration logs in. A field in
 * the server's main data sets UnityAdsJudge, the percent chance AdCheck rolls against.
 */
using Cross;
using Cross.Android;
using Cross.Android.Ad;
using Cross.WebService;
using Cross.WebService.DialogJsonObject;
using System;
using UnityEngine;

public class MainManagerC : MainManagerBase
{
	public const bool IsDebug = false;

	public static int CurrentDatabaseVersion;

	[SerializeField]
	private AdController banner;

	[SerializeField]
	private AdController interstitial;

	private bool bannerFlg;

	private float bannerTimer = 5f;

	public static int UnityAdsJudge;

	protected override void Initialize()
	{
		RegisterAndLogin();
	}

	private void InitializeRegister()
	{
	}

	private void OnRegisterFinish(int userId)
	{
	}

	private void RegisterAndLogin()
	{
		// Declared null first so each delegate can call the other. A registration response without
		// an id ends the chain with no further call.
		Action register = null;
		Action login = null;
		register = delegate
		{
			Cross.WebService.Service.UserRegister(delegate(User u1)
			{
				if (u1 != null && !string.IsNullOrEmpty(u1.generateId))
				{
					// Runs only when no id has been stored yet, before the server's id is written.
					if (string.IsNullOrEmpty(Utility.GenerateId))
					{
						InitializeRegister();
					}
					if (Utility.GenerateId != u1.generateId)
					{
						Utility.GenerateId = u1.generateId;
					}
					login();
				}
			});
		};
		login = delegate
		{
			Cross.WebService.Service.UserLogin(delegate(User u1)
			{
				if (u1 == null || string.IsNullOrEmpty(u1.generateId))
				{
					register();
				}
				else
				{
					// After a login that returns an id, the referrer type is registered and the
					// daily history updated; OnRegisterFinish runs only for a positive user id.
					Cross.Service.RegisterReferrerType();
					if (u1.userId > 0)
					{
						OnRegisterFinish(u1.userId);
					}
					Cross.WebService.Service.UpdateUserDailyHistory(null, null, null);
				}
			});
		};
		if (string.IsNullOrEmpty(Utility.GenerateId))
		{
			register();
		}
		else
		{
			login();
		}
	}

	private void BannerActive()
	{
		bannerFlg = true;
	}

	protected override void Update()
	{
		base.Update();
	}

	public static AdController GetInterstitial()
	{
		if (MainManagerBase.Instance == null)
		{
			return null;
		}
		// The ad controllers live on the MainManagerC component of the shared singleton object;
		// null is returned when either is missing.
		MainManagerC manager = MainManagerBase.Instance.GetComponent<MainManagerC>();
		if (manager == null || manager.interstitial == null)
		{
			return null;
		}
		return manager.interstitial;
	}

	public static void LoadInterstitial()
	{
		AdController interstitial = MainManagerC.GetInterstitial();
		if (interstitial != null)
		{
			interstitial.Load();
		}
	}

	public static void ShowInterstitial()
	{
		AdController interstitial = MainManagerC.GetInterstitial();
		if (interstitial != null)
		{
			interstitial.Show();
		}
	}

	/// <summary>
	/// Takes the first data entry's int02 as the ad chance; an empty response or missing value
	/// leaves the previous UnityAdsJudge.
	/// </summary>
	private static Action<Main> onMainLoaded = delegate(Main m)
	{
		if (m != null && m.data.Length != 0 && m.data[0] != null)
		{
			int? judge = m.data[0].int02;
			if (judge.HasValue)
			{
				UnityAdsJudge = m.data[0].int02.Value;
			}
		}
	};

	/// <summary>
	/// Check starts an async reload, so this roll uses the previously loaded UnityAdsJudge;
	/// Range(0,100) yields 0..99, so 100 always shows and 0 never.
	/// </summary>
	public static void AdCheck(bool aa)
	{
		if (!aa)
		{
			Check();
			if (UnityEngine.Random.Range(0, 100) < UnityAdsJudge)
			{
				UnityAdsManager.Show(null);
			}
		}
	}

	public static void Check()
	{
		Cross.WebService.Service.LoadMain(onMainLoaded);
	}

	/// <summary>
	/// The referrer type is registered again on both pausing and resuming, and on quit.
	/// </summary>
	private void OnApplicationPause(bool pause)
	{
		Cross.Service.RegisterReferrerType();
	}

	private void OnApplicationQuit()
	{
		Cross.Service.RegisterReferrerType();
	}
}
