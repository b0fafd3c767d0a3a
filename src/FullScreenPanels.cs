/*
 * Names the full-screen panels, with reset listed beside hq and party.
 */
using UnityEngine;

public enum FullScreenPanels {
	reset,
	hq,
	party
}
