/*
 * On enable, a hunt season shows the timer and starts it with the season's duration; any other
 * mode shows the time of day instead.
 */
using UnityEngine;

public class DayTimeActivatorScript : MonoBehaviour 
{
	public GameObject timer;
	public GameObject dayTime;

	void OnEnable ( )
	{
		if ( GameManager.instance.gameMode == GameManager.GameMode.HuntSeason )
		{
			timer.SetActive(true);
			dayTime.SetActive(false);
			timer.GetComponent<TimerScript>().startTimer( HuntSeasonManager.instance.getHuntSeason().duration );
		}
		else
		{
			timer.SetActive(false);
			dayTime.SetActive(true);
		}
	}
}
