// The host's part: builds the scene as the Unity scene would hold it, sets the Inspector fields and
// runs frames on the engine stand-in's clock. Screens start closed.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds every object under an inactive root and fills the fields first, so no behaviour's Awake
/// or OnEnable runs until the root is activated at the end.
/// </summary>
public class Scene {
	public readonly GameObject root, tutorialPanel, unlockScreen, xpScreen;
	public readonly UnlockManager unlockManager;
	public readonly XPView xpView;
	public readonly BookCardBack card;
	public readonly RerollButton reroll;

	public Scene() {
		root = new GameObject("Scene");
		root.SetActive(false);
		GameObject prefabs = Child("Prefabs", root);
		// The XPRow and Icon templates sit under this inactive object, so they never wake; only
		// their copies do.
		prefabs.SetActive(false);

		Child("XP", root).AddComponent<XP>();
		var tutorial = Child("Tutorial", root).AddComponent<TutorialManager>();
		Fill(tutorial);
		// The text's own object is the panel, so showing the panel shows the text.
		tutorialPanel = tutorial.tutorialPanel = tutorial.tutorialText.gameObject;
		tutorialPanel.SetActive(false);
		var sprites = Child("Sprites", root).AddComponent<SpriteManager>();
		// These are names that a card looks up, such as Icon_EatFood for the use Eat of the input
		// Food.
		sprites.sprites = new[] { "Icon_EatFood", "Icon_BuildWood", "Icon_Tool" }.Select(name => new Sprite { name = name }).ToArray();
		var colors = Child("Colors", root).AddComponent<ColorManager>();
		// Matched to colorNames by index.
		colors.colorNames = new[] { "Food", "Wood", "Tool" };
		colors.colors = new[] { new Color(0.9f, 0.6f, 0.2f), new Color(0.5f, 0.3f, 0.1f), new Color(0.6f, 0.6f, 0.6f) };

		unlockScreen = Child("UnlockScreen", root);
		unlockScreen.SetActive(false);
		unlockManager = unlockScreen.AddComponent<UnlockManager>();
		Fill(unlockManager);
		// Each UnlockType gets an UnlockFeature with an UnlockIcon image and a Lock holding Top
		// and Bottom children.
		foreach (UnlockType type in Enum.GetValues<UnlockType>()) {
			var feature = Child(type.ToString(), unlockScreen).AddComponent<UnlockFeature>();
			feature.unlockType = type;
			Child("UnlockIcon", feature.gameObject).AddComponent<Image>();
			GameObject featureLock = Child("Lock", feature.gameObject);
			featureLock.AddComponent<FeatureLock>();
			Child("Top", featureLock);
			Child("Bottom", featureLock);
		}

		xpScreen = Child("XPScreen", root);
		xpScreen.SetActive(false);
		xpView = xpScreen.AddComponent<XPView>();
		Fill(xpView);
		var row = Child("XPRow", prefabs).AddComponent<XPRow>();
		Fill(row);
		xpView.xpRowPrefab = row.gameObject;

		card = Child("BookCardBack", root).AddComponent<BookCardBack>();
		Fill(card);
		// Fill sets only Transform and UI fields, so this private template is set by reflection.
		typeof(BookCardBack).GetField("iconPrefab", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(card, Child("Icon", prefabs, typeof(Image)));
		reroll = Child("RerollButton", root, typeof(RectTransform)).AddComponent<RerollButton>();
		Fill(reroll);

		root.SetActive(true);
	}

	/// <summary>
	/// The tallies of the game just ended, in the order of the xp line.
	/// </summary>
	public void SetTallies(params int[] counts) {
		// Fewer than eight counts throw IndexOutOfRangeException; any extra counts are ignored.
		XP tallies = XP.instance;
		(tallies.countQuestsCompleted, tallies.countNewItem, tallies.countNewCharacter, tallies.countThreatDefeated) = (counts[0], counts[1], counts[2], counts[3]);
		(tallies.countCrisesAverted, tallies.countHQLevels, tallies.countFailGame, tallies.countWinGame) = (counts[4], counts[5], counts[6], counts[7]);
	}

	public void Run(float seconds) {
		// At the default 1/30 s step, 7 seconds runs 210 frames and 3.5 seconds runs 105.
		for (int frame = 0; frame < seconds * 30; frame++) {
			Host.Frame();
		}
	}

	static GameObject Child(string name, GameObject parent, params Type[] components) {
		var child = new GameObject(name, components);
		child.transform.SetParent(parent.transform);
		return child;
	}

	// Each Inspector field holding a UI part or a Transform gets a child of the field's name.
	static void Fill(MonoBehaviour owner) {
		foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
			if (field.FieldType == typeof(Transform)) {
				// Fields are matched by type alone, and the child takes the field's name, as in
				// xpRowParent.
				field.SetValue(owner, Child(field.Name, owner.gameObject).transform);
			} else if (field.FieldType.Namespace is "UnityEngine.UI" or "TMPro") {
				// This covers any field type from those namespaces, such as Text, Button or
				// TMP_Text, each on its own child.
				field.SetValue(owner, Child(field.Name, owner.gameObject).AddComponent(field.FieldType));
			}
		}
	}
}
