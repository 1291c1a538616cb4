/*
 * Sends ranking updates and ranking queries through Cross.JsonManager. Each public call builds one
 * JsonOperation from an endpoint, three callbacks and alternating key/value arguments, then starts
 * it and returns it to the caller. UpdateInt, UpdateTotal and UpdateName first check the generate
 * id: when it is null or empty no request is made, failure and then finally are invoked with null,
 * and null is returned. Each load method comes in four layers: a parameterless form, a form taking
 * an Action<Ranking> that parses the reply, a three-callback form, and a form that also takes rank
 * ids and performs the request.
 */
using System;
using UnityEngine;

namespace Cross.WebService {
	/// <summary>
	/// ランキング
	/// </summary>
	public class RankingService {
		//ランキング更新
		private const bool UpdateRankingTable = false;

        private static Action<Ranking> result1;
        private static Action<Ranking> result2;

		/// <summary>
		/// ランキング
		/// </summary>
		public static Ranking Ranking { get; private set; }
		/// <summary>
		/// ランキング
		/// </summary>
		public static RankingTable RankingTable { get; private set; }

		/// <summary>
		/// ネット接続
		/// </summary>
		public static bool IsConnect { get; set; }

		/// <summary>
		/// スコア更新
		/// </summary>
		/// <param name="value">値</param>
		public static JsonOperation UpdateScore(int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
			// Uses the stored Utility.GenerateId, so an empty stored id ends in UpdateInt's null
			// path without a request.
			return UpdateScore(Utility.GenerateId, value, success, failure, @finally);
		}

		/// <summary>
		/// スコア更新
		/// </summary>
		/// <param name="generateId">生成Id</param>
		/// <param name="value">値</param>
		public static JsonOperation UpdateScore(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
			// Index 1 is the only index UpdateInt maps to an endpoint, the score update under the
			// key "score".
			return UpdateInt(1, generateId, value, success, failure, @finally);
		}

		/// <summary>
		/// Maps a stat index to its endpoint and POST key; any index other than 1 returns null
		/// without starting a request or invoking any callback.
		/// </summary>
		public static JsonOperation UpdateInt(int index, string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
			switch (index) {
				case 1:
					return UpdateInt("http://ranking.example:8080/GameWeb/rest/ranking/updateScore", "score", generateId, value, success, failure, @finally);
			}
			return null;
		}

		/// <summary>
		/// Posts two fields: generateId, and the given post key with value as a decimal string,
		/// e.g. post "score" and value 1200 send score "1200".
		/// </summary>
		public static JsonOperation UpdateInt(string url, string post, string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
			JsonOperation jo = null;

			// A null or empty id ends here: failure then finally receive a null operation, and the
			// method returns null, so callers must handle a null result.
			if (string.IsNullOrEmpty(generateId)) {
				if (failure != null) failure(null);
				if (@finally != null) @finally(null);
			}
			else {
				jo = Cross.JsonManager.Create(url,
					success,
					failure,
					@finally,
					"generateId", generateId, post, value.ToString());
				jo.Start();
			}

			return jo;
		}

		/// <summary>
		/// Same flow as UpdateInt, but always with the stored generate id and the key "total".
		/// </summary>
		public static JsonOperation UpdateTotal(int total, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
			JsonOperation jo = null;
			if (string.IsNullOrEmpty(Utility.GenerateId)) {
				if (failure != null) failure(null);
				if (@finally != null) @finally(null);
			}
			else {
				jo = Cross.JsonManager.Create("http://ranking.example:8080/GameWeb/rest/ranking/updateTotal",
					success,
					failure,
					@finally,
					"generateId", Utility.GenerateId, "total", total.ToString());
				jo.Start();
			}
			return jo;
		}

