/*
 * Sound effect service. Awake loads every asset under Resources/Sounds into a dictionary keyed by
 * clip name, and playback looks clips up there, so a clip plays only if a same-named asset was
 * loaded. One-shots use oneShotSoundsSource, and an unnamed loop uses loopSoundSource. Loops with
 * a postfix get child objects tracked in loopObjectsList, and Update runs a delayed loop start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class SoundPlayer : MonoBehaviour
{

	public static SoundPlayer Instance;

	public AudioSource[] sources;
	public AudioSource oneShotSoundsSource;
	public AudioSource loopSoundSource;

	Dictionary<string,AudioClip> sounds = new Dictionary<string,AudioClip>();
	SortedList<string,GameObject> loopObjectsList = new SortedList<string,GameObject>();

	bool isSoundMuted;

	float delayedLoopPlay;
	float delayedPlay;

	AudioClip delayedLoopClip;
	AudioClip delayedClip;

	bool canStop;

	// Use this for initialization
	void Awake ()
	{
		Instance = this;

		GetAllSounds ();
	}

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// canStop marks a pending delay, and StopLoopSound clears it so a cancelled delay never
		// fires. At zero the loop starts on the shared source.
		if (delayedLoopPlay > 0 && canStop) {
			delayedLoopPlay -= Time.deltaTime;
			if (delayedLoopPlay <= 0) {
				delayedLoopPlay = 0;
				PlayLoopSound (delayedLoopClip);
			}
		}
	}

	void GetAllSounds ()
	{
		Object[] assets = Resources.LoadAll ("Sounds");

		if (assets.Length > 0) {
			foreach (Object asset in assets) {
				// Every asset is cast to AudioClip, and Add throws if two clips share a name.
				AudioClip clip = (AudioClip)asset;
				sounds.Add (clip.name, clip);
			}
		} else {
			Debug.LogWarning("Can't find sounds in dir _assets/Resources/Sounds_!");
		}


	}

	public void PlaySound (string clipName)
	{
		if (sounds.ContainsKey (clipName)) {
			oneShotSoundsSource.PlayOneShot (sounds [clipName]);
		} else {
			Debug.LogWarning ("Can't find audioclip with name : " + clipName);
		}
	}

	public void PlaySound (AudioClip clip)
	{
		if (clip) {
			if (sounds.ContainsKey (clip.name)) {
				// Unlike the string overload, this skips the clip while the one-shot source is
				// still playing.
				if (!oneShotSoundsSource.isPlaying) {
					oneShotSoundsSource.PlayOneShot (sounds [clip.name]);

				}
			} else {
				Debug.LogWarning ("Can't find audioclip with name : " + clip.name);
			}
		} else {
			Debug.LogWarning ("Audioclip not attached to script");
		}
	}

	public void PlayLoopSound (AudioClip clip, float delay = 0, string postfix = "")
	{
		if (clip) {
			if (sounds.ContainsKey (clip.name)) {
				// Delay 0 plays now. An empty postfix uses the shared loop source and is ignored
				// if it is already playing; a postfix creates a looping child. A nonzero delay
				// only stores the clip for Update and drops the postfix.
				if (delay == 0) {
					if (postfix == string.Empty) {
						if (!loopSoundSource.isPlaying) {
							loopSoundSource.clip = sounds [clip.name];
							loopSoundSource.loop = true;
							loopSoundSource.Play ();

						}
					} else {
						CreateLoopObject (clip, postfix);
					}
				} else {
					delayedLoopPlay = delay;
					delayedLoopClip = clip;
					canStop = true;
				}

			} else {
				Debug.LogWarning ("Can't find audioclip with name : " + clip.name);
			}
		} else {
			
			Debug.LogWarning ("Audioclip not attached to script");
		}
	}

	void CreateLoopObject (AudioClip clip, string postfix)
	{
		GameObject soundObject = new GameObject ();
		soundObject.transform.parent = transform;
		soundObject.AddComponent<AudioSource> ();
		soundObject.name = "LoopSoundObject_" + postfix;
		soundObject.GetComponent<AudioSource> ().clip = sounds [clip.name];
		soundObject.GetComponent<AudioSource> ().loop = true;
		soundObject.GetComponent<AudioSource> ().Play ();
		// SortedList.Add throws if this postfix is still registered.
		loopObjectsList.Add (postfix, soundObject);
	}


	/// <summary>
	/// An empty postfix stops the shared loop and cancels any pending delayed loop. Otherwise the
	/// matching child is destroyed and removed, and unknown postfixes are ignored.
	/// </summary>
	public void StopLoopSound (string postfix = "")
	{
		if (postfix == string.Empty) {
			loopSoundSource.Stop ();
			loopSoundSource.loop = false;
			loopSoundSource.clip = null;
			StopDelayedSound ();
		} else {
			if (loopObjectsList.ContainsKey (postfix)) {
				Destroy (loopObjectsList [postfix]);
				loopObjectsList.Remove (postfix);
			}
		}
	}

	void StopDelayedSound ()
	{
		if (canStop) {
			canStop = false;
			delayedLoopPlay = 0;
			delayedLoopClip = null;
		}
	}

	public void MuteSounds (bool flag)
	{
		foreach (var source in sources) {
			source.mute = flag;
		}
	}

	public void SetLoopPitch (float value)
	{
		loopSoundSource.pitch = value;
	}

	public void SetLoopVolume (float value)
	{
		loopSoundSource.volume = value;
		if (loopObjectsList.Count > 0) {
			foreach (GameObject obj in loopObjectsList.Values) {
				obj.GetComponent<AudioSource> ().volume = value;
			}
		}
	}

}
