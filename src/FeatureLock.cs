/*
 * Shows or hides a two-part lock graphic by switching its child objects named Top and Bottom,
 * which Awake looks up once before Show or Hide run.
 */
using UnityEngine;
public class FeatureLock : MonoBehaviour
{
	private Transform lockTop;

	private Transform lockBottom;

	private void Awake()
	{
		lockTop = transform.FindChild("Top");
		lockBottom = transform.FindChild("Bottom");
	}

	public void Show()
	{
		lockTop.gameObject.SetActive(true);
		lockBottom.gameObject.SetActive(true);
	}

	public void Hide()
	{
		lockTop.gameObject.SetActive(false);
		lockBottom.gameObject.SetActive(false);
	}

	public void PlayUnlockAnimation()
	{
	}
}
