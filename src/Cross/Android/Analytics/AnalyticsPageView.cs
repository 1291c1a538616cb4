using UnityEngine;

namespace Cross.Android.Analytics {
	/// <summary>
	/// アナリティクスページビュー
	/// </summary>
	public class AnalyticsPageView : MonoBehaviour {
		/// <summary>
		/// ページ
		/// </summary>
		public string page = "Title";

		/// <summary>
		/// 有効になった時
		/// </summary>
		private void OnEnable() {
			// Fires every time the object is enabled, so re-showing a screen records another view.
			AnalyticsManager.SendScreenView(page);
		}
	}
}
