using UnityEngine;

namespace Cross.Android {
	/// <summary>
	/// 端末のダイアログ: the Java side shows it and sends the pressed button back to the receiver
	/// object by UnitySendMessage ("OnLeftButton" / "OnCenterButton")
	/// </summary>
	public class AlertDialog {
		public const string ClassName = "com.cross.android.AlertDialog";

		/// <summary>
		/// パラメーター
		/// </summary>
		public class Paramater {
			public string title;
			public string message;
			public string leftText;
			public string centerText;
			public R.drawable icon = R.drawable.ic_dialog_info;
		}

		public static void Show(string receiver, Paramater paramater) {
			using (AndroidJavaClass dialog = new AndroidJavaClass(ClassName)) {
				dialog.CallStatic("show", receiver, paramater.title, paramater.message, paramater.leftText, paramater.centerText, (int)paramater.icon);
			}
		}
	}
}
