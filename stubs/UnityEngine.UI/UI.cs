// Stand-in for the engine's UI components (not the engine): their state only, nothing is drawn.
// A click is the host calling the public method that the scene wires to the button.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
		public Color color;
	}

	public class Image : MonoBehaviour
	{
		public float fillAmount = 1;
	}

	public class Toggle : MonoBehaviour
	{
		public bool isOn;
	}

	public class Button : MonoBehaviour { }

	public class Dropdown : MonoBehaviour
	{
		public int value;
		public readonly List<OptionData> options = new List<OptionData>();

		public void AddOptions(List<OptionData> options) => this.options.AddRange(options);

		public class OptionData
		{
			public string text;
			public OptionData(string text) { this.text = text; }
		}
	}
}
