/*
 * Menu and music enumerations, plus a Menu component that publishes the last awakened instance and
 * its current MenuState.
 */
using UnityEngine;

public enum MenuState
{
	None,
	Game,
	MainMenu,
	PauseGame,
	WinMenu,
	LooseMenu,
	LevelSelect,
}

public enum MenuType
{
	MainMenu,
	GameMenu
}

public enum MusicPlayerMode
{
	RandomPlay,
	NormalPlay,
}

public class Menu : MonoBehaviour
{
	public static Menu Instance;

	public MenuState state;

	void Awake ()
	{
		Instance = this;
	}
}
