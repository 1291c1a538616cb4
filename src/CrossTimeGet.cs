/*
 * Measures real time passed between sessions using server time. EndTimeGet loads the saved end
 * time and requests the server time, StartTimeShori passes the elapsed whole seconds to
 * timeGetAction, and SaveEndTime stores the server start time plus play time as the next end time.
 */
using System;
using UnityEngine;

public class CrossTimeGet : MonoBehaviour
{
	/// <summary>終了時の時間を記録するキー</summary>
	const string endTimeKey = "ENDTIME";
	/// <summary>終了時間</summary>
	private DateTime endTime;  
	/// <summary>ゲームスタートしてからの実時間</summary>
	private DateTime gameStartTime;

	/// <summary>時間貯めるアクション</summary>
	public Action<int> timeGetAction;

	/// <summary>
	/// Subtracted from Time.realtimeSinceStartup in SaveEndTime before the seconds are added to
	/// gameStartTime.
	/// </summary>
	public float pauseEndTimeRealtime;
	
	//保存した終了時間とサーバー時間を取得
	public void EndTimeGet()
	{
		//時間を記録しているか確認
		if (DateTime.TryParse(PlayerPrefs.GetString(endTimeKey), out endTime))
		{
		}
		else
		{
			Debug.LogWarning("初回?");
		}

		//サーバーから時間を取得
		Cross.WebService.Service.LoadServerTime((time) => { StartTimeShori(time); });
	}

	//取得した時間の比較
    private void StartTimeShori(DateTime time)
	{
        // A default DateTime marks a failed fetch; gameStartTime is then left unchanged.
        if(time == new DateTime())
		{
			Debug.LogWarning("サーバーから時間を取得出来なかったよ。。。。");
		}
		else
		{
			//取得時間をセット
			gameStartTime = time;
			//保存していた終了時間と比較

			if (endTime == new DateTime())
			{
				Debug.LogWarning("初回?");
			}
			else
			{
				//経過時間
				TimeSpan ts = time - endTime;
				//秒単位に直す
				double seconds = ts.TotalSeconds;
				//丸め
				int second = (int)System.Math.Round(seconds);

				Debug.Log("現在　" + time);
				Debug.Log("前回終了 " + endTime);
				Debug.Log("経過時間（秒） = " + second);

				if (timeGetAction != null)
				{
					timeGetAction(second);
				}
			}
		}
	}

	//終了時間の記録
	public void SaveEndTime()
	{
		// Without a server time this session the end time is unknown, so none is kept.
		if (gameStartTime == new DateTime())
		{
			PlayerPrefs.SetString(endTimeKey, string.Empty);
			return;
		}
		//終了時間（秒単位に丸める）
		int endSecound = (int)System.Math.Round(Time.realtimeSinceStartup - pauseEndTimeRealtime);

		Debug.Log("game時間　="+ endSecound);
		
		//gameStartTimeに秒を加算
		DateTime tm = gameStartTime.AddSeconds(endSecound);

		//今回終了時間を保存
		PlayerPrefs.SetString(endTimeKey, tm.ToString());
	}
}
