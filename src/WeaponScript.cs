/*
 * Runs one player weapon: firing bullets, the magazine and reserve ammo, reloading, zoom, weapon
 * sway, and the crosshair or scope overlay. Start loads the weapon's data from Weapons.instance by
 * GameObject name and derives zoom limit, aim noise and recoil from it. Update drives a state
 * machine (Idle, CoolDown, Reload): shoot moves Idle to CoolDown or Reload, and an empty clip in
 * Idle starts the reload animation. Its callback reloadFinishedEvent refills the clip. Zoom state
 * is shared between zoom, Update and OnGUI, which switch the weapon camera and the
 * GameMenuController scope and binocular overlays.
 */
using UnityEngine;
using VacuumShaders.TerrainToMesh;

/// <summary>
/// This script is attached to the weapon itself.  It contains all the
/// variables for the weapon *and* all the methods to fire from the weapon
/// as well. 
/// 
///  [Assignment: transform->weapon]
/// </summary>
[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(Animation))]
public class WeaponScript : MonoBehaviour
{
    //----------Weapon parameters----------

    public Texture2D crosshairImg;            //Crosshair image
    public int fieldOfView = 60;              //Camera angle

    public Texture2D crosshairZoom;           //Crosshair image (Zooming)

    public GameObject bullets;                //Bullet prefab

    public AudioClip SoundWeaponScriptFire;
    public AudioClip SoundReloadStart;        //Sound playing when reload starts
    public AudioClip SoundReloadEnd;          //Sound playing when reload is complete


    /// <summary>
    /// Set from weapon.accuracy in setupWeaponParameters and fed to the FPS controller's noiseX and
    /// noiseY every frame; stays 0 if accuracy is outside 1..5.
    /// </summary>
    private float accuracyNoise;               //Aiming precision [0=accurate], also weapon kicking
    /// <summary>
    /// Passed to FPSmotor.Stun on each shot; 7 remains when accuracy is outside 1..5, and automatic
    /// weapons halve whatever value is chosen.
    /// </summary>
    private float kickPower = 7;               //How hard will hit recoil effect

 
    /// <summary>
    /// Read in the CoolDown state: Idle returns once Time.time reaches this plus
    /// weapon.cooldownTime.
    /// </summary>
    private float lastShootTime;                // Time shooting
    /// <summary>
    /// Set while the reload animation plays and cleared in reloadFinishedEvent, so Update does not
    /// start a second reload animation on the next frame.
    /// </summary>
    private bool  reloadInProgress;             // Boolean answers Weapon time reloading 

    public GameObject shell;                    //Shell 
    public Transform shellSpawn;                //Shell spawn point position

	/// <summary>
	/// Seconds before each spawned bullet is destroyed.
	/// </summary>
	private float lifeTimeBullet = 2;				//Lifetime for bullets
	
    /// <summary>
    /// Accumulated by offsetAdjust and added to every bullet's random spread.
    /// </summary>
    private Vector2 offset = Vector2.zero;			 //For Touch Joystick

    enum WeaponState     
    {
        Idle,
        Reload,
        Shoot,
        CoolDown
    };

    //----------Camera zoom features----------
    public Vector3 cameraPosZoomed;                    // Camera position if zomed
    public Vector3 cameraRotZoomed;                    // Camera rotation if zoomed

    [HideInInspector]
    public float startFOV;                            //Field of view when  is not zoomed]
    private Vector3 startPos;                         //Camera first starting position
    private Vector3 startRot;                         //Camera first starting rotation
  
    
    /// <summary>
    /// Narrowest field of view the zoom slider reaches for scoped or plain zoom; binocular zoom
    /// uses 5 instead.
    /// </summary>
    private int     minFOV;                            //Minimum FOV that weapon can zoom; Determined automatically from distance property
    private WeaponState weaponState;                   //Current weapon state

    bool zoomMode = false;                             //If mode weapon is zoomed? 
    bool hideWeaponWhileZooming = true;          //Hide or not your weapon, while aiming 
 

    /// <summary>
    /// Base look sensitivity; when zoomed it is scaled by the current field of view.
    /// </summary>
    float mouseSensitive = 1;
            
    //----------Weapon parameters----------
    private int leftBulletsInClip;            //Left ammo in clip
    /// <summary>
    /// Reserve ammo outside the clip; reload() returns clip rounds here and reloadFinishedEvent
    /// draws the next clip from it.
    /// </summary>
    private int ammoCount;                     //Count ammunition for weapon in the magazine but without clip

