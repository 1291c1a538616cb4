/*
 * Sends analytics hits through a native Android class. AnalyticsButton sends an event built from
 * its three inspector strings when OnClick runs, and AnalyticsManager passes screen views and
 * events, with the tracking id, to static Java methods. A hit is silently dropped when there is no
 * manager instance, Skip is set, the tracking id is empty, or no Java object exists.
 */
using UnityEngine;

namespace Cross.Android.Analytics {
	/// <summary>
	/// アナリティクスボタン
	/// </summary>
	public class AnalyticsButton : MonoBehaviour {
		/// <summary>
		/// カテゴリー
		/// </summary>
		public string category = "Title";

		/// <summary>
		/// アクション
		/// </summary>
		public string action = "Click";

		/// <summary>
		/// ラベル
		/// </summary>
		public string label = "Title_Play";

		/// <summary>
		/// クリック時
		/// </summary>
		private void OnClick() {
			AnalyticsManager.SendEvent(category, action, label);
		}
	}
	
#region AnalyticsManager

	/// <summary>
	/// アナリティクスマネージャー
	/// </summary>
	public class AnalyticsManager : AndroidBase<AnalyticsManager> {
		
		
		#region Field

		/// <summary>
		/// トラッキングID
		/// </summary>
		[SerializeField] private string id = string.Empty;
		#endregion Field
		
		#region Property
		/// <summary>
		/// クラス名取得
		/// </summary>
		protected override string ClassName { get { return "com.obveza.analytics.AnalyticsManager"; } }
		
		/// <summary>
		/// IDを取得
		/// </summary>
		private static string Id { get { return Instance == null ? string.Empty : Instance.id; } }
		#endregion Property
		
		#region StaticFunction
		/// <summary>
		/// スクリーンビュー
		/// </summary>
		public static void SendScreenView(string page) {

			if(Instance == null || Skip || string.IsNullOrEmpty(Id)) {
				return;
			}

			if(!ExistAndroidJavaObject) {
				return;
			}

			// The tracking id is always sent first, followed by the page name.
			CallStatic("sendScreenView", new object[] { Id, page });
		}

		/// <summary>
		/// イベント
		/// </summary>
		public static void SendEvent(string category, string action, string label) {
			

			if(Instance == null || Skip || string.IsNullOrEmpty(Id)) {
				return;
			}

			if(!ExistAndroidJavaObject) {
				return;
			}

			// The arguments go in the order id, category, action, label.
			CallStatic("sendEvent", new object[] { Id, category, action, label });
		}
		#endregion StaticFunction
	}
#endregion AnalyticsManager
}
