/*
 * Loads the server-side ad table that decides which ad slot each setting shows, keeps a
 * comma-separated copy of it in PlayerPrefs for starts without a connection, and routes per-ad
 * events to registered controllers. Start on the scene instance calls LoadAdTable; the fetched
 * table lands in the static AdTable property, and when the request fails while no table is held
 * yet, the device copy is used instead. Judge and GetAdStatus only read that static table, so they
 * return nothing useful until a load has finished. The AdController list is static and shared, and
 * each event method looks a controller up by its string Id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Cross.Android.Ad {
	/// <summary>
	/// アドマネージャー
	/// </summary>
	public class AdManager : Singleton<AdManager> {
		
		#region Define

		/// <summary>
		/// 広告情報の更新
		/// </summary>
		private const bool UpdateAdTable = false;

		/// <summary>
		/// 開始時の処理
		/// </summary>
		private static Action<AdTable> ft;

		#endregion Define
		
		#region Field
		/// <summary>
		/// 広告設定
		/// </summary>
		[SerializeField] private AdInfomation adInfomation;
		#endregion Field

		#region Property
		/// <summary>
		/// 運用状況取得
		/// </summary>
		public static AdTable AdTable { get; private set; }

		/// <summary>
		/// 広告情報取得
		/// </summary>
		public static AdInfomation AdInfomationData { get { return Instance == null ? null : Instance.adInfomation; } }

		/// <summary>
		/// ゲームオブジェクト取得
		/// </summary>
		public static GameObject GameObject { get { return Instance == null ? null : Instance.gameObject; } }

		/// <summary>
		/// 広告情報を読み込んだか
		/// </summary>
		public static bool IsLoaded { get { return AdTable == null ? false : true; } }
		
		/// <summary>
		/// 開始処理を実行
		/// </summary>
		public static Action<AdTable> StartExecute { get; set; }

		/// <summary>
		/// 広告情報の通信に成功したか
		/// </summary>
		public static bool IsConnect { get; set; }
		
		/// <summary>
		/// アドコントローラー
		/// </summary>
		private static List<AdController> adController = new List<AdController>();
		#endregion Property

		#region Action
		/// <summary>
		/// 検証
		/// </summary>
		private void OnValidate() {
			// Unity calls OnValidate in the editor when inspector values change. This passes the
			// call to the nested settings object, which passes it on to its own sub-settings.
			if(adInfomation != null) {
				adInfomation.OnValidate();
			}
		}
		#endregion Action

		#region UnityFunction
		/// <summary>
		/// 開始
		/// </summary>
		private void Start() {

			// The forwarding delegate is static and built once, so later instances reuse it. It
			// reads StartExecute only when the load completes, so a callback assigned after Start
			// but before the response arrives is still called.
			if(ft == null) {
				ft = delegate(AdTable adTable) {

					if(StartExecute != null) {
						StartExecute(adTable);
					}
				};
			}
			// When a table is already held, LoadAdTable calls ft at once and makes no new request.
			LoadAdTable(ft);
		}
		#endregion UnityFunction

		#region StaticFunction

		/// <summary>
		/// Passes Utility.CountryCode through unchanged.
		/// </summary>
		public static string CountryCode { get { return Utility.CountryCode; } }
		#endregion StaticFunction

		#region Cross.Serversideed.AdTable

		//広告表示設定を通信に失敗したときのため端末へ保存
		#region OldAdTable

		/// <summary>
		/// 運用保持キー
		/// </summary>
		public const string OldAdTableKey = "Cross.AdManager.OldAdTableKey";

		/// <summary>
		/// 端末に保存された運用状況
		/// </summary>
		private static AdTable oldAdTable = null;
		
		/// <summary>
		/// 運用状況取得
		/// </summary>
		public static AdTable OldAdTable {
			// The PlayerPrefs string is parsed only on the first read, and the result is cached in
			// oldAdTable. Later reads return the cache, and the setter writes only to PlayerPrefs,
			// leaving the cache as it is.
			get {

				if(oldAdTable == null) {

					string str = PlayerPrefs.GetString(OldAdTableKey, string.Empty);
					if(string.IsNullOrEmpty(str)) {	//未保存
						return null;
					}

					// The stored format is flat: twelve comma-separated tokens per Status, in
					// constructor order: id, active, state01 to state05, then string01 to
					// string05. Fields state06 to state10 are not stored, so a table rebuilt here
					// leaves them at 0 and Judge can only pick slots 1 to 5 from it.
					string[] strs = str.Split(new string[]{ "," }, System.StringSplitOptions.None);
					if(strs == null || strs.Length <= 0) {
						return null;
					}

					AdTable adTable = new AdTable();
					// Integer division drops a trailing partial record. For example, 25 tokens
					// give 2 entries and the 25th token is ignored.
					adTable.list = new AdTable.Status[strs.Length / (12)];
					int index = 0;
					for(int i=0; i<adTable.list.Length; i++) {

						int id = 0;
						int active = 0;
						int state01 = 0;
						int state02 = 0;
						int state03 = 0;
						int state04 = 0;
						int state05 = 0;
						string string01 = string.Empty;
						string string02 = string.Empty;
						string string03 = string.Empty;
						string string04 = string.Empty;
						string string05 = string.Empty;

						#region Field

						// If the tokens run out in the middle of a record, the loop stops and the
						// current entry stays null. Judge and the setter skip null entries, while
						// GetAdStatus can return one.
						if(strs.Length <= index) {
							break;
						}
						// TryParse sets its out value to 0 when a token is not a valid integer, so
						// a bad number reads as 0 and does not throw.
						int.TryParse(strs[index], out id);
						index++;

						if(strs.Length <= index) {
							break;
						}
						int.TryParse(strs[index], out active);
						index++;

						if(strs.Length <= index) {
							break;
						}
						int.TryParse(strs[index], out state01);
						index++;

						if(strs.Length <= index) {
							break;
						}
						int.TryParse(strs[index], out state02);
						index++;

						if(strs.Length <= index) {
							break;
						}
						int.TryParse(strs[index], out state03);
						index++;

						if(strs.Length <= index) {
							break;
						}
						int.TryParse(strs[index], out state04);
						index++;

						if(strs.Length <= index) {
							break;
						}
						int.TryParse(strs[index], out state05);
						index++;

						if(strs.Length <= index) {
							break;
						}
						string01 = strs[index]; 
						index++;

						if(strs.Length <= index) {
							break;
						}
						string02 = strs[index]; 
						index++;

						if(strs.Length <= index) {
							break;
						}
						string03 = strs[index]; 
						index++;

						if(strs.Length <= index) {
							break;
						}
						string04 = strs[index]; 
						index++;

						if(strs.Length <= index) {
							break;
						}
						string05 = strs[index]; 
						index++;
						
						adTable.list[i] = new AdTable.Status(id, active, state01, state02, state03, state04, state05, string01, string02, string03, string04, string05);

						#endregion Field
					}
					oldAdTable = adTable;
				}
				return oldAdTable;
			}
			// A null table or an empty list stores an empty string. The getter reads that as
			// nothing saved and returns null.
			set {
								
				AdTable adTable = value;
				if(adTable == null || adTable.list == null || adTable.list.Length <= 0) {
					PlayerPrefs.SetString(OldAdTableKey, string.Empty);
					PlayerPrefs.Save();
					return;
				}

				string str = string.Empty;
				// Null entries are skipped rather than written as blanks, so the saved record
				// count can be smaller than list.Length.
				for(int i=0; i<adTable.list.Length; i++) {

					if(adTable.list[i] == null) {
						continue;
					}

					#region Field
					str += adTable.list[i].id.ToString() + ",";
					str += adTable.list[i].active.ToString() + ",";
					str += adTable.list[i].state01.ToString() + ",";
					str += adTable.list[i].state02.ToString() + ",";
					str += adTable.list[i].state03.ToString() + ",";
					str += adTable.list[i].state04.ToString() + ",";
					str += adTable.list[i].state05.ToString() + ",";
					str += adTable.list[i].string01 + ",";
					str += adTable.list[i].string02 + ",";
					str += adTable.list[i].string03 + ",";
					str += adTable.list[i].string04 + ",";
					str += adTable.list[i].string05 + ",";
					#endregion Field
				}
				// Every record ends with a comma, so one trailing character is removed. Two
				// records then split into exactly 24 tokens, which the getter reads back as 2
				// entries.
				str = str.Remove(str.Length -1 ,1);
				
				PlayerPrefs.SetString(OldAdTableKey, str);
				PlayerPrefs.Save();
			}
		}
		#endregion OldAdTable

		/// <summary>
		/// 運用状況の読み込み
		/// </summary>
		/// <param name="result">結果</param>
		public static void LoadAdTable(Action<AdTable> result) {
			
			// A table already held is returned at once without a request. When result is null, a
			// new request runs instead and refreshes AdTable.
			if(Instance != null && AdTable != null && result != null) {
				result(AdTable);
				return;
			}
			
			LoadAdTable(
			delegate(JsonOperation jm) {//Success

				#region Success
				// A null operation counts as no connection. It reports null and leaves the device
				// copy untouched.
				if(jm == null) {
					IsConnect = false;
					if(result != null) {
						result(null);
					}
					return;
				}

				// An exception from the parse is swallowed, so AdTable keeps its earlier value,
				// which is null on a first load.
				try{
					AdTable = jm.GetJson<AdTable>();
				} catch{
				}

				IsConnect = AdTable == null ? false : true;
				
				try{
					// Every fetch that gives a table overwrites the device copy, so the next offline
					// start uses the latest table.
					if(AdTable != null) {
						OldAdTable = AdTable;//最新の物を保存
					}
				} catch {}
				if(result != null) {
					result(AdTable);
				}
				#endregion Success
			},
			delegate(JsonOperation jm) {//Failure
				
				#region Failure
				// The failure path falls back to the device copy only when no table is held yet. A
				// table from an earlier load is kept, and result is not called.
				if(AdTable == null) {
					IsConnect = false;

					AdTable = OldAdTable;
					if(result != null) {
						result(AdTable);
					}
				}
				#endregion Failure
			},
			delegate(JsonOperation jm) {//Finaly
				
				#region Finaly
				// Same check as the failure path: when AdTable is still null here, the device copy
				// is loaded and result is called with it, which may be null if nothing was saved.
				if(AdTable == null) {
					IsConnect = false;

					AdTable = OldAdTable;
					if(result != null) {
						result(AdTable);
					}
				}
				#endregion Finaly
			});
#endregion Cross.Serversideed.AdTable
		}

		/// <summary>
		/// 運用状況の読み込み
		/// </summary>
		/// <param name="success">成功時</param>
		/// <param name="failure">失敗時</param>
		/// <param name="finally">終了時</param>
		public static void LoadAdTable(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {

#region Cross.Serversideed.AdTable

			// The request is built from the ad-table URL and the three callbacks. The object array
			// is passed through as given.
			JsonOperation jsonManager = JsonManager.Create(
				Url.LoadAdTable,
				success,
				failure,
				@finally,
				new object[] {
					"a",
					"a"
				}
			);
			
			// When Create returns null, Start is skipped and no request is made from here.
			if(jsonManager == null) {
				return;
			}

			jsonManager.Start();

#endregion Cross.Serversideed.AdTable
		}

		/// <summary>
		/// 配信の抽選
		/// </summary>
		/// <param name="setting">設定</param>
		/// <param name="result">抽選結果（0=配信しない 1～10=通常枠1～10）</param>
		public static void Judge(AdSetting setting, Action<int, AdTable.Status> result) {
			// The enum value is cast to int and matched against Status.id.
			Judge((int)setting, result);
		}

		/// <summary>
		/// 配信の抽選
		/// </summary>
		/// <param name="setting">設定</param>
		/// <param name="result">抽選結果（0=配信しない 1～10=通常枠1～10）</param>
		public static void Judge(int setting, Action<int, AdTable.Status> result) {

			// Result code 0 means no ad, and 1 to 10 names the slot whose stateNN roll won. With
			// no table loaded, or no entry with the id, result receives 0 and null.
			int tmpSetting = setting;
			if(AdTable == null || AdTable.list == null) {
				result(0, null);
				return;
			}

			#region 運用状態の取得
			AdTable.Status status = null;
			for(int i=0, iMax=AdTable.list.Length; i<iMax; i++) {

				if(AdTable.list[i] == null) {
					continue;
				}

				if(AdTable.list[i].id == tmpSetting) {
					status = AdTable.list[i];
					break;
				}
			}
														
			// For users who are not Japanese, an entry with id setting+1000 replaces the domestic
			// one when present. For example, setting 3 looks for 1003 and keeps entry 3 if 1003 is
			// missing.
			if(!Utility.Japanese) {						//海外ユーザー
				for(int i=0, iMax=AdTable.list.Length; i<iMax; i++) {

					if(AdTable.list[i] == null) {
						continue;
					}

					if(AdTable.list[i].id == tmpSetting + 1000) {	//海外ユーザー向け
						status = AdTable.list[i];
						break;
					}
				}
			}

			if(status == null) {
				result(0, null);
				return;
			}
			#endregion 運用状態の取得
			// An active value of 0 switches the setting off: result gets 0 but still receives the
			// found Status.
			if(status.active == 0) {
				result(0, status);
				return;
			}

			#region 抽選
			// Each stateNN is a percentage of the whole, rolled over what remains after earlier
			// slots lost. Example with state01=20 and state02=30: slot 1 wins if Range(0,100) <
			// 20, which is 20%. Otherwise the range shrinks to 80, and slot 2 wins if Range(0,80)
			// < 30, which is 30/80 of the remaining 80%, or 30% overall. Slots of 0 or less are
			// not rolled and do not shrink the range.
			int orderTotalRate = 100;
			if(status.state01 > 0) {

				if(UnityEngine.Random.Range(0, orderTotalRate) < status.state01) {
					result(1, status);
					return;
				}
				orderTotalRate -= status.state01;
			}

			if(status.state02 > 0) {

				if(UnityEngine.Random.Range(0, orderTotalRate) < status.state02) {
					result(2, status);
					return;
				}
				orderTotalRate -= status.state02;
			}

			if(status.state03 > 0) {

				if(UnityEngine.Random.Range(0, orderTotalRate) < status.state03) {
					result(3, status);
					return;
				}
				orderTotalRate -= status.state03;
			}

			if(status.state04 > 0) {

				if(UnityEngine.Random.Range(0, orderTotalRate) < status.state04) {
					result(4, status);
					return;
				}
				orderTotalRate -= status.state04;
			}

			if(status.state05 > 0) {

				if(UnityEngine.Random.Range(0, orderTotalRate) < status.state05) {
					result(5, status);
					return;
				}
				orderTotalRate -= status.state05;
			}

			if(status.state06 > 0) {

				if(UnityEngine.Random.Range(0, orderTotalRate) < status.state06) {
					result(6, status);
					return;
				}
				orderTotalRate -= status.state06;
			}

			if(status.state07 > 0) {

				if(UnityEngine.Random.Range(0, orderTotalRate) < status.state07) {
					result(7, status);
					return;
				}
				orderTotalRate -= status.state07;
			}

			if(status.state08 > 0) {

				if(UnityEngine.Random.Range(0, orderTotalRate) < status.state08) {
					result(8, status);
					return;
				}
				orderTotalRate -= status.state08;
			}

			if(status.state09 > 0) {

				if(UnityEngine.Random.Range(0, orderTotalRate) < status.state09) {
					result(9, status);
					return;
				}
				orderTotalRate -= status.state09;
			}

			if(status.state10 > 0) {
				
				if(UnityEngine.Random.Range(0, orderTotalRate) < status.state10) {
					result(10, status);
					return;
				}
				orderTotalRate -= status.state10;
			}

			// Whatever is left of 100 after every slot lost ends here as 0 with the Status. For
			// example, when the slots sum to 50, this case has a 50% chance.
			result(0, status);
			#endregion 抽選
		}
		
		/// <summary>
		/// アドコントローラーを登録
		/// </summary>
		/// <param name="adController">アドコントローラー</param>
		public static void RegisterAdController(AdController adController) {
			
			// A null controller is ignored.
			if(adController == null) {
				return;
			}

			if(AdManager.adController == null) {
				AdManager.adController = new List<AdController>();
			}

			List<AdController> acs = AdManager.adController;

			// Walking backwards lets RemoveAt drop null entries without skipping the next one. If
			// the controller is already listed, the method returns before adding a duplicate.
			for(int i = acs.Count-1; 0 <= i; i--) {
				if(acs[i] == null) {
					acs.RemoveAt(i);
				} else if(acs[i] == adController) {
					return;
				}
			}
			acs.Add(adController);
		}
		
		/// <summary>
		/// すべてを閉じる
		/// </summary>
		public static void CloseAll() {
			
			// Calls Close on every non-null registered controller and leaves the list itself
			// unchanged.
			if(adController == null || adController.Count <= 0) {
				return;
			}

			for(int i=0, iMax=adController.Count; i<iMax; i++) {

				if(adController[i] == null) {
					continue;
				}
				
				adController[i].Close();
			}
		}

		/// <summary>
		/// 読み込み開始時
		/// </summary>
		/// <param name="id"></param>
		public void OnLoadStart(string id) {
			// Each event handler from here on finds the controller by its string id and forwards
			// the event. An id with no registered controller is ignored.
			AdController ac = GetAdController(id);
			if(ac == null) {
				return;
			}
			
			ac.OnLoadStart();
		}
		
		/// <summary>
		/// 読み込み成功時
		/// </summary>
		/// <param name="id"></param>
		public void OnLoadSuccess(string id) {
			AdController ac = GetAdController(id);
			if(ac == null) {
				return;
			}
			
			ac.OnLoadSuccess();
		}
		
		/// <summary>
		/// 読み込み失敗時
		/// </summary>
		/// <param name="id"></param>
		public void OnLoadFailure(string id) {
			AdController ac = GetAdController(id);
			if(ac == null) {
				return;
			}
			
			ac.OnLoadFailure();
		}
		
		/// <summary>
		/// 表示開始時
		/// </summary>
		/// <param name="id"></param>
		public void OnShowStart(string id) {
			AdController ac = GetAdController(id);
			if(ac == null) {
				return;
			}
			
			ac.OnShowStart();
		}
		
		/// <summary>
		/// 表示成功時
		/// </summary>
		/// <param name="id"></param>
		public void OnShowSuccess(string id) {
			AdController ac = GetAdController(id);
			if(ac == null) {
				return;
			}
			
			ac.OnShowSuccess();
		}
		
		/// <summary>
		/// 表示失敗時
		/// </summary>
		/// <param name="id"></param>
		public void OnShowFailure(string id) {
			AdController ac = GetAdController(id);
			if(ac == null) {
				return;
			}
			
			ac.OnShowFailure();
		}
		
		/// <summary>
		/// 閉じ開始時
		/// </summary>
		/// <param name="id"></param>
		public void OnCloseStart(string id) {
			AdController ac = GetAdController(id);
			if(ac == null) {
				return;
			}
			
			ac.OnCloseStart();
		}
		
		/// <summary>
		/// 閉じ開始成功時
		/// </summary>
		/// <param name="id"></param>
		public void OnCloseSuccess(string id) {
			AdController ac = GetAdController(id);
			if(ac == null) {
				return;
			}
			
			ac.OnCloseSuccess();
		}
		
		/// <summary>
		/// 閉じ失敗時
		/// </summary>
		/// <param name="id"></param>
		public void OnCloseFailure(string id) {
			AdController ac = GetAdController(id);
			if(ac == null) {
				return;
			}
			
			ac.OnCloseFailure();
		}
		
		/// <summary>
		/// 広告クリック時
		/// </summary>
		/// <param name="id"></param>
		public void OnClickAd(string id) {
			AdController ac = GetAdController(id);
			if(ac == null) {
				return;
			}
			
			ac.OnClickAd();
		}

		/// <summary>
		/// 端末起動中以外
		/// </summary>
		/// <param name="id"></param>
		public void OnLeaveApplication(string id) {
			AdController ac = GetAdController(id);
			if(ac == null) {
				return;
			}
			
			ac.OnLeaveApplication();
		}
		
		/// <summary>
		/// 端末起動中
		/// </summary>
		/// <param name="id"></param>
		public void OnReturnFromAd(string id) {
			AdController ac = GetAdController(id);
			if(ac == null) {
				return;
			}
			
			ac.OnReturnFromAd();
		}

		/// <summary>
		/// 広告制御取得
		/// </summary>
		/// <param name="id">id</param>
		/// <returns>広告制御</returns>
		protected AdController GetAdController(string id) {
			
			// Returns the first non-null controller whose Id equals id by ordinary string
			// equality, or null when none matches.
			if(adController == null) {
				return null;
			}

			for(int i=0, iMax=adController.Count; i<iMax; i++) {
				
				if(adController[i] == null) {
					continue;
				}
				
				if(adController[i].Id == id) {
					return adController[i];
				}
			}
			return null;
		}

		/// <summary>
		/// 運用状態取得
		/// </summary>
		/// <param name="adSetting">設定</param>
		/// <returns>運用状態</returns>
		public static AdTable.Status GetAdStatus(AdSetting adSetting) {
			// Here the enum value is used as a list position, not as an id.
			return GetAdStatus((int)adSetting);
		}

		/// <summary>
		/// 運用状態取得
		/// </summary>
		/// <param name="index">番号</param>
		/// <returns>運用状態</returns>
		public static AdTable.Status GetAdStatus(int index) {

			// index is a position in list, not a Status id, unlike in Judge. For example,
			// GetAdStatus(2) returns the third entry whatever its id. An index past the end gives
			// null.
			if(AdTable == null || AdTable.list == null || AdTable.list.Length <= index) {
				return null;
			}
			return AdTable.list[index];
		}
		
		#region Class
		/// <summary>
		/// 広告の情報
		/// </summary>
		[Serializable] public class AdInfomation {
			
			#region Field

			/// <summary>
			/// メディエーション設定
			/// </summary>
			public Mediation mediation = new Mediation();

			/// <summary>
			/// Google AdMob情報
			/// </summary>
			public AdMob adMob = new AdMob();
			
			/// <summary>
			/// nend情報
			/// </summary>
			public Nend nend = new Nend();
			
			/// <summary>
			/// ASTER情報
			/// </summary>
			public Aster aster = new Aster();
			
			/// <summary>
			/// ゲームフィート情報
			/// </summary>
			public GameFeat gameFeat = new GameFeat();
			
			/// <summary>
			/// ダイレクトタップ情報
			/// </summary>
			public DirectTap directTap = new DirectTap();
			
			/// <summary>
			/// アプリ推奨情報
			/// </summary>
			public AppliPromotion appliPromotion = new AppliPromotion();
			
			/// <summary>
			/// インモビ情報
			/// </summary>
			public InMobi inMobi = new InMobi();
			#endregion Field
			
			#region Action
			/// <summary>
			/// 検証
			/// </summary>
			public void OnValidate() {
				// Validation is passed only to the GameFeat settings.
				if(gameFeat != null) {
					gameFeat.OnValidate();
				}
			}
			#endregion Action

			#region Class

			#region Mediation

			/// <summary>
			/// Each nested settings class is marked Serializable, so Unity stores its public fields
			/// and shows them in the inspector under adInfomation.
			/// </summary>
			[Serializable] public class Mediation {
				
				#region Field
				public Banner banner = new Banner();	///< バナー
				public Interstitial interstitial = new Interstitial();	///< インタースティシャル
				#endregion Field

				#region Class
				[Serializable] public class Banner {
					public string adUnitId = string.Empty;	///< 広告ID
				}

				[Serializable] public class Interstitial {
					public string adUnitId = string.Empty;	///< 広告ID
				}
				#endregion Class
			}
			#endregion Mediation

			/// <summary>
			/// Google情報
			/// </summary>
			[Serializable] public class AdMob {

				#region Field
				public Interstitial interstitial = new Interstitial();	///< インタースティシャル
				public Dialog dialog = new Dialog();	///< ダイアログ
				#endregion Field
				
				#region Class
				[Serializable] public class Interstitial {
					public string adUnitId = string.Empty;	///< 広告ID
				}

				[Serializable] public class Dialog {
					public string adUnitId = string.Empty;	///< 広告ID
					public Size size = Size.MediumRectangle;	///< 大きさ
				}

				/// <summary>
				/// 広告サイズ
				/// </summary>
				public enum Size {
					Banner,			///< バナー 320x50	320x100
					MediumRectangle,///< 300x250
					FullBanner,		///< 468x60			234x60
					Leaderboad,		///< 728x90
					SmartBanner		///< 上記を自動で調整
				}
				#endregion Class
			}

			/// <summary>
			/// nend情報
			/// </summary>
			[Serializable] public class Nend {
#pragma warning disable 649

				#region Field
				public Banner banner = new Banner();		///< バナー
				public Interstitial interstitial = new Interstitial();	///< インタースティシャル
				public Icon icon = new Icon();				///< アイコン
				public Dialog dialog = new Dialog();		///< ダイアログ
				#endregion Field

				#region Class
				[Serializable] public class Banner {
					public string apiKey = null;	///< APIキー
					public int spotID;				///< スポットID
				}

				[Serializable] public class Interstitial {
					public string apiKey = null;	///< APIキー
					public int spotID;				///< スポットID
				}

				[Serializable] public class Icon {
					public string apiKey = null;	///< APIキー
					public int spotID;				///< スポットID
				}

				[Serializable] public class Dialog {
					public string apiKey = null;	///< APIキー
					public int spotID;				///< スポットID
				}

#pragma warning restore 649
				#endregion Class
			}

			/// <summary>
			/// ASTER情報
			/// </summary>
			[Serializable] public class Aster {
				
				#region Field
				public Icon icon = new Icon();		///< アイコン
				#endregion Field
				
				#region Class
				[Serializable] public class Icon {
					public string mediaCode = string.Empty;	///< メディアコード
				}
				#endregion Class
			}

			/// <summary>
			/// ゲームフィート
			/// </summary>
			[Serializable] public class GameFeat {
				
				#region Field
				/// <summary>
				/// SerializeField keeps these private fields stored and editable in the inspector,
				/// while code outside this class cannot read them.
				/// </summary>
				[SerializeField] private TextAsset androidManifest;	///< ファイルの置き場所
				[SerializeField] private string siteId = string.Empty;	///< サイトID
				public Icon icon = new Icon();		///< アイコン
				#endregion Field

				#region Action
				public void OnValidate() {
				}
				#endregion Action

				#region Class
				[Serializable] public class Icon {
					public int span = 30;	///< 時間（秒）
				}
				#endregion Class
			}

			/// <summary>
			/// ダイレクトタップ
			/// </summary>
			[Serializable] public class DirectTap {
				
				#region Field
				public Icon icon = new Icon();		///< アイコン
				#endregion Field
				
				#region Class
				[Serializable] public class Icon {
					public string appCode = null;	///< アプリコード
				}
				#endregion Class
			}

			/// <summary>
			/// アプリ推奨
			/// </summary>
			[Serializable] public class AppliPromotion {

				#region Field
				public Interstitial interstitial = new Interstitial();	///< インタースティシャル
				#endregion Field

				#region Class
				[Serializable] public class Interstitial {
					public string androidAppKey = null;	///< アプリキー
				}
				#endregion Class
			}

			/// <summary>
			/// インモビ
			/// </summary>
			[Serializable] public class InMobi {

				#region Field
				public Banner banner = new Banner();	///< スクエア＆スマート
				#endregion Field
				
				#region Class
				[Serializable] public class Banner {
					public string appId = null;
				}
				#endregion Class
			}
			#endregion Class
		}
		#endregion Class

#region Cross.Serversideed.AdTable
	}
}
#endregion Cross.Serversideed.AdTable
