// Stand-in of I2 Localization's ScriptLocalization: the English column of the language table
// shipped as the text resource I2Languages (term,English).
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc {
	public static class ScriptLocalization {
		static Dictionary<string, string> terms;

		/// <summary>
		/// A term missing from the table comes back as itself.
		/// </summary>
		public static string Get(string term) {
			if (terms == null) {
				terms = new Dictionary<string, string>();
				foreach (string line in ((TextAsset)Resources.Load("I2Languages")).text.Split('\n')) {
					string[] cells = line.TrimEnd('\r').Split(',', 2);
					if (cells.Length == 2) {
						terms[cells[0]] = cells[1];
					}
				}
			}
			return terms.TryGetValue(term, out string text) ? text : term;
		}
	}
}
