using UnityEngine;

namespace Cross {
	/// <summary>
	/// AdTable
	/// </summary>
	public class AdTable {
	#region AdTable

		/// <summary>
		/// リスト
		/// </summary>
		public Status[] list;

		/// <summary>
		/// ステータス
		/// </summary>
		public bool status;

		/// <summary>
		/// フッター
		/// </summary>
		public bool eof;

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AdTable() {
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="status">配列</param>
		public AdTable(params Status[] status) {
			// The params array is stored as-is, so list is null only when null is passed
			// explicitly.
			this.list = status;
		}
		#endregion コンストラクタ
		#endregion AdTable

		#region クラス

	#region Status
		/// <summary>
		/// Status
		/// </summary>
		public class Status {

			#region フィールド

			#region 基本データ
			/// <summary>
			/// id
			/// </summary>
			public int id;

			/// <summary>
			/// active
			/// </summary>
			public int active;

			/// <summary>
			/// state_01
			/// </summary>
			public int state01;

			/// <summary>
			/// state_02
			/// </summary>
			public int state02;

			/// <summary>
			/// state_03
			/// </summary>
			public int state03;

			/// <summary>
			/// state_04
			/// </summary>
			public int state04;

			/// <summary>
			/// state_05
			/// </summary>
			public int state05;

			/// <summary>
			/// state_06
			/// </summary>
			public int state06;

			/// <summary>
			/// state_07
			/// </summary>
			public int state07;

			/// <summary>
			/// state_08
			/// </summary>
			public int state08;

			/// <summary>
			/// state_09
			/// </summary>
			public int state09;

			/// <summary>
			/// state_10
			/// </summary>
			public int state10;

			/// <summary>
			/// string_01
			/// </summary>
			public string string01;

			/// <summary>
			/// string_02
			/// </summary>
			public string string02;

			/// <summary>
			/// string_03
			/// </summary>
			public string string03;

			/// <summary>
			/// string_04
			/// </summary>
			public string string04;

			/// <summary>
			/// string_05
			/// </summary>
			public string string05;
			#endregion 基本データ

			#endregion フィールド

			#region コンストラクタ
			/// <summary>
			/// コンストラクタ
			/// </summary>
			public Status() {
			}

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="id">id</param>
			/// <param name="active">active</param>
			/// <param name="state01">state_01</param>
			/// <param name="state02">state_02</param>
			/// <param name="state03">state_03</param>
			/// <param name="state04">state_04</param>
			/// <param name="state05">state_05</param>
			/// <param name="string01">string_01</param>
			/// <param name="string02">string_02</param>
			/// <param name="string03">string_03</param>
			/// <param name="string04">string_04</param>
			/// <param name="string05">string_05</param>
			public Status(int id, int active, int state01, int state02, int state03, int state04, int state05, string string01, string string02, string string03, string string04, string string05) {
				// This constructor has no parameters for state06 to state10, so they keep their
				// default of 0. That matches the 12-field device format in AdManager.
				this.id = id;
				this.active = active;
				this.state01 = state01; 
				this.state02 = state02; 
				this.state03 = state03; 
				this.state04 = state04; 
				this.state05 = state05; 
				this.string01 = string01;
				this.string02 = string02;
				this.string03 = string03;
				this.string04 = string04;
				this.string05 = string05;
			}
			#endregion コンストラクタ
		}
	#endregion

		#endregion クラス
	}
}
