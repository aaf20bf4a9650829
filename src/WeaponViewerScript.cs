/*
 * Shows the stats and model of the weapon at newWeaponIndex, animating the switch. When idle,
 * FixedUpdate picks up a new index and updates the text. It then steps weaponMoveStatus: 1 moves
 * the container toward one side, 2 jumps it to the other side, activates the new model and heads
 * to defaultPosition, and 3 stops. The old model is deactivated once the container is within
 * unsetpos of its first target. WeaponList position i must hold the model for
 * Weapons.instance.getByIndex(i), since one index selects both.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponViewerScript : MonoBehaviour
{
    private int currentWeaponIndex = 3;
    public int newWeaponIndex = 3;
    private int lastWeaponIndex;
    public TextMesh weaponName;
    public TextMesh weaponPrice;
    public TextMesh weaponAccuracy;
    public TextMesh weaponZoom;
    public TextMesh weaponClipSize;
    public List<GameObject> WeaponList;
    public GameObject weaponContainer;
    private string weaponMoveDirrection;
    private int weaponMoveStatus;
    private bool isLerp;
    private Vector3 endPosition;
    public Vector3 rightPosition;
    public Vector3 leftPosition;
    public Vector3 defaultPosition;
    public float weaponMoveSpeed = 0.5f;

    private float testTime;
    public float unsetpos;

    // Use this for initialization
    void Start()
    {
        setWeaponInfo();
        WeaponList[currentWeaponIndex].SetActive(true);
        // The first change starts from rest at the default spot, not toward a zero target.
        endPosition = defaultPosition;
    }

    void FixedUpdate()
    {
        // A change to newWeaponIndex during a move waits until isLerp clears.
        if (currentWeaponIndex != newWeaponIndex && !isLerp)
        {
            lerpPosition();
            lastWeaponIndex = currentWeaponIndex;
            currentWeaponIndex = newWeaponIndex;
            setWeaponInfo();
            weaponMoveStatus = 1;
            setWeaponNavigation();
        }
        if (isLerp)
        {
            lerpPosition();
        }

        if (weaponMoveStatus == 1 && Vector3.Distance(weaponContainer.transform.localPosition, endPosition) < unsetpos) 
        {
            WeaponList[lastWeaponIndex].SetActive(false);
        }
    }

    private void setWeaponInfo()
    {
        Weapon weapon = Weapons.instance.getByIndex(currentWeaponIndex);
		// The name gets a " :" suffix and the price a "$" suffix.
		weaponName.text = weapon.name + " :";
        weaponPrice.text = weapon.price + "$";
        weaponClipSize.text = weapon.clipSize.ToString();
    }

    private void setWeaponNavigation()
    {
        // Moving to a higher index exits toward rightPosition and enters from leftPosition; a
        // lower index mirrors this.
        bool weaponToRight = currentWeaponIndex > lastWeaponIndex;
        switch (weaponMoveStatus)
        {
            case 0:
                break;
            case 1:
                isLerp = true;
                endPosition = (weaponToRight) ? rightPosition : leftPosition;
                break;
            case 2:
                weaponContainer.transform.localPosition = (weaponToRight) ? leftPosition : rightPosition;
                WeaponList[currentWeaponIndex].SetActive(true);
                endPosition = defaultPosition;
                break;
            case 3:
                isLerp = false;
                weaponMoveStatus = 0;
                break;
            default:
                break;
        }
    }

    private void hideObject()
    {
        WeaponList[lastWeaponIndex].SetActive(false);
    }

    private void lerpPosition()
    {
        if (Vector3.Distance(weaponContainer.transform.localPosition, endPosition) < 0.0005f)
        {
            weaponContainer.transform.localPosition = endPosition;
            weaponMoveStatus = weaponMoveStatus + 1;
            setWeaponNavigation();
        }
        else
        {
            // The factor sin(weaponMoveSpeed) ignores time, so at 0.5 each physics step covers
            // about 48% of the remaining gap, until the snap below 0.0005 finishes the step.
            weaponContainer.transform.localPosition = Vector3.Lerp(weaponContainer.transform.localPosition, endPosition, Mathf.Sin(weaponMoveSpeed));
        }
    }
}
