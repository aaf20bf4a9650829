using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The seasons as data; the current season is the first (there is no season menu).
/// </summary>
public class HuntSeasonManager
{
	private static HuntSeasonManager _instance;

	public static HuntSeasonManager instance {
		get {
			if (_instance == null) {
				_instance = new HuntSeasonManager();
			}
			return _instance;
		}
	}

	public Dictionary<string, Vector3> positions = new Dictionary<string, Vector3>();

	private List<HuntSeasonModel> seasons = new List<HuntSeasonModel>();

	private HuntSeasonManager() {
		// About 25 m from the player's default position, on the ground.
		positions["boar_field"] = new Vector3(-1070, 0, -1080);

		HuntSeasonModel boars = new HuntSeasonModel();
		boars.hintOnStart = "Kill 3 animals in 5 minutes";
		boars.killsToWin = 3;
		boars.duration = 300;
		boars.position = "boar_field";
		boars.prizeMoney = 500;
		boars.dayTime = 0.3f;
		boars.animal = "boar";
		seasons.Add(boars);
	}

	public HuntSeasonModel getHuntSeason() {
		return seasons[0];
	}

	public void seasonUpdateLastPlayed() {
		PlayerPrefs.SetString("hunt_season_last_played", DateTimeUtil.getToUnixTimestamp(System.DateTime.Now).ToString());
	}
}
