/*
 * refresh runs whenever the object is enabled and every 10 seconds from Start.
 */
using UnityEngine;

public class HomeMapScript : MonoBehaviour {

	private bool isBought;
	public Material[] h_materials;
	
	void Start () {
		InvokeRepeating("refresh", 0, 10f);
	}

	void OnEnable () {
		refresh ();
	}

	void refresh () {
	}
}
