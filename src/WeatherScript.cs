/*
 * Component whose Start and Update hooks perform no work.
 */
using UnityEngine;

public class WeatherScript : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
