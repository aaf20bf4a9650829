/*
 * Spawns animals from the characters prefabs on a repeating random timer while the player is
 * within a distance band around this spawner. Each tick rebuilds the list of prefabs whose type is
 * still under its cap, instantiates one, applies behavior and aggression overrides, and records it
 * both in animalCount and with EcosystemScript; animalRemovedEvent undoes both counts.
 */
using System.Collections.Generic;
using UnityEngine;

public class BornScript : MonoBehaviour {

	public enum Aggressive {
		EMPTY, // nothing
		AGGRESSIVE, // force aggressive
		PASSIVE // force passive
	}

	public GameObject[] characters;
	public Aggressive aggressiveMode;
	public float speedNoise;
	public float scaleNoise;
	public Vector2 bornFrequency;
	public AbstractAnimalScript.Behavior animalBehavior;
	public int animalLimit = 12;
	public Vector2 bornRadius = Vector2.one * 1.35f;
	public Vector2 bornAltitude = new Vector2(20,30);
	public Vector2 lifeRadius = Vector2.zero;
	public AbstractAnimalScript.Timing animalTimingParams;
	public AbstractAnimalScript.Radius animalRadiusParams;

	private List<GameObject> availableCharacters = new List<GameObject>();
	private Dictionary<string, float> animalCount = new Dictionary<string, float>();
	private int animalLimitPerType;
	private Vector3 thisPosition;

	private Dictionary<int, string> specificationTypes = new Dictionary<int, string>();

	// Use this for initialization
	void Start () {
		// Integer division runs before rounding, so animalLimit 12 with 5 characters gives 2, and
		// Round changes nothing.
		animalLimitPerType = (int)Mathf.Round(animalLimit / characters.Length);
		for( int i = 0; i < characters.Length; i++ ){
			string type = characters[i].GetComponent<AbstractAnimalScript>().specificationType;
			animalCount[type] = 0;
		}
		EcosystemScript.instance.produceLimits(characters, animalLimitPerType);
		thisPosition = transform.position;
		Invoke("invokedUpdate", bornFrequency.x);
	}

	/// <summary>
	/// Reschedules itself with a new random delay after each attempt; if the object is inactive it
	/// returns without rescheduling, ending the loop.
	/// </summary>
	void invokedUpdate() {
		if( !gameObject.activeSelf ){
			return;
		}
		normalModeUpdate();
		Invoke("invokedUpdate", getBornFrequency());
	}

	void normalModeUpdate() {
		updateAvailableCharacters();
		createAnimal();
	}

	public void animalRemovedEvent(string type) {
		// Called when a spawned animal goes away, keeping this spawner's count and the ecosystem
		// total in step.
		animalCount[type] --;
		EcosystemScript.instance.reduceAnimal(type);
	}

	void createAnimal() {
		// Spawns only when the player is within BORN_FREEZE_DISTANCE but not nearer than the
		// minimum, which is 32.5 in HuntSeason mode.
		if( Vector3.Distance(Registry.playerPosition, thisPosition) > GameSettings.BORN_FREEZE_DISTANCE ) {
			return;
		}

		if( Vector3.Distance(Registry.playerPosition, thisPosition) < (GameManager.instance.gameMode == GameManager.GameMode.HuntSeason ? 32.5f: GameSettings.BORN_MIN_FREEZE_DISTANCE) ) {
			return;
		}

		if( availableCharacters.Count > 0 ) {
			GameObject newAnimal = (GameObject)Instantiate(availableCharacters[Random.Range(0, availableCharacters.Count)]);
			AbstractAnimalScript animalScript = newAnimal.GetComponent<AbstractAnimalScript>();
			animalScript.installBornParams(this);
			if( animalBehavior != AbstractAnimalScript.Behavior.NoSpecifics ) {
				animalScript.behavior = animalBehavior;
				animalScript.setBehaviorScript();
			}
			if( aggressiveMode == Aggressive.AGGRESSIVE ) {
				animalScript.activateAgression();
			} else if( aggressiveMode == Aggressive.PASSIVE ) {
				animalScript.deactivateAgression();
			}
			animalCount[animalScript.specificationType] ++;
			EcosystemScript.instance.produceAnimal(animalScript.specificationType);
		}
	}

	float getBornFrequency() {
		return Random.Range(bornFrequency.x, bornFrequency.y);
	}
	
	void updateAvailableCharacters() {
		if( availableCharacters.Count > 0 ){
			availableCharacters.Clear();
		}

		int index = 0;
		foreach(GameObject character in characters) {
			if( character == null ) {
				continue;
			}

			string type = string.Empty;
			// Caches each prefab's specificationType by its position among non-null characters so
			// GetComponent runs once per prefab.
			if( specificationTypes.ContainsKey(index) ) {
				type = specificationTypes[index];
			} else {
				type = character.GetComponent<AbstractAnimalScript>().specificationType;
				specificationTypes[index] = type;
			}

			EcosystemScript.PopulationInfo info = EcosystemScript.instance.getPopulationInfo(type);
			// Example: cap 2 with multiplier 1.5 allows the type while fewer than 3 are alive.
			if( animalCount[type] < animalLimitPerType*info.multiplier ) {
				availableCharacters.Add(character);
			}
			index ++;
		}
	}
}
