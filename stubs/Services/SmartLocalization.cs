// Stand-in for SmartLocalization's LanguageManager: reads the game's root language file
// (Data/Language.root.txt, one "key=text" a line) and gives the text of a key.
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace SmartLocalization
{
	public class LanguageManager
	{
		static LanguageManager instance;
		readonly Dictionary<string, string> texts = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Data", "Language.root.txt"))
			.Where(l => l.Contains("=")).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));

		public static LanguageManager Instance { get { return instance ?? (instance = new LanguageManager()); } }

		public string GetTextValue(string key)
		{
			return texts.TryGetValue(key, out string text) ? text : null;
		}
	}
}
