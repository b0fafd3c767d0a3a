using UnityEngine;
using UnityEngine.UI;

public class RerollButton : MonoBehaviour
{
    public Text rerollText;

    private bool normalPosition;

    private RectTransform rectTransform;

    private void Awake()
    {
        this.rectTransform = base.GetComponent<RectTransform>();
    }

    private void Update()
    {
        // Rewritten every frame so the label always matches the current food.
        this.rerollText.text = GameProgress.food.ToString();
    }

    public bool NormalPosition
    {
        get
        {
            return this.normalPosition;
        }
        set
        {
            this.normalPosition = value;
            // True puts the button at x -800 and false at x 800; y and z are kept.
            this.rectTransform.localPosition = new Vector3(!this.normalPosition ? 800f : -800f, this.rectTransform.localPosition.y, this.rectTransform.localPosition.z);
        }
    }
}
