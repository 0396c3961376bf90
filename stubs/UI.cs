// Stand-in for Unity's UI components (namespace UnityEngine.UI): Text, Slider, Button and Image. A
// Button's onClick is what the host calls when the player presses it.
using System;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Slider : Component
	{
		public float value;
	}

	public class Button : Component
	{
		public Action onClick;
	}

	public class Image : Component { }
}
