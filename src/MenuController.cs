using UnityEngine;

/// <summary>
/// The direct children of this object are its menus; the active one is the open menu.
/// </summary>
public class MenuController<T> : MonoBehaviour where T : MenuController<T>
{
	public static T instance;

	protected virtual void Awake()
	{
		instance = (T) this;
	}

	/// <summary>
	/// With closeCurrent the menus open before are hidden; without it the new one opens on top.
	/// </summary>
	public virtual void openNextMenu(string name, bool closeCurrent = true)
	{
		if (closeCurrent)
		{
			foreach (Transform menu in transform)
			{
				if (menu.name != name)
				{
					menu.gameObject.SetActive(false);
				}
			}
		}
		transform.Find(name).gameObject.SetActive(true);
	}

	public bool isOpenMenu(string name)
	{
		return transform.Find(name).gameObject.activeSelf;
	}
}
