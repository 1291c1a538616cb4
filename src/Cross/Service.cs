namespace Cross {
	/// <summary>
	/// サービス
	/// </summary>
	public class Service {
		/// <summary>
		/// 識別IDの登録 (nothing is sent without an id)
		/// </summary>
		public static JsonOperation RegisterReferrerType() {
			string generateId = Utility.GenerateId;
			if (string.IsNullOrEmpty(generateId)) {
				return null;
			}
			JsonOperation jo = JsonManager.Create(Url.RegisterGenerateId, null, null, null, "generateId", generateId);
			jo.Start();
			return jo;
		}
	}
}
