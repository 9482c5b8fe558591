namespace CatCommon.LanguageData
{
	/// <summary>
	/// One entry of a language file: the dotted name of a text ("Level1.Level2...") and its
	/// translation.
	/// </summary>
	public class LanguageTranslation
	{
		#region Member Variables

		private string mszName;
		private string mszTag;

		#endregion

		#region Constructors

		public LanguageTranslation(string szName, string szTag)
		{
			mszName = szName;
			mszTag = szTag;
		}

		#endregion

		#region Properties

		public string Name
		{
			get { return mszName; }
		}

		public string Tag
		{
			get { return mszTag; }
		}

		#endregion
	}
}
