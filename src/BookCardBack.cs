/*
 * Fills the back of a book card from a Modifier. It sets the two tag images, copies the modifier's
 * inputs, input uses and outputs into arrays, and then creates one icon per input and one per
 * output under their parent transforms. Each icon's sprite and color are looked up by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class BookCardBack : MonoBehaviour
{
	[SerializeField] private GameObject iconPrefab;
	[SerializeField] private Text titleText;
	[SerializeField] private Image illustration;
	[SerializeField] private Transform inputParent;
	[SerializeField] private Transform outputParent;

	[SerializeField] private Image tagExplore;
	[SerializeField] private Image tagRest;

	public string[] inputs;
	public string[] inputUse;
	public string[] outputs;

	private Vector3 inputScale = Vector3.one;
	private Vector3 outputScale = Vector3.one;

	public string TitleText
	{
		get { return titleText.text; }
		set { titleText.text = value; }
	}

	public bool TagExplore
	{
		get { return tagExplore.enabled; }
		set { tagExplore.enabled = value; }
	}

	public bool TagRest
	{
		get { return tagRest.enabled; }
		set { tagRest.enabled = value; }
	}

	public void Init(Modifier modifier)
	{
		TagExplore = modifier.tagExplore;
		TagRest = modifier.tagRest;

		inputs = new string[modifier.inputs.Count];
		inputUse = new string[modifier.inputUse.Count];
		// Both arrays are indexed by inputs.Length, so modifier.inputUse needs at least as many
		// entries as modifier.inputs.
		for (int i = 0; i < inputs.Length; i++)
		{
			inputs[i] = modifier.inputs[i];
			inputUse[i] = modifier.inputUse[i];
		}

		outputs = new string[modifier.outputs.Count];
		for (int i = 0; i < outputs.Length; i++)
		{
			outputs[i] = modifier.outputs[i];
		}

		for (int i = 0; i < inputs.Length; i++)
		{
			GameObject icon = Instantiate(iconPrefab, Vector3.zero, Quaternion.identity);
			// The sprite key joins the use and then the input, so use "Burn" with input "Wood"
			// gives "Icon_BurnWood".
			icon.GetComponent<Image>().sprite = SpriteManager.GetSprite("Icon_" + inputUse[i] + inputs[i]);
			icon.GetComponent<Image>().color = ColorManager.GetColor(inputs[i]);
			// SetParent keeps the world transform by default, so the local scale is set again
			// afterward.
			icon.transform.SetParent(inputParent);
			icon.transform.localScale = inputScale;
		}

		for (int i = 0; i < outputs.Length; i++)
		{
			GameObject icon = Instantiate(iconPrefab, Vector3.zero, Quaternion.identity);
			icon.GetComponent<Image>().sprite = SpriteManager.GetSprite("Icon_" + outputs[i]);
			icon.GetComponent<Image>().color = ColorManager.GetColor(outputs[i]);
			icon.transform.SetParent(outputParent);
			icon.transform.localScale = outputScale;
		}
	}


}