    [HideInInspector]
    public FPSController FPSmotor;             //Player's FPS Script
    [HideInInspector]

    public Camera weaponCamera;                //Weapon camera
  
    /// <summary>
    /// Not read anywhere in this class.
    /// </summary>
    Quaternion restRotation;                   //Weapon started position 
    /// <summary>
    /// Rest pose that FixedUpdate sways around and pulls the weapon toward.
    /// </summary>
    Vector3 restPosition;                      //Weapon started position 
    
    /// <summary>
    /// Data for this weapon (clip size, cooldown, spread, scope flag); shoot writes the remaining
    /// total ammo back into it.
    /// </summary>
    Weapon weapon;                             //Weapon base

    WeaponAnimator thisWeaponAnimator;         //Weapon animator
    AudioSource thisAurdioSource;              //Weapon sound

    Transform weaponCameraTransform;
    //----------Start----------
    // Initialization script
    // ############################################

    void Start()
    {        
        thisWeaponAnimator = GetComponent<WeaponAnimator>();                 // Link to Weapon Animator
        // Searches the whole hierarchy under the root object, so the weapon must be mounted inside
        // the player that owns the FPSController.
        FPSmotor = transform.root.GetComponentInChildren<FPSController>();   // Get own FPS Script
        zoomMode = false;                                                    // By default the zoom mode is disabled
        thisAurdioSource = GetComponent<AudioSource>();                      // Linkip to Weapon AUDIO's Transform 
             
        // Without a weapon camera, startFOV keeps its previous value and the later assignments to
        // weaponCamera.fieldOfView below cannot run.
        if(weaponCamera)                                                    //if have camera 
        {
              weaponCameraTransform = weaponCamera.transform;              
              startFOV = fieldOfView;                                        //parameter - StartFOV
              startPos = weaponCameraTransform.localPosition;                //positionStart
              startRot = weaponCameraTransform.localRotation.eulerAngles;    //rotationStart
        }
      
        // The weapon data is looked up by the GameObject's name. setupWeaponParameters below
        // depends on it, so this must come first.
        weapon = Weapons.instance.getByName(gameObject.name);                //load weapons with possibility modification

        // Leaves the clip empty, so the first Update in Idle starts a reload at once.
        setupWeaponParameters();                                             //base settings weapon
   

        zoomMode = false;                                                    //mode scope disable by default 
        weaponCamera.fieldOfView = startFOV;                                 //start parameters for weaponCamera and FPS controller cameras
        FPSmotor.FPSCamera.fieldOfView = startFOV;
        
        transform.localRotation = Quaternion.identity;                       //reset local rotation
        // Writes the multiplier onto the bullet prefab's AS_Bullet, so every bullet spawned from
        // that prefab carries it.
        bullets.GetComponent<AS_Bullet>().bulletDamageMultiplier =           //damage Multiply of weapon
        weapon.bulletDamageMultiplier;               
    }

    void Awake()
    {
        restRotation = transform.localRotation;
        restPosition = transform.localPosition;

        // Awake runs before Start and drops the weapon one unit below the rest pose stored in
        // restPosition. FixedUpdate then lerps it back up into view.
        transform.localPosition -= Vector3.up;
    }


    void FixedUpdate()
    {
        if (!FPSmotor)
            return;

        // Half the player's speed, clamped to 0..10, picks the sway profile. Example: moving at 6
        // units/s gives vel 3, which is above 2, so the fast bob (velGap 1.4, snap 0.1) is used.
        float vel = FPSmotor.motor.controller.velocity.magnitude * 0.5f;
        vel = Mathf.Clamp(vel, 0, 10);

        float velGap = 0;
        float snapSpeedY = 0.055f;
        float snapSpeedX = 0.055f;

        // Below 1 (standing or creeping) velGap 0 makes both trig arguments 0, so the target is a
        // fixed offset rather than a bob.
        if (vel > 2)
        {
            velGap = 1.4f;
            snapSpeedY = 0.1f;
            snapSpeedX = 0.1f;
        }

        else if (vel < 1)
        {
            velGap = 0;
            snapSpeedY = 0.02f;
            snapSpeedX = 0.02f;
        }

        else
        {
            velGap = 1;
            snapSpeedY = 0.055f;
            snapSpeedX = 0.055f;
        }

        // Vertical bob runs at twice the horizontal frequency; with snap 0.1 the amplitudes are
        // 0.03 vertically and 0.02 horizontally.
        float swayY = Mathf.Cos(Time.time * 10 * velGap) * 0.3f * snapSpeedY;
        float swayX = Mathf.Sin(Time.time * 5 * velGap) * 0.2f * snapSpeedX;

        // Lerp by fixedDeltaTime*3 eases toward the target instead of snapping, which also raises
        // the weapon out of the drop applied in Awake.
        transform.localPosition = Vector3.Lerp(transform.localPosition, restPosition + new Vector3(swayX, swayY, 0), Time.fixedDeltaTime * 3);
    }

