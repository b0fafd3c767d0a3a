using UnityEngine;
using UnityEngine.UI;

using I2.Loc;

public class TutorialManager : MonoBehaviour {
	private static TutorialManager instance;
	public GameObject tutorialPanel;
	public Text tutorialText;

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// Shows a tutorial only the first time its id is asked for.
	/// </summary>
	public static void ShowTutorial(string id) {
		if (PlayerPrefs.GetInt("Tutorial_" + id, 0) == 1) {
			return;
		}
		PlayerPrefs.SetInt("Tutorial_" + id, 1);
		instance.tutorialText.text = ScriptLocalization.Get("Tutorial/" + id);
		instance.tutorialPanel.SetActive(true);
	}
}
