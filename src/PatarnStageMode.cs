/*
 * A serializable data holder with no behavior: a flag, a string array and two counts.
 */
using UnityEngine;

[System.Serializable]
public class PatarnStageMode
{
	public bool On;
	public string[] nowStageData;
	public int nowStageProgress;
	public int nowEreaProgress;
}
