// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms): it routes to the active
// platform, which the Google Play Games stand-in sets; until then a default one that signs nobody in.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new Local();
		public static ILocalUser localUser => Active.localUser;
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);

		/// <summary>The default platform: signs nobody in and reports no score.</summary>
		internal class Local : ISocialPlatform, ILocalUser
		{
			public ILocalUser localUser => this;
			public void Authenticate(Action<bool> callback) => callback?.Invoke(false);
			public void ReportScore(long score, string board, Action<bool> callback) => callback?.Invoke(false);
		}
	}
}