    void Update()
    {
        // Hides the weapon model while zoomed and shows it otherwise, but only while the weapon
        // camera is enabled; OnGUI turns the camera off for scope and binocular overlays.
        if (hideWeaponWhileZooming && FPSmotor && weaponCamera.enabled)
        {
            FPSmotor.HideWeaponScript(!zoomMode);
        }

        switch (weaponState)
        {
            case WeaponState.Idle:           
                // With an empty clip, Idle either starts the reload animation (reserve ammo left)
                // or moves to Reload to wait for ammo; reloadFinishedEvent does the actual refill.
                if (leftBulletsInClip <= 0)
                {
                    if (ammoCount > 0 && !reloadInProgress) 
                    {
                        reloadInProgress = true;
                        thisWeaponAnimator.doReloadAnimation(reloadFinishedEvent);

                        // When reloading while zoomed, the camera is rolled and briefly stunned.
                        if (FPSmotor && zoomMode)
                        {
                            FPSmotor.CameraForceRotation(new Vector3(0, 0, 20));
                            FPSmotor.Stun(0.2f);
                        }

                        if (SoundReloadStart && thisAurdioSource != null)
                        {
                            thisAurdioSource.PlayOneShot(SoundReloadStart);
                        }

                    }
                    else if (!reloadInProgress)
                    {
                        weaponState = WeaponState.Reload;
                    }                   
                }
                break;
            case WeaponState.CoolDown:              
                if (Time.time >= lastShootTime + weapon.cooldownTime)
                {
                    weaponState = WeaponState.Idle;
                }                
                break;
            case WeaponState.Reload:              
                // Reload only waits here: once ammo exists it drops zoom and returns to Idle,
                // where the empty clip triggers the animated reload.
                if (ammoCount > 0)
                {      
                    zoomMode = false;
                    weaponCamera.fieldOfView = startFOV;
                    FPSmotor.FPSCamera.fieldOfView = startFOV;    
                    weaponState = WeaponState.Idle;
                    MenuController<GameMenuController>.instance.toogleZoomState(GameMenuController.ZoomMode.NONE);
                }
                break;
            default:
                weaponState = WeaponState.Idle;
                break;
        }


        if (FPSmotor)
        {
            if (zoomMode)
            {
                // Sensitivity falls with the field of view; with mouseSensitive 1, a zoomed FOV of
                // 20 gives 0.32 and a FOV of 60 gives 0.96.
                FPSmotor.sensitivityXMult = mouseSensitive * 0.16f / 10f * weaponCamera.fieldOfView;
                FPSmotor.sensitivityYMult = mouseSensitive * 0.16f / 10f * weaponCamera.fieldOfView;
                FPSmotor.Noise = true;
            }                
            else
            {
                FPSmotor.sensitivityXMult = mouseSensitive;
                FPSmotor.sensitivityYMult = mouseSensitive;
                FPSmotor.Noise = true;
            }
            

            // Noise shrinks as the camera zooms. With startFOV 60: unzoomed 60/60+1 = 2 halves
            // accuracyNoise; at FOV 20, 60/20+1 = 4 quarters it.
            FPSmotor.noiseX = FPSmotor.noiseY = accuracyNoise / (startFOV / FPSmotor.FPSCamera.fieldOfView + 1);
        }




        if (thisAurdioSource != null) 
        {
            // Sound pitch follows Time.timeScale so slow motion lowers it, floored at 0.5.
            thisAurdioSource.pitch = Time.timeScale;
            if (thisAurdioSource.pitch < 0.5f) 
            {
                thisAurdioSource.pitch = 0.5f;
            }
        }

        // Moving the camera between start and zoomed poses applies only to weapons without a
        // scope; scoped weapons zoom through field of view and the scope overlay alone.
        if (!weapon.scope)
        {
            if (zoomMode)
            {
                // Each frame closes a share of the gap (deltaTime*3) toward the zoomed pose; the
                // inequality checks skip the lerp once exactly there.
                if (weaponCameraTransform.localPosition != cameraPosZoomed)
                {
                    weaponCameraTransform.localPosition = Vector3.Lerp(weaponCamera.transform.localPosition, cameraPosZoomed, Time.deltaTime * 3);
                }
                if (weaponCameraTransform.localRotation.eulerAngles != cameraRotZoomed)
                {
                    weaponCameraTransform.localRotation = Quaternion.Lerp(Quaternion.Euler(weaponCamera.transform.localRotation.eulerAngles), Quaternion.Euler(cameraRotZoomed), Time.deltaTime * 3);
                }
            }
            else
            {
                if (weaponCameraTransform.localPosition != startPos)
                {
                    weaponCameraTransform.localPosition = Vector3.Lerp(weaponCamera.transform.localPosition, startPos, Time.deltaTime * 3);
                }
                if (weaponCameraTransform.localRotation.eulerAngles != startRot)
                {
                    weaponCameraTransform.localRotation = Quaternion.Lerp(Quaternion.Euler(weaponCamera.transform.localRotation.eulerAngles), Quaternion.Euler(startRot), Time.deltaTime * 3);
                }
            }
        }

    }
  


