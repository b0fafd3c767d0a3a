/*
 * Rolls one-shot and boon Developments at HQ level 3 and season 2. For each roll it checks that
 * the name, amounts, item type and countdown fit its reward type. Rolling continues until four
 * one-shot and three boon reward types have come up.
 */
using System.Collections.Generic;
using Xunit;

public class DevelopmentTests {
	[Fact]
	public void OneShotsAndBoonsRollFromTheShippedTables() {
		GameProgress.HQLevel = 3;
		GameProgress.season = 2;
		var oneShotRewards = new HashSet<string>();
		var boonRewards = new HashSet<string>();
		// The loop stops once both sets are full; the 1000-roll cap turns a type that never comes
		// up into a failed count below instead of an endless loop.
		for (int roll = 0; roll < 1000 && (oneShotRewards.Count < 4 || boonRewards.Count < 3); roll++) {
			var oneShot = new Development();
			oneShot.Init(true);
			oneShotRewards.Add(oneShot.rewardType);
			Assert.Equal("OneShot", oneShot.type);
			switch (oneShot.rewardType) {
				case "Food":
					Assert.Equal("Bounty", oneShot.name);
					Assert.Contains(oneShot.rewardAmount, new[] { 5 + 3, 10 + 3 });
					break;
				case "Character":
					Assert.Equal("Arrivals", oneShot.name);
					break;
				case "Item":
					Assert.Equal("Stockpiles", oneShot.name);
					Assert.Contains(oneShot.itemType, new[] { "Tool", "Weapon" });
					break;
				default:
					Assert.Equal(("Book", "Stockpiles"), (oneShot.rewardType, oneShot.name));
					break;
			}

			var boon = new Development();
			boon.Init(false);
			boonRewards.Add(boon.rewardType);
			// A new boon starts with its countdown at the maximum.
			Assert.Equal(boon.maxCountdown, boon.countdown);
			Assert.Contains(boon.countdown, new[] { 3, 5 });
			switch (boon.rewardType) {
				case "Food":
					Assert.Equal("Garden", boon.name);
					Assert.Contains(boon.rewardAmount, new[] { 2 + 3, 4 + 3 });
					break;
				case "Item":
					Assert.Contains(boon.name, new[] { "Library", "Workshop" });
					Assert.Contains(boon.itemType, new[] { "Tool", "Weapon" });
					break;
				default:
					Assert.Contains(boon.name, new[] { "Infirmary", "Commons" });
					// With season 2, the amount is 3.
					Assert.Equal(GameProgress.season + 1, boon.rewardAmount);
					break;
			}
		}
		Assert.Equal(4, oneShotRewards.Count);
		Assert.Equal(3, boonRewards.Count);
	}
}
