using UnityEngine;

/// <summary>
/// Shows the opponents' pictures of one level and locks the opponents not reached yet.
/// </summary>
public class OponentLockBehaviour : MonoBehaviour {

	public GameObject[] LevelSprites ;
	public GameObject[] Locks ;

	// level is 1-based, while LevelSprites is 0-based.
	public void Enablehandler(int level, int currentOponent)
	{
		for (int i = 0; i < LevelSprites.Length; i++) {
			LevelSprites[i].SetActive(i == level - 1);
		}
		for (int i = 0; i < Locks.Length; i++) {
			Locks[i].SetActive(i > currentOponent);
		}
	}
}
