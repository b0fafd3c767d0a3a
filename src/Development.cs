/*
 * Rolls a random development, either a one-shot reward or a recurring boon, from JSON tables
 * loaded from Resources. Generate picks the table by the isOneShot flag and draws each property
 * with RandomJSON.RandomNode. It then scales or replaces some rolls using GameProgress values such
 * as HQLevel and season. Init simply forwards to Generate, so both entry points give the same
 * result.
 */
using UnityEngine;
using SimpleJSON;

public class Development
{
    public string name { get; set; }
    public string type { get; set; }
    public int populationAmount { get; set; }
    public string rewardType { get; set; }
    public int rewardAmount { get; set; }
    public string itemType { get; set; }
    public bool characterHasSkill { get; set; }
    public int countdown { get; set; }
    public int maxCountdown { get; set; }

    public void Init(bool isOneShot)
    {
        Generate(isOneShot);
    }

    public void Generate(bool isOneShot)
    {
        type = isOneShot ? "OneShot" : "Boon";

        if (isOneShot)
        {
            var json = Resources.Load("Items/DevelopmentOneshot") as TextAsset;
            var node = JSON.Parse(json.text);

            var populationKey = RandomJSON.RandomNode(node["Population"]);
            populationAmount = populationKey["Amount"].AsInt;

            var rewardKey = RandomJSON.RandomNode(node["Reward"]);
            rewardType = rewardKey["Type"].Value;

            // The amount table is looked up by a name built from the rolled type, so a Food reward
            // reads the FoodAmounts array; each reward type needs its own matching array.
            var rewardAmountKey = RandomJSON.RandomNode(node[rewardType + "Amounts"]);
            rewardAmount = rewardAmountKey["Amount"].AsInt;

            switch (rewardType)
            {
                case "Character":
                    // The skill chance grows with HQ level: at HQ level 4, Chance.Check receives
                    // 20.
                    characterHasSkill = Chance.Check(5f * GameProgress.HQLevel);
                    name = "Arrivals";

                    break;
                case "Food":
                    // Food rewards scale with HQ: a rolled 3 at HQ level 2 yields 5.
                    rewardAmount += GameProgress.HQLevel;
                    name = "Bounty";

                    break;
                case "Item":
                    var itemKey = RandomJSON.RandomNode(node["ItemTypes"]);
                    itemType = itemKey["Type"].Value;
                    name = "Stockpiles";

                    break;
                case "Book":
                    name = "Stockpiles";

                    break;
            }
        }
        else
        {
            // This random name survives only when the reward type matches none of the cases below,
            // since Food, Item and Character each overwrite it.
            name = RandomJSON.RandomItem("Boon development");

            var json = Resources.Load("Items/DevelopmentBoon") as TextAsset;
            var node = JSON.Parse(json.text);

            var countdownKey = RandomJSON.RandomNode(node["Countdown"]);
            countdown = countdownKey["Amount"].AsInt;
            // maxCountdown holds the rolled starting value next to countdown.
            maxCountdown = countdown;

            var rewardKey = RandomJSON.RandomNode(node["Reward"]);
            rewardType = rewardKey["Type"].Value;

            switch (rewardType)
            {
                case "Food":
                    name = "Garden";
                    break;
                case "Item":
                    name = Chance.Check(50f) ? "Library" : "Workshop";
                    break;
                case "Character":
                    name = Chance.Check(50f) ? "Infirmary" : "Commons";
                    break;
            }

            // This draw runs for every reward type, even Character, whose rolled amount is
            // replaced below.
            var rewardAmountKey = RandomJSON.RandomNode(node[rewardType + "Amounts"]);
            rewardAmount = rewardAmountKey["Amount"].AsInt;

            switch (rewardType)
            {
                case "Food":
                    rewardAmount += GameProgress.HQLevel;
                    break;
                case "Character":
                    // The rolled amount is discarded for characters: season 0 gives 1 and season 2
                    // gives 3.
                    rewardAmount = GameProgress.season + 1;
                    break;
                case "Item":
                    var typeKey = RandomJSON.RandomNode(node["ItemTypes"]);
                    itemType = typeKey["Type"].Value;
                    break;
            }
        }
    }
}
