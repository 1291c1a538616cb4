using UnityEngine;

using Cross;

namespace Cross {
	/// <summary>
	/// URLリスト
	/// </summary>
	public class Url {

#region AdTable
		/// <summary>
		/// 広告表示設定読み込みアドレス
		/// </summary>
		public const string LoadAdTable = "http://server.example:8080/HyperDome2Web/rest/ad/loadAdTable";
#endregion AdTable

#region URL
		/// <summary>
		/// 識別ID登録アドレス
		/// </summary>
		public const string RegisterGenerateId = "http://server.example:8080/HyperDome2Web/rest/referrer/registerGenerateId";

		/// <summary>
		/// メイン情報の読み込みアドレス
		/// </summary>
		public const string LoadMain = "http://server.example:8080/HyperDome2Web/rest/main/loadMain";

		/// <summary>
		/// サーバーの時間読み込みアドレス
		/// </summary>
		public const string LoadServerTime = "http://server.example:8080/HyperDome2Web/rest/main/loadServerTime";
#endregion URL

#region User
		/// <summary>
		/// ログインIDの登録アドレス
		/// </summary>
		public const string UserRegister = "http://server.example:8080/HyperDome2Web/rest/user/register";
		
		/// <summary>
		/// ログインアドレス
		/// </summary>
		public const string UserLogin = "http://server.example:8080/HyperDome2Web/rest/user/login";

		/// <summary>
		/// ユーザー名変更アドレス
		/// </summary>
		public const string UpdateUserName = "http://server.example:8080/HyperDome2Web/rest/user/updateUserName";

		//汎用アドレス
		/// <summary>
		/// int_01
		/// </summary>
		public const string UpdateInt01 = "http://server.example:8080/HyperDome2Web/rest/user/updateInt01";
		
		/// <summary>
		/// int_02
		/// </summary>
		public const string UpdateInt02 = "http://server.example:8080/HyperDome2Web/rest/user/updateInt02";
		
		/// <summary>
		/// int_03
		/// </summary>
		public const string UpdateInt03 = "http://server.example:8080/HyperDome2Web/rest/user/updateInt03";
		
		/// <summary>
		/// int_04
		/// </summary>
		public const string UpdateInt04 = "http://server.example:8080/HyperDome2Web/rest/user/updateInt04";
		
		/// <summary>
		/// int_05
		/// </summary>
		public const string UpdateInt05 = "http://server.example:8080/HyperDome2Web/rest/user/updateInt05";

		/// <summary>
		/// int_06
		/// </summary>
		public const string UpdateInt06 = "http://server.example:8080/HyperDome2Web/rest/user/updateInt06";
		
		/// <summary>
		/// int_07
		/// </summary>
		public const string UpdateInt07 = "http://server.example:8080/HyperDome2Web/rest/user/updateInt07";
		
		/// <summary>
		/// int_08
		/// </summary>
		public const string UpdateInt08 = "http://server.example:8080/HyperDome2Web/rest/user/updateInt08";
		
		/// <summary>
		/// int_09
		/// </summary>
		public const string UpdateInt09 = "http://server.example:8080/HyperDome2Web/rest/user/updateInt09";
		
		/// <summary>
		/// int_10
		/// </summary>
		public const string UpdateInt10 = "http://server.example:8080/HyperDome2Web/rest/user/updateInt10";
#endregion User

#region History
		/// <summary>
		/// 定期プレイ履歴の登録アドレス
		/// </summary>
		public const string InsertCommonHistory = "http://server.example:8080/HyperDome2Web/rest/history/insertCommonHistory";

		/// <summary>
		/// ステージプレイ履歴のカウント加算アドレス
		/// </summary>
		public const string AddStageHistoryPlay = "http://server.example:8080/HyperDome2Web/rest/history/addStageHistoryPlay";

		/// <summary>
		/// ステージプレイ残機のカウント更新アドレス
		/// </summary>
		public const string UpdateStageHistoryContinue = "http://server.example:8080/HyperDome2Web/rest/history/updateStageHistoryContinue";

