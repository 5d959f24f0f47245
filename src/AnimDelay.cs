/*
 * Each time the object is enabled, this waits myDelay seconds, then plays the Animation clip
 * MyAnim at speed AnimAppearSpeed.
 */
using UnityEngine;
using System.Collections;

public class AnimDelay : MonoBehaviour {

	public string MyAnim;
	public float AnimAppearSpeed ;
	public float myDelay ;
	
	void OnEnable(){
		AnimateNow ();
	}
	
	public void AnimateNow()
	{
		StartCoroutine( DelayAnimate(myDelay));
	}
	
	IEnumerator DelayAnimate(float time)
	{
		yield return new WaitForSeconds(time);
		gameObject.GetComponent<Animation>()[MyAnim].speed = AnimAppearSpeed;
		gameObject.GetComponent<Animation>().Play(MyAnim); 
	}
}
