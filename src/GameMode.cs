/// <summary>
/// TestMode comes first, so a play scene started with no menu choice runs the test mode.
/// SurvivalMode and SurvivorMode are one mode under two names.
/// </summary>
public enum GameMode { TestMode, ClassicMode, SurvivorMode, SurvivalMode = SurvivorMode }
