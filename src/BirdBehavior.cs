/*
 * Runs a bird's states each frame on the animal's shared state and timer: flying legs that wander
 * or flee, a damage dash that turns into fleeing, and a fall to the ground before death.
 */
using UnityEngine;

/// <summary>
/// Birds wander at their altitude around the born position; a hit or a buddy's alarm makes them
/// flee from the player; a kill drops them to the ground.
/// </summary>
public class BirdBehavior : AbstractBehavior {
	private FlyScript thisFlyScript;
	private bool flee;

	public override void setAnimalScript(AbstractAnimalScript animalScript) {
		this.animalScript = animalScript;
		thisFlyScript = getMoveScript<FlyScript>();
	}

	public override void doUpdateAction() {
		if (getState() == null) {
			changeState("fly");
		}

		switch (state) {
			case "fly":
				// A fleeing leg uses the run time; the heading is set only when startTimer reports
				// that it started.
				if (timer.startTimer(getRandValue(flee ? animalScript.timingParams.run : animalScript.timingParams.fly))) {
					moveDirection = getFlyDirection();
					thisFlyScript.setDirection(moveDirection);
				}
				if (flee) {
					thisFlyScript.run();
				} else {
					thisFlyScript.walk();
				}
				// Re-entering "fly" restarts the timer, so the next leg picks a new heading, and
				// flee lasts only one leg.
				if (timer.isTimeFinished() || thisFlyScript.cantMove()) {
					flee = false;
					changeState("fly");
				}
				break;
			case "damage":
				timer.startTimer(animalScript.getStateAnimationTime());
				thisFlyScript.run();
				if (timer.isTimeFinished()) {
					flee = true;
					changeState("fly");
				}
				break;
			case "dieInAir":
				thisFlyScript.fall();
				if (thisFlyScript.isGrounded()) {
					thisFlyScript.reset();
					changeState("die");
				}
				break;
			case "die":
				timer.startTimer(animalScript.getStateAnimationTime());
				if (timer.isTimeFinished()) {
					animalScript.die();
					changeState("freeze");
				}
				break;
		}
	}

	public override void buddyDamagedAction() {
		if (state == "fly") {
			flee = true;
			changeState("fly");
		}
	}

	private Vector3 getFlyDirection() {
		if (flee) {
			animalScript.findPlayerAsTarget();
			return animalScript.getVectorToTarget().normalized * -1f;
		}
		// Past the x of the life radius the bird heads home; otherwise it gets a random, not
		// normalized heading on the ground plane.
		if (getVectorToBornPosition().magnitude > animalScript.animalLifeRadius.x) {
			return getVectorToBornPosition().normalized;
		}
		return new Vector3(Random.Range(-1f, 1f), 0f, Random.Range(-1f, 1f));
	}
}
