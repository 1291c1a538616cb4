/*
 * A serializable data holder with no behavior: a flag, a stage string and a count.
 */
using UnityEngine;

[System.Serializable]
public class InfiniteStageMode
{
	public bool on;
	public string InfiniteNowStageData;
	public int infiniteCreatePrograss;
}
