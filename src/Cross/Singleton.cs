using UnityEngine;

namespace Cross {
	/// <summary>
	/// シングルトン: the scene's object of type T (a derived type counts), found when first asked for
	/// </summary>
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
		protected static T instance;

		public static T Instance {
			get {
				if (instance == null) {
					instance = FindObjectOfType<T>();
				}
				return instance;
			}
		}
	}

	/// <summary>
	/// シングルトン: the first object is kept across scene loads, later copies are destroyed
	/// </summary>
	public class SingletonDontDestroy<T> : Singleton<T> where T : MonoBehaviour {
		protected virtual void Awake() {
			if (instance == null) {
				instance = this as T;
			}
			if (instance != this) {
				Destroy(gameObject);
				return;
			}
			DontDestroyOnLoad(gameObject);
		}
	}
}
