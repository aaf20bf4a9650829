using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Population per animal type over all spawners: count, limit and the multiplier that scales each
/// spawner's limit (raised for the hunt season's animal).
/// </summary>
public class EcosystemScript : MonoBehaviour
{
	public class PopulationInfo {
		public int count;
		public int limit;
		public float multiplier = 1;
	}

	public static EcosystemScript instance;

	private const float huntSeasonMultiplier = 2;

	private Dictionary<string, PopulationInfo> population = new Dictionary<string, PopulationInfo>();

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// Each spawner adds its per-type limit for the types it makes.
	/// </summary>
	public void produceLimits(GameObject[] characters, int limit) {
		foreach (GameObject character in characters) {
			getPopulationInfo(character.GetComponent<AbstractAnimalScript>().specificationType).limit += limit;
		}
	}

	public void produceAnimal(string type) {
		getPopulationInfo(type).count++;
	}

	public void reduceAnimal(string type) {
		getPopulationInfo(type).count--;
	}

	public PopulationInfo getPopulationInfo(string type) {
		if (!population.ContainsKey(type)) {
			population[type] = new PopulationInfo();
		}
		return population[type];
	}

	public void setupHuntSeason(HuntSeasonModel season) {
		getPopulationInfo(season.animal).multiplier = huntSeasonMultiplier;
	}
}
