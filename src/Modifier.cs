/*
 * Holds a card's two tags and its input, use and output name lists, each starting empty.
 */
using System.Collections.Generic;

public class Modifier {
	public bool tagExplore;
	public bool tagRest;
	public List<string> inputs = new List<string>();
	public List<string> inputUse = new List<string>();
	public List<string> outputs = new List<string>();
}
