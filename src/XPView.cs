/*
 * Shows the XP summary each time the view is enabled. It reads the counters on XP.instance, prices
 * each category, and adds one XPRow per category. After the rows finish animating, it grants the
 * summed XP and tweens the gain and total labels. Rows are destroyed on disable, so each enable
 * builds a fresh set.
 */
using UnityEngine;
using System.Collections;
using TMPro;

using I2.Loc;
using DG.Tweening;

public class XPView : MonoBehaviour {
	public GameObject xpRowPrefab;
	public Transform xpRowParent;
	public TMP_Text xpGainAmountText;
	public TMP_Text totalXPText;

	private int _xpGain;
	public int xpGain {
		get { return _xpGain; }
		set {
			_xpGain = value;
			xpGainAmountText.text = _xpGain.ToString() + " XP";
		}
	}
	private int _xpTotal;
	public int xpTotal {
		get { return _xpTotal; }
		set {
			_xpTotal = value;
			totalXPText.text = ScriptLocalization.Get("XP/TotalXP") + ": " + _xpTotal.ToString();
		}
	}

	void OnEnable() {
		xpGain = 0;
		// The total label starts from the stored XP, before this gain is added.
		xpTotal = XP.GetCurrentXP();

		//quests completed
		int questsXP = 0;
		// Each further quest pays more: the nth quest gives 2n XP, so three quests give 2 + 4 + 6
		// = 12, which equals n(n + 1).
		for (int i = 0; i < XP.instance.countQuestsCompleted; i++) {
			questsXP += 2 * (i + 1);
		}

		//new items found
		int newItemXP = XP.instance.countNewItem * 1;

		//new character found
		int newCharacterXP = XP.instance.countNewCharacter * 1;

		//threats defeated
		int threatXP = XP.instance.countThreatDefeated * 3;

		//crises averted
		int crisesXP = XP.instance.countCrisesAverted * 5;

		//HQ levels ups
		int hqLevelsXP = XP.instance.countHQLevels * 20;

		//game failed
		int failedXP = XP.instance.countFailGame * 20;

		//game won
		int wonXP = XP.instance.countWinGame * 100;

		// For example, 2 items, 1 threat and 1 won game give 2 + 3 + 100 = 105.
		int totalXP = questsXP + newItemXP + newCharacterXP + threatXP + crisesXP + hqLevelsXP + failedXP + wonXP;

		// Rows are appended to xpRowParent in call order, so the on-screen order is set by this
		// sequence.
		CreateXPRow("items_found", XP.instance.countNewItem, newItemXP);
		CreateXPRow("characters_found", XP.instance.countNewCharacter, newCharacterXP);
		CreateXPRow("threats_defeated", XP.instance.countThreatDefeated, threatXP);
		CreateXPRow("crises_averted", XP.instance.countCrisesAverted, crisesXP);
		CreateXPRow("quests_completed", XP.instance.countQuestsCompleted, questsXP);
		CreateXPRow("hq_levels", XP.instance.countHQLevels, hqLevelsXP);
		CreateXPRow("failed_game", XP.instance.countFailGame, failedXP);
		CreateXPRow("won_game", XP.instance.countWinGame, wonXP);


		StartCoroutine(AnimateXPTexts(totalXP));
	}

	/// <summary>
	/// Clears the rows so that a later OnEnable does not stack a second set under the same parent.
	/// </summary>
	void OnDisable() {
		foreach (Transform child in xpRowParent) {
			Destroy(child.gameObject);
		}
	}
		
	void CreateXPRow(string title, int count, int total) {
		GameObject row = Instantiate(xpRowPrefab, xpRowParent);
		// Local scale is forced to one so the row is drawn at unit scale inside xpRowParent.
		row.transform.localScale = Vector3.one;
		XPRow xpRow = row.GetComponent<XPRow>();
		xpRow.Init(title, count, total);
	}

	/// <summary>
	/// The four-second wait matches each XPRow's two-second count tween followed by its two-second
	/// total tween. The old total is read before GiveXP, so the label tweens from the previous XP
	/// to the new value.
	/// </summary>
	IEnumerator AnimateXPTexts(int totalGain) {
		yield return new WaitForSeconds(4f);
		DOTween.To(i => {
			xpGain = (int)i;
		}, 0, totalGain, 2f);
		int oldTotal = XP.GetCurrentXP();
		XP.GiveXP(totalGain);
		DOTween.To(i => {
			xpTotal = (int)i;
		}, oldTotal, XP.GetCurrentXP(), 2f);
	}
}
