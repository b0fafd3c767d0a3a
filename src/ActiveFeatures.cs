using UnityEngine;

public static class ActiveFeatures {
	/// <summary>
	/// Stored under the member's name, as UnlockFeature stores unlocks.
	/// </summary>
	public static void SetFeatureState(ActiveFeature feature, bool active) {
		PlayerPrefs.SetInt(feature.ToString(), active ? 1 : 0);
	}
}
