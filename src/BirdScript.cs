/*
 * Holds the bird-specific parts of an animal: hits, reactions from other birds and spawn setup. A
 * hit lowers health and sets a damage or dying state, then wakes every other bird nearby through
 * its behavior's buddyDamagedAction. installBornParams places the bird near its spawner and
 * overrides its timing and radius defaults and fly speed and scale with the spawner's values and
 * random noise. It fetches the FlyScript through behaviorScript, so setBehaviorScript has to run
 * first.
 */
using UnityEngine;
using System.Reflection;
 

public class BirdScript: AbstractAnimalScript {
	 
	public BirdScript () {}
		 
		public override void setBehaviorScript() {
			behaviorScript = new BirdBehavior ();
			behaviorScript.setAnimalScript (this);
		}
	 
		/// <summary>
		/// A null or empty state becomes "fly". The freeze check reads the argument, so any other
		/// state turns animation on, looks up its animation and restarts the timer.
		/// </summary>
		public override void changeState (string state) {
			if(state != null && state != string.Empty) {
				this.state = state; 
			} else {
				this.state = "fly";
			}
			if(state == "freeze") {
					if(thisAnimation.enabled) {
						thisAnimation.enabled=false;
					}
					 
			} else {
					if(!thisAnimation.enabled) {
						thisAnimation.enabled=true;
					}
				animationState =  thisSpecification.getAnimationState(this.state);
				timer.reset();
			}
		}

		public override void hitMessage(AS_BulletHiter.HitInfo info){
			thisTransform.rotation=Quaternion.Euler(new Vector3 (0f, thisTransform.eulerAngles.y, 0f));
			// Random.Range(-5,5) on ints gives -5 to 4. With damageCoefficent 30 and multiplier
			// 1.5, loss is 45 plus noise, so 40 to 49, kept within 0 to 100.
			health-= Mathf.Clamp((int)(damageCoefficent * info.bulletDamageMultiplier) + Random.Range(-5,5), 0, 100);
	 
			if (health < 1) {
				changeState ("dieInAir");
			} else {
				changeState ("damage");
			} 
			
			findNearBuddiesAndSendMessage ();
			GameManager.instance.addShot( info.info );
		}

		public override void fluidDamageMessage (float damage) {
		}
		
		
		protected void findNearBuddiesAndSendMessage() {
			// Only colliders on the "Animal" layer within buddyFeel are found; each one tagged
			// "Bird" must carry a BirdScript.
			Collider[] animalColliders = Physics.OverlapSphere(thisTransform.position, radiusParams.buddyFeel, 1 << LayerMask.NameToLayer("Animal"));

			for (var i = 0; i < animalColliders.Length; i++) {
				if(animalColliders[i].tag == "Bird" && animalColliders[i].gameObject != gameObject) {
					animalColliders[i].GetComponent<BirdScript>().fireBuddyDamagedAction();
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
			// The spawn box spans plus or minus bornRadius.x on X and bornRadius.y on Z, and
			// bornAltitude.x to .y above the spawner.
			float offsetX = Random.Range(-bornScript.bornRadius.x, bornScript.bornRadius.x);
			float offsetY = Random.Range(bornScript.bornAltitude.x, bornScript.bornAltitude.y);
			float offsetZ = Random.Range(-bornScript.bornRadius.y, bornScript.bornRadius.y);
			transform.position = bornScript.transform.position + new Vector3(offsetX, offsetY, offsetZ);

			 
			 
			

			FieldInfo[] TimingFieldInfo = typeof(AbstractAnimalScript.Timing).GetFields();
			foreach (FieldInfo item in TimingFieldInfo) {
				// Each Timing field's text is read with int.Parse, so values must print as whole
				// numbers. Only positive values replace the bird's own defaults.
				float param = int.Parse(item.GetValue(bornScript.animalTimingParams).ToString());
				if(param > 0) {
					timingParams.GetType().GetField(item.Name).SetValue(timingParams, param);
				}
			}
			FieldInfo[] RadiusFieldInfo = typeof(AbstractAnimalScript.Radius).GetFields();
			foreach (FieldInfo item in RadiusFieldInfo) {
				float param = int.Parse(item.GetValue(bornScript.animalRadiusParams).ToString());
				if(param > 0) {
					radiusParams.GetType().GetField(item.Name).SetValue(radiusParams, param);
				}
			}
			// A zero lifeRadius on the spawner keeps the bird's own.
			if(bornScript.lifeRadius != Vector2.zero) {
				animalLifeRadius = bornScript.lifeRadius;
			}

			 
			FlyScript behaviorMoveScriptRef = behaviorScript.getMoveScript<FlyScript>();
			 
			// Noise is a percentage capped at plus or minus 50. With speedNoise 20 and a roll of
			// 10, speed.x 2 becomes 2.2. The fall speed, z, is left alone.
			behaviorMoveScriptRef.speed = new Vector3(
				behaviorMoveScriptRef.speed.x + behaviorMoveScriptRef.speed.x * Mathf.Clamp(Random.Range(-bornScript.speedNoise, bornScript.speedNoise), -50f, 50f) / 100f,
				behaviorMoveScriptRef.speed.y + behaviorMoveScriptRef.speed.y * Mathf.Clamp(Random.Range(-bornScript.speedNoise, bornScript.speedNoise), -50f, 50f) / 100f,
				behaviorMoveScriptRef.speed.z
			);
			 
			thisTransform.localScale += thisTransform.localScale * (Mathf.Clamp(Random.Range(-bornScript.scaleNoise, bornScript.scaleNoise), -50f, 50f) / 100f);

		}
		 
	} 
