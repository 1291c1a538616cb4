/*
 * Serializable on-flag, stage data and progress index, holding state without logic.
 */
using UnityEngine;

[System.Serializable]
public class InfinitePatarnCreateMode {
	public bool On;
	public string[] nowStageData;
	public int nowStageProgress;
}
