/*
 * Shows the grab-corpse button while the player is inside this trigger and hides it when they
 * leave, and records the parent object as the corpse to grab.
 */
using UnityEngine;

public class CorpseScript : MonoBehaviour
{
	void OnTriggerEnter(Collider collider) {
		if(collider.gameObject.tag == "Player") {
			// The corpse is this trigger's parent, not the trigger object itself.
			PlayerScript.instance.corpseToGrab = gameObject.transform.parent.gameObject;

			 
			MenuController<GameMenuController>.instance.panel.showButton (MenuController<GameMenuController>.instance.panel.grabCorpsePanel);
		}
	}
	void OnTriggerStay(Collider collider) {
	}
	void OnTriggerExit(Collider collider) {
		if(collider.gameObject.tag == "Player") {
			MenuController<GameMenuController>.instance.panel.hideButton (MenuController<GameMenuController>.instance.panel.grabCorpsePanel);
		}
	}
}
