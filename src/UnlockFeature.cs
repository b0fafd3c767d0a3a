/*
 * Drives one feature button on the unlock screen. Its state sets the lock overlay and the icon
 * sprite, and each change is reported back to UnlockManager. Unlocks are kept in PlayerPrefs under
 * the UnlockType name. Activate and NoDrawback only move XP into or out of the manager's
 * reservedXP, which UnlockManager.ActivateEffects spends later. Init must run before any state
 * change, because the setter calls the manager.
 */
using UnityEngine;
using UnityEngine.UI;

public enum UnlockState {
	Locked,
	Unlocked,
	Activated,
	NoDrawback
}

public class UnlockFeature : MonoBehaviour {
	public UnlockType unlockType;
	public string featureName;
	public bool locked;
	public Sprite deactivatedSprite;
	public Sprite activatedSprite;
	public Image featureImage;

	private FeatureLock featureLock;
	private UnlockManager unlockManager;
	private UnlockState _state;
	public UnlockState state {
		get { return _state; }
		set {
			// _state is stored before the manager callback, because UpdateButtonStates reads the
			// selected feature's state and must see the new value.
			_state = value;
			unlockManager.UpdateButtonStates();
			if (value == UnlockState.Locked) {
				featureLock.Show();
			} else {
				featureLock.Hide();
			}
			switch (value) {
				case UnlockState.Locked:
					featureImage.sprite = deactivatedSprite;
					break;
				case UnlockState.Unlocked:
					featureImage.sprite = deactivatedSprite;
					break;
				case UnlockState.Activated:
					featureImage.sprite = activatedSprite;
					break;
				case UnlockState.NoDrawback:
					featureImage.sprite = activatedSprite;
					break;
			}
		}
	}

	void Awake() {
		featureImage = transform.FindChild("UnlockIcon").GetComponent<Image>();
		featureLock = GetComponentInChildren<FeatureLock>();
	}

	public void Init(UnlockManager manager) {
		unlockManager = manager;
		state = IsUnlocked() ? UnlockState.Unlocked : UnlockState.Locked;
	}

	public bool IsUnlocked() {
		// A feature counts as unlocked only when its key holds 1. A missing key reads as 0, which
		// means locked.
		return PlayerPrefs.GetInt(unlockType.ToString(), 0) == 1;
	}

	public void Unlock() {
		// The cost grows with every unlock: with two already unlocked it is 50 + 2 × 10 = 70 XP.
		// This amount comes off the stored XP at once.
		if (unlockManager.availableXP >= unlockManager.unlockCost) {
			unlockManager.availableXP -= unlockManager.unlockCost;
			XP.ReduceXP(unlockManager.unlockCost);
			PlayerPrefs.SetInt(unlockType.ToString(), 1);
			state = UnlockState.Unlocked;
		}
	}

	/// <summary>
	/// Refunds whichever reservation Activated or NoDrawback held, then sets Unlocked. From any
	/// other state, no XP moves.
	/// </summary>
	public void Deactivate() {
		if (state == UnlockState.Activated) {
			unlockManager.reservedXP -= UnlockManager.activateCost;
		} else if (state == UnlockState.NoDrawback) {
			unlockManager.reservedXP -= UnlockManager.nodrawbackCost;
		}
		state = UnlockState.Unlocked;
	}

	/// <summary>
	/// Works as a toggle: a second press while Activated refunds 50 and returns to Unlocked.
	/// Leaving NoDrawback refunds 200 before the check, so 10 XP available becomes 210, which
	/// passes the 50 check.
	/// </summary>
	public void Activate() {
		if (state == UnlockState.Activated) {
			unlockManager.reservedXP -= UnlockManager.activateCost;
			state = UnlockState.Unlocked;
		} else {
			if (state == UnlockState.NoDrawback) {
				unlockManager.reservedXP -= UnlockManager.nodrawbackCost;
			}
			if (unlockManager.availableXP >= UnlockManager.activateCost) {
				unlockManager.reservedXP += UnlockManager.activateCost;
				state = UnlockState.Activated;
			}
		}
	}

	/// <summary>
	/// Mirrors Activate at a cost of 200. Leaving Activated refunds 50 first, so 160 XP available
	/// becomes 210, which passes the 200 check.
	/// </summary>
	public void NoDrawback() {
		if (state == UnlockState.NoDrawback) {
			unlockManager.reservedXP -= UnlockManager.nodrawbackCost;
			state = UnlockState.Unlocked;
		} else {
			if (state == UnlockState.Activated) {
				unlockManager.reservedXP -= UnlockManager.activateCost;
			}
			if (unlockManager.availableXP >= UnlockManager.nodrawbackCost) {
				unlockManager.reservedXP += UnlockManager.nodrawbackCost;
				state = UnlockState.NoDrawback;
			}
		}
	}
}
