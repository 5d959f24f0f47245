using UnityEngine;

/// <summary>
/// What the race setup hands on to the race.
/// </summary>
public class MissionManager : MonoBehaviour {

	public static int PlayerIndex, PlayerCarScore, EnemyIndex, EnemyCarScore, RaceReward, NitroStage, VinylReward ;
	public static bool isWin ;
	public static string RaceType ;
}
