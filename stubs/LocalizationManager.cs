// Small replacement for the I2 localisation asset's manager: the languages, the current one and
// a term's text, read from the game's terms file (src/Localization/I2Languages.tsv, embedded).
using System.Collections.Generic;
using System.IO;

namespace I2.Loc {

	public static class LocalizationManager {

		static List<string>					languages	=	new List<string>();
		static Dictionary<string, string[]>	terms		=	new Dictionary<string, string[]>();
		static int							indexCurrent;

		static LocalizationManager() {
			// First line: "Term" then the languages; each other line: a term then its texts.
			using (Stream stream = typeof(LocalizationManager).Assembly.GetManifestResourceStream("I2Languages.tsv"))
			using (StreamReader reader = new StreamReader(stream)) {
				string[] header = reader.ReadLine().Split('\t');
				for (int i = 1; i < header.Length; i++) {
					languages.Add(header[i]);
				}
				string line;
				while ((line = reader.ReadLine()) != null) {
					if (line.Length == 0) continue;
					string[] cells = line.Split('\t');
					terms[cells[0]] = cells;
				}
			}
		}

		public static List<string> GetAllLanguages() {
			return new List<string>(languages);
		}

		/// <summary>An unknown language leaves the current one as it is.</summary>
		public static string CurrentLanguage {
			get { return languages[indexCurrent]; }
			set { if (languages.Contains(value)) indexCurrent = languages.IndexOf(value); }
		}

		/// <summary>The term's text in the current language; null for an unknown term.</summary>
		public static string GetTranslation(string term) {
			string[] cells;
			if (!terms.TryGetValue(term, out cells)) return null;
			return cells.Length > indexCurrent + 1 ? cells[indexCurrent + 1].Replace("\\n", "\n") : null;
		}

	}

}
