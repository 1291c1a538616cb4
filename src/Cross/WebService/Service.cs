using System;
using LitJson;
using Cross.WebService.DialogJsonObject;

namespace Cross.WebService {
	/// <summary>
	/// Webサービス: each call posts to its address in Url
	/// </summary>
	public class Service {
		/// <summary>
		/// ユーザー登録 (null when it fails)
		/// </summary>
		public static JsonOperation UserRegister(Action<User> result) {
			return Post(Url.UserRegister, result,
				"deviceId", Utility.DeviceId,
				"countryCode", Utility.CountryCode,
				"model", Utility.DeviceModel,
				"appVer", Utility.VersionCode);
		}

		/// <summary>
		/// ログイン (null when it fails)
		/// </summary>
		public static JsonOperation UserLogin(Action<User> result) {
			return Post(Url.UserLogin, result, "generateId", Utility.GenerateId);
		}

		/// <summary>
		/// デイリープレイ履歴
		/// </summary>
		public static JsonOperation UpdateUserDailyHistory(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
			JsonOperation jo = JsonManager.Create(Url.UpdateUserDailyHistory, success, failure, @finally, "generateId", Utility.GenerateId);
			jo.Start();
			return jo;
		}

		/// <summary>
		/// メイン情報 (null when it fails)
		/// </summary>
		public static JsonOperation LoadMain(Action<Main> result) {
			return Post(Url.LoadMain, result, "a", "a");
		}

		/// <summary>
		/// サーバーの時間 (default(DateTime) when there is no answer)
		/// </summary>
		public static JsonOperation LoadServerTime(Action<DateTime> result) {
			return Post(Url.LoadServerTime, delegate(ServerTime time) {
				if (result != null) result(time == null ? default(DateTime) : time.dateTime);
			}, "a", "a");
		}

		/// <summary>
		/// ダイアログ一覧 (null when it fails)
		/// </summary>
		public static JsonOperation LoadDialog(Action<DialogTable> result) {
			return Post(Url.DialogLoadDialog, result, "appVer", Utility.VersionCode, "countryCode", Utility.CountryCode);
		}

		/// <summary>
		/// 定期プレイ履歴: data01..data35 are sent as dataNN, a null one is left out; nothing is sent without an id
		/// </summary>
		public static JsonOperation InsertCommonHistory(CommonHistoryType type, string generateId, int? data01, int? data02, int? data03, int? data04, int? data05, int? data06, int? data07, int? data08, int? data09, int? data10, int? data11, int? data12, int? data13, int? data14, int? data15, int? data16, int? data17, int? data18, int? data19, int? data20, int? data21, int? data22, int? data23, int? data24, int? data25, int? data26, int? data27, int? data28, int? data29, int? data30, int? data31, int? data32, int? data33, int? data34, int? data35) {
			if (string.IsNullOrEmpty(generateId)) {
				return null;
			}
			int?[] data = { data01, data02, data03, data04, data05, data06, data07, data08, data09, data10, data11, data12, data13, data14, data15, data16, data17, data18, data19, data20, data21, data22, data23, data24, data25, data26, data27, data28, data29, data30, data31, data32, data33, data34, data35 };
			object[] keysAndValues = new object[4 + data.Length * 2];
			keysAndValues[0] = "type";
			keysAndValues[1] = (int)type;
			keysAndValues[2] = "generateId";
			keysAndValues[3] = generateId;
			for (int i = 0; i < data.Length; i++) {
				keysAndValues[4 + i * 2] = "data" + (i + 1).ToString("00");
				keysAndValues[5 + i * 2] = data[i];
			}
			JsonOperation jo = JsonManager.Create(Url.InsertCommonHistory, null, null, null, keysAndValues);
			jo.Start();
			return jo;
		}

		/// <summary>
		/// Posts and hands the answer as T to result, or null on an error or an unreadable answer.
		/// </summary>
		private static JsonOperation Post<T>(string url, Action<T> result, params object[] keysAndValues) where T : class {
			JsonOperation jo = JsonManager.Create(url,
				delegate(JsonOperation o) {
					T model = null;
					try {
						model = o.GetJson<T>();
					} catch (JsonException) {
					}
					if (result != null) result(model);
				},
				delegate(JsonOperation o) {
					if (result != null) result(null);
				},
				null,
				keysAndValues);
			jo.Start();
			return jo;
		}
	}
}
