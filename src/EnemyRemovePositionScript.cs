/*
 * Removes any Enemy-tagged collider entering this trigger through its AnimalScript.
 */
using UnityEngine;

public class EnemyRemovePositionScript : MonoBehaviour {


	void OnTriggerEnter(Collider other)
	{	
		if( other.gameObject.tag == "Enemy" ) {
			other.GetComponent<AnimalScript>().remove();
		}
	}
}