    // ---------- CUSTOM METHODS  ----------

    private void setupWeaponParameters()
    {
        // Both assignments run, and the second sets the reserve to 51 full clips.
        ammoCount = weapon.ammoCount;
        // It`s a demo
        ammoCount = weapon.clipSize * 51;

        leftBulletsInClip = 0;

        refreshAmmoUI();

        minFOV = 20;
        // Weapon distance 1..5 maps to a narrower minFOV as distance rises; any other value keeps
        // 20.
        switch (weapon.distance)
        {
            case 5: minFOV = 3; break;
            case 4: minFOV = 7; break;
            case 3: minFOV = 20; break;
            case 2: minFOV = 30; break;
            case 1: minFOV = 45; break;            
        }

        // Higher accuracy means less aim noise and less recoil; values outside 1..5 leave both
        // untouched.
        switch (weapon.accuracy)
        {
            case 5: accuracyNoise = 0.02f; kickPower = 0.2f; break;
            case 4: accuracyNoise = 0.05f; kickPower = 2.0f; break;
            case 3: accuracyNoise = 0.12f; kickPower = 6f; break;
            case 2: accuracyNoise = 0.18f; kickPower = 8f; break;
            case 1: accuracyNoise = 0.25f; kickPower = 10f; break;
        }

        if (weapon.weaponType == Weapon.TYPE.automate)
        {
            kickPower /= 2f;
        }
    }

    /// <summary>
    /// Decreases the ammo
    /// </summary>
    /// <param name="count">How much ammo has been used</param>
    private void useAmmo(int count)
    {
        // If the request exceeds the reserve, nothing is subtracted; the UI is refreshed either
        // way.
        if (ammoCount >= count) {
            ammoCount -= count;
        }
        refreshAmmoUI();
    }

    /// <summary>
    /// This method performs the actual reload.
    /// </summary>
    public bool reload()
    {
        // Allowed only from Idle and when the clip is not full, so reloading during cooldown or
        // with a full clip returns false.
        if (weaponState == WeaponState.Idle && leftBulletsInClip < weapon.clipSize)
        {
            if (ammoCount > 0)
            {
                // Unspent clip rounds go back to the reserve before the clip is emptied; the
                // Reload state then hands back to Idle, which starts the animated refill.
                ammoCount += leftBulletsInClip;
                leftBulletsInClip = 0;
                weaponState = WeaponState.Reload;
                return true;
            }
        }
        return false;
    }


    public void reloadFinishedEvent()
    {
        reloadInProgress = false;

        // Refills the clip with up to clipSize rounds from the reserve. Example: clipSize 30 and
        // 12 in reserve gives a clip of 12 and a reserve of 0.
        leftBulletsInClip = Mathf.Clamp(weapon.clipSize, 0, ammoCount);
        useAmmo(leftBulletsInClip);

        thisWeaponAnimator.play();
        weaponState = WeaponState.Idle;

        thisWeaponAnimator.doIdleAnimation();

        if (SoundReloadEnd && thisAurdioSource != null)
        {
            thisAurdioSource.PlayOneShot(SoundReloadEnd);
        }
    }   



