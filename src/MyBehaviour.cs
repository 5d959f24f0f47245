using UnityEngine;

/// <summary>
/// A menu panel that gives way to the contents it opens.
/// </summary>
public class MyBehaviour : MonoBehaviour {

	public bool isToDisplay ;
	public GameObject MyContentsToDisplay ;

	public void DisplayContents()
	{
		gameObject.SetActive (false);
		MyContentsToDisplay.SetActive (true);
	}
	public void DisplayContents(GameObject contents)
	{
		MyContentsToDisplay = contents;
		DisplayContents ();
	}
}
