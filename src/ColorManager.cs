using UnityEngine;

/// <summary>
/// colors[i] is the colour set for colorNames[i]; any other name is white.
/// </summary>
public class ColorManager : MonoBehaviour {
	private static ColorManager instance;
	public string[] colorNames;
	public Color[] colors;

	void Awake() {
		instance = this;
	}

	public static Color GetColor(string name) {
		int index = System.Array.IndexOf(instance.colorNames, name);
		return index < 0 ? Color.white : instance.colors[index];
	}
}
