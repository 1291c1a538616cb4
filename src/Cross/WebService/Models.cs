using System;

namespace Cross.WebService {
	/// <summary>
	/// ユーザー
	/// </summary>
	public class User {
		public string generateId;
		public int userId;
	}

	/// <summary>
	/// メイン情報
	/// </summary>
	public class Main {
		public Data[] data;

		public class Data {
			/// <summary>
			/// Unity広告を出す確率（%）
			/// </summary>
			public int? int02;
			/// <summary>
			/// ストアのURL
			/// </summary>
			public string string01;
		}
	}

	/// <summary>
	/// サーバーの時間
	/// </summary>
	public class ServerTime {
		/// <summary>
		/// yyyy-MM-dd HH:mm:ss
		/// </summary>
		public DateTime dateTime;
	}

	/// <summary>
	/// ランキング（RankingTable と同じ形）
	/// </summary>
	public class Ranking : RankingTable {
	}
}

namespace Cross.WebService.DialogJsonObject {
	/// <summary>
	/// ダイアログ一覧
	/// </summary>
	public class DialogTable {
		public DialogDto[] list;
	}

	/// <summary>
	/// ダイアログ
	/// </summary>
	public class DialogDto {
		/// <summary>
		/// DialogId
		/// </summary>
		public int dialogId;
		/// <summary>
		/// 表示条件 DialogIfType と値（VersionUp ならバージョンコード、Stage ならステージ）
		/// </summary>
		public int ifType;
		public int ifValue;
		public int interval;
		/// <summary>
		/// DialogIncentiveType と値
		/// </summary>
		public int incentiveType;
		public int incentiveValue;
		public string title;
		public string message;
		public string leftText;
		public string centerText;
		public string titleEn;
		public string messageEn;
		public string leftTextEn;
		public string centerTextEn;
		/// <summary>
		/// ボタン: DialogButtonType, 数値, 文字列（Url ならリンク先）
		/// </summary>
		public int leftType;
		public int leftInt;
		public string leftString;
		public int centerType;
		public int centerInt;
		public string centerString;
	}
}
