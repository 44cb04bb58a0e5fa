/*
 * Serializable record of an ingredient's name, sprite, check flag and count.
 */
using UnityEngine;

[System.Serializable]
public class CollectedIngredients {

	public string name;
	public Sprite sprite;
	public bool check;
	public int count;
}
