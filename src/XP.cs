using UnityEngine;

/// <summary>
/// The player's XP total lasts between games in PlayerPrefs, like the unlocks. instance holds the
/// tallies of the game just ended.
/// </summary>
public class XP : MonoBehaviour {
	public static XP instance;
	public int countQuestsCompleted;
	public int countNewItem;
	public int countNewCharacter;
	public int countThreatDefeated;
	public int countCrisesAverted;
	public int countHQLevels;
	public int countFailGame;
	public int countWinGame;

	void Awake() {
		instance = this;
	}

	public static int GetCurrentXP() {
		return PlayerPrefs.GetInt("XP", 0);
	}

	public static void GiveXP(int amount) {
		PlayerPrefs.SetInt("XP", GetCurrentXP() + amount);
	}

	public static void ReduceXP(int amount) {
		GiveXP(-amount);
	}
}
