/// <summary>
/// One hunt season: kill killsToWin of animal within duration seconds, starting at position.
/// </summary>
public class HuntSeasonModel
{
	public string hintOnStart;
	public int killsToWin;
	public int duration;
	public string position;
	public int prizeMoney;
	public float dayTime;
	public string animal;
}
