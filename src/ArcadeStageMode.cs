/*
 * Serializable record of an arcade run's progress; PlayerManager reads stageMaxLength for its
 * progress slider and nowStageProgress for the area label.
 */
using UnityEngine;

[System.Serializable]
public class ArcadeStageMode {
	public bool On;
	
	public string[] nowStageData;
	public int nowStageProgress;

	//どのエリアに来ているかの値
	public int nowEreaProgress;
	public float stageDistanceProgress;

	public float[] stageDistancePoint = new float[5];

	public bool bossWait;
	public bool bossBattle;

	public int stageMaxLength;

	public bool clear;

	public int nowPlayerPosi;

}
