using System;
using System.Collections;
using LitJson;
using UnityEngine;

namespace Cross {
	/// <summary>
	/// JSON通信: posts form fields with WWW in a coroutine on a runner kept across scene loads
	/// </summary>
	public class JsonManager : MonoBehaviour {
		/// <summary>
		/// 設定: base address (e.g. http://127.0.0.1:8080) replacing scheme, host and port of every URL
		/// </summary>
		public const string ServerUrlKey = "GAME_SERVER_URL";

		private static JsonManager runner;

		public static JsonOperation Create(string url, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params object[] keysAndValues) {
			return new JsonOperation(url, success, failure, @finally, keysAndValues);
		}

		public static JsonOperation Create(string url, Action<JsonOperation> success, params object[] keysAndValues) {
			return new JsonOperation(url, success, null, null, keysAndValues);
		}

		/// <summary>
		/// The URL a request goes to: scheme, host and port from the setting when it is set.
		/// </summary>
		public static string ResolveUrl(string url) {
			string server = Environment.GetEnvironmentVariable(ServerUrlKey);
			if (string.IsNullOrEmpty(server)) {
				return url;
			}
			return new Uri(server).GetLeftPart(UriPartial.Authority) + new Uri(url).PathAndQuery;
		}

		internal static void Run(IEnumerator routine) {
			if (runner == null) {
				GameObject go = new GameObject("JsonManager");
				DontDestroyOnLoad(go);
				runner = go.AddComponent<JsonManager>();
			}
			runner.StartCoroutine(routine);
		}
	}

	/// <summary>
	/// JSON通信の1件
	/// </summary>
	public class JsonOperation {
		private readonly Action<JsonOperation> success;
		private readonly Action<JsonOperation> failure;
		private readonly Action<JsonOperation> @finally;
		private readonly object[] keysAndValues;

		public string Url { get; private set; }

		/// <summary>
		/// 応答（成功時）
		/// </summary>
		public string Text { get; private set; }

		/// <summary>
		/// エラー（失敗時）
		/// </summary>
		public string Error { get; private set; }

		public JsonOperation(string url, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, object[] keysAndValues) {
			Url = url;
			this.success = success;
			this.failure = failure;
			this.@finally = @finally;
			this.keysAndValues = keysAndValues;
		}

		/// <summary>
		/// 送信: key/value pairs as form fields; a null value is left out
		/// </summary>
		public void Start() {
			WWWForm form = new WWWForm();
			if (keysAndValues != null) {
				for (int i = 0; i + 1 < keysAndValues.Length; i += 2) {
					if (keysAndValues[i + 1] != null) {
						form.AddField(keysAndValues[i].ToString(), keysAndValues[i + 1].ToString());
					}
				}
			}
			JsonManager.Run(Send(form));
		}

		private IEnumerator Send(WWWForm form) {
			WWW www = new WWW(JsonManager.ResolveUrl(Url), form);
			yield return www;
			if (string.IsNullOrEmpty(www.error)) {
				Text = www.text;
				if (success != null) success(this);
			} else {
				Error = www.error;
				if (failure != null) failure(this);
			}
			if (@finally != null) @finally(this);
		}

		/// <summary>
		/// 応答をモデルに変換（応答がなければ既定値、壊れていれば JsonException）
		/// </summary>
		public T GetJson<T>() {
			if (string.IsNullOrEmpty(Text)) {
				return default(T);
			}
			return JsonMapper.ToObject<T>(Text);
		}
	}
}
