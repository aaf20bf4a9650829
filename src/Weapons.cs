/*
 * Builds one shared catalogue of four preset weapons on first access, in a fixed order with ids 0
 * to 3, and serves it by name, by index, as the live list, or as an id-to-name map.
 */
using System.Collections.Generic;

/// <summary>
/// The weapon list; ids equal list indexes, and the menus start at index 3, the default weapon.
/// </summary>
public class Weapons
{
	private static Weapons _instance;

	public static Weapons instance {
		get {
			if (_instance == null) {
				_instance = new Weapons();
			}
			return _instance;
		}
	}

	private List<Weapon> weapons = new List<Weapon>();

	private Weapons() {
		Weapon pistol = new Weapon(0, "Pistol", 300, 8);
		pistol.accuracy = 2;
		pistol.distance = 1;
		pistol.fireSpeed = 3;
		pistol.spread = 10;
		pistol.cooldownTime = 0.4f;
		pistol.bulletDamageMultiplier = 0.5f;
		pistol.weaponType = Weapon.TYPE.pistol;
		weapons.Add(pistol);

		Weapon shotgun = new Weapon(1, "Shotgun", 800, 6);
		shotgun.accuracy = 1;
		shotgun.distance = 2;
		shotgun.fireSpeed = 2;
		shotgun.spread = 60;
		shotgun.cooldownTime = 1;
		shotgun.bulletDamageMultiplier = 0.3f;
		shotgun.bulletsPerShoot = 8;
		shotgun.usedBulletsPerShot = 1;
		shotgun.weaponType = Weapon.TYPE.shotgun;
		weapons.Add(shotgun);

		Weapon rifle = new Weapon(2, "Assault Rifle", 2500, 30);
		rifle.accuracy = 3;
		rifle.distance = 3;
		rifle.fireSpeed = 5;
		rifle.spread = 15;
		rifle.cooldownTime = 0.1f;
		rifle.bulletDamageMultiplier = 0.6f;
		rifle.weaponType = Weapon.TYPE.automate;
		weapons.Add(rifle);

		Weapon sniper = new Weapon(3, "AWC G2", 0, 5);
		sniper.accuracy = 5;
		sniper.distance = 5;
		sniper.fireSpeed = 1;
		sniper.scope = true;
		sniper.spread = 0;
		sniper.cooldownTime = 1.5f;
		sniper.bulletDamageMultiplier = 1;
		sniper.weaponType = Weapon.TYPE.sniper;
		weapons.Add(sniper);
	}

	public Weapon getByName(string name) {
		// List.Find yields null when no weapon has the name, and the first match in list order
		// when several do.
		return weapons.Find(weapon => weapon.name == name);
	}

	public Weapon getByIndex(int index) {
		// An index outside 0..Count-1 throws ArgumentOutOfRangeException instead of returning
		// null.
		return weapons[index];
	}

	public List<Weapon> getWeapons() {
		// The list itself is returned, so a caller that adds or removes entries changes it for
		// every later lookup.
		return weapons;
	}

	/// <summary>
	/// Index -> name, in list order (the order of the weapon slides).
	/// </summary>
	public Dictionary<int, string> getOrder() {
		Dictionary<int, string> order = new Dictionary<int, string>();
		foreach (Weapon weapon in weapons) {
			// The indexer overwrites, so a repeated id would keep the later name instead of
			// throwing as Add does.
			order[weapon.id] = weapon.name;
		}
		return order;
	}
}
