/*
 * Plays the unlock screen on a fresh scene per test with a given XP total, calling the handlers
 * directly. It checks the texts, buttons, feature states, reserved XP and the values stored in
 * PlayerPrefs. Unlocking spends XP at once, while Activate and No drawback only reserve it until
 * ActivateEffects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class UnlockTests : SceneTest {
	UnlockManager unlock { get { return scene.unlockManager; } }

	void Open() {
		scene.unlockScreen.SetActive(true);
		// One frame lets the screen's behaviours run Start and Update before its texts are read.
		Host.Frame();
	}

	static bool LockShows(UnlockFeature feature) {
		return feature.transform.FindChild("Lock").FindChild("Top").gameObject.activeSelf;
	}

	[Fact]
	public void ScreenOpensUnlocksActivatesAndContinues() {
		Open();
		Assert.True(scene.tutorialPanel.activeSelf);
		Assert.StartsWith("Spend XP", scene.tutorialPanel.GetComponent<UnityEngine.UI.Text>().text);
		scene.tutorialPanel.SetActive(false);
		// With 0 XP the first feature is selected, its cost is shown as -50, and the unlock button
		// is disabled.
		Assert.Equal(new[] { "0 XP", "Bountiful Fields", "Bonus:", "Bountiful Fields bonus", "Drawback:", "Bountiful Fields drawback", "-50 XP" },
			new[] { unlock.availableXPText, unlock.featureTitleText, unlock.bonusTitleText, unlock.featureBonusText, unlock.drawbackTitleText, unlock.featureDrawbackText, unlock.unlockButtonCostText }.Select(text => text.text));
		Assert.All(unlock.features, feature => Assert.True(feature.state == UnlockState.Locked && LockShows(feature)));
		Assert.False(unlock.unlockButton.interactable);
		scene.unlockScreen.SetActive(false);

		XP.GiveXP(147);
		Open();
		// The tutorial id is marked as seen in PlayerPrefs, so the second opening shows none.
		Assert.False(scene.tutorialPanel.activeSelf);
		Assert.Equal("147 XP", unlock.availableXPText.text);
		unlock.UnlockSelectedFeature();
		// 147 - 50 = 97, taken from the stored total at once; the unlock is stored as 1 under the
		// feature's name.
		Assert.Equal(("97 XP", 97, 1), (unlock.availableXPText.text, XP.GetCurrentXP(), PlayerPrefs.GetInt("BountifulFields")));
		Assert.False(LockShows(unlock.features[0]));
		Assert.False(unlock.unlockButton.gameObject.activeSelf);
		Assert.True(unlock.activateButton.gameObject.activeSelf && unlock.activateButton.interactable);
		Assert.True(unlock.noDrawbackButton.gameObject.activeSelf && !unlock.noDrawbackButton.interactable);
		unlock.SelectFeature(unlock.features[1]);
		// After one unlock, the next costs 60.
		Assert.Equal("-60 XP", unlock.unlockButtonCostText.text);

		unlock.SelectFeature(unlock.features[0]);
		unlock.ActivateClick();
		// Activating reserves another 50, so 97 - 50 = 47 is shown and the button turns green.
		Assert.Equal(("47 XP", Color.green), (unlock.availableXPText.text, unlock.activateButton.colors.normalColor));
		unlock.ActivateEffects();
		// Both keys become 1, and the stored total drops to the 47 shown.
		Assert.Equal((1, 1, 47), (PlayerPrefs.GetInt("BountifulFields_Bonus"), PlayerPrefs.GetInt("BountifulFields_Drawback"), XP.GetCurrentXP()));
		scene.unlockScreen.SetActive(false);

		Open();
		Assert.Equal(UnlockState.Unlocked, unlock.features[0].state);
		Assert.Equal("47 XP", unlock.availableXPText.text);
	}

	[Fact]
	public void EachUnlockRaisesThePriceAndTooLittleXPUnlocksNothing() {
		XP.GiveXP(110);
		Open();
		unlock.UnlockSelectedFeature();
		unlock.SelectFeature(unlock.features[1]);
		Assert.Equal("-60 XP", unlock.unlockButtonCostText.text);
		Assert.True(unlock.unlockButton.interactable);
		unlock.UnlockSelectedFeature();
		unlock.SelectFeature(unlock.features[2]);
		Assert.Equal("-70 XP", unlock.unlockButtonCostText.text);
		// 110 - 50 - 60 leaves 0, below the 70 that the third unlock costs.
		Assert.False(unlock.unlockButton.interactable);

		// Called directly, past the disabled button, it still unlocks nothing.
		unlock.UnlockSelectedFeature();
		Assert.Equal((UnlockState.Locked, 0, 0), (unlock.features[2].state, XP.GetCurrentXP(), PlayerPrefs.GetInt("SafelyBuilt")));
		Assert.Equal("0 XP", unlock.availableXPText.text);
	}

	[Fact]
	public void ActivateAndNoDrawbackSwitchTheirReserve() {
		XP.GiveXP(300);
		Open();
		unlock.UnlockSelectedFeature();
		unlock.ActivateClick();
		Assert.Equal(("200 XP", Color.green, Color.white, true), (unlock.availableXPText.text, unlock.activateButton.colors.normalColor, unlock.noDrawbackButton.colors.normalColor, unlock.noDrawbackButton.interactable));

		unlock.NoDrawbackClick();
		// No drawback replaces the 50 reserve with 200, so 250 - 200 = 50 is shown.
		Assert.Equal((UnlockState.NoDrawback, 200, "50 XP"), (unlock.selectedFeature.state, unlock.reservedXP, unlock.availableXPText.text));
		Assert.Equal((Color.white, Color.green, true), (unlock.activateButton.colors.normalColor, unlock.noDrawbackButton.colors.normalColor, unlock.activateButton.interactable));

		unlock.ActivateClick();
		Assert.Equal((UnlockState.Activated, 50, "200 XP"), (unlock.selectedFeature.state, unlock.reservedXP, unlock.availableXPText.text));
		unlock.ActivateClick();
		// A second Activate frees the reserve and returns the feature to Unlocked; the stored
		// total stayed at 250 throughout.
		Assert.Equal((UnlockState.Unlocked, 0, "250 XP", 250), (unlock.selectedFeature.state, unlock.reservedXP, unlock.availableXPText.text, XP.GetCurrentXP()));
	}

	[Fact]
	public void ContinueStoresBonusAndDrawbackForEachState() {
		// This is preset so the test shows that ActivateEffects writes 0 over it for a feature
		// that is still locked.
		PlayerPrefs.SetInt("SafelyBuilt_Bonus", 1);
		XP.GiveXP(360);
		Open();
		unlock.UnlockSelectedFeature();
		unlock.SelectFeature(unlock.features[1]);
		unlock.UnlockSelectedFeature();
		unlock.NoDrawbackClick();
		unlock.SelectFeature(unlock.features[0]);
		unlock.ActivateClick();

		unlock.ActivateEffects();
		string[] stored = { "BountifulFields_Bonus", "BountifulFields_Drawback", "DenselyPopulated_Bonus", "DenselyPopulated_Drawback", "SafelyBuilt_Bonus", "SafelyBuilt_Drawback" };
		// Activated stores both bonus and drawback, No drawback stores only the bonus, and Locked
		// stores neither; -1 would mean a key was never written.
		Assert.Equal(new[] { 1, 1, 1, 0, 0, 0 }, stored.Select(key => PlayerPrefs.GetInt(key, -1)));
		// 360 - 50 - 60 - 200 - 50 = 0.
		Assert.Equal(0, XP.GetCurrentXP());
	}
}
