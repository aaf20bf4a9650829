using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds animals as models, each with a price and type.
/// </summary>
public class Inventory
{
	public List<AnimalModel> animals = new List<AnimalModel>();
}
