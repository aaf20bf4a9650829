/*
 * Raises the game's enter-position event when an Enemy-tagged collider enters this trigger.
 */
using UnityEngine;

public class EnterEventSender : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		if(other.GetComponent<Collider>().gameObject.tag == "Enemy")
			GameManager.instance.enterPositionEvent();
	}
}
