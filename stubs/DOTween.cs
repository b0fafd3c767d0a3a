// Stand-in of DOTween (DG.Tweening): DOTween.To moves a value on the engine stand-in's clock.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening {
	public static class DOTween {
		class Tween {
			public Action<float> setter;
			public float from, to, duration;
			public double start;
		}

		static readonly List<Tween> tweens = new List<Tween>();

		public static void To(Action<float> setter, float startValue, float endValue, float duration) {
			tweens.Add(new Tween { setter = setter, from = startValue, to = endValue, duration = duration, start = Host.time });
		}

		// Called by Host.Frame; a tween ends on its target value exactly.
		internal static void Update(double time) {
			foreach (Tween tween in tweens.ToList()) {
				float done = Math.Min(1f, (float)((time - tween.start) / tween.duration));
				tween.setter(done >= 1f ? tween.to : tween.from + (tween.to - tween.from) * done);
				if (done >= 1f) {
					tweens.Remove(tween);
				}
			}
		}
	}
}
