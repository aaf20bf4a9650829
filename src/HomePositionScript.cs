/*
 * Controls a home spot the player can buy. Ownership is saved through Preffs under the object's
 * name, and refreshState swaps the tag and textures to match. While the Player is inside the
 * trigger, the spot is GameManager's current home: an owned spot restores health to 100 and shows
 * the owned panel, and an unowned one shows the buy panel. Leaving clears the current home and
 * hides both panels. The animator runs only while the player is within 500 units, checked every
 * three seconds.
 */
using UnityEngine;

public class HomePositionScript : MonoBehaviour
{

    public MeshRenderer bottom;
    public MeshRenderer light;
    public MeshRenderer iconSide1;
    public MeshRenderer iconSide2;
    public int price = 200;

    public Texture2D activeBottom;
    public Texture2D activeLight;
    public Texture2D activeIconSide;

    public Texture2D inactiveBottom;
    public Texture2D inactiveLight;
    public Texture2D inactiveIconSide;

    /// <summary>
    /// Only a stored 1 reads as owned. The key is the object name, so spots sharing a name share
    /// ownership.
    /// </summary>
    public bool isOwned
    {
        get
        {
            return Preffs.getHomePositionIsOwned(gameObject.name) == 1 ? true : false;
        }
        set
        {
            Preffs.setHomePositionIsOwned(gameObject.name, value ? 1 : 0);
        }
    }

    private Vector3 ownPosition;
    private Animator thisAnimator;

    /// <summary>
    /// In HuntSeason mode the spot removes itself before Start runs.
    /// </summary>
    void Awake()
    {
        if (GameManager.instance.gameMode == GameManager.GameMode.HuntSeason)
        {
            Destroy(gameObject); // destroy on hunting mode
        }
    }

    void Start()
    {
        thisAnimator = GetComponent<Animator>();
        ownPosition = transform.position;
        refreshState();

        // The first distance check runs one second after Start, then every three seconds, so the
        // animator can stay in its last state for up to three seconds.
        InvokeRepeating("invokedUpdate", 1f, 3f);
    }

    void invokedUpdate()
    {
        if (Vector3.Distance(ownPosition, Registry.playerPosition) > 500)
        {
            thisAnimator.enabled = false;
        }
        else
        {
            thisAnimator.enabled = true;
        }
    }

    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag == "Player")
        {
            // GameManager keeps this reference until OnTriggerExit, which lets other code act on
            // the spot the player stands in.
            GameManager.instance.currentHomePosition = this;

            if (isOwned)
            {
                PlayerScript.instance.health = 100;
                // The health bar is updated right away so it shows the healed value without
                // waiting for another update.
                MenuController<GameMenuController>.instance.healthBar.setHealth(PlayerScript.instance.health);
                MenuController<GameMenuController>.instance.panel.showButton(MenuController<GameMenuController>.instance.panel.homeOwnedPositionPanel);
            }
            else
            {
                // The buy panel is refreshed before it is shown, so it displays current data for
                // this spot.
                MenuController<GameMenuController>.instance.panel.refreshHomePanel();
                MenuController<GameMenuController>.instance.panel.showButton(MenuController<GameMenuController>.instance.panel.homePositionPanel);
            }
        }
    }

    void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.tag == "Player")
        {
            // Both panels are hidden, because the player may have bought the spot while inside it
            // and so seen either panel.
            GameManager.instance.currentHomePosition = null;

            MenuController<GameMenuController>.instance.panel.hideButton(MenuController<GameMenuController>.instance.panel.homePositionPanel);
            MenuController<GameMenuController>.instance.panel.hideButton(MenuController<GameMenuController>.instance.panel.homeOwnedPositionPanel);
        }
    }

    /// <summary>
    /// Saves ownership, shows the owned panel and restores the owned look, while the player is
    /// still inside the trigger.
    /// </summary>
    public void buy()
    {
        isOwned = true;
        this.tag = "HomeOwned";

        MenuController<GameMenuController>.instance.panel.showButton(MenuController<GameMenuController>.instance.panel.homeOwnedPositionPanel);

        refreshState();
    }

    /// <summary>
    /// Reading .material gives each renderer its own material instance, so the texture change
    /// affects only this spot.
    /// </summary>
    void refreshState()
    {
        if (isOwned)
        {
            this.tag = "HomeOwned";
            bottom.material.mainTexture = activeBottom;
            light.material.mainTexture = activeLight;
            iconSide1.material.mainTexture = activeIconSide;
            iconSide2.material.mainTexture = activeIconSide;
        }
        else
        {

            this.tag = "Home";
            bottom.material.mainTexture = inactiveBottom;
            light.material.mainTexture = inactiveLight;
            iconSide1.material.mainTexture = inactiveIconSide;
            iconSide2.material.mainTexture = inactiveIconSide;
        }
    }

}
