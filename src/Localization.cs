/*
 * Makes one Localization on first use; changing language stores the ID in saved progress.
 */
namespace Syrorio.Core
{
	public class Localization
	{
		private static Localization instance;
		public static Localization Instance
		{
			get
			{
				if (instance == null)
					instance = new Localization();
				return instance;
			}
		}

		public void ChangeLanguage(int languageID)
		{
			ProgressManager.Instance.LanguageID = languageID;
		}
	}
}
