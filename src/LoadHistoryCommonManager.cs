using UnityEngine;

/// <summary>
/// Whether a story run's score is also sent to the play-history ranking.
/// </summary>
public class LoadHistoryCommonManager : MonoBehaviour
{
	public bool ServerScoreActive = true;
}
