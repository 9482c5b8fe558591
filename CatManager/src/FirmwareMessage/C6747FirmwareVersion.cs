/*
 * Holds the version numbers of a C6747 firmware package, read from an XML file: a product name
 * plus five unsigned numbers for the overall package, Cat, USB1, USB2 and the bootloader. Read
 * loads the file into an XPath document and copies the text of each /Version child element into
 * the properties, converting all but Product to uint. Clear resets everything to an empty product
 * and zeros, both on construction and after any failed read.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using CatCommon.ExceptionLog;

namespace CatManager.FirmwareMessage
{
    public class C6747FirmwareVersion
    {
        /// <summary>
        /// An empty string, not null, marks that nothing has been read, so callers can test Product
        /// for emptiness.
        /// </summary>
        private string mszProduct;
        private uint   mOverallVersion;
        private uint   mCatVersion;
        private uint   mUSB1Version;
        private uint   mUSB2Version;
        private uint   mBootloaderVersion;

        public C6747FirmwareVersion()
        {
            Clear();
        }

        /// <summary>
        /// Gives the same state as the constructor, so an object reused for a second Read never
        /// keeps the first file's values when the second read fails.
        /// </summary>
        public void Clear()
        {
            mszProduct        = string.Empty;
            mOverallVersion   = 0;
            mCatVersion       = 0;
            mUSB1Version      = 0;
            mUSB2Version      = 0;
            mBootloaderVersion = 0;

        }

        /// <summary>
        /// Any error, such as a missing file, a missing element (which gives a null node) or a
        /// non-numeric value, is logged and the fields are cleared, so the empty Product tells the
        /// caller that no version was read.
        /// </summary>
        public void Read(string szVersionXML)
        {
            try
            {
                using (FileStream fXMLStream = new FileStream(szVersionXML, FileMode.Open, FileAccess.Read))
                {
                    // Any DOCTYPE is skipped rather than processed, and no external entity or
                    // schema is fetched, so only the file's own content reaches the navigator.
                    XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                    XPathDocument docVersion = new XPathDocument(XmlReader.Create(fXMLStream, settings));
                    XPathNavigator navigatorVersion = docVersion.CreateNavigator();

                    // Every path is absolute, so the root element must be named Version; an
                    // element that is present but empty gives an empty Product here, while an
                    // empty number element makes Convert.ToUInt32 throw.
                    Product           = navigatorVersion.SelectSingleNode("/Version/Product").Value;

                    // Values must be plain decimal text within the uint range: "12" gives 12,
                    // while "-1" or "0x0C" throws and sends control to the catch.
                    OverallVersion    = Convert.ToUInt32(navigatorVersion.SelectSingleNode("/Version/Overall").Value);
                    CatVersion        = Convert.ToUInt32(navigatorVersion.SelectSingleNode("/Version/Cat").Value);

                    USB1Version       = Convert.ToUInt32(navigatorVersion.SelectSingleNode("/Version/USB1").Value);
                    USB2Version       = Convert.ToUInt32(navigatorVersion.SelectSingleNode("/Version/USB2").Value);

                    BootloaderVersion = Convert.ToUInt32(navigatorVersion.SelectSingleNode("/Version/Bootloader").Value);
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("C6747FirmwareVersion.Read", ex);
                Clear();
            }
            
        }
     
        public string Product     { get { return mszProduct; }         set { mszProduct = value; } }
        public uint   OverallVersion { get { return mOverallVersion; } set { mOverallVersion = value; } }
        public uint   CatVersion     { get { return mCatVersion; }     set { mCatVersion = value; } }
        public uint   USB1Version    { get { return mUSB1Version; }    set { mUSB1Version = value; } }
        public uint   USB2Version    { get { return mUSB2Version; }    set { mUSB2Version = value; } }
        public uint   BootloaderVersion { get { return mBootloaderVersion; }  set { mBootloaderVersion = value; } }
     
    }

}
