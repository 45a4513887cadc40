using UnityEngine;

// One entry a level of the game.
[System.Serializable]
public class LevelManager
{
	public bool isTimeBase;
	public int TimerCount;
}

// The level's single manager: the flags that the enemies read and set.
public class GameManager : MonoBehaviour
{
	public static GameManager Instance;

	public bool isNoise;
	public bool isAlertSoundPlay;
	public bool isGameOver;
	public bool isPaused;
	public bool StartHostageTime;
	public bool FiretheHostage;
	public bool isReachedBack;
	public bool isfireBeforeHostage;
	// The seconds counted by the hostage timer.
	public int StartTime;
	public LevelManager[] levelManager;
	public int currentLevel;

	void Awake()
	{
		Instance = this;
	}

	public int getCurrentLevel()
	{
		return currentLevel;
	}
}
