/*
 * A singleton base whose derived class names a Java class. The static CallStatic forwards to that
 * class through an AndroidJavaClass made once and then reused.
 */
using UnityEngine;

namespace Cross.Android {
	/// <summary>
	/// Java側のクラスを呼ぶシングルトン
	/// </summary>
	public abstract class AndroidBase<T> : Singleton<T> where T : AndroidBase<T> {
		private static AndroidJavaClass androidJavaClass;

		/// <summary>
		/// Java側のクラス名
		/// </summary>
		protected abstract string ClassName { get; }

		/// <summary>
		/// Java側がない（Android以外）
		/// </summary>
		public static bool Skip { get { return Application.platform != RuntimePlatform.Android; } }

		/// <summary>
		/// Java側のクラスがあるか
		/// </summary>
		public static bool ExistAndroidJavaObject { get { return JavaClass != null; } }

		private static AndroidJavaClass JavaClass {
			get {
				// The static field exists once per type T. It is made only on Android and only
				// once Instance is found; otherwise it stays null and CallStatic does nothing.
				if (androidJavaClass == null && !Skip && Instance != null) {
					androidJavaClass = new AndroidJavaClass(Instance.ClassName);
				}
				return androidJavaClass;
			}
		}

		/// <summary>
		/// Java側の静的メソッドを呼ぶ
		/// </summary>
		public static void CallStatic(string method, object[] args) {
			if (JavaClass != null) {
				JavaClass.CallStatic(method, args);
			}
		}
	}
}
