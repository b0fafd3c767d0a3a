using UnityEngine;
using SimpleJSON;

public static class RandomJSON {
	public static JSONNode RandomNode(JSONNode list) {
		return list[Random.Range(0, list.Count)];
	}

	/// <summary>
	/// One entry at random from the list under key in the Names table.
	/// </summary>
	public static string RandomItem(string key) {
		var json = Resources.Load("Names") as TextAsset;
		return RandomNode(JSON.Parse(json.text)[key]).Value;
	}
}
