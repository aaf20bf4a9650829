/// <summary>
/// There is no quality menu, so the mode stays HIGH.
/// </summary>
public class QualityManager
{
	public enum QualityMode { EXTRA_LOW, LOW, MEDIUM, HIGH }

	public static QualityMode currentMode = QualityMode.HIGH;
}
