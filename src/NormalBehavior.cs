/*
 * Runs a per-frame state machine for a ground animal: look, walk, run, aim, attack, damage, die
 * and freeze, plus a fallback. Each state advances the shared timer and asks animalScript to
 * switch states when the timer ends or the player is seen. Moves are passed to the MoveScript.
 * Before each update, checkForcedDirections turns fluid damage, boundary and collision flags into
 * forcedDirection, which getAnimalDirection ranks above all other choices.
 */
using UnityEngine;
public class NormalBehavior: AbstractBehavior {
	private MoveScript thisMoveScript;
	 
	public int attackCount;
	 
	/// <summary>
	/// Attacks are allowed while attackCount is below a fresh roll between 3 and 5.
	/// </summary>
	private Vector2 attackCountRange = new Vector2(3f, 5f);
	public NormalBehavior () {}
	public override void setAnimalScript (AbstractAnimalScript animalScript) {
		this.animalScript = animalScript;
		thisMoveScript = this.getMoveScript<MoveScript> ();
	}
	public override void doUpdateAction() {

		// A null state sends the machine to "look" first.
		if (getState () == null) {
			changeState ("look");
		}
		checkForcedDirections ();

		switch (state) {

			case "look":
				if(timer.startTimer(getRandValue(animalScript.timingParams.look))){}

				animalScript.findPlayerAsTarget();
				 
				if (animalScript.inAggressiveMode ()) {
					if(animalScript.playerIsVisible()) {
						animalScript.changeState("run");
					} else {
						animalScript.deactivateAgression();
					}
				} else {
					// Outside aggressive mode, seeing the player jumps straight to run and skips
					// the timer check below.
					if(animalScript.playerIsVisible()) {
						animalScript.changeState("run");
						break;
					} else {
						animalScript.deactivateAgression();
					}
				} 
				if(timer.isTimeFinished()||animalScript.lastStateIs("damage")) {
					animalScript.changeState("walk");
				}

				break;
			case "walk":

				animalScript.findPlayerAsTarget();

				// A new direction is taken when startTimer reports true.
				if(timer.startTimer(getRandValue(animalScript.timingParams.walk))) {
					moveDirection = getAnimalDirection();
				}
				 
				if (animalScript.playerIsVisible () || animalScript.inAggressiveMode ()) {
					animalScript.changeState ("run");
				} else {
					smoothRotate (moveDirection, Time.deltaTime);
					thisMoveScript.walk ();
					// When stuck, movement is cleared and walk is entered again to pick a fresh
					// direction.
					if (thisMoveScript.cantMove ()) {
						thisMoveScript.reset();
						animalScript.changeState ("walk");
					} else {
						if(timer.isTimeFinished()) {
							forcedDirection= Vector3.zero;
							animalScript.changeState("look");
						} 
						break;	
					}
				}
				break;

			case "run":

				animalScript.findPlayerAsTarget();

				if(timer.startTimer(getRandValue(animalScript.timingParams.run))) {
					moveDirection = getAnimalDirection();
				}

				// For one second forcedDirection turns 5 degrees each update, then it is cleared
				// and the update ends.
				if(seekeingNewDirection){
					if(timerSecondary.startTimer(1f)){
						forcedDirection = moveDirection;
					}
					forcedDirection = Quaternion.AngleAxis(5f,Vector3.up) * forcedDirection ;
					if(timerSecondary.isTimeFinished()){
						forcedDirection = Vector3.zero ;
						seekeingNewDirection = false;
						break;
					}

				}
				 
				if (animalScript.playerIsVisible () && !seekeingNewDirection && animalScript.inAggressiveMode ()) {
					animalScript.changeState ("aim");
				} else {
					smoothRotate (moveDirection, Time.deltaTime);
					thisMoveScript.run ();
					if(timer.isTimeFinished()||thisMoveScript.cantMove()) {
						animalScript.changeState("look");
					} 
					break;
				}
				break;

			case "aim":
				if(timer.startTimer(getRandValue(animalScript.timingParams.aim))){}
				 
				animalScript.findPlayerAsTarget ();
				moveDirection = animalScript.getVectorToTarget ();
				smoothRotate (moveDirection, Time.deltaTime * animalScript.timingParams.aim);
				// The roll happens on every check, so a count of 3 almost always passes, 4 passes
				// about half the time, and 5 never does.
				if (animalScript.playerIsReachable()  && animalScript.inAggressiveMode() && attackCount < Random.Range(attackCountRange.x, attackCountRange.y)) {
					animalScript.changeState ("attack");
					attackCount++;
				} else {
					if(animalCollision) {
						animalCollision = false;
						// A collision while aiming turns the heading 40 degrees.
						moveDirection = Quaternion.AngleAxis(40f, Vector3.up) * moveDirection;
					}
					thisMoveScript.run (); //yes это не опечатка!!!

				} 
				if(timer.isTimeFinished()||thisMoveScript.cantMove()) {
					if(thisMoveScript.cantMove()){
						seekeingNewDirection = true;
					}
					if(animalScript.playerIsReachable()  && animalScript.inAggressiveMode() && attackCount < Random.Range(attackCountRange.x, attackCountRange.y)) {
						animalScript.changeState ("attack");
						attackCount++;
					} else {
						animalScript.changeState("run");
					}
					 
				} 

				break;
			case "attack":
				if( timer.startTimer(animalScript.getStateAnimationTime())){}
				if(timer.isTimeFinished()) {
					// Damage is hitCoefficent plus -5 to 4, sent once the attack animation time
					// has run out.
					PlayerScript.instance.gameObject.SendMessage("doDamage", animalScript.hitCoefficent + Random.Range(-5, 5));
					animalScript.changeState("aim");
				}
				break;
			case "damage":
				timer.startTimer(animalScript.getStateAnimationTime());
				if(timer.isTimeFinished()) {
					animalScript.activateAgression();
					animalScript.changeState("look");
				}
				break;
			case "die":
				// Death completes at 90% of the animation: 2 s gives 1.8 s.
				timer.startTimer(animalScript.getStateAnimationTime() - (animalScript.getStateAnimationTime()*10/100));
				if(timer.isTimeFinished()) {
					animalScript.die();
					animalScript.changeState("freeze");
				}
				break;
			case "freeze":
				animalScript.changeState("freeze");
				break;
			default:

				// Any unknown state gets a random direction and heading, then walks.
				thisMoveScript.setRandomDirection();
				animalScript.thisTransform.rotation = Quaternion.Euler(new Vector3 (0f, Random.Range(0, 360), 0f));
				animalScript.changeState("walk");
				break;
		}
	}

