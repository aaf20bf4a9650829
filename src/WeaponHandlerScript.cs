/*
 * Loads the selected weapon prefab from Resources, places it under a given transform, and passes
 * shoot, zoom, reload, breath and aim-adjust requests on to its WeaponScript. Start loads the
 * weapon whose id GameManager reports. loadWeaponById destroys any previous weapon, instantiates
 * the new one by its registry name, and then runs setupWeapon, which wires in the camera and scope
 * crosshair before calling the optional callback.
 */
using UnityEngine;
using System;
public class WeaponHandlerScript : MonoBehaviour {
    public Camera weaponCamera;
    public Transform parentTransform;
    public Vector3[] localPositions;
    [HideInInspector]
    public WeaponScript currentWeaponScript;

    GameObject currentWeapon;
    int currentWeaponId;
    string currentWeaponName;
    void Start()
    {
        // Load weapon
        loadWeaponById(GameManager.instance.getSelectedWeaponId());
    }

    public void setupWeapon(Action callback = null) {
        // Set weapon parent
        currentWeapon.transform.parent = parentTransform;
        // Copies the world position into the local position, so the prefab's spawned position
        // becomes its offset from parentTransform.
        currentWeapon.transform.localPosition = currentWeapon.transform.position;

        // Renaming removes the "(Clone)" suffix that Instantiate appends.
        currentWeapon.name = currentWeaponName;

        // Setup weapon script
        currentWeaponScript = currentWeapon.GetComponent<WeaponScript>();
        currentWeaponScript.weaponCamera = weaponCamera;

        // Show weapon
        currentWeapon.SetActive(true);

        // Set scope crosshair
        MenuController<GameMenuController>.instance.scope.material.mainTexture = currentWeaponScript.crosshairZoom;

        if(callback != null)
            callback();
        
    }
    public void zoom(float percent)
    {
        // Zoom weapon
        currentWeaponScript.zoom(percent);
    }
    public bool reload()
    {
        return currentWeaponScript.reload();
    }
    public void offsetAdjust(Vector2 delta)
    {
        currentWeaponScript.offsetAdjust(delta);
    }
    public void shoot()
    {
        currentWeaponScript.shoot();
    }
    public void holdBreath(int noiseMult)
    {
        currentWeaponScript.FPSmotor.Holdbreath(noiseMult);
    }


    void loadWeapon()
    {
        var resource = Resources.Load("HandledWeapons/" + currentWeaponName);
        currentWeapon = (GameObject)Instantiate(resource);
    }

    public void loadWeaponById(int weaponId, Action callback = null) {
        // Set current weapon
        currentWeaponId = weaponId;
        currentWeaponName = Weapons.instance.getByIndex(currentWeaponId).name;

        // Unload weapon
        if (currentWeaponScript) {
            // Destroy is deferred to the end of the frame, so the old and new weapons briefly
            // exist together.
            Destroy(currentWeaponScript.gameObject);
        }

        // Load weapon
        loadWeapon();
        setupWeapon(callback);
    }
}
