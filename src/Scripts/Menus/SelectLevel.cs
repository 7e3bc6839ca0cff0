/*
 * Level-select screen that cycles through level preview objects, showing one at a time, and swaps
 * between the level-select and game containers. Awake stores the instance and activates the first
 * level. Start opens the selection view through Menu.Instance.state, so Menu must be awake first.
 * LoadLevel hands the chosen index to Main.Instance.
 */
using UnityEngine;

public class SelectLevel : MonoBehaviour
{
	public static SelectLevel Instance;

	public GameObject levelSelectContainer;
	public GameObject gameContainer;

	public GameObject[] levels;

	public int levelIndex;
	public int maxLevelIndex;
	public int prevLevelIndex;

	void Awake ()
	{
		Instance = this;
		// Highest valid index, so with four levels this is 3. The array must not be empty, since
		// levels[0] is read next.
		maxLevelIndex = levels.Length-1;
		levels [0].SetActive (true);
	}

	// Use this for initialization
	void Start ()
	{
		ShowLevelSelect ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void SwitchLeft ()
	{
		prevLevelIndex = levelIndex;

		// Wraps left, so index 0 jumps to the last level.
		if (levelIndex == 0) {
			levelIndex = maxLevelIndex;
		} else {
			levelIndex --;
		}

		levels [prevLevelIndex].SetActive (false);
		levels [levelIndex].SetActive (true);
	}

	public void SwitchRight ()
	{
		prevLevelIndex = levelIndex;

		levels [levelIndex].SetActive (false);

		// Wraps right, so the last index returns to 0; with four levels, 3 goes to 0.
		if (levelIndex == maxLevelIndex) {
			levelIndex = 0;
		} else {
			levelIndex ++;
		}
		levels [prevLevelIndex].SetActive (false);
		levels [levelIndex].SetActive (true);
	}

	public void ShowLevelSelect ()
	{
		Menu.Instance.state = MenuState.LevelSelect;
		levelSelectContainer.SetActive (true);
		gameContainer.SetActive (false);

	}

	public void CloseLevelSelect ()
	{
		Menu.Instance.state = MenuState.Game;
		levelSelectContainer.SetActive (false);
		gameContainer.SetActive (true);
	}

	public void LoadLevel ()
	{
		CloseLevelSelect ();
		Main.Instance.LoadLevel (levelIndex);
	}
}
