/*
 * Maps an animal name to named animation states, each holding one or more clip names, and returns
 * a random clip for a requested state. The constructor fills the table once per animal from a
 * hard-coded switch, and getAnimationState picks uniformly among the clips listed for the key.
 * Ground animals use idle, look, walk, run, aim, attack, damage, die and freeze. The eagle and
 * pigeon replace the movement and attack keys with fly, takeoff, landing, falling and dieInAir.
 */
using System;
using System.Collections.Generic;

public class Specification
{
	/// <summary>
	/// Keys are state names and values are the candidate clip names for that state. Each case adds
	/// every key once, because Dictionary.Add throws on a duplicate key.
	/// </summary>
	private Dictionary<string, string[]> animationStates = new Dictionary<string, string[]>();
	private static UnityEngine.Random thisRandom = new UnityEngine.Random();

	public Specification (string animalName){
		// Names must match exactly, including case. An unknown name reaches default and leaves the
		// table empty, so any later lookup throws KeyNotFoundException.
		switch (animalName)
		{
			case "bear" :
				// Each idle request picks the roar or the plain idle with equal chance.
				animationStates.Add("idle", new string[]{"4LegsRoar","idle4Legs"});
				animationStates.Add("look", new string[]{"4LegsRoar","idle4Legs"});
				animationStates.Add("walk", new string[]{"walk"});
				animationStates.Add("run", new string[]{"run"});
				// aim reuses the run clip, as it does for most ground animals.
				animationStates.Add("aim", new string[]{"run"});
				// There are three attack clips: Random.Range(0, 3) yields 0, 1 or 2, so each clip
				// is chosen about a third of the time.
				animationStates.Add("attack", new string[]{"4LegsBiteAttack","4LegsClawsAttackL","4LegsClawsAttackR"});
				animationStates.Add("damage", new string[]{"4LegsGetHit"});
				animationStates.Add("die", new string[]{"4LegsDeath"});
				animationStates.Add("freeze", new string[]{"idle4Legs"});
				break;
			case "boar":
				// The boar's idle and look share the same two clips, so look plays the same as
				// idle.
				animationStates.Add("idle", new string[]{"idle1","idle2"});
				animationStates.Add("look", new string[]{"idle1","idle2"});
				animationStates.Add("walk", new string[]{"walk"});
				animationStates.Add("run", new string[]{"run"});
				animationStates.Add("aim", new string[]{"run"});
				animationStates.Add("attack", new string[]{"attack1","attack2","attack3"});
				animationStates.Add("damage", new string[]{"getHit"});
				animationStates.Add("die", new string[]{"death"});
				animationStates.Add("freeze", new string[]{"idle1"});
				break;
			case "wolf":
				animationStates.Add("idle", new string[]{"idleNormal","howl"});
				// Unlike idle, look has a single clip, so it always returns idleLookAround.
				animationStates.Add("look", new string[]{"idleLookAround"});
				animationStates.Add("walk", new string[]{"walk"});
				animationStates.Add("run", new string[]{"run"});
				animationStates.Add("aim", new string[]{"run"});
				// There is a single attack clip, so every wolf attack request returns standBite.
				animationStates.Add("attack", new string[]{"standBite" });
				animationStates.Add("damage", new string[]{"getHit"});
				animationStates.Add("die", new string[]{"death"});
				animationStates.Add("freeze", new string[]{"idleNormal"});
				break;
			case "crocodile":
				animationStates.Add("idle", new string[]{"idleRest","idleStand" });
				animationStates.Add("look", new string[]{"idleStand"});
				animationStates.Add("walk", new string[]{"walk"});
				animationStates.Add("run", new string[]{"run"});
				animationStates.Add("aim", new string[]{"run"});
				// Four bite variants, including walking and running bites.
				animationStates.Add("attack", new string[]{"biteLow","biteHigh","walkBite","runBite"});
				animationStates.Add("damage", new string[]{"getHit"});
				animationStates.Add("die", new string[]{"death"});
				animationStates.Add("freeze", new string[]{"idleRest"});
				break;
			case "lion":
				animationStates.Add("idle", new string[]{"idle", "roar"});
				animationStates.Add("look", new string[]{"idle"});
				animationStates.Add("walk", new string[]{"walk"});
				animationStates.Add("run", new string[]{"run"});
				animationStates.Add("aim", new string[]{"run"});
				// Three attack clips of different kinds, each picked with probability 1/3.
				animationStates.Add("attack", new string[]{"bite","jumpAttack","clawsAttackCombo"});
				animationStates.Add("damage", new string[]{"getHit"});
				animationStates.Add("die", new string[]{"death"});
				animationStates.Add("freeze", new string[]{"idle"});
				break;
			case "rhinoceros":
				animationStates.Add("idle", new string[]{"idleEat", "idleBreathe"});
				animationStates.Add("look", new string[]{"idleBreathe"});
				animationStates.Add("walk", new string[]{"walk"});
				animationStates.Add("run", new string[]{"run"});
				animationStates.Add("aim", new string[]{"run"});
				animationStates.Add("attack", new string[]{"simpleAttack","2HitAttack","walk2HitAttack"});
				animationStates.Add("damage", new string[]{"getHit"});
				animationStates.Add("die", new string[]{"death"});
				animationStates.Add("freeze", new string[]{"idleEat"});
				break;
			case "elephant":
				animationStates.Add("idle", new string[]{"idleEat", "idleLookAround","amble"});
				animationStates.Add("look", new string[]{"idleLookAround"});
				animationStates.Add("walk", new string[]{"walk"});
				// The elephant has no run clip, so run and aim both play walk.
				animationStates.Add("run", new string[]{"walk"});
				animationStates.Add("aim", new string[]{"walk"});
				// Four tusk attacks, each picked with probability 1/4.
				animationStates.Add("attack", new string[]{"tuskAttackL","tuskAttackR","TuskComboAttack","ambleTuskAttack"});
				animationStates.Add("damage", new string[]{"getHit"});
				animationStates.Add("die", new string[]{"death"});
				// freeze reuses one of the idle clips, as it does for every ground animal; the
				// birds instead freeze on a clip that is not in their idle set.
				animationStates.Add("freeze", new string[]{"idleEat"});
				break;
			case "fox":
				animationStates.Add("idle", new string[]{"idle1", "idle2"});
				animationStates.Add("look", new string[]{"idle1", "idle2"});
				animationStates.Add("walk", new string[]{"walk"});
				animationStates.Add("run", new string[]{"run"});
				animationStates.Add("aim", new string[]{"run"});
				animationStates.Add("attack", new string[]{"bite", "runBite"});
				animationStates.Add("damage", new string[]{"getHit"});
				animationStates.Add("die", new string[]{"death"});
				animationStates.Add("freeze", new string[]{"idle1"});
				break;
			case "hippopotamus":
				animationStates.Add("idle", new string[]{"idle1", "idle2"});
				animationStates.Add("look", new string[]{"idle1", "idle2"});
				animationStates.Add("walk", new string[]{"walk"});
				animationStates.Add("run", new string[]{"run"});
				animationStates.Add("aim", new string[]{"run"});
				animationStates.Add("attack", new string[]{"bite"});
				animationStates.Add("damage", new string[]{"getHit"});
				animationStates.Add("die", new string[]{"death"});
				animationStates.Add("freeze", new string[]{"idle1"});
				break;
			case "rabbit":
				animationStates.Add("idle", new string[]{"idle1", "idle2"});
				animationStates.Add("look", new string[]{"idle1", "idle2"});
				// The rabbit walks with either hop or littleMove, and hop also serves as its
				// damage reaction.
				animationStates.Add("walk", new string[]{"hop", "littleMove"});
				animationStates.Add("run", new string[]{"run"});
				animationStates.Add("aim", new string[]{"run"});
				animationStates.Add("attack", new string[]{""});
				animationStates.Add("damage", new string[]{"hop"});
				animationStates.Add("die", new string[]{"death"});
				animationStates.Add("freeze", new string[]{"idle1"});
				break;
			case "stag":
				animationStates.Add("idle", new string[]{"idle1", "idle2"});
				animationStates.Add("look", new string[]{"idle1", "idle2"});
				animationStates.Add("walk", new string[]{"walk"});
				animationStates.Add("run", new string[]{"run"});
				animationStates.Add("aim", new string[]{"run"});
				// Two horn attacks, each chosen half the time.
				animationStates.Add("attack", new string[]{"hornAttack1", "hornAttack2"});
				animationStates.Add("damage", new string[]{"getHit"});
				animationStates.Add("die", new string[]{"death"});
				animationStates.Add("freeze", new string[]{"idle1"});
				break;
			case "zebra":
				// Three idle candidates, each with a one-in-three chance.
				animationStates.Add("idle", new string[]{"idleEat", "idleBreathe", "idleLookAround"});
				animationStates.Add("look", new string[]{"idleLookAround"});
				animationStates.Add("walk", new string[]{"walk", "walkEat"});
				// run picks galop or trot, but aim always uses galop.
				animationStates.Add("run", new string[]{"galop", "trot"});
				animationStates.Add("aim", new string[]{"galop"});
				animationStates.Add("attack", new string[]{});
				animationStates.Add("damage", new string[]{"getHit"});
				animationStates.Add("die", new string[]{"death"});
				animationStates.Add("freeze", new string[]{"idleEat"});
				break;
			case "eagle":
				animationStates.Add("idle", new string[]{"walk"});
				// fly picks among four clips, while takeoff always uses flyNormal.
				animationStates.Add("fly", new string[]{"flyNormal","flyPrey","glideNormal","glidePrey"});
				animationStates.Add("takeoff", new string[]{"flyNormal"});
				animationStates.Add("landing", new string[]{"landingFloor"});
				animationStates.Add("falling", new string[]{"falling"});
				// Birds reuse walk as their damage clip, as they also do for idle.
				animationStates.Add("damage", new string[]{"walk"});
				// There are separate states for dying in the air and for hitting the ground.
				animationStates.Add("dieInAir", new string[]{"deathGoToFallPrey"});
				animationStates.Add("die", new string[]{"hitTheGround"});
				animationStates.Add("freeze", new string[]{"idleFloor1"});
				break;
			case "pigeon":
				animationStates.Add("idle", new string[]{"walk"});
				animationStates.Add("fly", new string[]{"fly","glide"});
				animationStates.Add("takeoff", new string[]{"fly"});
				animationStates.Add("landing", new string[]{"landing"});
				animationStates.Add("falling", new string[]{"fall"});
				animationStates.Add("damage", new string[]{"walk"});
				animationStates.Add("dieInAir", new string[]{"inAirDeathGoToFall"});
				animationStates.Add("die", new string[]{"inAirDeathHitTheFloor"});
				animationStates.Add("freeze", new string[]{"idle1"});
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Returns one clip name for the state, picked uniformly from its candidates. Random.Range with
	/// integers excludes the upper bound, so the index stays within the array. A key the animal
	/// lacks, such as attack for a bird, throws KeyNotFoundException.
	/// </summary>
	public string getAnimationState(string state){
		string[] rndSet = animationStates[state];
		string result = rndSet[UnityEngine.Random.Range(0, rndSet.Length)];
		return result;
	}
}
