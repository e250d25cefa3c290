namespace soltaLix {

	public static class MnLocalize {

		/// <summary>
		/// The term's text in the current language.
		/// </summary>
		public static string Get(string term) {

			return I2.Loc.LocalizationManager.GetTranslation(term);

		}

	}

}
