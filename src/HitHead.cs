/*
 * On a bullet hit, plays audio and sends the root object a head HitInfo with the damage multiplier
 * doubled, so 1.5 becomes 3.0, then runs base handling.
 */
using UnityEngine;

[RequireComponent (typeof (CapsuleCollider))]
public class HitHead : AS_BulletHiter {

	public HitHead() {
	
	}

	public override void OnHit(RaycastHit hit, AS_Bullet bullet) {
		AddAudio(hit.point);
		HitInfo info = new HitInfo ();
		info.info = "head"; // type
		info.bulletDamageMultiplier = bullet.bulletDamageMultiplier * 2.0f;
		RootObject.SendMessage ("hitMessage", info);
		base.OnHit (hit, bullet);
	}

}
