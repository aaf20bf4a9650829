/*
 * Moves and turns a marker on the big map to follow the player. It takes the live player's
 * transform during a hunt and a stored pose otherwise, and falls back to a fixed spot when the
 * pose is at the origin.
 */
using UnityEngine;

public class BigMapPlayerScript : MonoBehaviour {

	public float mapDiameter = 2.5f;
	public float realDiameter = 20000;
	private bool activeMode;
	private Transform playerActiveTransform;
	private Vector3 playerPosition;
	private Quaternion playerRotation;
	
	void Start () {
		// The live player exists only during a hunt; in the main menu the marker keeps the default spot.
		activeMode = PlayerScript.instance != null;
	}
	
	void Update () {
		Vector3 newPosition;
		Quaternion newRotation;
		if(activeMode){
			if(playerActiveTransform == null){
				GameObject player = GameObject.FindGameObjectWithTag("Player");
				// Found by tag once and cached for later frames.
				playerActiveTransform = player.GetComponent<Transform>();
			}
			newPosition = playerActiveTransform.position;
			newRotation = playerActiveTransform.rotation;
		} else {
			newPosition = playerPosition;
			newRotation = playerRotation;
		}
		if(newPosition != Vector3.zero){
			transform.localPosition = getBigMapPosition(newPosition);
			transform.localRotation = getBigMapRotation (newRotation);
		} else {
			transform.localPosition = getBigMapPosition(new Vector3(-6071.85f, 2.2f, -6431.18f));
			transform.localRotation = getBigMapRotation (Quaternion.Euler(new Vector3(0f, 41f, 0f)));
		}
	}
	
	private Vector3 getBigMapPosition(Vector3 playerPosition){
		// World x and z become map x and y at mapDiameter/realDiameter scale, so x 4000 gives 2.5
		// * 4000 / 20000 = 0.5; local z is pinned at -1.
		Vector3 mapPosition = new Vector3 (mapDiameter * playerPosition.x / realDiameter, mapDiameter * playerPosition.z / realDiameter, -1f);
		return mapPosition;
	}
	
	private Quaternion getBigMapRotation(Quaternion playerRotation){
		Vector3 newRotation = new Vector3 (0, 0, -playerRotation.eulerAngles.y);
		return Quaternion.Euler (newRotation);
	}
}
