/*
 * Reads and writes the small control file that names the current language. Write builds the whole
 * file under a temporary name and then hands it to LanguageXml.ReplaceFile, so the real file is
 * swapped in complete.
 */
using System.Xml;

namespace CatCommon.LanguageData
{
	/// <summary>
	/// The Languages/Control.xml file, which names the current language:
	/// &lt;Control&gt;&lt;Current&gt;English&lt;/Current&gt;&lt;/Control&gt;.
	/// </summary>
	public class ControlXml
	{
		#region Member Variables

		private string mszCurrent;

		#endregion

		#region Constructors

		public ControlXml()
		{
			mszCurrent = string.Empty;
		}

		#endregion

		#region Properties

		public string Current
		{
			get { return mszCurrent; }
			set { mszCurrent = value; }
		}

		#endregion

		#region Methods

		public void Read(string szFileName)
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(szFileName);
			// When /Control/Current is missing, SelectSingleNode gives null and this line throws.
			mszCurrent = xmlDocument.SelectSingleNode("/Control/Current").InnerText;
		}

		public void Write(string szFileName)
		{
			// The random GUID gives each writer its own temporary file beside the target, so the
			// move within one folder can put it in place.
			string szTempFileName = szFileName + "." + System.Guid.NewGuid().ToString("N") + ".tmp";
			using (XmlWriter xmlWriter = XmlWriter.Create(szTempFileName, new XmlWriterSettings { Indent = true }))
			{
				xmlWriter.WriteStartDocument();
				xmlWriter.WriteStartElement("Control");
				xmlWriter.WriteElementString("Current", mszCurrent);
				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndDocument();
			}
			LanguageXml.ReplaceFile(szTempFileName, szFileName);
		}

		#endregion
	}
}
