/// <summary>
/// One language only: the key is the text.
/// </summary>
public class TranslatorUtil
{
	public static string translate(string key) {
		return key;
	}
}
