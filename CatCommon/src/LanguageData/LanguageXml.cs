using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace CatCommon.LanguageData
{
	/// <summary>
	/// The translations of one language, read from and written to its Language.xml:
	/// &lt;Fields&gt;&lt;Language&gt;name&lt;/Language&gt;&lt;Field name="Level1.Level2..."&gt;text&lt;/Field&gt;...&lt;/Fields&gt;.
	/// </summary>
	public class LanguageXml
	{
		#region Member Variables

		private string mszLanguage;
		private List<LanguageTranslation> mTranslationList;

		#endregion

		#region Constructors

		public LanguageXml()
		{
			mszLanguage = string.Empty;
			mTranslationList = new List<LanguageTranslation>();
		}

		#endregion

		#region Properties

		public string Language
		{
			get { return mszLanguage; }
			set { mszLanguage = value; }
		}

		public int TranslationCount
		{
			get { return mTranslationList.Count; }
		}

		public LanguageTranslation TranslationAtIndex(int nIndex)
		{
			return mTranslationList[nIndex];
		}

		#endregion

		#region Methods

		public void Add(LanguageTranslation translation)
		{
			mTranslationList.Add(translation);
		}

		/// <summary>Replaces the language and the translations held with those of the file.</summary>
		public void Read(string szFileName)
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(szFileName);

			mTranslationList.Clear();
			mszLanguage = xmlDocument.SelectSingleNode("/Fields/Language").InnerText;

			foreach (XmlElement xmlField in xmlDocument.SelectNodes("/Fields/Field"))
			{
				mTranslationList.Add(new LanguageTranslation(xmlField.GetAttribute("name"), xmlField.InnerText));
			}
		}

		/// <summary>Writes the language and the translations held, in their order, creating the language folder if needed.</summary>
		public void Write(string szFileName)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(szFileName));

			string szTempFileName = szFileName + "." + Guid.NewGuid().ToString("N") + ".tmp";
			using (XmlWriter xmlWriter = XmlWriter.Create(szTempFileName, new XmlWriterSettings { Indent = true }))
			{
				xmlWriter.WriteStartDocument();
				xmlWriter.WriteStartElement("Fields");
				xmlWriter.WriteElementString("Language", mszLanguage);

				foreach (LanguageTranslation translation in mTranslationList)
				{
					xmlWriter.WriteStartElement("Field");
					xmlWriter.WriteAttributeString("name", translation.Name);
					xmlWriter.WriteString(translation.Tag);
					xmlWriter.WriteEndElement();
				}

				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndDocument();
			}
			ReplaceFile(szTempFileName, szFileName);
		}

		/// <summary>
		/// Puts a completely written file in place of another in one step, so that a program reading
		/// the file (the three programs share it, and worker threads rewrite it) never finds it half
		/// written.
		/// </summary>
		internal static void ReplaceFile(string szTempFileName, string szFileName)
		{
			if (File.Exists(szFileName))
			{
				File.Replace(szTempFileName, szFileName, null);
			}
			else
			{
				File.Move(szTempFileName, szFileName);
			}
		}

		/// <summary>Orders the entries of a written file by name.</summary>
		public void Sort(string szFileName)
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(szFileName);

			XmlNode xmlFields = xmlDocument.SelectSingleNode("/Fields");
			List<XmlNode> xmlFieldList = new List<XmlNode>();

			foreach (XmlNode xmlField in xmlFields.SelectNodes("Field"))
			{
				xmlFieldList.Add(xmlField);
			}

			xmlFieldList.Sort(new XMLComparerByNameAscending());

			foreach (XmlNode xmlField in xmlFieldList)
			{
				xmlFields.RemoveChild(xmlField);
				xmlFields.AppendChild(xmlField);
			}

			string szTempFileName = szFileName + "." + Guid.NewGuid().ToString("N") + ".tmp";
			xmlDocument.Save(szTempFileName);
			ReplaceFile(szTempFileName, szFileName);
		}

		#endregion
	}
}
