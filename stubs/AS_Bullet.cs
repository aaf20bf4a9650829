// Stands in for the ballistics kit's bullet: it flies straight ahead and, each fixed step, casts a
// ray along the way it went; a collider with an AS_BulletHiter takes the hit, any other ends it.
using UnityEngine;

public class AS_Bullet : MonoBehaviour {

	public float bulletDamageMultiplier = 1;
	// Metres per second.
	public float speed = 300;

	void FixedUpdate() {
		Vector3 lastPosition = transform.position;
		transform.position += transform.forward * speed * Time.fixedDeltaTime;

		RaycastHit hit;
		if (Physics.Raycast(lastPosition, transform.forward, out hit, speed * Time.fixedDeltaTime)) {
			AS_BulletHiter hiter = hit.collider.GetComponent<AS_BulletHiter>();
			if (hiter) {
				hiter.OnHit(hit, this);
			} else {
				Destroy(gameObject);
			}
		}
	}
}
