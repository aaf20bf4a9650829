/*
 * Shows the player's money, re-read every refreshRate seconds.
 */
using UnityEngine;

public class PlayerInfoScript : MonoBehaviour {

    public TextMesh armory;
    public TextMesh aids;
    public TextMesh gold;
    public TextMesh money;

    public float refreshRate = 0.5f;

	// Use this for initialization
	void Start ()
    {
        // The method is invoked by name, so renaming refreshValues silently stops the refresh.
        InvokeRepeating("refreshValues", 0, refreshRate);
	}

    public void refreshValues ( )
    {
        money.text = PlayerModel.instance.money.ToString();
    }
}
