/*
 * Formats whole amounts with comma thousands groups and a trailing dollar.
 */
using System.Globalization;

public class StringFormatter
{
	// 1250 -> "1,250$"
	public static string formatMoney(int money) {
		return money.ToString("N0", CultureInfo.InvariantCulture) + "$";
	}
}