		/// <summary>
		/// 全部入れる
		/// </summary>
		public static JsonOperation InsertRanking(string userName, int? score, int? daily, int? count, int? int01, int? int02, int? int03, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
			// Unlike the update methods, no empty-id check is made, so the request is always
			// created and started; the nullable values go to JsonManager as given, and count is
			// sent under the key "total".
			var jo = Cross.JsonManager.Create("http://ranking.example:8080/GameWeb/rest/ranking/replaceRanking",
				success,
				failure,
				@finally,
				"generate_id", Utility.GenerateId,
				"country_code", Utility.CountryCode,
				"user_name", userName,
				"score", score,
				"daily", daily,
				"total", count,
				"int01", int01,
				"int02", int02,
				"int03", int03,
				"app_ver", Utility.VersionCode,
				"model", Utility.DeviceModel,
				"order", 1
			);
			jo.Start();
			return jo;
		}

		/// <summary>
		/// 全部入れる
        /// デバックは受け取る
		/// </summary>
		public static JsonOperation InsertRankingDebug(string generateId, string userName, int? score, int? daily, int? count, int? int01, int? int02, int? int03, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
			// Same request as InsertRanking except the generate id comes from the caller rather
			// than Utility.GenerateId, so an entry under any id can be written.
			var jo = Cross.JsonManager.Create("http://ranking.example:8080/GameWeb/rest/ranking/replaceRanking",
				success,
				failure,
				@finally,
				"generate_id", generateId,
				"country_code", Utility.CountryCode,
				"user_name", userName,
				"score", score,
				"daily", daily,
				"total", count,
				"int01", int01,
				"int02", int02,
				"int03", int03,
				"app_ver", Utility.VersionCode,
				"model", Utility.DeviceModel,
				"order", 1
			);
			jo.Start();
			return jo;
		}

		/// <summary>
		/// ネーム挿入
		/// </summary>
		/// <param name="success">主に登録完了時に何か出したい場合</param>
		/// <param name="finally">主切断コネクション</param>
		public static JsonOperation UpdateName(string name, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
			JsonOperation jo = null;
			if (string.IsNullOrEmpty(Utility.GenerateId)) {
				if (failure != null) failure(null);
				if (@finally != null) @finally(null);
			}
			else {
				// Sends the stored id with the new name under the key "userName"; an empty id
				// takes the same null path as UpdateInt.
				jo = Cross.JsonManager.Create("http://ranking.example:8080/GameWeb/rest/ranking/updateRankingName",
					success,
					failure,
					@finally,
					"generateId", Utility.GenerateId, "userName", name);
				jo.Start();
			}

			return jo;
		}

		public static void LoadRanking() {
			LoadRankingScore((Ranking m) => {
				if (m == null || m.list.Length == 0 || m.list[0] == null)
					return;

				Debug.Log("TEST");
			});

			LoadRankingTotal((Ranking m) => {
				if (m == null || m.list.Length == 0 || m.list[0] == null)
					return;

				Debug.Log("TEST");
			});
		}

		/// <summary>
		/// ハイスコアランキング
		/// </summary>
		public static JsonOperation LoadRankingScore() {
			// Without a result callback the reply is parsed by the wrapper in the next overload
			// and then dropped.
			return LoadRankingScore((Action<Ranking>)null);
		}

		/// <summary>
		/// ハイスコアランキング
		/// </summary>
		public static JsonOperation LoadRankingScore(Action<Ranking> result) {
			// The wrapper is passed in the third, finally position with success and failure null,
			// so it is the only callback on the request; a null operation gives the result
			// callback a null Ranking.
			Action<JsonOperation> success = (jo) => {
				var model = jo == null ? null : jo.GetJson<Ranking>();
				if (result != null) result(model);
			};
			return LoadRankingScore(null, null, success);
		}

		/// <summary>
		/// ハイスコアランキング
		/// </summary>
		public static JsonOperation LoadRankingScore(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
			// Passing null as the params array leaves id null, so the request sends an empty id.
			return LoadRankingScore(success, failure, @finally, null);
		}

