using UnityEngine;

public class ProgressBarIconicScript : MonoBehaviour
{
	/// <summary>
	/// The bar's x scale 1 is a full bar.
	/// </summary>
	public Transform bar;

	public void setProgress(float percent)
	{
		bar.localScale = new Vector3(percent / 100f, bar.localScale.y, bar.localScale.z);
	}
}
