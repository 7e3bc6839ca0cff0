/*
 * Runs one play session in a Unity scene through a single static instance. FreezeWebCam stops the
 * camera and starts the session, granting one currency unit and a sound once per session. Update
 * then waits actionTimer seconds before setting canAct and showing the exit icon. LoadLevel
 * activates one level object, and CloseLevel clears the flags and timers, resets the spider,
 * restarts the camera and hides that level.
 */
using UnityEngine;

public class Main : MonoBehaviour
{
    public static Main Instance;

    public GameObject gameMenu;
    public GameObject exitIcon;

    public bool gameStarted;
    public bool canAct;

    private float tmpSpiderMoveTimer;
    public float spiderMoveDelay = 3;

    public SpiderController bugController;
    public Animator spiderControllerAnimator;

    public GameObject[] levels;

    private bool moveUp = true;
    public bool spiderMove;

    private int levelIndex;
    private GameObject activeLevel;

    private float actionTimer = 10;
    private float tmpTimer;

    public AudioClip photoSound;
    public WebCamHandler webCam;
	
	void Awake ()
    {
        // Set in Awake so other scripts can reach it in Start; a later Main would overwrite it.
        Instance = this;

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    void Start()
    {
    }

	void Update ()
    {
        ActionTimer();
    }

    public void SpiderMoveTrue()
    {
        spiderMove = true;
    }
    public void SpiderMoveFalse()
    {
        spiderMove = false;
    }

    public void FreezeWebCam()
    {
        // Guards the reward: a second call does nothing until CloseLevel clears gameStarted.
        if(!gameStarted)
        {
            webCam.StopWebCam();
            gameStarted = true;

            ShopController.Instance.AddCurrency(1);

            SoundPlayer.Instance.PlaySound(photoSound);
        }
    }

    public void ResetWebCam()
    {
        webCam.StartWebCam();
    }

    private void ActionTimer()
    {
        // With actionTimer at 10, deltaTime adds up until tmpTimer reaches 10, then it resets to 0
        // and canAct turns on, which stops the counting.
        if(gameStarted && !canAct)
        {
            tmpTimer += Time.deltaTime;
            if (tmpTimer >= actionTimer)
            {
                tmpTimer = 0;
                canAct = true;
            }
        }

        // The activeSelf check means SetActive runs once rather than every frame.
        if (gameStarted && canAct && !exitIcon.activeSelf)
            exitIcon.SetActive(true);
        
    }

    public void ShowGameMenu()
    {
        gameMenu.SetActive(true);
    }

    public void CloseGameMenu()
    {
        gameMenu.SetActive(false);
    }

    public void ReloadNormalBanner()
    {
        if (AdMob.Instance)
        {
            AdMob.Instance.ReloadNormalBanner();
        }
    }

    public void ShowInterstitialBanner()
    {
        if (AdMob.Instance)
        {
            AdMob.Instance.ShowInterstitialBanner();
        }
    }

    public void LoadLevel(int levelIndex)
    {
        this.levelIndex = levelIndex;

        Time.timeScale = 1;

        // With an empty array nothing activates and activeLevel stays unset; otherwise levelIndex
        // must be a valid index.
        if (levels.Length > 0)
        {
            activeLevel = levels[levelIndex];
            activeLevel.SetActive(true);

            bugController.SetCurrentAnimationScriptByIndex(levelIndex);
        }
    }

    public void CloseLevel()
    {
        spiderMove = canAct = gameStarted = false;

        bugController.tmpSpiderMoveTimer = tmpTimer = 0;
        exitIcon.SetActive(false);

        CloseGameMenu();

        spiderControllerAnimator.SetTrigger("Reset");
        bugController.moveUp = true;

        SelectLevel.Instance.ShowLevelSelect();
        ResetWebCam();

        // Depends on an earlier LoadLevel having set activeLevel.
        activeLevel.SetActive(false);
    }
}
