/*
 * Central player for game sound effects, where each Play method routes its source through
 * PlayAudioSource. The bounce sound is throttled so it starts at most once per 0.1-second window,
 * while every other source plays on each call.
 */
using System.Collections;
using UnityEngine;

public class SoundsManager : MonoBehaviour {

	public AudioSource bounceAudio;
	public AudioSource brickHitAudio;
	public AudioSource buttonAudio;
	public AudioSource coinAudio;
	public AudioSource gameOverAudio;
	public AudioSource laserAudio;
	public AudioSource plusOneAudio;
	public AudioSource clockAudio;
	public AudioSource doubleShootAudio;
	public AudioSource explosionAudio;

	public static SoundsManager instance;

	/// <summary>
	/// True while a bounce throttle window is running, and set and cleared only by
	/// CanExecuteCountDown.
	/// </summary>
	bool cannotExecuteSound;

	/// <summary>
	/// Length of the bounce throttle window in seconds.
	/// </summary>
	float timeToBePaused = .1f;

	void Awake () {
		instance = this;
	}

	void Start () {
	
	}

	void Update () {
	
	}

	public void PlayAudioSource(AudioSource audioSource){
		// A bounce that arrives during the window matches neither branch, so it is dropped rather
		// than queued.
		if (!cannotExecuteSound && audioSource == bounceAudio) {
			StartCoroutine (CanExecuteCountDown ());
			audioSource.Play ();
		} else if (audioSource != bounceAudio) {
			audioSource.Play ();
		}
	}

	IEnumerator CanExecuteCountDown(){
		// Setting the flag before the wait makes a second bounce in the same frame fall through as
		// well.
		cannotExecuteSound = true;
		yield return new WaitForSeconds (timeToBePaused);
		cannotExecuteSound = false;
	}

	public void PlayBounceAudio(){
		PlayAudioSource (bounceAudio);
	}

	public void PlayBrickHitAudio(){
		PlayAudioSource (brickHitAudio);
	}

	public void PlayButtonAudio(){
		PlayAudioSource (buttonAudio);
	}

	public void PlayCoinAudio(){
		PlayAudioSource (coinAudio);
	}

	public void PlayGameOverAudio(){
		PlayAudioSource (gameOverAudio);
	}

	public void PlayLaserAudio(){
		PlayAudioSource (laserAudio);
	}

	public void PlayPlusOneAudio(){
		PlayAudioSource (plusOneAudio);
	}

	public void PlayClockAudio(){
		PlayAudioSource (clockAudio);
	}

	public void PlayDoubleShootAudio(){
		PlayAudioSource (doubleShootAudio);
	}

	public void PlayExplosionAudio(){
		PlayAudioSource (explosionAudio);
	}
}
