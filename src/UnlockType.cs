/// <summary>
/// Member names are PlayerPrefs keys and prefixes for ActiveFeature members and localization terms.
/// </summary>
public enum UnlockType {
	BountifulFields,
	DenselyPopulated,
	SafelyBuilt,
	PreparedForWinter,
	TightCommunity,
	ProductionCenter,
	Educated,
	Reckless
}
