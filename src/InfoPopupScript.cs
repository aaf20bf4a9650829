using UnityEngine;

public class InfoPopupScript : MonoBehaviour
{
	public TextMesh titleText;
	public TextMesh infoText;
	public float showTime = 2f;

	public void show(string title, string text)
	{
		titleText.text = title;
		infoText.text = text;
		gameObject.SetActive(true);
		// A new message gets the full time again.
		CancelInvoke("hide");
		Invoke("hide", showTime);
	}

	void hide()
	{
		gameObject.SetActive(false);
	}
}