		/// <summary>
		/// デイリープレイ履歴の登録アドレス
		/// </summary>
		public const string UpdateUserDailyHistory = "http://server.example:8080/HyperDome2Web/rest/history/updateUserDailyHistory";
#endregion History

#region Dialog
		/// <summary>
		/// ダイアログ情報の読み込みアドレス
		/// </summary>
		public const string DialogLoadDialog = "http://server.example:8080/HyperDome2Web/rest/dialog/loadDialog";
#endregion Dialog

#region Ranking
		/// <summary>
		/// ランキング情報登録アドレス
		/// </summary>
		public const string ReplaceRanking = "http://server.example:8080/HyperDome2Web/rest/ranking/replaceRanking";

		/// <summary>
		/// ハイスコアランキングの更新アドレス
		/// </summary>
		public const string UpdateScore = "http://server.example:8080/HyperDome2Web/rest/ranking/updateScore";

		/// <summary>
		/// トータルランキング更新アドレス
		/// </summary>
		public const string UpdateTotal = "http://server.example:8080/HyperDome2Web/rest/ranking/updateTotal";

		/// <summary>
		/// ランキング名の更新アドレス
		/// </summary>
		public const string UpdateRankingName = "http://server.example:8080/HyperDome2Web/rest/ranking/updateRankingName";

		/// <summary>
		/// ハイスコアランキング取得アドレス
		/// </summary>
		public const string LoadRankingHigh = "http://server.example:8080/HyperDome2Web/rest/ranking/loadRankingHigh";

		/// <summary>
		/// トータルランキング取得アドレス
		/// </summary>
		public const string LoadRankingTotal = "http://server.example:8080/HyperDome2Web/rest/ranking/loadRankingTotal";

		/// <summary>
		/// ランキング取得アドレス
		/// </summary>
		public const string LoadRankingInt01 = "http://server.example:8080/HyperDome2Web/rest/ranking/loadRankingInt01";
#endregion Ranking


#region LoadHistoryCommon

		/// <summary>
		/// ロードプレイ履歴登録アドレス
		/// </summary>
		public const string ReplaceLoadHistoryCommon = "http://server.example:8080/HyperDome2Web/rest/loadHistoryCommon/replaceLoadHistoryCommon";

		/// <summary>
		/// ロードプレイ名の更新アドレス
		/// </summary>
		public const string UpdateLoadHistoryCommonName = "http://server.example:8080/HyperDome2Web/rest/loadHistoryCommon/updateLoadHistoryCommonName";

		/// <summary>
		/// ロードプレイ記録取得アドレス
		/// </summary>
		public const string LoadLoadHistoryCommonHigh = "http://server.example:8080/HyperDome2Web/rest/loadHistoryCommon/loadLoadHistoryCommonHigh";

		/// <summary>
		/// ロードプレイ合計取得アドレス
		/// </summary>
		public const string LoadLoadHistoryCommonTotal = "http://server.example:8080/HyperDome2Web/rest/loadHistoryCommon/loadLoadHistoryCommonTotal";

		/// <summary>
		/// ロードプレイ取得アドレス
		/// </summary>
		public const string LoadLoadHistoryCommonInt01 = "http://server.example:8080/HyperDome2Web/rest/loadHistoryCommon/loadLoadHistoryCommonInt01";

		/// <summary>
		/// 自分のロードプレイ履歴取得アドレス
		/// </summary>
		public const string LoadLoadHistoryCommonUserData = "http://server.example:8080/HyperDome2Web/rest/loadHistoryCommon/loadHistoryCommonUserData";

		/// <summary>
		/// ステージ別ロードプレイ全取得アドレス
		/// </summary>
		public const string LoadLoadHistoryCommonAllData = "http://server.example:8080/HyperDome2Web/rest/loadHistoryCommon/loadHistoryCommonAllData";

#endregion LoadHistoryCommon

		/// <summary>
		/// アプリケーション名
		/// </summary>
		public const string Application = "HyperDome2Web";

		/// <summary>
		/// メインアドレス
		/// </summary>
		public const string Main = "http://server.example:8080/HyperDome2Web/rest";
	}
}
