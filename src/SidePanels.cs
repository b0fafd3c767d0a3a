/*
 * Names the side panels, with reset listed before the crisis and quest panels.
 */
using UnityEngine.UI;


public enum SidePanels {
	reset,
	crisisPanel,
	primaryQuestPanel,
	secondaryQuestPanel
}
