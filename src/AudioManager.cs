/*
 * Plays sound effects and music, and keeps their on/off switches in PlayerPrefs under isFX and
 * isMusic, stored as 1 for on and 0 for off. Awake loads both switches and writes 1 when a key is
 * missing, so sound starts enabled on first run. The play methods check these flags before
 * playing, and the Tweak methods flip both the flag and the stored value.
 */
using UnityEngine;
using System.Collections;

public class AudioManager : MonoBehaviour {

	public AudioSource Fx ;
	public AudioSource Music ;
	public AudioClip[] FxClips ;
	public bool isFX;
	public bool isMusic;
	public GameObject RaceNowAudio;

	void Awake()
	{
		RaceNowAudio = GameObject.FindGameObjectWithTag ("RaceNowAudio");
		// fx , music
		if (PlayerPrefs.HasKey ("isFX")) {
			if(PlayerPrefs.GetInt("isFX") == 1)
			{
				isFX =  true  ;
			}
			else
			{
				isFX = false ;
			}
		} else {
			PlayerPrefs.SetInt("isFX",1);
			isFX = true;
		}
		////	music 
		if (PlayerPrefs.HasKey ("isMusic")) {
			if(PlayerPrefs.GetInt("isMusic") == 1)
			{
				isMusic =  true  ;
			}
			else
			{
				isMusic = false ;
			}
		} else {
			PlayerPrefs.SetInt("isMusic",1);
			isMusic = true;
		}
	}
	// use to play audio
	public void PlayFX(int audioID)
	{
		if (isFX) {
			// ID 3 plays the AudioSource on the object tagged RaceNowAudio that Awake found, and
			// other IDs index FxClips.
			if (audioID == 3) {
				RaceNowAudio.GetComponent<AudioSource>().Play();
			} else {
				Fx.clip = FxClips [audioID];
				Fx.Play ();
			}
		}
	}
	public void PlayFXDelay(int audioID , float delay)
	{
		if (isFX) {
			StartCoroutine  (Delay (delay, audioID));
		}
	}

	public void PlayCoins(float delay)
	{
		if (isFX) {
			StartCoroutine (Delay (delay, 5));
		}
	}
	/// <summary>
	/// isFX is checked when the delay is scheduled, not when it ends, and ID 3 here plays
	/// FxClips[3] rather than the RaceNowAudio source.
	/// </summary>
	public IEnumerator Delay(float delay,int ID)
	{
		yield return new WaitForSeconds (delay);
		Fx.clip = FxClips [ID] ;
		Fx.Play ();
	}
	public void FxTweak()
	{
		if (isFX) {
			PlayerPrefs.SetInt("isFX",0) ;
			isFX = false ;
		} else {
			PlayerPrefs.SetInt("isFX",1);
			isFX = true;
		}
	}
	public void MusicTweak()
	{
		if (isMusic) {
			PlayerPrefs.SetInt("isMusic",0) ;
			isMusic = false ;
			Music.Stop();
		} else {
			PlayerPrefs.SetInt("isMusic",1);
			isMusic = true;
			Music.Play();
		}
	}
	public void StopMusic()
	{
		Music.Stop ();
	}
	public void PlayMusic()
	{
		if (isMusic) {
			Music.Play ();
		}
	}
}
