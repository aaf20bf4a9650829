/*
 * On a bullet hit, plays audio and sends the root object a body HitInfo with the bullet's
 * unchanged damage multiplier, then runs base handling.
 */
using UnityEngine;

[RequireComponent (typeof (CapsuleCollider))]
public class HitBody : AS_BulletHiter {

	public HitBody() {
		
	}

	public override void OnHit(RaycastHit hit, AS_Bullet bullet) {
		AddAudio(hit.point);
		HitInfo info = new HitInfo ();
		info.info = "body"; // type
		info.bulletDamageMultiplier = bullet.bulletDamageMultiplier;
		RootObject.SendMessage ("hitMessage", info);
		base.OnHit (hit, bullet);
	}
}
