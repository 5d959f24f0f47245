/*
 * Turns the Cam object off whenever this object becomes enabled.
 */
using UnityEngine;

public class CamDisable : MonoBehaviour {

	public GameObject Cam;
	void OnEnable(){
		Cam.SetActive (false);
	}
}