		/// <summary>
		/// ハイスコアランキング
		/// </summary>
		/// <param name="id">0 = 1位、1 = 1位と2位、2 = 3位........</param>
		public static JsonOperation LoadRankingScore(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id) {
			// Joins the ids with underscores, e.g. {0, 1, 2} becomes "0_1_2"; a null or empty
			// array sends an empty string.
			string args = string.Empty;
			if (id != null && id.Length > 0) {
				for (int i = 0, n = id.Length; i < n; i++) {
					// The separator is chosen by testing args, and every appended int is
					// non-empty, so only the first id goes in without an underscore.
					if (string.IsNullOrEmpty(args))
						args += id[i];
					else
						args += "_" + id[i];
				}
			}
			var jo = Cross.JsonManager.Create("http://ranking.example:8080/GameWeb/rest/ranking/loadRankingHigh",
				success,
				failure,
				@finally,
				"id", args);
			jo.Start();
			return jo;
		}

		/// <summary>
		/// トータルランキング
		/// </summary>
		public static JsonOperation LoadRankingTotal() {
			return LoadRankingTotal((Action<Ranking>)null);
		}

		/// <summary>
		/// トータルランキング
		/// </summary>
		public static JsonOperation LoadRankingTotal(Action<Ranking> result) {
			// Same wrapper as in LoadRankingScore, placed in the finally position, for the total
			// ranking.
			Action<JsonOperation> success = (jo) => {
				var model = jo == null ? null : jo.GetJson<Ranking>();
				if (result != null) result(model);
			};
			return LoadRankingTotal(null, null, success);
		}

		/// <summary>
		/// トータルランキング
		/// </summary>
		public static JsonOperation LoadRankingTotal(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
			return LoadRankingTotal(success, failure, @finally, null);
		}

		/// <summary>
		/// トータルランキング
		/// </summary>
		/// <param name="id">0 = 1位、1 = 1位と2位、2 = 3位........</param>
		public static JsonOperation LoadRankingTotal(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id) {
			// Same id joining as LoadRankingScore, e.g. {3} sends "3".
			string args = string.Empty;
			if (id != null && id.Length > 0) {
				for (int i = 0, n = id.Length; i < n; i++) {
					if (string.IsNullOrEmpty(args))
						args += id[i];
					else
						args += "_" + id[i];
				}
			}
			var jo = Cross.JsonManager.Create("http://ranking.example:8080/GameWeb/rest/ranking/loadRankingTotal",
				success,
				failure,
				@finally,
				"id", args);
			jo.Start();
			return jo;
		}

		/// <summary>
		/// int01ランキング
		/// </summary>
		public static JsonOperation LoadRankingInt01() {
			return LoadRankingInt01((Action<Ranking>)null);
		}

		/// <summary>
		/// int01ランキング
		/// </summary>
		public static JsonOperation LoadRankingInt01(Action<Ranking> result) {
			// Same wrapper as in LoadRankingScore, for the int01 ranking.
			Action<JsonOperation> success = (jo) => {
				var model = jo == null ? null : jo.GetJson<Ranking>();
				if (result != null) result(model);
			};
			return LoadRankingInt01(null, null, success);
		}

		/// <summary>
		/// int01ランキング
		/// </summary>
		public static JsonOperation LoadRankingInt01(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
			return LoadRankingInt01(success, failure, @finally, null);
		}

		/// <summary>
		/// int01ランキング
		/// </summary>
		/// <param name="id">0 = 1位、1 = 1位と2位、2 = 3位........</param>
		public static JsonOperation LoadRankingInt01(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id) {
			// Same id joining as LoadRankingScore.
			string args = string.Empty;
			if (id != null && id.Length > 0) {
				for (int i = 0, n = id.Length; i < n; i++) {
					if (string.IsNullOrEmpty(args))
						args += id[i];
					else
						args += "_" + id[i];
				}
			}
			var jo = Cross.JsonManager.Create("http://ranking.example:8080/GameWeb/rest/ranking/loadRankingInt01",
				success,
				failure,
				@finally,
				"id", args);
			jo.Start();
			return jo;
		}
	}
}