    /// <summary>
    /// Zoom all for parameters the camera.
    /// </summary>
    public void zoom(float percent)
    {
        
       
        // A slider value under 5 percent counts as zoom off: both cameras return to startFOV and
        // the menu zoom mode resets to NONE.
        if (percent < 5)
        {           
            zoomMode = false; //disable

            weaponCamera.fieldOfView = startFOV; //zoom leveling

            FPSmotor.FPSCamera.fieldOfView = startFOV;

            MenuController<GameMenuController>.instance.toggleActionBlock(true);//toggle button shoot
            MenuController<GameMenuController>.instance.zoomMode = GameMenuController.ZoomMode.NONE;           
        }
        else
        {
            zoomMode = true; // enable

            if (MenuController<GameMenuController>.instance.zoomMode == GameMenuController.ZoomMode.BINOKULARS)
            {
                // Binocular zoom interpolates from startFOV down to 5. Example: startFOV 60 at 50
                // percent gives 5 + 55*0.5 = 32.5.
                weaponCamera.fieldOfView = 5 + (startFOV - 5) * ((100 - percent) / 100);

                FPSmotor.FPSCamera.fieldOfView = 5 + (startFOV - 5) * ((100 - percent) / 100);
            }
            else
            {
                // Weapon zoom interpolates down to minFOV. Example: startFOV 60, minFOV 20, 50
                // percent gives 20 + 40*0.5 = 40; 100 percent gives 20.
                weaponCamera.fieldOfView = minFOV + (startFOV - minFOV) * ((100 - percent) / 100);

                FPSmotor.FPSCamera.fieldOfView = minFOV + (startFOV - minFOV) * ((100 - percent) / 100);
            }
            
        }
    }

    public bool isZoomMode()
    {
        return zoomMode;
    }

    /// <summary>
    /// Adjust offset for Joystick...
    /// </summary>
    public void offsetAdjust(Vector2 adj)
    {
        offset += adj;    
    }

    public void shoot()
    {
        // Shots are ignored outside Idle, so cooldown and reload block firing.
        if (weaponState == WeaponState.Idle)
        {                     
            if (leftBulletsInClip > 0)
            {

                if (FPSmotor)                
                    FPSmotor.Stun(kickPower);

                if (SoundWeaponScriptFire && thisAurdioSource != null)
                {
                    SoundEffects.playSound(SoundWeaponScriptFire);
                }

                // Each shot spawns bulletsPerShoot bullets (for example, pellets from one shell)
                // but takes usedBulletsPerShot from the clip.
                for (int i = 0; i < weapon.bulletsPerShoot; i++)
                {

                    if (bullets)
                    {
                        // Spawns at the world point under the screen centre, so bullets come from
                        // the view centre rather than the muzzle.
                        Vector3 spawnPosition = FPSmotor.FPSCamera.ScreenToWorldPoint(new Vector3((Screen.width / 2), (Screen.height / 2)));

                        GameObject go = (GameObject)Instantiate(bullets, spawnPosition, FPSmotor.FPSCamera.gameObject.transform.rotation);
                        // The whole deviation vector, joystick offset included, is scaled by 0.001
                        // before being added to the camera's forward direction.
                        go.transform.forward = weaponCamera.transform.forward + new Vector3(Random.Range(-weapon.spread, weapon.spread) + offset.x, Random.Range(-weapon.spread, weapon.spread) + offset.y, Random.Range(-weapon.spread, weapon.spread)) * 0.001f;

                        Destroy(go, lifeTimeBullet);
                        // Each bullet reports noise 50 to the player, doubled to 100 for sniper
                        // weapons.
                        PlayerScript.instance.makeNoise(50 * (weapon.weaponType == Weapon.TYPE.sniper ? 2 : 1));
                    }
                }

                thisWeaponAnimator.doShootAnimation();

                lastShootTime = Time.time;
                weaponState = WeaponState.CoolDown;
                leftBulletsInClip -= weapon.usedBulletsPerShot;

                // Stores total remaining ammo (reserve plus clip) on the weapon data; reaching
                // zero notifies the GameManager.
                weapon.ammoCount = ammoCount + leftBulletsInClip;
                if (weapon.ammoCount <= 0)
                {
                    GameManager.instance.ammoFinished();
                }
            }

            // Emptying the clip moves straight to Reload instead of CoolDown.
            if (leftBulletsInClip <= 0)
            {
                weaponState = WeaponState.Reload;
            }

        }
        refreshAmmoUI();
    }
   

   
    //Draw a crosshair on the screen (only if weapon is not aiming)
    /// <summary>
    /// Interface... scope UI.. etc
    ///</summary>

