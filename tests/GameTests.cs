using UnityEngine;
using static System.Environment;
using Xunit;

public class GameTests : SceneTest
{
	/// <summary>
	/// Gives null when the scene got no camera, as after a refused authorization, because casting a
	/// null mainTexture gives null.
	/// </summary>
	static WebCamTexture Camera ()
	{
		return (WebCamTexture)Get<UITexture> ("WebCam").mainTexture;
	}

	[Fact]
	public void StartShowsTheLevelSelectAndTheScreenNeverSleeps ()
	{
		Assert.Equal (MenuState.LevelSelect, Menu.Instance.state);
		Assert.True (Find ("LevelSelect").activeSelf);
		Assert.False (Find ("Game").activeSelf);
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
	}

	[Fact]
	public void LevelSelectShowsOnePreviewAtATimeAndWraps ()
	{
		// Three previews wrap both ways: left from 0 gives 2, two rights go 2→0→1, and two more go
		// 1→2→0.
		Assert.Equal ("Preview0", Shown ("Preview"));
		Scene.Command ("SelectLevel SwitchLeft");
		Assert.Equal ("Preview2", Shown ("Preview"));
		Scene.Command ("SelectLevel SwitchRight");
		Scene.Command ("SelectLevel SwitchRight");
		Assert.Equal ("Preview1", Shown ("Preview"));
		Scene.Command ("SelectLevel SwitchRight");
		Scene.Command ("SelectLevel SwitchRight");
		Assert.Equal ("Preview0", Shown ("Preview"));
	}

	[Fact]
	public void LoadLevelPlaysTheChosenLevel ()
	{
		Scene.Command ("SelectLevel SwitchRight");
		Scene.Command ("SelectLevel LoadLevel");
		Assert.Equal (MenuState.Game, Menu.Instance.state);
		Assert.False (Find ("LevelSelect").activeSelf);
		Assert.True (Find ("Game").activeSelf);
		Assert.Equal ("Level1", Shown ("Level"));
		Assert.Same (Get<SpriteAnimation> ("Bug1"), Get<SpiderController> ("Spider").currentAnimScript);
	}

	[Fact]
	public void PhotoStopsTheCameraStartsTheGameAndEarnsOneCoin ()
	{
		Scene.Command ("SelectLevel LoadLevel");
		// The first press plays the photo sound. The second press, a second later, prints no photo
		// line and leaves the coin count at 1.
		Scene.Command ("Main FreezeWebCam");
		Assert.Contains ("SoundPlayer: plays photo", Printed ());
		Scene.Wait (1);
		Scene.Command ("Main FreezeWebCam");
		Assert.False (Camera ().isPlaying);
		Assert.True (Main.Instance.gameStarted);
		Assert.Equal (1, ShopController.Instance.currency);
		Assert.Equal ("1", Get<UILabel> ("Currency").text);
		Assert.DoesNotContain ("photo", Printed ());
	}

	[Fact]
	public void ExitIconShowsAfterTenSecondsOfGame ()
	{
		Scene.Command ("SelectLevel LoadLevel");
		// The 11 s spent before the photo must not count: the icon is expected between 9.8 s and
		// 10 s after the photo.
		Scene.Wait (11);
		Scene.Command ("Main FreezeWebCam");
		Scene.Wait (9.8f);
		Assert.False (Find ("ExitIcon").activeSelf);
		Scene.Wait (0.2f);
		Assert.True (Find ("ExitIcon").activeSelf);
	}

	[Fact]
	public void SpiderMovesDownThenUpEveryDelayUnlessHeld ()
	{
		Scene.Command ("SelectLevel LoadLevel");
		// The spider's first move is expected about 3 s after the photo (no trigger at 2.9 s,
		// MoveDown by 3.1 s), then MoveUp 3 s later. After SetSpiderMoveTrue, 7 s bring no
		// trigger.
		Scene.Wait (4);
		Scene.Command ("Main FreezeWebCam");
		Scene.Wait (2.9f);
		Assert.DoesNotContain ("trigger", Printed ());
		Scene.Wait (0.2f);
		Assert.Contains ("Spider: trigger MoveDown", Printed ());
		Scene.Wait (3);
		Assert.Contains ("Spider: trigger MoveUp", Printed ());
		Scene.Command ("Spider SetSpiderMoveTrue");
		Scene.Wait (7);
		Assert.DoesNotContain ("trigger", Printed ());
	}

	[Fact]
	public void PlayAnimAndStopAnimDriveThatLevelsAnimation ()
	{
		Scene.Command ("SelectLevel SwitchLeft");
		Scene.Command ("SelectLevel LoadLevel");
		Scene.Command ("Spider PlayAnim");
		Scene.Wait (0.5f);
		Assert.Equal ("Bug2_frame1", Get<SpriteRenderer> ("Bug2").sprite.name);
		Scene.Command ("Spider StopAnim");
		Assert.Equal ("Bug2_frame0", Get<SpriteRenderer> ("Bug2").sprite.name);
	}

	[Fact]
	public void SpriteAnimationAdvancesAtItsRateAndWrapsOrStopsAtTheLastFrame ()
	{
		SpriteAnimation animation = Get<SpriteAnimation> ("Bug0");
		SpriteRenderer renderer = Get<SpriteRenderer> ("Bug0");
		animation.Play (0);
		// At 0.5 s the renderer shows the second frame, and at 1.2 s it has wrapped past the third
		// back to the first. With loop off, one more second leaves it on the last frame.
		Scene.Wait (0.5f);
		Assert.Same (animation.sprites [1], renderer.sprite);
		Scene.Wait (0.7f);
		Assert.Same (animation.sprites [0], renderer.sprite);
		animation.loop = false;
		Scene.Wait (1);
		Assert.Same (animation.sprites [2], renderer.sprite);
		Assert.True (animation.IsAnimationEnd ());
	}

