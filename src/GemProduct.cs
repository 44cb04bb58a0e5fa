/*
 * Serializable pairing of a gem count with its float price.
 */
using UnityEngine;

[System.Serializable]
public class GemProduct {
	
	public int count;
	public float price;
}
