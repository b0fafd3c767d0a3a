// Stand-in of TextMesh Pro (TMPro): a component holding text and its alpha.
using UnityEngine;

namespace TMPro {
	public class TMP_Text : Behaviour {
		public string text;
		public float alpha = 1f;
	}
}
