using System;
using UnityEngine;
using Xunit;

public class SoundTests : SceneTest
{
	[Fact]
	public void PlaySoundByNameOrByClipWhenNothingPlays ()
	{
		SoundPlayer player = SoundPlayer.Instance;
		player.PlaySound ("nope");
		Assert.Contains ("Warning: Can't find audioclip with name : nope", Printed ());
		Assert.False (player.oneShotSoundsSource.isPlaying);
		player.PlaySound ("deny");
		Assert.True (player.oneShotSoundsSource.isPlaying);
		// While deny still plays, the photo sound is not played. The test expects deny to have
		// ended within 0.6 s, after which the photo plays.
		player.PlaySound (Main.Instance.photoSound);
		Assert.DoesNotContain ("photo", Printed ());
		Scene.Wait (0.6f);
		player.PlaySound (Main.Instance.photoSound);
		Assert.Contains ("SoundPlayer: plays photo", Printed ());
	}

	[Fact]
	public void LoopSoundsPlayNowLaterOrOnTheirOwnObjectAndStop ()
	{
		SoundPlayer player = SoundPlayer.Instance;
		AudioSource loop = player.loopSoundSource;
		AudioClip clip = Main.Instance.photoSound;
		player.PlayLoopSound (clip);
		Scene.Wait (1);
		Assert.True (loop.isPlaying);
		player.StopLoopSound ();
		Assert.False (loop.isPlaying);

		// With a delay of 1 s, the loop is not playing at 0.9 s and is playing at 1.1 s. A stop
		// before the delay ends cancels the pending start.
		player.PlayLoopSound (clip, 1);
		Scene.Wait (0.9f);
		Assert.False (loop.isPlaying);
		Scene.Wait (0.2f);
		Assert.True (loop.isPlaying);
		player.StopLoopSound ();
		player.PlayLoopSound (clip, 1);
		player.StopLoopSound ();
		Scene.Wait (1.2f);
		Assert.False (loop.isPlaying);

		Printed ();
		player.PlayLoopSound (clip, 0, "rain");
		Assert.Contains ("LoopSoundObject_rain: plays photo in a loop", Printed ());
		player.StopLoopSound ("rain");
		Assert.Contains ("LoopSoundObject_rain: stops", Printed ());
	}

	[Fact]
	public void MutePitchAndVolume ()
	{
		SoundPlayer player = SoundPlayer.Instance;
		player.MuteSounds (true);
		Assert.All (player.sources, source => Assert.True (source.mute));
		player.SetLoopPitch (0.5f);
		player.SetLoopVolume (0.25f);
		Assert.Equal (0.5f, player.loopSoundSource.pitch);
		Assert.Equal (0.25f, player.loopSoundSource.volume);
	}

	[Fact]
	public void PlaylistPlaysInTurnAsEachTrackEnds ()
	{
		MusicPlayer music = MusicPlayer.Instance;
		AudioSource source = music.GetComponent<AudioSource> ();
		int first = Array.IndexOf (music.playlist, source.clip);
		Assert.True (source.isPlaying);
		// Waiting a track's length plus 0.1 s lets it end. The two-track playlist then moves to
		// the other track, and later back.
		Scene.Wait (source.clip.length + 0.1f);
		Assert.Same (music.playlist [(first + 1) % 2], source.clip);
		Scene.Wait (source.clip.length + 0.1f);
		Assert.Same (music.playlist [first], source.clip);
	}

	[Fact]
	public void RandomPlayStopPlayAndAKeptPlayerWithAnEmptyPlaylist ()
	{
		AudioSource source = MusicPlayer.Instance.GetComponent<AudioSource> ();
		MusicPlayer.Instance.musicPlayerMode = MusicPlayerMode.RandomPlay;
		source.Stop ();
		// In RandomPlay, a stopped source plays a playlist clip again within one wait. StopPlay
		// and StartPlay mute and unmute the source instead.
		Scene.Wait (0.1f);
		Assert.True (source.isPlaying);
		Assert.Contains (source.clip, MusicPlayer.Instance.playlist);
		Scene.Command ("MusicPlayer StopPlay");
		Assert.True (source.mute);
		Scene.Command ("MusicPlayer StartPlay");
		Assert.False (source.mute);

		GameObject silent = new GameObject ("Silent");
		// The object is set up while inactive, so the player wakes with an empty playlist and no
		// Instance. It must play nothing, print no error and survive the reload. It is then
		// destroyed by hand, because kept objects outlive later scene loads.
		silent.SetActive (false);
		MusicPlayer kept = silent.AddComponent<MusicPlayer> ();
		kept.playlist = new AudioClip[0];
		kept.dontDestroy = true;
		MusicPlayer.Instance = null;
		silent.SetActive (true);
		Printed ();
		Scene.Wait (0.1f);
		Assert.False (silent.GetComponent<AudioSource> ().isPlaying);
		Assert.DoesNotContain ("Error", Printed ());
		Scene.Load ();
		Assert.True (silent.activeSelf);
		UnityEngine.Object.Destroy (silent);
	}

	[Fact]
	public void SoundButtonStartsOnUnlessMutedAndEachClickSwapsItsSprite ()
	{
		UIButton button = Get<UIButton> ("SoundButton");
		Assert.Equal ("sound_on", button.normalSprite);
		Scene.Command ("SoundButton OnClick");
		Assert.Equal ("sound_off", button.normalSprite);
		Scene.Command ("SoundButton OnClick");
		Assert.Equal ("sound_on", button.normalSprite);
		// A listener volume of 0 at load makes the button start on sound_off. The static volume is
		// then put back to 1.
		AudioListener.volume = 0;
		Scene.Load ();
		AudioListener.volume = 1;
		Assert.Equal ("sound_off", Get<UIButton> ("SoundButton").normalSprite);
	}
}
