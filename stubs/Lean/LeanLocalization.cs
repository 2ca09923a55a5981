// Stand-in for the third-party localization lookup (not the package): a component of the scene
// holds the phrases, which the code that builds the scene gives, in each language.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Lean.Localization
{
	public class LeanLocalization : MonoBehaviour
	{
		public string CurrentLanguage;
		readonly Dictionary<(string language, string name), string> phrases = new Dictionary<(string, string), string>();

		public void AddPhrase(string language, string name, string text) => phrases[(language, name)] = text;

		/// <summary>The phrase of that name in the current language, or null when there is none.</summary>
		public static LeanTranslation GetTranslation(string name)
		{
			foreach (var localization in EngineHost.scene.Where(g => g.activeSelf).Select(g => g.GetComponent<LeanLocalization>()).Where(l => l))
			{
				if (localization.phrases.TryGetValue((localization.CurrentLanguage, name), out string text)) return new LeanTranslation { Text = text };
			}
			return null;
		}
	}

	public class LeanTranslation
	{
		public string Text;
	}
}
