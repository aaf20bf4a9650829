using System;

public class DateTimeUtil
{
	public static long getToUnixTimestamp(DateTime dateTime) {
		return new DateTimeOffset(dateTime).ToUnixTimeSeconds();
	}

	/// <summary>
	/// Time since the timestamp in words: "2d 3h", "4h 10m" or "5m".
	/// </summary>
	public static string getTimestampForHuman(long timestamp) {
		long seconds = getToUnixTimestamp(DateTime.Now) - timestamp;
		long days = seconds / 86400;
		long hours = seconds % 86400 / 3600;
		long minutes = seconds % 3600 / 60;
		if (days > 0) {
			return days + "d " + hours + "h";
		}
		if (hours > 0) {
			return hours + "h " + minutes + "m";
		}
		return minutes + "m";
	}
}
