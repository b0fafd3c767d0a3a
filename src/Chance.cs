using UnityEngine;

public static class Chance {
	/// <summary>
	/// True with the given percent chance.
	/// </summary>
	public static bool Check(float percent) {
		return Random.Range(0f, 100f) < percent;
	}
}
