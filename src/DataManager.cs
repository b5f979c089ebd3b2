/*
 * Keeps game state shared between scenes, such as mode, stage indices and classic grades, behind a
 * static instance.
 */
using UnityEngine;

public class DataManager : MonoBehaviour 
{
	private static DataManager instance;

	public GameMode currentGameMode { get; set; }

	public MainMenuScene lastSceneOfMainMenu { get; set; }

	public int currentStageIndex { get; set; }

	public int nextChallengeStageIndex   { get; set; }

	public int[] classicGrade { get; set; }

	public static DataManager Instance
	{
		get{ return instance;}
	}
	
	void Awake()
	{
		// A second instance is logged as an error but still replaces the first.
		if ( null != instance ) {
			Debug.LogError("already instance");
		}
		
		instance = this;
		nextChallengeStageIndex = 0;
		classicGrade = new int[20];
	}

	// Use this for initialization
	void Start () 
	{
		lastSceneOfMainMenu = MainMenuScene.GameMenu;
	}
}
