/*
 * Builds the arcade course length by walking every stage entry one step at a time, adding 5 per
 * step. It records the cumulative length at the end of each stage, turns those lengths into
 * fractions of the total, and hands them to every progress bar.
 */
using UnityEngine;
using System;

public class StageProgressPointer : MonoBehaviour 
{
    [SerializeField]
    private StageProgressBarLayout[] stageProgressBarLayout;
    public StageData stageData;
    public ArcadeStageMode arcadeStageMode;
    public float[] kugiriV;

    void Reset()
    {
        // Runs when the component is reset in the editor, filling the references from the open
        // scene.
        stageData = GameObject.FindObjectOfType<StageData>();
        stageProgressBarLayout = GameObject.FindObjectsOfType<StageProgressBarLayout>();
    }

    void Awake()
    {
        Write(true);
    }

    public void Write(bool tween)
    {
        int nowDistance = 0;//今の区間の長さ
        int stageDataActive = 0;//今何番目のステージの区間を処理しているか
        arcadeStageMode.stageMaxLength = 0;//ステージの総長さの初期化
        arcadeStageMode.nowEreaProgress = 0;//どの区間を処理しているか
        arcadeStageMode.nowStageProgress = 0;//どのステージの区間か
        nowDistance = 0;
        stageDataActive = 0;
        // Three lookups lead from the arcade stage list to an area id, then to a stage id, then to
        // that stage's array of entry strings.
        arcadeStageMode.nowStageData = stageData.stageData[stageData.ArcadeEreaData[stageData.ArcadeStageData[MainManager.mainManager.arcadeStageNum][arcadeStageMode.nowStageProgress]][arcadeStageMode.nowEreaProgress] ];//現在の区域のステージ情報の取得
        // Holds one slot per stage plus a start slot. wait[0] stays 0 so the first marker sits at
        // the beginning of the bar.
        int[] wait = new int[stageData.ArcadeStageData[MainManager.mainManager.arcadeStageNum].Length + 1];
        while (true)
        {
            //ステージを更新させない
            int ar = stageData.ArcadeStageData[MainManager.mainManager.arcadeStageNum][arcadeStageMode.nowStageProgress];
            if (stageDataActive < arcadeStageMode.nowStageData.Length)//区間内のステージを処理
            {
                nowDistance++;//1m進める
                //ステージに配置された情報がステージの長さより大きくなったなら、次のステージを処理する
                if (Int32.Parse((arcadeStageMode.nowStageData[stageDataActive].Substring(0, 2))) <= nowDistance)
                {
                    nowDistance = 0;
                    stageDataActive++;
                }

            }
            else//ステージを更新
            {
                arcadeStageMode.nowEreaProgress++;
                if (stageData.ArcadeEreaData[ar].Length <= arcadeStageMode.nowEreaProgress)
                {
                    //ステージのクリアに必要な距離

                    arcadeStageMode.nowEreaProgress = 0;
                    arcadeStageMode.nowStageProgress++;
                    // Records the total length at the end of the finished stage. It is also copied
                    // to the live game manager when one exists.
                    wait[arcadeStageMode.nowStageProgress] = arcadeStageMode.stageMaxLength;
                    if (MyGameManager.gameManager)
                    {
                        MyGameManager.gameManager.stageManager.arcadeStageMode.stageDistancePoint[arcadeStageMode.nowStageProgress] = arcadeStageMode.stageMaxLength;
                    }
                    if (stageData.ArcadeStageData[MainManager.mainManager.arcadeStageNum].Length <= arcadeStageMode.nowStageProgress)//全ステージを終了した
                    {
                        // Exits before the += 5 below, so the final step adds no length.
                        break;
                    }
                }
                ar = stageData.ArcadeStageData[MainManager.mainManager.arcadeStageNum][arcadeStageMode.nowStageProgress];
                arcadeStageMode.nowStageData = stageData.stageData[stageData.ArcadeEreaData[ar][arcadeStageMode.nowEreaProgress]];
                stageDataActive = 0;
            }

            // Area switches also pass through here, so each switch adds 5 to the total as well.
            arcadeStageMode.stageMaxLength += 5;//一区間ごとに進める距離(5m)

        }

        kugiriV = new float[wait.Length];

        for (int i = 0; i < wait.Length; i++)
        {
            // For example, a boundary at 150 on a course of 600 gives 0.25.
            kugiriV[i] = (float)wait[i] / arcadeStageMode.stageMaxLength;
        }

        for (int i = 0; i < stageProgressBarLayout.Length; i++)
        {
            stageProgressBarLayout[i].Write(kugiriV, tween);
        }
    }
}
