public class UnitConverter
{
	/// <summary>
	/// Metres to kilometres or miles, following the speed setting.
	/// </summary>
	public static float distanceTo(float metres) {
		if (GameSettings.instance.getSpeedType() == GameSettings.SpeedType.KMH) {
			return metres / 1000f;
		}
		return metres / 1609.344f;
	}
}
