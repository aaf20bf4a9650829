/*
 * Registers each target point in a shared static list so getNearTargetPosition can find the
 * closest one. Damage lowers health and scales the smoke; at zero it spawns an explosion, drops
 * the point from the list and raises the enter-position event.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyTargetPosition : MonoBehaviour {

	public ParticleSystem smokeFx;
	public GameObject explosionPrefab;
	public float health = 100f;
	public float  damageMultiplier = 1f;
	private static List<EnemyTargetPosition> targetPositions = new List<EnemyTargetPosition>();

	void Awake(){
		targetPositions.Add (this);
		if(smokeFx != null){
			smokeFx.gameObject.SetActive(true);
			// The smoke object is active from the start but emits nothing until damage raises
			// maxParticles.
			smokeFx.maxParticles = 0;
		}
	}

	public static Transform getNearTargetPosition(Vector3 position){
		Debug.Log ("getNearTargetPosition");
		Debug.Log (targetPositions);
		Transform result = null;
		// -1 marks that no candidate has been found yet; with no points registered the result
		// stays null.
		float resultDistance = -1f;
		foreach(EnemyTargetPosition targetPosition in targetPositions){
			Debug.Log ("foreach");
			if(targetPosition != null && targetPosition.transform != null){
				float distance = Vector3.Distance(position, targetPosition.transform.position);
				if(distance < resultDistance || resultDistance == -1f ){
					resultDistance = distance;
					result = targetPosition.transform;
				}
			}
		}
		return result;
	}

	public void doDamage(float damage, Transform sourceTransform){
		if(health <= 0)
			return;
		// Damage is scaled, so 30 damage with multiplier 1.5 removes 45 health.
		health -= damage*damageMultiplier;
		// Smoke grows in steps as health falls: below 80 gives 5 particles, below 60 gives 15,
		// below 40 gives 30, and 10 or less gives 40; a point without smoke skips this.
		if (health < 80f && smokeFx != null) {
			if (health > 60f){
				smokeFx.maxParticles = 5;
			} else if (health > 40f){
				smokeFx.maxParticles = 15;
			} else if (health > 10f){
				smokeFx.maxParticles = 30;
			} else {
				smokeFx.maxParticles = 40;
			}
		}
		if(health <= 0){
			GameObject explosion = Instantiate(explosionPrefab) as GameObject;
			explosion.transform.position = this.transform.position + Vector3.up;
			// Removing the point here means a point at zero health is no longer returned as the
			// nearest target while its object still exists.
			targetPositions.Remove(this);
			GameManager.instance.enterPositionEvent();
			health = 0;
		}
	}

	void OnTriggerEnter(Collider other) {
		Debug.Log(other.GetComponent<Collider>().gameObject.tag);
		if(other.GetComponent<Collider>().gameObject.tag == "Enemy")
			GameManager.instance.enterPositionEvent();
	}
	void OnDestroy(){
		targetPositions.Remove(this);
	}
}
