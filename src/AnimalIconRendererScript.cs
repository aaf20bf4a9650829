/*
 * Shows an animal icon texture with its count as text, or a lock texture with the count text
 * cleared.
 */
using UnityEngine;

public class AnimalIconRendererScript : MonoBehaviour
{
	public MeshRenderer iconRenderer;
	public TextMesh countText;

	public void setup(int count, Texture icon)
	{
		iconRenderer.material.mainTexture = icon;
		countText.text = count.ToString();
	}

	public void setLocked(Texture lockIcon)
	{
		iconRenderer.material.mainTexture = lockIcon;
		countText.text = string.Empty;
	}
}
