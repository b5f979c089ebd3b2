/// <summary>
/// In the order of StageClass.arrDelicator and GameConfig.MISSION_ICONS.
/// </summary>
public enum PatternType { Vertical, Horizontal, Reverse, ClockWise, CounterClockWise }