	[Fact]
	public void OneshotSpriteListPlaysOnceThenTheOldListComesBack ()
	{
		SpriteAnimation animation = Get<SpriteAnimation> ("Bug0");
		SpriteRenderer renderer = Get<SpriteRenderer> ("Bug0");
		Sprite[] old = animation.sprites;
		Sprite[] oneshot = { new Sprite (), new Sprite () };
		animation.SetOneshotSpriteList (oneshot);
		// The two-frame one-shot list is expected to reach its second frame by 0.5 s. By 0.9 s the
		// old list is back at its first frame, and it is still there half a second later.
		Scene.Wait (0.5f);
		Assert.Same (oneshot [1], renderer.sprite);
		Scene.Wait (0.4f);
		Assert.Same (old, animation.sprites);
		Assert.Same (old [0], renderer.sprite);
		Scene.Wait (0.5f);
		Assert.Same (old [0], renderer.sprite);
	}

	[Fact]
	public void GameMenuShowsAndCloses ()
	{
		Scene.Command ("Main ShowGameMenu");
		Assert.True (Find ("GameMenu").activeSelf);
		Scene.Command ("Main CloseGameMenu");
		Assert.False (Find ("GameMenu").activeSelf);
	}

	[Fact]
	public void CloseLevelResetsTheGameForTheNextLevel ()
	{
		Scene.Command ("SelectLevel LoadLevel");
		Scene.Command ("Main FreezeWebCam");
		Scene.Wait (5);
		Scene.Command ("Main ShowGameMenu");
		Scene.Command ("Spider SetSpiderMoveTrue");
		Printed ();
		Scene.Command ("Main CloseLevel");
		Assert.False (Main.Instance.gameStarted || Main.Instance.canAct || Main.Instance.spiderMove);
		Assert.False (Find ("ExitIcon").activeSelf || Find ("GameMenu").activeSelf);
		Assert.Contains ("Spider: trigger Reset", Printed ());
		Assert.False (Find ("Level0").activeSelf);
		Assert.True (Find ("LevelSelect").activeSelf);
		Assert.True (Camera ().isPlaying);

		Scene.Command ("SelectLevel SwitchRight");
		Scene.Command ("SelectLevel LoadLevel");
		Assert.Equal ("Level1", Shown ("Level"));
		Scene.Command ("Main FreezeWebCam");
		Printed ();
		// The spider waits its 3 s again after the new photo. A total of 9.6 s (2.9 + 0.2 + 6.5)
		// leaves the exit icon hidden, so the first level's 5 s do not carry over.
		Scene.Wait (2.9f);
		Assert.DoesNotContain ("trigger", Printed ());
		Scene.Wait (0.2f);
		Assert.Contains ("Spider: trigger MoveDown", Printed ());
		Scene.Wait (6.5f);
		Assert.False (Find ("ExitIcon").activeSelf);
	}

	[Fact]
	public void CameraPlaysOnTheTextureOnceAllowedAndStopsAndStarts ()
	{
		Assert.Same (Camera (), Get<UITexture> ("WebCam").material.mainTexture);
		Assert.True (Camera ().isPlaying);
		WebCamHandler.Instance.StopWebCam ();
		Assert.False (Camera ().isPlaying);
		WebCamHandler.Instance.StartWebCam ();
		Assert.True (Camera ().isPlaying);

		// The engine reads userAllows when it answers the request at a frame's end. Application is
		// static, so the flag is put back for later tests. Without the camera the level still pays
		// a coin and closes.
		Application.userAllows = false;
		Scene.Load ();
		Application.userAllows = true;
		Assert.Null (Camera ());
		Scene.Command ("SelectLevel LoadLevel");
		Scene.Command ("Main FreezeWebCam");
		Assert.Equal (1, ShopController.Instance.currency);
		Scene.Command ("Main CloseLevel");
		Assert.False (Find ("Level0").activeSelf);
	}

	[Fact]
	public void RateUsOpensTheAndroidUrlAndHidesWhenAndroidIsOff ()
	{
		Scene.Command ("RateUs OnClick");
		Assert.Contains ("Opens " + Get<OpenUrl> ("RateUs").andoidURL, Printed ());
		// A new OpenUrl with android off is expected to hide its own object within one short wait.
		GameObject noAndroid = new GameObject ("NoAndroid");
		noAndroid.AddComponent<OpenUrl> ().android = false;
		Scene.Wait (0.1f);
		Assert.False (noAndroid.activeSelf);
	}

	[Fact]
	public void BannerShowsAtStartAndReloadsAndTheInterstitialShowsThenLoadsTheNext ()
	{
		AdMob adMob = Get<AdMob> ("AdMob");
		string banner = "Banner " + adMob.bannerAdUnitId + ": ";
		string interstitial = "Interstitial " + adMob.interstitialAdUnitId + ": ";
		string start = Printed ();
		Assert.Contains (banner + "loaded", start);
		Assert.Contains (banner + "shown", start);
		Assert.Contains (interstitial + "loaded", start);
		Scene.Command ("Main ReloadNormalBanner");
		Assert.Contains (string.Join (NewLine, banner + "destroyed", banner + "created at the bottom", banner + "loaded", banner + "shown"), Printed ());
		Scene.Command ("Main ShowInterstitialBanner");
		Assert.Contains (interstitial + "shown" + NewLine + interstitial + "loaded", Printed ());
		// The AdMob object is destroyed at once here. After that, ShowInterstitialBanner is
		// expected to print nothing, neither an ad line nor an error.
		Object.Destroy (adMob.gameObject);
		Printed ();
		Scene.Command ("Main ShowInterstitialBanner");
		Assert.Equal ("", Printed ());
	}
}
