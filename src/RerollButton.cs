/*
 * Shows the food count on a label every frame, and moves the button between two horizontal spots
 * when NormalPosition is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class RerollButton : MonoBehaviour
{
    public Text rerollText;

    private bool normalPosition;

    private RectTransform rectTransform;

    private void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    private void Update()
    {
        // Rewritten every frame, so the label follows GameProgress.food without any event wiring.
        rerollText.text = GameProgress.food.ToString();
    }

    public bool NormalPosition
    {
        get
        {
            return normalPosition;
        }
        set
        {
            normalPosition = value;
            // True puts x at -800 and false at 800, keeping y and z; this relies on Awake having
            // already cached rectTransform.
            rectTransform.localPosition = new Vector3(normalPosition ? -800f : 800f, rectTransform.localPosition.y, rectTransform.localPosition.z);
        }
    }
}
