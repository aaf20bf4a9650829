/*
 * Stores each progress value and setting under its own PlayerPrefs key and returns a default when
 * the key is absent: 0 for money, kills, distance, flags and ammo, 50 for sensitivity, and an
 * empty string for the saved position and rotation.
 */
using UnityEngine;

/// <summary>
/// The player's progress and settings in PlayerPrefs, one plain key each.
/// </summary>
public static class Preffs
{
	public static int getPlayerMoney() {
		return PlayerPrefs.GetInt("player_money", 0);
	}

	public static void setPlayerMoney(int value) {
		PlayerPrefs.SetInt("player_money", value);
	}

	public static int getPlayerKillsCount() {
		return PlayerPrefs.GetInt("player_kills_count", 0);
	}

	public static void setPlayerKillsCount(int value) {
		PlayerPrefs.SetInt("player_kills_count", value);
	}

	public static float getPlayerPassedDistance() {
		return PlayerPrefs.GetFloat("player_passed_distance", 0);
	}

	public static void setPlayerPassedDistance(float value) {
		PlayerPrefs.SetFloat("player_passed_distance", value);
	}

	// A unix timestamp does not fit a float exactly, so it is kept as a string.
	public static long getPlayerFirstPlayedAt() {
		// An absent key parses "0" to 0; a stored string that is not a whole number makes
		// long.Parse throw a FormatException.
		return long.Parse(PlayerPrefs.GetString("player_first_played_at", "0"));
	}

	public static void setPlayerFirstPlayedAt(long timestamp) {
		PlayerPrefs.SetString("player_first_played_at", timestamp.ToString());
	}

	public static string getPlayerSavedPosition() {
		return PlayerPrefs.GetString("player_saved_position", string.Empty);
	}

	/// <summary>
	/// The text is stored unchanged; its format is whatever the caller writes and later parses.
	/// </summary>
	public static void setPlayerSavedPosition(string xml) {
		PlayerPrefs.SetString("player_saved_position", xml);
	}

	public static string getPlayerSavedRotation() {
		return PlayerPrefs.GetString("player_saved_rotation", string.Empty);
	}

	public static void setPlayerSavedRotation(string xml) {
		PlayerPrefs.SetString("player_saved_rotation", xml);
	}

	public static void setPlayerWeaponId(int id) {
		PlayerPrefs.SetInt("player_weapon_id", id);
	}

	/// <summary>
	/// Sensitivity is a percent, 50 when never set.
	/// </summary>
	public static int getSettingSensetivity() {
		return PlayerPrefs.GetInt("settings_sensitivity", 50);
	}

	public static void setSettingSensetivity(int percent) {
		PlayerPrefs.SetInt("settings_sensitivity", percent);
	}

	/// <summary>
	/// The key is built from the name, so each home keeps its own flag and equal names share one; a
	/// home never stored reads as 0.
	/// </summary>
	public static int getHomePositionIsOwned(string name) {
		return PlayerPrefs.GetInt("home_owned_" + name, 0);
	}

	public static void setHomePositionIsOwned(string name, int value) {
		PlayerPrefs.SetInt("home_owned_" + name, value);
	}

	/// <summary>
	/// Weapon purchase and ammo use the same per-name keys, and both read 0 for a weapon never
	/// stored.
	/// </summary>
	public static int getWeaponIsBought(string name) {
		return PlayerPrefs.GetInt("weapon_bought_" + name, 0);
	}

	public static void setWeaponIsBought(string name, int value) {
		PlayerPrefs.SetInt("weapon_bought_" + name, value);
	}

	public static int getWeaponAmmoCount(string name) {
		return PlayerPrefs.GetInt("weapon_ammo_" + name, 0);
	}

	public static void setWeaponAmmoCount(string name, int value) {
		PlayerPrefs.SetInt("weapon_ammo_" + name, value);
	}
}
