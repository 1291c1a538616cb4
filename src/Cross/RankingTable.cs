using System;
using UnityEngine;

namespace Cross {
	/// <summary>
	/// Rows are in list. The parameterless constructors leave every field at its default for
	/// field-by-field filling.
	/// </summary>
	public class RankingTable {
		public Status[] list;
		public bool status;
		public bool eof;

		public RankingTable() {	}
		/// <summary>
		/// Called with no arguments, params gives an empty array rather than null.
		/// </summary>
		public RankingTable(params Status[] status) {
			this.list = status;
		}

		/// <summary>
		/// ステータス
		/// </summary>
		public class Status {
			/// <summary>
			/// ジェネレートID
			/// </summary>
			public string generateId;
			/// <summary>
			/// 公開ID
			/// </summary>
			public string publicId;
			/// <summary>
			/// 国コード
			/// </summary>
			public string countryCode;
			/// <summary>
			/// ユーザーネーム
			/// </summary>
			public string userName;
			/// <summary>
			/// スコア
			/// </summary>
			public int score;
			/// <summary>
			/// 日スコア
			/// </summary>
			public int daily;
			/// <summary>
			/// カウント
			/// </summary>
			public int count;
			/// <summary>
			/// int01
			/// </summary>
			public int int01;
			/// <summary>
			/// int02
			/// </summary>
			public int int02;
			/// <summary>
			/// int03
			/// </summary>
			public int int03;
			/// <summary>
			/// 日付時刻
			/// yyyy-MM-dd HH:mm:ss.SSS
			/// </summary>
			public DateTime dateTime;

			/// <summary>
			/// Strings stay null, numbers 0, and dateTime is default(DateTime).
			/// </summary>
			public Status() { }
			public Status(string generateId, string publicId, string countryCode, string userName, int score, int daily, int count, int int01, int int02, int int03, DateTime dateTime) {
				this.generateId = generateId;
				this.publicId = publicId;
				this.countryCode = countryCode;
				this.userName = userName;
				this.score = score;
				this.daily = daily;
				this.count = count;
				this.int01 = int01;
				this.int02 = int02;
				this.int03 = int03;
				this.dateTime = dateTime;
			}
		}
	}
}