	public override void buddyDamagedAction() {
		// Dying or attacking animals ignore a buddy's alarm.
		if(state != "die" && state != "attack") {
			animalScript.changeState("run");
		}
	}

	private void setAnimalDirection(Vector3 direction) {
		thisMoveScript.setDirection(direction.normalized);
	}

	private Vector3 getAnimalDirection() {
		 
		// Priority: forced direction, away from a visible player, home when beyond lifeRadius.x,
		// away from home inside animalLifeMinRadius, otherwise random on the ground plane.
		if(forcedDirection != Vector3.zero ) {
			return forcedDirection;
		}

		if(animalScript.playerIsVisible()) {
			return animalScript.getVectorToTarget().normalized * -1f; 
		}
		bool currentPositionOutOfRange = Vector3.Distance(animalScript.thisTransform.position, animalScript.bornPosition) > animalScript.animalLifeRadius.x;
		if (currentPositionOutOfRange) {
			return getVectorToBornPosition();
		}
		if(Vector3.Distance(animalScript.thisTransform.position, animalScript.bornPosition) < animalScript.animalLifeMinRadius ) {
			return getVectorToBornPosition() * -1f;
		}
		return new Vector3 (Random.Range(-1f, 1f), 0f, Random.Range(-1f, 1f));
	}

	private void smoothRotate (Vector3 direction, float timing) {
		if (animalScript.thisTransform.rotation != Quaternion.LookRotation (direction)) {
			animalScript.thisTransform.rotation = Quaternion.Slerp (animalScript.thisTransform.rotation, Quaternion.LookRotation(direction) , timing);
		} 
		if(direction != Vector3.zero) {
			if(thisMoveScript.getDirection() != direction) {
				// The move direction eases by the same fraction and is normalized when stored.
				setAnimalDirection(Vector3.Lerp(thisMoveScript.getDirection(), direction, timing));
			}
		} 

	}
	private void checkForcedDirections() {
		if(fluidDamage) {
			fluidDamage=false;
			// The scale ranges from -0.3 to 0.3, so the forced push may lead toward home or away
			// from it. Re-entering the current state applies it.
			forcedDirection = getVectorToBornPosition() * Random.Range(-0.3f, 0.3f);
			 
			animalScript.changeState(getState());
		}
		if(boundaryPassed) {
			boundaryPassed = false;
			forcedDirection = getVectorToBornPosition() * Random.Range(-0.3f, 0.3f);
			 
			animalScript.changeState(getState());
		}
		if(animalCollision) {
			animalCollision = false;
			// turnSign rounds to -1, 0 or 1, so the turn is 45 to 59 degrees either way, or none
			// when turnSign is 0.
			float turnSign = Mathf.Round(Random.Range(-1f, 1f));

			forcedDirection = Quaternion.AngleAxis(turnSign * 45f + (turnSign * Random.Range(0, 15)), Vector3.up )*thisMoveScript.getDirection();
			animalScript.changeState(getState());
		}
	}


} 
