/// <summary>
/// In the order of GameConfig.STAGE_GRADE_ICON; a lower value is a better grade.
/// </summary>
public enum GradeName { A, B, C, D, Fail }
