/*
 * Replays a recorded turn sequence on recordPlayer and records the live player's actions. Start
 * parses shadowData into timed records when recordPlay is on; Update applies at most one due
 * record per frame to track which sides are held, and every intervalAction seconds turns
 * recordPlayer by +1 or -1 for the current direction. RecordAction timestamps each live action
 * from the same start time and hands the whole list to MainManager when the goal action "g"
 * arrives.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerRecordManager : MonoBehaviour {
	
	private const string ON_LEFT = "l";
	private const string ON_RIGHT = "r";
	private const string OFF_LEFT = "el";
	private const string OFF_RIGHT = "er";
	private const string STREAT = "s";
	private const string GOAL = "g";
	
	private float startTime;
	public bool recordPlay;
	
	private float nextTime;
	public float intervalAction = 0.1f;
	private float time;
	private float timeOffset;
	
	private int recordCount;
	
	public string nowDirection = STREAT;
	private bool onLeft;
	private bool onRight;
	public List<ActionInfo> nowPlayRecord = new List<ActionInfo>();
	[SerializeField]
	private PlayerManager recordPlayer;
	
	public List<ActionInfo> records = new List<ActionInfo>();

	public string shadowData;
	
	void Start () {
		if (!string.IsNullOrEmpty(shadowData) && recordPlay){
			// The format is entries split by '/', each "action,time" with a dot decimal, for example
			// "r,1.25/er,1.9". An entry without a comma or with a bad number throws.
			string[] shadowDatass = shadowData.Split('/');
			foreach(string a in shadowDatass){
				string[] datas = a.Split(',');				
				records.Add(new ActionInfo(float.Parse(datas[1], System.Globalization.CultureInfo.InvariantCulture), datas[0]));
			}
		}
		startTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {
		if (recordPlay){
			time = Time.realtimeSinceStartup - startTime;
			
			if (recordCount < records.Count){
				// A record is due when its time is below elapsed time minus timeOffset, and
				// timeOffset then becomes the lateness of the record just applied: a record at 1.0
				// applied at 1.05 sets 0.05, so one at 1.2 waits until 1.25, keeping the recorded
				// gaps.
				if (records[recordCount].time < time - timeOffset){
					timeOffset += time - records[recordCount].time - timeOffset;
					if (records[recordCount].actionType == ON_RIGHT){
						onRight = true;
						// When both sides are held, the one pressed first keeps the direction;
						// releasing it switches to the other side, and releasing the last held
						// side calls RotateEnd.
						if (nowDirection != ON_LEFT){
							nowDirection = ON_RIGHT;
						}
						
					}else if (records[recordCount].actionType == ON_LEFT){
						onLeft = true;
						if (nowDirection != ON_RIGHT){
							nowDirection = ON_LEFT;
						}
						
					}else if (records[recordCount].actionType == OFF_RIGHT){
						onRight = false;
						if (nowDirection == ON_RIGHT){
							if (onLeft){
								nowDirection = ON_LEFT;
							}else{
								nowDirection = STREAT;
								recordPlayer.RotateEnd();
							}
						}
					}else if (records[recordCount].actionType == OFF_LEFT){
						onLeft = false;
						if (nowDirection == ON_LEFT){
							if (onRight){
								nowDirection = ON_RIGHT;
							}else{
								nowDirection = STREAT;
								recordPlayer.RotateEnd();
							}
						}
					}else if (records[recordCount].actionType == GOAL){
						nowDirection = STREAT;
						recordPlayer.RotateEnd();
						Debug.Log("shodow " + recordPlayer.transform.position);
					}
					recordCount++;
					
				}
			}
			
			
			if (nextTime < Time.realtimeSinceStartup){
				nextTime = Time.realtimeSinceStartup + intervalAction;
				
				if (nowDirection == ON_RIGHT){
					recordPlayer.RotateTubeHead(1);
				}else if (nowDirection == ON_LEFT){
					recordPlayer.RotateTubeHead(-1);
				}
			}	
		}
	}
	
	public void RecordAction(string actionType){
		nowPlayRecord.Add(new ActionInfo(Time.realtimeSinceStartup - startTime, actionType));
		//記録専用
		if (actionType == "g"){
			MainManager.mainManager.NewRecordGet(nowPlayRecord);
		}
	}
	
}

[System.Serializable]
public class ActionInfo{
	public float time;
	public string actionType;
	
	public ActionInfo(float time, string actionType){
		this.time = time;
		this.actionType = actionType;
	}
}
