/*
 * Finds a sprite by exact name in the array of the last instance to wake; returns null when no
 * name matches.
 */
using UnityEngine;

public class SpriteManager : MonoBehaviour {
	private static SpriteManager instance;
	public Sprite[] sprites;

	void Awake() {
		instance = this;
	}

	public static Sprite GetSprite(string name) {
		foreach (Sprite sprite in instance.sprites) {
			if (sprite.name == name) {
				return sprite;
			}
		}
		return null;
	}
}
