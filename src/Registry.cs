using UnityEngine;

/// <summary>
/// Shared runtime values; PlayerScript keeps playerPosition up to date.
/// </summary>
public class Registry
{
	public static Vector3 playerPosition;
}
