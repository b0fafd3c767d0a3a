/// <summary>
/// Each UnlockType has a _Bonus and a _Drawback member here, because UnlockManager.ActivateEffects
/// builds these names by appending the suffix and parsing them.
/// </summary>
public enum ActiveFeature {
	BountifulFields_Bonus,
	BountifulFields_Drawback,
	DenselyPopulated_Bonus,
	DenselyPopulated_Drawback,
	SafelyBuilt_Bonus,
	SafelyBuilt_Drawback,
	PreparedForWinter_Bonus,
	PreparedForWinter_Drawback,
	TightCommunity_Bonus,
	TightCommunity_Drawback,
	ProductionCenter_Bonus,
	ProductionCenter_Drawback,
	Educated_Bonus,
	Educated_Drawback,
	Reckless_Bonus,
	Reckless_Drawback
}
