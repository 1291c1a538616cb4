/*
 * Shows server-defined dialogs in a uGUI panel instead of an alert dialog. The base class does the
 * showing and button handling; this class turns the root on, fills the title, message and two
 * button labels from the active dialog data, and hides the root after any common button.
 */
using Cross.Android;
using Cross.WebService.DialogJsonObject;
using UnityEngine;
using UnityEngine.UI;

public class ServerDataDialogUGUI : ServerDataDialogBase
{
	[SerializeField]
	protected GameObject root;

	[SerializeField]
	protected Text title;

	[SerializeField]
	protected Text message;

	[SerializeField]
	protected Text leftButtonText;

	[SerializeField]
	protected Text centerButtonText;

	public override bool UseAlertDialog => false;

	protected override void OnEnable()
	{
		base.OnEnable();
	}

	protected override void ShowDialog(DialogId dialogId, AlertDialog.Paramater paramater, DialogDto dialogDto)
	{
		base.ShowDialog(dialogId, paramater, dialogDto);
		root.SetActive(true);
		DialogDto activeDialogDto = ActiveDialogDto;
		// Japanese or English fields are chosen by country code; with no active dialog data the
		// labels keep their previous text.
		if (activeDialogDto != null)
		{
			if (Utility.Japanese)
			{
				title.text = activeDialogDto.title;
				message.text = activeDialogDto.message;
				leftButtonText.text = activeDialogDto.leftText;
				centerButtonText.text = activeDialogDto.centerText;
			}
			else
			{
				title.text = activeDialogDto.titleEn;
				message.text = activeDialogDto.messageEn;
				leftButtonText.text = activeDialogDto.leftTextEn;
				centerButtonText.text = activeDialogDto.centerTextEn;
			}
		}
	}

	protected override void OnCommonButton(DialogButtonType buttonType, int _int, string _string)
	{
		base.OnCommonButton(buttonType, _int, _string);
		root.SetActive(false);
	}
}
