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
