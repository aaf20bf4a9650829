/*
 * In HuntSeason mode spawns the hunt season radar prefab once at Start; other modes spawn nothing.
 */
using UnityEngine;

public class RadarLoaderScript : MonoBehaviour {

	public GameObject huntSeasonRadarPrefab;
	public GameObject freeModeRadarPrefab;

	void Start () {
		if(GameManager.instance.gameMode == GameManager.GameMode.HuntSeason)
			Instantiate(huntSeasonRadarPrefab);
		else {
		}
	}
}
