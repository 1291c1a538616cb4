// Stand-in for the Google Play Games plugin (sign-in service). PlayGamesPlatform becomes Social.Active;
// it signs in at once, answers a score report with whether the player is signed in, and records every call as "gpg".
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public static PlayGamesPlatform Instance { get; private set; }

		readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

		public static PlayGamesPlatform Activate()
		{
			if (Instance == null)
			{
				Instance = new PlayGamesPlatform();
			}
			Social.Active = Instance;
			EngineHost.Record("gpg", "activate");
			return Instance;
		}

		public ILocalUser localUser => user;

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			EngineHost.Record("gpg", "report score " + score + " to " + board);
			callback?.Invoke(user.authenticated);
		}

		public void SignOut()
		{
			user.authenticated = false;
			EngineHost.Record("gpg", "sign out");
		}
	}

	class PlayGamesLocalUser : ILocalUser
	{
		public bool authenticated { get; set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			EngineHost.Record("gpg", "sign in");
			callback?.Invoke(true);
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public interface OnStateLoadedListener
	{
	}

	public interface AppStateClient
	{
		void LoadState(int slot, OnStateLoadedListener listener);

		void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation
	{
	}
}

namespace GooglePlayGames.OurUtils
{
	public static class Misc
	{
		public static T CheckNotNull<T>(T value)
		{
			if (value == null)
			{
				throw new ArgumentNullException();
			}
			return value;
		}
	}
}
