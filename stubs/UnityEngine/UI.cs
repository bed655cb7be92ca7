// Stand-in for the Unity engine's UI components (UnityEngine.UI): a Text holds its string and colour,
// a Slider its value kept between 0 and maxValue.
using System;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Slider : Component
	{
		float current, max = 1;

		public float value {
			get => current;
			set => current = Math.Clamp (value, 0, max);
		}

		public float maxValue {
			get => max;
			set {
				max = value;
				this.value = current;
			}
		}
	}
}
