/*
 * Shows one line of the XP breakdown: a localized title, plus a count and an XP total that each
 * count up from zero. The count animates over two seconds, then the total over two more, and the
 * property setters rewrite the texts on every tween step.
 */
using System.Collections;

using UnityEngine;
using DG.Tweening;
using TMPro;

using I2.Loc;

public class XPRow : MonoBehaviour {
	public TMP_Text titleText;
	public TMP_Text countText;
	public TMP_Text totalText;
	private int _count;
	public int count {
		get { return _count; }
		set {
			_count = value;
			countText.text = "x" + _count.ToString();
		}
	}
	private int _total;
	public int total {
		get { return _total; }
		set {
			_total = value;
			totalText.text = _total.ToString() + "XP";
		}
	}

	/// <summary>
	/// A zero target count or total hides its text instead of showing 0.
	/// </summary>
	public void Init(string title, int targetCount, int targetTotal) {
		// Zeroing first makes the texts read x0 and 0XP before the tweens begin.
		count = 0;
		total = 0;
		if (targetCount == 0) {
			countText.alpha = 0f;
		}
		if (targetTotal == 0) {
			totalText.alpha = 0f;
		}
		titleText.text = ScriptLocalization.Get("XP/" + title);
		StartCoroutine(AnimateNumbers(targetCount, targetTotal));
	}

	/// <summary>
	/// Each tweened float is cast to int, which truncates, so the texts step in whole numbers until
	/// the tween reaches its end value.
	/// </summary>
	IEnumerator AnimateNumbers(int targetCount, int targetTotal) {
		DOTween.To(i => {
			count = (int)i;
		}, 0, targetCount, 2f);
		yield return new WaitForSeconds(2f);
		DOTween.To(i => {
			total = (int)i;
		}, 0, targetTotal, 2f);
	}
}
