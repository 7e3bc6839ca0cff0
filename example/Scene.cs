// Does the engine's part: builds the game's scene in code, wired as the scene would wire the inspector,
// and sends typed commands to its objects as NGUI's buttons and the animation events do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Length of one simulated frame in seconds; Wait converts seconds into frames with it, so
	/// "wait 1" runs 30 frames there, plus the frame Command runs afterwards.
	/// </summary>
	public const float FrameTime = 1f / 30;

	/// <summary>
	/// Holds every object Make creates, in creation order; Find searches it and Build empties it
	/// first, so it holds only the latest scene's objects.
	/// </summary>
	public static List<GameObject> objects = new List<GameObject> ();

	// Unloads the last scene, builds this one, activates its objects and runs the first frame.
	public static void Load ()
	{
		Engine.LoadScene (Build);
		Engine.Frame (FrameTime);
	}

	public static GameObject Find (string name)
	{
		// Returns the first object with that exact name, or null when none matches.
		return objects.Find (gameObject => gameObject.name == name);
	}

	static GameObject Make (string name)
	{
		GameObject gameObject = new GameObject (name);
		// Created inactive so no script's Awake or OnEnable runs while Build is still adding
		// components and wiring fields; the loop at the end of Build activates them.
		gameObject.SetActive (false);
		objects.Add (gameObject);
		return gameObject;
	}

	static AudioClip[] Clips (string path)
	{
		// Cast throws if anything loaded from that path is not an AudioClip.
		return Resources.LoadAll (path).Cast<AudioClip> ().ToArray ();
	}

	static AudioClip Sound (AudioClip[] sounds, string name)
	{
		// First throws when no clip has that name, so a missing sound stops Build.
		return sounds.First (clip => clip.name == name);
	}

	static void Build ()
	{
		objects.Clear ();
		AudioClip[] sounds = Clips ("Sounds");
		Make ("Menu").AddComponent<Menu> ();
		ShopController shop = Make ("Shop").AddComponent<ShopController> ();
		Main main = Make ("Main").AddComponent<Main> ();
		SoundPlayer soundPlayer = Make ("SoundPlayer").AddComponent<SoundPlayer> ();
		soundPlayer.oneShotSoundsSource = soundPlayer.GetComponent<AudioSource> ();
		soundPlayer.loopSoundSource = soundPlayer.gameObject.AddComponent<AudioSource> ();
		soundPlayer.sources = new[] { soundPlayer.oneShotSoundsSource, soundPlayer.loopSoundSource };
		MusicPlayer musicPlayer = Make ("MusicPlayer").AddComponent<MusicPlayer> ();
		musicPlayer.musicPlayerMode = MusicPlayerMode.NormalPlay;
		musicPlayer.playlist = Clips ("Music");

		shop.currencyLabel = Make ("Currency").AddComponent<UILabel> ();
		shop.buyPriceLabel = Make ("BuyPrice").AddComponent<UILabel> ();
		shop.shopUI = Make ("ShopUI");
		shop.dialogUI = Make ("Dialog");
		shop.lockUI = Make ("Lock");
		shop.successSound = Sound (sounds, "success");
		shop.denySound = Sound (sounds, "deny");
		ShopListItem listItem = Make ("ShopList").AddComponent<ShopListItem> ();
		listItem.lockOnStart = true;
		ShopItem item = Make ("ShopItem").AddComponent<ShopItem> ();
		item.gameObject.AddComponent<UIButton> ();
		item.price = 2;
		item.maxQuantity = 2;
		item.priceLabel = Make ("ItemPrice").AddComponent<UILabel> ();
		item.quantityLabel = Make ("ItemQuantity").AddComponent<UILabel> ();
		item.lockUI = Make ("ItemLock");
		item.unlockableItem = listItem;

		GameObject webCam = Make ("WebCam");
		webCam.AddComponent<UITexture> ();
		main.webCam = webCam.AddComponent<WebCamHandler> ();

		SelectLevel selectLevel = Make ("SelectLevel").AddComponent<SelectLevel> ();
		selectLevel.levelSelectContainer = Make ("LevelSelect");
		selectLevel.gameContainer = Make ("Game");
		// Both arrays are filled in the same loop, so index i pairs level i with preview i.
		main.levels = new GameObject[3];
		selectLevel.levels = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			main.levels [i] = Make ("Level" + i);
			selectLevel.levels [i] = Make ("Preview" + i);
		}

		GameObject spider = Make ("Spider");
		main.bugController = spider.AddComponent<SpiderController> ();
		main.spiderControllerAnimator = spider.AddComponent<Animator> ();
		main.bugController.animScripts = new SpriteAnimation[3];
		for (int i = 0; i < 3; i++) {
			GameObject bug = Make ("Bug" + i);
			bug.AddComponent<SpriteRenderer> ();
			SpriteAnimation animation = bug.AddComponent<SpriteAnimation> ();
			animation.framesPerSecond = 3;
			animation.sprites = new[] { Blank (bug, 0), Blank (bug, 1), Blank (bug, 2) };
			main.bugController.animScripts [i] = animation;
		}
		main.gameMenu = Make ("GameMenu");
		main.exitIcon = Make ("ExitIcon");
		main.photoSound = Sound (sounds, "photo");

		AdMob adMob = Make ("AdMob").AddComponent<AdMob> ();
		adMob.bannerAdUnitId = "ca-app-pub-0000000000000000/1111111111";
		adMob.interstitialAdUnitId = "ca-app-pub-0000000000000000/2222222222";
		ToggleImage soundButton = Make ("SoundButton").AddComponent<ToggleImage> ();
		soundButton.button = soundButton.gameObject.AddComponent<UIButton> ();
		soundButton.trueSpriteName = "sound_on";
		soundButton.falseSpriteName = "sound_off";
		Make ("RateUs").AddComponent<OpenUrl> ().andoidURL = "https://play.google.com/store/apps/details?id=com.example.bugsfromwindow";

		// As a scene load does: the objects with scripts become active, in the order they were made.
		foreach (GameObject gameObject in objects) {
			// The implicit bool is true when any script is attached; objects given no component,
			// such as ShopUI, Dialog, Lock, the levels and previews, stay inactive.
			if (gameObject.GetComponent<MonoBehaviour> ()) {
				gameObject.SetActive (true);
			}
		}
	}

	static Sprite Blank (GameObject bug, int frame)
	{
		// Makes a sprite carrying only a name, for example "Bug1_frame2" for bug 1, frame 2.
		return new Sprite { name = bug.name + "_frame" + frame };
	}

	// "<object> <message> [argument]" or "wait <seconds>"; one frame runs after each.
	public static void Command (string line)
	{
		// Empty entries are dropped, so repeated spaces don't create words, and a blank line gives
		// none and returns without running a frame.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		float seconds;
		if (words.Length == 0) {
			return;
		}
		GameObject target = Find (words [0]);
		// Invariant culture makes "0.5" parse the same under any system locale.
		if (words [0] == "wait" && words.Length == 2 && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			Wait (seconds);
		} else if (words [0] == "wait" || words.Length < 2 || words.Length > 3) {
			Console.WriteLine ("Unknown command: " + line);
		} else if (target == null) {
			Console.WriteLine ("Unknown object: " + words [0]);
		} else {
			// The optional third word goes through as a string argument, so "Shop Buy 3" sends Buy
			// with "3"; two words send null.
			target.SendMessage (words [1], words.Length == 3 ? words [2] : null);
		}
		// Runs after every non-empty line, including unknown ones, and after a wait's own frames.
		Engine.Frame (FrameTime);
	}

	// Runs the player loop for that long, in frames of FrameTime.
	public static void Wait (float seconds)
	{
		// Zero or negative times run no frames here, though Command still runs its one frame.
		for (int frame = 0; frame < Math.Round (seconds / FrameTime); frame++) {
			Engine.Frame (FrameTime);
		}
	}
}
