/*
 * On enable, asks the web service for the dialog list and shows the first entry, in list order,
 * that JudgeDialogIfType accepts. Japanese or English texts are chosen by Utility.Japanese. The
 * shown entry is kept in ActiveDialogDto, and OnLeftButton or OnCenterButton read that entry's
 * button type to act, clearing it so a repeated press does nothing. Derived classes can change the
 * condition, the display or the button actions.
 */
using UnityEngine;
using Cross.WebService.DialogJsonObject;

namespace Cross.Android {
	/// <summary>
	/// サーバーのダイアログ: loaded when enabled, the first whose condition holds is shown
	/// </summary>
	public class ServerDataDialogBase : MonoBehaviour {
		/// <summary>
		/// 表示中のダイアログ
		/// </summary>
		public DialogDto ActiveDialogDto { get; private set; }

		/// <summary>
		/// 端末のダイアログで出すか
		/// </summary>
		public virtual bool UseAlertDialog { get { return true; } }

		protected virtual void OnEnable() {
			WebService.Service.LoadDialog(delegate(DialogTable table) {
				// this == null uses Unity's equality to catch a component destroyed before the
				// answer came; a failed load gives a null table.
				if (this == null || table == null || table.list == null) {
					return;
				}
				foreach (DialogDto dto in table.list) {
					if (dto != null && JudgeDialogIfType((DialogIfType)dto.ifType, dto.ifValue, dto.interval, (DialogIncentiveType)dto.incentiveType, dto.incentiveValue)) {
						AlertDialog.Paramater paramater = new AlertDialog.Paramater();
						paramater.title = Utility.Japanese ? dto.title : dto.titleEn;
						paramater.message = Utility.Japanese ? dto.message : dto.messageEn;
						paramater.leftText = Utility.Japanese ? dto.leftText : dto.leftTextEn;
						paramater.centerText = Utility.Japanese ? dto.centerText : dto.centerTextEn;
						ShowDialog((DialogId)dto.dialogId, paramater, dto);
						return;
					}
				}
			});
		}

		/// <summary>
		/// 表示条件: VersionUp holds when the dialog names a newer version code than the app's
		/// </summary>
		public virtual bool JudgeDialogIfType(DialogIfType ifType, int ifValue, int interval, DialogIncentiveType incentiveType, int incentiveValue) {
			switch (ifType) {
				case DialogIfType.VersionUp:
					// Example: with app version code 5, ifValue 6 shows the dialog and ifValue 5
					// does not. Other types give false here, and interval and incentive go unused
					// in this base.
					return Utility.VersionCode < ifValue;
			}
			return false;
		}

		protected virtual void ShowDialog(DialogId dialogId, AlertDialog.Paramater paramater, DialogDto dialogDto) {
			ActiveDialogDto = dialogDto;
			if (UseAlertDialog) {
				// The object's name is passed as the receiver so the button messages come back to
				// this component.
				AlertDialog.Show(gameObject.name, paramater);
			}
		}

		/// <summary>
		/// 左ボタン
		/// </summary>
		public void OnLeftButton() {
			if (ActiveDialogDto != null) {
				OnCommonButton((DialogButtonType)ActiveDialogDto.leftType, ActiveDialogDto.leftInt, ActiveDialogDto.leftString);
			}
		}

		/// <summary>
		/// 中央ボタン
		/// </summary>
		public void OnCenterButton() {
			if (ActiveDialogDto != null) {
				OnCommonButton((DialogButtonType)ActiveDialogDto.centerType, ActiveDialogDto.centerInt, ActiveDialogDto.centerString);
			}
		}

		protected virtual void OnCommonButton(DialogButtonType buttonType, int _int, string _string) {
			// Cleared before acting; button types other than Url and ApplicationQuit only dismiss
			// the entry.
			ActiveDialogDto = null;
			switch (buttonType) {
				case DialogButtonType.Url:
					Application.OpenURL(_string);
					break;
				case DialogButtonType.ApplicationQuit:
					Application.Quit();
					break;
			}
		}
	}
}
