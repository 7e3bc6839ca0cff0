/*
 * Background music player. Each frame while its playlist is non-empty, it starts a new clip on the
 * attached AudioSource whenever the previous one has finished. NormalPlay steps through the
 * playlist in order, and RandomPlay picks random indexes.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MusicPlayer : MonoBehaviour
{

	public static MusicPlayer Instance;

	public bool dontDestroy;
	public MusicPlayerMode musicPlayerMode = MusicPlayerMode.NormalPlay;
	public AudioClip[] playlist;
	AudioSource audioSource;

	bool canPlay = true;

	int lastTrackID;
	int randomTrackID;

	void Awake ()
	{
		// With dontDestroy, the first instance survives scene loads, and a later flagged copy
		// destroys itself while Instance is set.
		if (dontDestroy) {
			if (Instance != null) {
				Destroy (gameObject);
			} else {
				Instance = this;
				DontDestroyOnLoad (gameObject);
			}
		} else {
			Instance = this;
		}

	}

	// Use this for initialization
	void Start ()
	{
		audioSource = GetComponent<AudioSource> ();
		// detach parent
		transform.parent = null;
		// An empty playlist turns off Update's playback for the rest of this component's life.
		if (isEmpty()) {
			canPlay = false;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (canPlay) {
			switch (musicPlayerMode) {
				case MusicPlayerMode.NormalPlay:
					NormalPlay ();
					break;
				case MusicPlayerMode.RandomPlay:
					RandomPlay ();
					break;
				default:
					break;
			}
		}
	}

	void RandomPlay ()
	{
		randomTrackID = Random.Range (0, playlist.Length);
		// A draw equal to lastTrackID gets one redraw, which can still repeat; lastTrackID changes
		// only in that case.
		if (randomTrackID == lastTrackID) {
			randomTrackID = Random.Range (0, playlist.Length);
			lastTrackID = randomTrackID;
		}

		if (!audioSource.isPlaying) {
			PlayNewTrack (randomTrackID);
		}
	}

	void NormalPlay ()
	{
		if (!audioSource.isPlaying) {
			// The index is incremented before playing, so starting from 0 the first clip is index
			// 1. With three clips the order is 1, 2, 0, 1.
			lastTrackID ++;
			if (lastTrackID == playlist.Length) {
				lastTrackID = 0;
			}

			PlayNewTrack (lastTrackID);
		}
	}

	void PlayNewTrack (int trackID)
	{
		audioSource.clip = playlist [trackID];
		audioSource.Play ();
	}

	void StopPlay ()
	{
		audioSource.mute = true;
	}

	void StartPlay ()
	{
		audioSource.mute = false;
	}

	bool isEmpty() {

		if (playlist.Length > 0) {
			return false;
		} else {
			return true;
		}
	}
}
