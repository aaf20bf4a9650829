/*
 * Runs a hunt-season round. setupHuntSeason stores the season model and must run before gameStart
 * or addKill, because both read it. Each kill refreshes the kills bar and checks for a win. When
 * the timer runs out, the round ends as a death by time.
 */
using UnityEngine;

public class HuntSeasonType : AbstractType
{
	private int currentKillsCount;
	private HuntSeasonModel huntSeason;
	private TextMesh  menuBar;

	public override void gameStart()
	{
		MenuController<GameMenuController>.instance.showHint ( huntSeason.hintOnStart );
		EcosystemScript.instance.setupHuntSeason(huntSeason);
		HuntSeasonManager.instance.seasonUpdateLastPlayed();
		PlayerScript.instance.transform.position = HuntSeasonManager.instance.positions[huntSeason.position] + Vector3.up;
	}

    public override void checkWin()
    {
        if ( currentKillsCount >= huntSeason.killsToWin ) 
		{
			// The model is cleared before the win action, so another round needs setupHuntSeason
			// again.
			huntSeason = null;
			GameManager.instance.doWinAction();
		}
    }

    public override void addKill()
    {
        currentKillsCount++;
		
		// Example: 2 kills with 5 needed shows "2/5".
		MenuController<GameMenuController>.instance.refreshKillsCountBar ( currentKillsCount.ToString() + "/" + huntSeason.killsToWin.ToString() );
		
		checkWin();
    }

	public override void timerFinished()
	{
		MenuController<GameMenuController>.instance.showHint ( "Time Passed..." );
		GameManager.instance.doDeathAction(GameManager.GameOverReason.Time);
	}

	public override void setupHuntSeason(HuntSeasonModel huntSeason)
	{
		this.huntSeason = huntSeason;
		MenuController<GameMenuController>.instance.refreshKillsCountBar ( currentKillsCount.ToString() + "/" + this.huntSeason.killsToWin.ToString() );
	}
}
