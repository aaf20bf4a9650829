/*
 * Turns bullet hits and water into health and state changes, alerts living animals nearby when one
 * is hurt, and places a spawned animal around its spawner, taking over the spawner's positive
 * timing and radius values.
 */
using UnityEngine;
using System.Reflection;

/// <summary>
/// Ground animals: NormalBehavior moving a MoveScript.
/// </summary>
public class AnimalScript : AbstractAnimalScript {

	public override void setBehaviorScript() {
		behaviorScript = new NormalBehavior();
		behaviorScript.setAnimalScript(this);
	}

	/// <summary>
	/// Health below 1 means the animal is already dead, so later hits change nothing and no second
	/// death starts.
	/// </summary>
	public override void hitMessage(AS_BulletHiter.HitInfo info) {
		if (health < 1) {
			return;
		}
		// The damage is truncated to int: a coefficient of 40 and a multiplier of 1.5 take 60
		// health.
		health -= (int)(damageCoefficent * info.bulletDamageMultiplier);
		if (health < 1) {
			changeState("die");
		} else {
			changeState("damage");
		}
		findNearBuddiesAndSendMessage();
		GameManager.instance.addShot(info.info);
	}

	// Water sends 100 for a death tag (the head under water), its own damage for the body.
	public override void fluidDamageMessage(float damage) {
		if (damage >= 100) {
			if (health > 0) {
				health = 0;
				changeState("die");
			}
		} else {
			behaviorScript.fluidDamage = true;
		}
	}

	void findNearBuddiesAndSendMessage() {
		Collider[] animalColliders = Physics.OverlapSphere(thisTransform.position, radiusParams.buddyFeel, 1 << LayerMask.NameToLayer("Animal"));
		for (int i = 0; i < animalColliders.Length; i++) {
			// Only living animals tagged "Enemy" inside the buddyFeel radius are alerted, and
			// never the one that was hit.
			if (animalColliders[i].tag == "Enemy" && animalColliders[i].gameObject != gameObject && animalColliders[i].GetComponent<AnimalScript>().health > 0) {
				animalColliders[i].GetComponent<AnimalScript>().fireBuddyDamagedAction();
			}
		}
	}

	//for buddies to call
	public void fireBuddyDamagedAction() {
		behaviorScript.buddyDamagedAction();
	}

	public override void installBornParams(BornScript bornScript) {
		bornPosition = bornScript.transform.position;
		this.bornScript = bornScript;
		// On the spawner's ground level; MoveScript's gravity settles it.
		transform.position = bornPosition + new Vector3(
			Random.Range(-bornScript.bornRadius.x, bornScript.bornRadius.x),
			0f,
			Random.Range(-bornScript.bornRadius.y, bornScript.bornRadius.y));
		copyPositiveFields(bornScript.animalTimingParams, timingParams);
		copyPositiveFields(bornScript.animalRadiusParams, radiusParams);
		if (bornScript.lifeRadius != Vector2.zero) {
			animalLifeRadius = bornScript.lifeRadius;
		}
	}

	/// <summary>
	/// Each public field of the source is unboxed as a float, so both types may hold only float
	/// fields; a zero or negative value keeps the animal's own value.
	/// </summary>
	void copyPositiveFields(object from, object to) {
		foreach (FieldInfo item in from.GetType().GetFields()) {
			float param = (float)item.GetValue(from);
			if (param > 0) {
				item.SetValue(to, param);
			}
		}
	}

	public void remove() {
		releaseBornScript();
		Destroy(gameObject);
	}
}
