/*
 * Extends the base dialog condition check: when the base rejects a condition, a Stage condition
 * matches only if its value equals this object's serialized stage number.
 */
using Cross.Android;
using UnityEngine;

public class ServerDataDialogStage : ServerDataDialogBase
{
	[SerializeField]
	protected int stage;

	public override bool JudgeDialogIfType(DialogIfType ifType, int ifValue, int interval, DialogIncentiveType incentiveType, int incentiveValue)
	{
		bool judge = base.JudgeDialogIfType(ifType, ifValue, interval, incentiveType, incentiveValue);
		if (judge)
		{
			return judge;
		}
		switch (ifType)
		{
		case DialogIfType.Stage:
			judge = (ifValue == stage);
			break;
		}
		return judge;
	}
}
