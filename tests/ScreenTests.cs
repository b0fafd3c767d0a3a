/*
 * Drives the XP screen, book card and reroll button on a fresh scene for each test. It checks what
 * they show, and the XP given, after a number of frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : SceneTest {
	/// <summary>
	/// Builds one string per row: the title, the count text and its alpha, and the total text and
	/// its alpha.
	/// </summary>
	string[] Rows() {
		return scene.xpView.xpRowParent.Cast<Transform>().Select(row => row.GetComponent<XPRow>())
			.Select(row => $"{row.titleText.text} {row.countText.text}/{row.countText.alpha} {row.totalText.text}/{row.totalText.alpha}").ToArray();
	}

	[Fact]
	public void XPScreenShowsEachTallyAndGivesTheGainAfterTheAnimation() {
		scene.SetTallies(3, 5, 2, 1, 1, 1, 0, 1);
		scene.xpScreen.SetActive(true);
		scene.Run(7f);
		// Rows come in their own order, not the tally order; the zero failed-game tally has alpha
		// 0 on both texts.
		Assert.Equal(new[] { "Items found x5/1 5XP/1", "Characters found x2/1 2XP/1", "Threats defeated x1/1 3XP/1", "Crises averted x1/1 5XP/1",
			"Quests completed x3/1 12XP/1", "HQ levels x1/1 20XP/1", "Failed game x0/0 0XP/0", "Won game x1/1 100XP/1" }, Rows());
		// The gain is 5 + 2 + 3 + 5 + 12 + 20 + 0 + 100 = 147, added to a stored total of 0.
		Assert.Equal(("147 XP", "Total XP: 147", 147), (scene.xpView.xpGainAmountText.text, scene.xpView.totalXPText.text, XP.GetCurrentXP()));
		scene.xpScreen.SetActive(false);
		Assert.Empty(Rows());

		// Reopening with the same tallies gives the gain again: 147 + 147 = 294.
		scene.xpScreen.SetActive(true);
		scene.Run(7f);
		Assert.Equal(("Total XP: 294", 294), (scene.xpView.totalXPText.text, XP.GetCurrentXP()));
	}

	[Fact]
	public void ClosingTheXPScreenEarlyGivesNoXP() {
		scene.SetTallies(3, 5, 2, 1, 1, 1, 0, 1);
		scene.xpScreen.SetActive(true);
		scene.Run(3.5f);
		// Closed halfway through the 7 seconds, the screen neither finishes later nor gives XP.
		scene.xpScreen.SetActive(false);
		scene.Run(3f);
		Assert.Empty(Rows());
		Assert.Equal(0, XP.GetCurrentXP());
	}

	[Fact]
	public void BookCardBackShowsTagsAndAnIconForEachInputAndOutput() {
		var modifier = new Modifier { tagExplore = true, inputs = { "Food", "Wood" }, inputUse = { "Eat", "Build" }, outputs = { "Tool" } };
		scene.card.Init(modifier);
		Assert.Equal((true, false), (scene.card.TagExplore, scene.card.TagRest));
		string[] Icons(string side) => scene.card.transform.FindChild(side).Cast<Transform>()
			.Select(icon => $"{icon.GetComponent<Image>().sprite.name} {icon.GetComponent<Image>().color} {icon.localScale}").ToArray();
		Assert.Equal(new[] { $"Icon_EatFood {ColorManager.GetColor("Food")} {Vector3.one}", $"Icon_BuildWood {ColorManager.GetColor("Wood")} {Vector3.one}" }, Icons("inputParent"));
		Assert.Equal(new[] { $"Icon_Tool {ColorManager.GetColor("Tool")} {Vector3.one}" }, Icons("outputParent"));

		// A second Init adds icons beside the old ones, so two inputs become four.
		scene.card.Init(modifier);
		Assert.Equal(4, Icons("inputParent").Length);
	}

	[Fact]
	public void RerollButtonShowsTheFoodAndMovesSideways() {
		scene.reroll.transform.localPosition = new Vector3(0f, 20f, 3f);
		GameProgress.food = 7;
		scene.reroll.NormalPosition = true;
		Host.Frame();
		// Only x changes, to -800 or 800; y and z are kept.
		Assert.Equal(("7", new Vector3(-800f, 20f, 3f)), (scene.reroll.rerollText.text, scene.reroll.transform.localPosition));
		GameProgress.food = 12;
		scene.reroll.NormalPosition = false;
		Host.Frame();
		Assert.Equal(("12", new Vector3(800f, 20f, 3f)), (scene.reroll.rerollText.text, scene.reroll.transform.localPosition));
	}
}
