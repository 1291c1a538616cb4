using Cross.Android;
using UnityEngine;

public class ServerDataDialogStage : ServerDataDialogBase
{
	[SerializeField]
	protected int stage;

	/// <summary>
	/// The base rules win first; only when they reject does the Stage condition match this
	/// component's stage number.
	/// </summary>
	public override bool JudgeDialogIfType(DialogIfType ifType, int ifValue, int interval, DialogIncentiveType incentiveType, int incentiveValue)
	{
		bool flag = base.JudgeDialogIfType(ifType, ifValue, interval, incentiveType, incentiveValue);
		if (flag)
		{
			return flag;
		}
		switch (ifType)
		{
		case DialogIfType.Stage:
			flag = (ifValue == stage);
			break;
		}
		return flag;
	}
}
