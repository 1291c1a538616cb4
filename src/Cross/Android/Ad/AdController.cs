/*
 * Runs one ad through a chain of steps. AdManager.Judge draws an index and status from the
 * setting. Load, Show and Close then call static methods of the Java plugin class, and the
 * plugin's callbacks move the chain on. Play stores the per-run callbacks and flags, and the
 * playing flag gates every one of them. End clears that state and runs finally at most once per
 * run. OnEnable registers the controller with AdManager so its messages can be routed here.
 */
using System;
using UnityEngine;

namespace Cross.Android.Ad {
	/// <summary>
	/// 広告制御: drives the ad network's Java side; the plugin answers by UnitySendMessage to AdManager's
	/// On... handlers with this controller's Id
	/// </summary>
	public class AdController : MonoBehaviour {
		public const string ClassName = "com.cross.android.ad.AdController";

		/// <summary>
		/// ID
		/// </summary>
		[SerializeField] private string id = string.Empty;

		/// <summary>
		/// 設定（抽選に使う）
		/// </summary>
		[SerializeField] private AdSetting setting = AdSetting.None;

		/// <summary>
		/// True only between a Play's draw and End; while false, Result and End call nothing, so
		/// plugin messages after a direct Load/Show/Close fire no stored callback.
		/// </summary>
		private bool playing;
		private bool show;
		private Action<bool> loadResult;
		private Action<bool> showResult;
		private Action<bool> closeResult;
		private Action<bool> @finally;

		public string Id { get { return id; } }

		/// <summary>
		/// 運用状態（抽選で設定される）
		/// </summary>
		public AdTable.Status Status { get; set; }

		/// <summary>
		/// 抽選結果（0=配信しない 1～10=通常枠）
		/// </summary>
		public int Index { get; private set; }

		protected virtual void OnEnable() {
			AdManager.RegisterAdController(this);
		}

		/// <summary>
		/// 抽選して読み込み、表示する
		/// </summary>
		public virtual void Play() {
			Play(true, true, null, null, null, null, null);
		}

		/// <summary>
		/// 抽選、読み込み、表示、閉じるまで: finally runs when the chain ends (nothing drawn, a failure, or closed)
		/// </summary>
		public virtual void Play(bool load, bool show, Action<bool> judgeResult, Action<bool> loadResult, Action<bool> showResult, Action<bool> closeResult, Action<bool> @finally) {
			// Everything after the draw runs in Judge's callback. An index of 0 or below ends with
			// false and makes no Java call; load false with show true goes straight to Show; both
			// false end with true right after the draw.
			AdManager.Judge(setting, delegate(int index, AdTable.Status status) {
				Status = status;
				Index = index;
				if (judgeResult != null) judgeResult(index > 0);
				playing = true;
				this.show = show;
				this.loadResult = loadResult;
				this.showResult = showResult;
				this.closeResult = closeResult;
				this.@finally = @finally;
				if (index <= 0) {
					End(false);
				} else if (load) {
					Load();
				} else if (show) {
					Show();
				} else {
					End(true);
				}
			});
		}

		public void Load() {
			CallJava("load");
		}

		public void Show() {
			CallJava("show");
		}

		public void Close() {
			CallJava("close");
		}

		public virtual void OnLoadStart() {
		}

		public virtual void OnLoadSuccess() {
			Result(loadResult, true);
			// The show flag stored by Play decides whether a successful load is followed by Show
			// or ends the chain with true.
			if (playing && show) {
				Show();
			} else if (playing) {
				End(true);
			}
		}

		public virtual void OnLoadFailure() {
			Result(loadResult, false);
			End(false);
		}

		public virtual void OnShowStart() {
		}

		/// <summary>
		/// A successful show does not end the chain; it stays playing until OnCloseSuccess or
		/// OnCloseFailure arrives.
		/// </summary>
		public virtual void OnShowSuccess() {
			Result(showResult, true);
		}

		public virtual void OnShowFailure() {
			Result(showResult, false);
			End(false);
		}

		public virtual void OnCloseStart() {
		}

		public virtual void OnCloseSuccess() {
			Result(closeResult, true);
			End(true);
		}

		public virtual void OnCloseFailure() {
			Result(closeResult, false);
			End(false);
		}

		public virtual void OnClickAd() {
		}

		public virtual void OnLeaveApplication() {
		}

		public virtual void OnReturnFromAd() {
		}

		private void Result(Action<bool> result, bool value) {
			if (playing && result != null) result(value);
		}

		private void End(bool value) {
			// finally is taken before the fields are cleared, so a finally that calls Play again
			// sets state that the clearing cannot wipe; a second End finds playing false and calls
			// nothing.
			Action<bool> end = playing ? @finally : null;
			playing = false;
			show = false;
			loadResult = showResult = closeResult = @finally = null;
			if (end != null) end(value);
		}

		/// <summary>
		/// Java側: (method, Id, 抽選結果, AdManager のオブジェクト名)
		/// </summary>
		private void CallJava(string method) {
			using (AndroidJavaClass ad = new AndroidJavaClass(ClassName)) {
				// An empty object name is sent when AdManager has no object.
				ad.CallStatic(method, Id, Index, AdManager.GameObject == null ? string.Empty : AdManager.GameObject.name);
			}
		}
	}
}
