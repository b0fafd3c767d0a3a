// The start: Unity's part for the scene, with each typed line as the player's click.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Reads commands from standard input, one per line, until input ends. Each command drives one part
// of the scene: the XP screen, the unlock screen, a Development roll, the book card or the reroll
// button. It then prints what that part shows. Button commands go through Click, which ignores a
// hidden or disabled button and reprints the unlock screen after an accepted click. A missing word
// or malformed number prints the usage instead of ending the loop.
const string usage = "Lines: xp Q I C T K H F W | unlock | select N | buy | activate | nodrawback | continue"
	+ " | development oneshot|boon HQ SEASON | card INPUTS USES OUTPUTS [explore] [rest] | reroll FOOD normal|moved";
var scene = new Scene();
UnlockManager unlock = scene.unlockManager;
Console.WriteLine(usage);
string line;
while ((line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	try {
		switch (words.FirstOrDefault()) {
			case "xp":
				scene.SetTallies(words.Skip(1).Select(int.Parse).ToArray());
				scene.xpScreen.SetActive(true);
				// This is long enough for the screen to finish and give its XP before it is closed
				// below; the tests show that a close at 3.5 s gives none.
				scene.Run(7f);
				foreach (Transform row in scene.xpView.xpRowParent) {
					XPRow xpRow = row.GetComponent<XPRow>();
					Console.WriteLine($"  {xpRow.titleText.text}: {Shown(xpRow.countText)} {Shown(xpRow.totalText)}");
				}
				Console.WriteLine($"Gain {scene.xpView.xpGainAmountText.text}, {scene.xpView.totalXPText.text}");
				// Closing empties the row list, so the next xp line shows only its own rows.
				scene.xpScreen.SetActive(false);
				break;
			case "unlock":
				scene.unlockScreen.SetActive(true);
				// One frame lets the newly enabled behaviours run Start and Update before the
				// screen is printed.
				Host.Frame();
				if (scene.tutorialPanel.activeSelf) {
					Console.WriteLine("Tutorial: " + scene.tutorialPanel.GetComponent<Text>().text);
					// The panel is hidden after printing, as a player would dismiss it; it only
					// appears on the first opening anyway.
					scene.tutorialPanel.SetActive(false);
				}
				ShowUnlock();
				break;
			case "select" when !scene.unlockScreen.activeSelf:
				Console.WriteLine("The unlock screen is closed: open it with unlock");
				break;
			case "select":
				// N counts from 1, so select 1 picks features[0]; 0 or a number past the end
				// throws and prints the usage.
				unlock.SelectFeature(unlock.features[int.Parse(words[1]) - 1]);
				ShowUnlock();
				break;
			case "buy":
				Click(unlock.unlockButton, unlock.UnlockSelectedFeature);
				break;
			case "activate":
				Click(unlock.activateButton, unlock.ActivateClick);
				break;
			case "nodrawback":
				Click(unlock.noDrawbackButton, unlock.NoDrawbackClick);
				break;
			case "continue":
				Click(unlock.continueButton, () => {
					unlock.ActivateEffects();
					// Prints each ActiveFeature's stored 0 or 1, read under the member's name; a
					// value never stored reads as 0.
					Console.WriteLine(string.Join(", ", Enum.GetValues<ActiveFeature>().Select(feature => $"{feature} {PlayerPrefs.GetInt(feature.ToString())}")));
					Console.WriteLine($"XP total {XP.GetCurrentXP()}");
					scene.unlockScreen.SetActive(false);
				});
				break;
			// Any other second word falls to the usage; a missing one throws
			// IndexOutOfRangeException inside the guard, which is caught below.
			case "development" when words[1] is "oneshot" or "boon":
				GameProgress.HQLevel = int.Parse(words[2]);
				GameProgress.season = int.Parse(words[3]);
				var development = new Development();
				development.Init(words[1] == "oneshot");
				Console.WriteLine(string.Join(", ", typeof(Development).GetProperties().Select(property => $"{property.Name} {property.GetValue(development)}")));
				break;
			case "card":
				// The lists are comma separated and paired by position, so card Food,Wood
				// Eat,Build Tool gives the icons Icon_EatFood and Icon_BuildWood.
				scene.card.Init(new Modifier {
					inputs = words[1].Split(',').ToList(), inputUse = words[2].Split(',').ToList(), outputs = words[3].Split(',').ToList(),
					tagExplore = words.Contains("explore"), tagRest = words.Contains("rest") });
				Console.WriteLine($"Explore tag {scene.card.TagExplore}, rest tag {scene.card.TagRest}");
				foreach (string side in new[] { "inputParent", "outputParent" }) {
					foreach (Transform icon in scene.card.transform.FindChild(side)) {
						Image image = icon.GetComponent<Image>();
						// A name that SpriteManager does not hold leaves the sprite null.
						Console.WriteLine($"  {side}: {image.sprite?.name ?? "no sprite"} {image.color} scale {icon.localScale}");
					}
				}
				break;
			case "reroll" when words[2] is "normal" or "moved":
				GameProgress.food = int.Parse(words[1]);
				// normal puts the button at x -800 after the next frame, and moved puts it at x
				// 800.
				scene.reroll.NormalPosition = words[2] == "normal";
				Host.Frame();
				Console.WriteLine($"Reroll {scene.reroll.rerollText.text} at {scene.reroll.transform.localPosition}");
				break;
			default:
				Console.WriteLine(usage);
				break;
		}
	} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentOutOfRangeException) {
		Console.WriteLine(usage);
	}
}

// A text with alpha 0, as a zero tally's row gets, is reported as hidden.
string Shown(TMP_Text text) => text.alpha == 0f ? $"({text.text} hidden)" : text.text;

string State(Button button) => !button.gameObject.activeInHierarchy ? "hidden"
	: (button.interactable ? "enabled " : "disabled ") + (button.colors.normalColor == Color.green ? "green" : "white");

void ShowUnlock() {
	Console.WriteLine($"{unlock.availableXPText.text} | {unlock.featureTitleText.text} | {unlock.bonusTitleText.text} {unlock.featureBonusText.text} | {unlock.drawbackTitleText.text} {unlock.featureDrawbackText.text}");
	foreach (Button button in new[] { unlock.unlockButton, unlock.activateButton, unlock.noDrawbackButton, unlock.backButton, unlock.continueButton }) {
		Console.WriteLine($"  {button.gameObject.name}: {State(button)}");
	}
	Console.WriteLine($"  unlock cost {unlock.unlockButtonCostText.text}");
	foreach (UnlockFeature feature in unlock.features) {
		// The lock counts as shown when its Top child is active.
		Console.WriteLine($"  {feature.unlockType}: {feature.state}, lock {(feature.transform.FindChild("Lock").FindChild("Top").gameObject.activeSelf ? "shown" : "hidden")}");
	}
}

void Click(Button button, Action click) {
	if (button.gameObject.activeInHierarchy && button.interactable) {
		click();
		if (scene.unlockScreen.activeSelf) {
			ShowUnlock();
		}
	} else {
		Console.WriteLine($"{button.gameObject.name} is {State(button)}: the click is ignored");
	}
}
