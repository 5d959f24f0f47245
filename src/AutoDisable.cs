/*
 * Deactivates its own GameObject Delay seconds after each enable, and re-enabling starts a fresh
 * timer.
 */
using UnityEngine;
using System.Collections;

public class AutoDisable : MonoBehaviour {

	public float Delay ;
	
	void OnEnable()
	{
		StartCoroutine (DelayDisable ());
	}
	
	public IEnumerator DelayDisable()
	{
		yield return new WaitForSeconds (Delay);
		gameObject.SetActive (false);
	}
}
