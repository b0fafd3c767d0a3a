/*
 * Runs the unlock screen. It gathers the UnlockFeature children, shows the selected feature's
 * localized texts, and keeps the unlock, activate and no-drawback buttons in step with the XP the
 * player can still spend. XP spent on an unlock is deducted at once. Activation choices are only
 * held in reservedXP, and ActivateEffects later writes every feature's bonus and drawback flags to
 * ActiveFeatures and deducts the reserve. Features call UpdateButtonStates whenever their state
 * changes.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using I2.Loc;

public class UnlockManager : MonoBehaviour {
	/// <summary>
	/// Activation and no-drawback costs are flat per feature. The unlock cost starts at xpCostBase
	/// and adds xpCostPerUnlock for each feature already unlocked.
	/// </summary>
	public const int activateCost = 50;
	public const int nodrawbackCost = 200;
	public const int xpCostPerUnlock = 10;
	public const int xpCostBase = 50;
	[HideInInspector]
	public List<UnlockFeature> features;
	public Button backButton;
	public Button continueButton;
	public Button activateButton;
	public Button noDrawbackButton;
	public Button unlockButton;
	public Text featureTitleText;
	public Text bonusTitleText;
	public Text featureBonusText;
	public Text drawbackTitleText;
	public Text featureDrawbackText;
	public Text unlockButtonCostText;
	public Text availableXPText;
	public Image featureImage;

	/// <summary>
	/// Setting the reserve recomputes availableXP as the current XP minus the reserve, which also
	/// refreshes the XP label. For example, with 300 XP and 250 reserved, the label shows 50.
	/// </summary>
	private int _reservedXP;
	public int reservedXP {
		get { return _reservedXP; }
		set {
			_reservedXP = value;
			availableXP = XP.GetCurrentXP() - _reservedXP;
		}
	}
	private int _availableXP;
	public int availableXP {
		get { return _availableXP; }
		set {
			_availableXP = value;
			availableXPText.text = _availableXP.ToString() + " XP";
		}
	}

	/// <summary>
	/// Reads PlayerPrefs through every feature on each access, so unlockCost reflects a new unlock
	/// right away.
	/// </summary>
	public int unlockCount {
		get {
			int count = 0;
			foreach (UnlockFeature feature in features) {
				if (feature.IsUnlocked()) {
					count++;
				}
			}
			return count;
		}
	}

	/// <summary>
	/// With three features unlocked, the next unlock costs 50 + 3 × 10 = 80 XP.
	/// </summary>
	public int unlockCost {
		get {
			return xpCostBase + unlockCount * xpCostPerUnlock;
		}
	}

	[HideInInspector]
	public UnlockFeature selectedFeature;

	/// <summary>
	/// The order of steps matters. The reserve is zeroed before any Init, so each feature starts
	/// from the full current XP. selectedFeature is set before the Init calls, because each state
	/// change calls UpdateButtonStates, which reads it. At least one UnlockFeature child is
	/// required, since features[0] is read.
	/// </summary>
	void Start() {
		reservedXP = 0;
		features = new List<UnlockFeature>();
		features.AddRange(GetComponentsInChildren<UnlockFeature>());
		selectedFeature = features[0];
		foreach (UnlockFeature feature in features) {
			feature.Init(this);
		}
		SelectFeature(selectedFeature);
	}

	/// <summary>
	/// features is null until the first Start, so the first enable leaves setup to Start. Later
	/// enables rerun Start, which resets every feature to Locked or Unlocked and the reserve to
	/// zero.
	/// </summary>
	void OnEnable() {
		TutorialManager.ShowTutorial("unlock_features");
		// Start runs once, so a reopened screen reads the XP and the unlocks again here.
		if (features != null) {
			Start();
		}
	}

	/// <summary>
	/// Each UnlockType name plus _Bonus or _Drawback must match an ActiveFeature member, or
	/// Enum.Parse throws. Activated turns on both flags, NoDrawback turns on only the bonus, and
	/// any other state turns on neither.
	/// </summary>
	public void ActivateEffects() {
		foreach(UnlockFeature feature in features) {
			ActiveFeature bonus = (ActiveFeature)System.Enum.Parse(typeof(ActiveFeature), feature.unlockType.ToString() + "_Bonus");
			ActiveFeature drawback = (ActiveFeature)System.Enum.Parse(typeof(ActiveFeature), feature.unlockType.ToString() + "_Drawback");
			if (feature.state == UnlockState.Activated) {
				ActiveFeatures.SetFeatureState(bonus, true);
				ActiveFeatures.SetFeatureState(drawback, true);
			} else if (feature.state == UnlockState.NoDrawback) {
				ActiveFeatures.SetFeatureState(bonus, true);
				ActiveFeatures.SetFeatureState(drawback, false);
			} else {
				ActiveFeatures.SetFeatureState(bonus, false);
				ActiveFeatures.SetFeatureState(drawback, false);
			}
		}
		// The reserved XP is deducted from stored XP here, as one amount for all chosen features.
		XP.ReduceXP(reservedXP);
	}

	public void UnlockSelectedFeature() {
		selectedFeature.Unlock();
	}

	public void ActivateClick() {
		selectedFeature.Activate();
	}

	public void NoDrawbackClick() {
		selectedFeature.NoDrawback();
	}

	/// <summary>
	/// Builds its localization keys from the UnlockType name under Feature/, for example
	/// Feature/Reckless_Bonus.
	/// </summary>
	public void SelectFeature(UnlockFeature feature) {
		selectedFeature = feature;
		featureImage.sprite = feature.activatedSprite;
		featureTitleText.text = ScriptLocalization.Get("Feature/" + feature.unlockType.ToString());
		bonusTitleText.text = ScriptLocalization.Get("Feature/Bonus") + ":";
		drawbackTitleText.text = ScriptLocalization.Get("Feature/Drawback") + ":";
		featureBonusText.text = ScriptLocalization.Get("Feature/" + feature.unlockType.ToString() + "_Bonus");
		featureDrawbackText.text = ScriptLocalization.Get("Feature/" + feature.unlockType.ToString() + "_Drawback");
		UpdateButtonStates();
	}

	/// <summary>
	/// An unlocked feature shows the activate and no-drawback buttons; a locked one shows only the
	/// unlock button.
	/// </summary>
	public void UpdateButtonStates() {
		if (selectedFeature.IsUnlocked()) {
			unlockButton.gameObject.SetActive(false);
			activateButton.gameObject.SetActive(true);
			noDrawbackButton.gameObject.SetActive(true);
			// A switch counts the refund of the current choice. Holding NoDrawback with 0
			// available gives 0 + 200 >= 50, so Activate stays enabled. Holding Activated with 100
			// available gives 100 + 50 < 200, so NoDrawback is disabled.
			bool canSwitchToActivate = (selectedFeature.state == UnlockState.NoDrawback && ((availableXP + UnlockManager.nodrawbackCost) >= UnlockManager.activateCost));
			bool canSwitchToNoDrawback = (selectedFeature.state == UnlockState.Activated && ((availableXP + UnlockManager.activateCost) >= UnlockManager.nodrawbackCost));
			// A button stays pressable while its own choice is held, so the player can always
			// toggle that choice off.
			activateButton.interactable = selectedFeature.state == UnlockState.Activated || availableXP >= UnlockManager.activateCost || canSwitchToActivate;
			noDrawbackButton.interactable = selectedFeature.state == UnlockState.NoDrawback || availableXP >= UnlockManager.nodrawbackCost || canSwitchToNoDrawback;
			if (selectedFeature.state == UnlockState.Activated) {
				SetButtonColors(Color.green, Color.white);
			} else if (selectedFeature.state == UnlockState.NoDrawback) {
				SetButtonColors(Color.white, Color.green);
			} else {
				SetButtonColors(Color.white, Color.white);
			}
		} else {
			unlockButton.gameObject.SetActive(true);
			// The label shows the cost as a negative amount, for example -70 XP with two features
			// unlocked.
			unlockButton.interactable = availableXP >= unlockCost;
			unlockButtonCostText.text = "-" + unlockCost.ToString() + " XP";
			activateButton.gameObject.SetActive(false);
			noDrawbackButton.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Both the normal and highlighted colors are set, so the chosen button stays green under the
	/// pointer. ColorBlock is a struct, so each copy is changed and then assigned back.
	/// </summary>
	private void SetButtonColors(Color activateButtonColor, Color noDrawbackButtonColor) {
		ColorBlock activateColors = activateButton.colors;
		activateColors.normalColor = activateButtonColor;
		activateColors.highlightedColor = activateButtonColor;
		activateButton.colors = activateColors;

		ColorBlock noDrawbackColors = noDrawbackButton.colors;
		noDrawbackColors.normalColor = noDrawbackButtonColor;
		noDrawbackColors.highlightedColor = noDrawbackButtonColor;
		noDrawbackButton.colors = noDrawbackColors;
	}
}
