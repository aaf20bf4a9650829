// Stands in for the ballistics kit's hit receiver, the base of HitBody and HitHead: a collider
// that bullets report to.
using UnityEngine;

public class AS_BulletHiter : MonoBehaviour {

	public class HitInfo {
		public string info;
		public float bulletDamageMultiplier;
	}

	// The hit-sound prefab, the one that carries AS_SoundOnHit.
	public GameObject hitSoundPrefab;

	public GameObject RootObject {
		get { return transform.root.gameObject; }
	}

	public void AddAudio(Vector3 point) {
		Instantiate(hitSoundPrefab, point, Quaternion.identity);
	}

	public virtual void OnHit(RaycastHit hit, AS_Bullet bullet) {
		Destroy(bullet.gameObject);
	}
}