    void OnGUI()
    {
        //If weapon camera not set - leaving an OnGUI function
        if (!weaponCamera)
            return;

        //If UI (canvas) not showed - leaving an OnGUI function
        if (!MenuController<GameMenuController>.instance.isOpenMenu("UI"))
            return;
        // The binocular overlay replaces the weapon camera while zoomed in binocular mode;
        // otherwise the overlay is switched off.
        if (zoomMode && MenuController<GameMenuController>.instance.zoomMode == GameMenuController.ZoomMode.BINOKULARS)
        {
            if (!MenuController<GameMenuController>.instance.binokulars.enabled)
            {
                MenuController<GameMenuController>.instance.binokulars.enabled = true;
            }
            if (weaponCamera.enabled)
            {
                weaponCamera.enabled = false;
            }
        }
        else if (MenuController<GameMenuController>.instance.binokulars.enabled) 
        {
            MenuController<GameMenuController>.instance.binokulars.enabled = false;
        }
        if (zoomMode)
        {
            // In scope mode, a weapon with a scope shows the scope overlay instead of the weapon
            // camera; a weapon without one keeps the normal crosshair.
            if (MenuController<GameMenuController>.instance.zoomMode == GameMenuController.ZoomMode.SCOPE)
            {
                if (weapon.scope)
                {
                    if (!MenuController<GameMenuController>.instance.scope.enabled)
                    {
                        MenuController<GameMenuController>.instance.scope.enabled = true;
                   
                    }

                    if (weaponCamera.enabled)
                    {
                        weaponCamera.enabled = false;
                    }

                }
                else
                {
                    drawCrosshair();
                }
            }


        }
        else
        {
            drawCrosshair();
            // Leaving zoom with the scope overlay still on restores both cameras' field of view,
            // resets the menu zoom mode and swaps the zoom slider back for the joystick.
            if (MenuController<GameMenuController>.instance.scope.enabled)
            {
                Debug.Log("GameMenuController.instance.scope.enabled");
                 MenuController<GameMenuController>.instance.scope.enabled = false;
                 weaponCamera.fieldOfView = startFOV;

                 FPSmotor.FPSCamera.fieldOfView = startFOV;
                 MenuController<GameMenuController>.instance.zoomMode = GameMenuController.ZoomMode.NONE;
                 MenuController<GameMenuController>.instance.showJoystick(true);
                 MenuController<GameMenuController>.instance.showZoomSlider(false);
            }

            // Re-enables the weapon camera that the scope or binocular branches switched off.
            if (!weaponCamera.enabled)
            {
                weaponCamera.enabled = true;
            }           
        
            
        }
    }

    /// <summary>
    /// Draw Crosshair in center.
    /// </summary>
    void drawCrosshair()
    {
        if (MenuController<GameMenuController>.instance.isOpenMenu("UI"))
        {
            Texture2D crosshair = crosshairImg;                       //Crosshair image
            if (zoomMode)
            {
                crosshair = crosshairZoom;
            }
            // Draws at 80 percent opacity, then restores white so later GUI drawing is not tinted.
            GUI.color = new Color(1f, 1f, 1f, 0.8f);
            // Centres the texture by offsetting half its width and height from the screen
            // midpoint.
            GUI.DrawTexture(new Rect(Screen.width * 0.5f - crosshair.width * 0.50f, Screen.height * 0.5f - crosshair.height * 0.5f, crosshair.width, crosshair.height), crosshair);    //Drawing crosshair            
            GUI.color = Color.white;
        }
    }

    private void refreshAmmoUI()
    {
        // Clip count and reserve count go to separate UI text fields.
        MenuController<GameMenuController>.instance.clip.text = leftBulletsInClip.ToString();
        MenuController<GameMenuController>.instance.ammo.text = ammoCount.ToString();
    }
}
