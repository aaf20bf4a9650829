/*
 * Serializable record holding an animal's price and specification type.
 */
using UnityEngine;

[System.Serializable]
public class AnimalModel
{
	public int price;
	public string specificationType;
}
