using System.IO;

namespace Cross {
	/// <summary>
	/// ファイル
	/// </summary>
	public static class FileCustom {
		/// <summary>
		/// Creates the missing folders, then the file (emptied when it exists).
		/// </summary>
		public static FileStream Create(string path) {
			string directory = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(directory)) {
				Directory.CreateDirectory(directory);
			}
			return File.Create(path);
		}
	}
}
