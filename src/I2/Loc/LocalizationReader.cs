/*
 * Holds shared I2.Loc types: auto-translation flags, a translation request with a slot for
 * results, and spreadsheet update modes.
 */
using UnityEngine;


namespace I2.Loc
{
	public enum TranslationFlag: byte
	{
		AutoTranslated_Normal = 1,
		AutoTranslated_Touch = 2,
		/// <summary>
		/// 255 sets every bit of the byte, so it covers both the Normal flag (1) and the Touch flag
		/// (2).
		/// </summary>
		AutoTranslated_All = 255,
	};


	public struct TranslationRequest
	{
		public string   Term;
		public string   Text;
		public string   LanguageCode;
		public string[] TargetLanguagesCode;
		public string[] Results;
	};


	public enum eSpreadsheetUpdateMode
	{
		None,
		Replace,
		Merge,
		AddNewTerms
	}
}
