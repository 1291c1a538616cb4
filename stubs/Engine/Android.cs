// Stand-in for Unity's Android Java bridge: a plain Java side that records each call (kind "java") and
// answers what the device would, the ad plugin by messages to the named object; anything else answers default(T).
using System;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal readonly string className;
		internal AndroidJavaObject(string className) { this.className = className; }

		public T Call<T>(string methodName, params object[] args) => Answer<T>(methodName, args);
		public T Get<T>(string fieldName) => Answer<T>(fieldName, null);
		/// <summary>
		/// Does nothing here, unlike Unity, whose Dispose releases the Java reference.
		/// </summary>
		public void Dispose() { }
		public override string ToString() => className;

		internal T Answer<T>(string member, object[] args)
		{
			EngineHost.Record("java", className + "." + member + (args == null ? "" : "(" + string.Join(", ", args.Select(Show)) + ")"));
			object a = null;
			switch (className + "." + member)
			{
				case "com.unity3d.player.UnityPlayer.currentActivity": a = new AndroidJavaObject("android.app.Activity"); break;
				case "android.app.Activity.getApplicationContext": a = this; break;
				case "android.app.Activity.getPackageName": a = Application.package; break;
				case "android.app.Activity.getPackageManager": a = new AndroidJavaObject("android.content.pm.PackageManager"); break;
				case "android.content.pm.PackageManager.getPackageInfo": a = new AndroidJavaObject("android.content.pm.PackageInfo"); break;
				case "android.content.pm.PackageInfo.versionCode": a = 1; break;
				case "android.os.Environment.getExternalStorageDirectory": a = new AndroidJavaObject("java.io.File"); break;
				case "java.io.File.getAbsolutePath":
				case "java.io.File.toString": a = Application.ExternalStorage; break;
				case "java.util.Locale.getDefault": a = new AndroidJavaObject("java.util.Locale"); break;
				case "java.util.Locale.getCountry": a = "US"; break;
				case "java.util.Locale.getLanguage": a = "en"; break;
				// The ad plugin's messages are sent at once, inside the call, to the first active
				// object with that name.
				case "com.cross.android.ad.AdController.load":
				case "com.cross.android.ad.AdController.show":
				case "com.cross.android.ad.AdController.close":
					// The ad plugin answers (id, index, object name) by UnitySendMessage: On<Step>Start, then On<Step>Success.
					string step = "On" + char.ToUpper(member[0]) + member.Substring(1);
					GameObject target = Runtime.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == (string)args[2]);
					target?.SendMessage(step + "Start", args[0]);
					target?.SendMessage(step + "Success", args[0]);
					break;
			}
			// Members not listed above give default(T) here, while Unity throws an
			// AndroidJavaException for a missing Java method.
			return a is T t ? t : default(T);
		}

		static string Show(object o) => o is string s ? "\"" + s + "\"" : o is Array arr ? "[" + string.Join(", ", arr.Cast<object>().Select(Show)) + "]" : o?.ToString() ?? "null";
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public void CallStatic(string methodName, params object[] args) => Answer<object>(methodName, args);
		public T CallStatic<T>(string methodName, params object[] args) => Answer<T>(methodName, args);
		public T GetStatic<T>(string fieldName) => Answer<T>(fieldName, null);
	}
}
