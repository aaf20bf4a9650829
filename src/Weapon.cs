/*
 * Describes a weapon's fixed stats and type. Ownership and ammo are not held on the object but
 * read from and written to preferences through Preffs, keyed by the weapon's name.
 */
using UnityEngine;

public class Weapon {
    public GameObject gameObject;
    public int id;
    public string name;
    public int price;
    /*PROPERTIES*/
    public int clipSize;
    public int accuracy;
    public int distance;
    public int fireSpeed;
    public bool scope;
    public int ammoPrice;
    public float spread;
    public int bulletsPerShoot = 1; //used for shotgun
    public int usedBulletsPerShot = 1; //used for shotgun
    public float cooldownTime = 1;
    public float bulletDamageMultiplier = 1;
    public string description = string.Empty;
    /*------------*/

    //TYPE
    public TYPE weaponType;

    public enum TYPE{
        pistol,
        sniper,
        automate,
        shotgun
    }


    /*----------------*/
    public Weapon(int id, string name, int price, int clipSize) {
        this.id = id;
        this.name = name;
        this.clipSize = clipSize;
        this.price = price;
    }

    public int isBought
    {
        get{
            // Stored per name, so weapons that share a name share the bought state.
            return Preffs.getWeaponIsBought(name);
        }
        set{
            Preffs.setWeaponIsBought(name, value);
        }
    }

    public int ammoCount
    {
        get{
            int count = Preffs.getWeaponAmmoCount(name);

            // Clamps on read too, so a stored negative value still reads as zero.
            if(count < 0)
            {
                count = 0;
            }

            return count;
        }

        set{
            // Negative amounts are saved as zero. For example, setting -5 stores 0.
            if(value < 0)
            {
                value = 0;
            }

            Preffs.setWeaponAmmoCount(name, value);
        }


    }

}
