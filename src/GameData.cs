using UnityEngine;

/// <summary>
/// Holds the player's level (1-based), kept in PlayerPrefs.
/// </summary>
public class GameData : MonoBehaviour {

	public int PlayerCurrentLevel ;

	void Awake()
	{
		UserPrefRead ();
	}
	public void UserPrefRead()
	{
		if (!PlayerPrefs.HasKey ("PlayerCurrentLevel")) {
			PlayerPrefs.SetInt("PlayerCurrentLevel",1);
		}
		PlayerCurrentLevel = PlayerPrefs.GetInt ("PlayerCurrentLevel");
	}
}
