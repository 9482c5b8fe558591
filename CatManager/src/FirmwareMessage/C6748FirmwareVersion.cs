/*
 * Holds a product name and a set of firmware version numbers loaded from an XML file whose root
 * element is Version. Read parses the file into an XPathDocument and copies each child element's
 * text into the matching property, converting numbers as unsigned decimals. Any failure is logged,
 * and Clear resets the product and six of the version numbers. BluetoothVersion is set only
 * through its property.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using CatCommon.ExceptionLog;

namespace CatManager.FirmwareMessage
{
    public class C6748FirmwareVersion
    {
        private string mszProduct;
        private UInt32 mOverallVersion;
        private UInt32 mCatVersion;
        private UInt32 mUSB1Version;
        private UInt32 mUSB2Version;
        private UInt32 mReservedVersion;
        private UInt32 mBootloaderVersion;
        private UInt32 mszBluetoothVersion;
        private UInt32 mBleVersion;

        public C6748FirmwareVersion()
        {
            Clear();
        }

        /// <summary>
        /// Resets Product to empty and the overall, CAT, USB1, USB2, reserved and bootloader
        /// versions to 0; BluetoothVersion and BleVersion keep their current values.
        /// </summary>
        public void Clear()
        {
            mszProduct = String.Empty;
            mOverallVersion = 0;
            mCatVersion = 0;
            mUSB1Version = 0;
            mUSB2Version = 0;
            mReservedVersion = 0;
            mBootloaderVersion = 0;
        }

        public void Read(string szVersionXML)
        {
            try
            {
                // The stream and reader are disposed once the document has been loaded.
                XPathDocument xDoc;
                // A missing or unreadable file throws here and reaches the catch in the same way
                // as any parse failure.
                using (FileStream stream = new FileStream(szVersionXML, FileMode.Open, FileAccess.Read))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // A DOCTYPE is skipped rather than processed, and with no resolver nothing
                    // outside the file is loaded.
                    settings.DtdProcessing = DtdProcessing.Ignore;
                    settings.XmlResolver = null;
                    using (XmlReader reader = XmlReader.Create(stream, settings))
                    {
                        xDoc = new XPathDocument(reader);
                    }
                }
                XPathNavigator xNav = xDoc.CreateNavigator();

                // Fields are assigned in order until the first failure. A missing element (a null
                // node) or a value that is not an unsigned decimal number throws. The exception is
                // logged and the versions are cleared, so the empty Product tells the caller.
                Product = xNav.SelectSingleNode("/Version/Product").Value;
                // Example: <Overall>12</Overall> gives 12. An empty element or a hex form such as
                // 0x0C throws FormatException, and -1 or a value above 4294967295 throws
                // OverflowException.
                OverallVersion = Convert.ToUInt32(xNav.SelectSingleNode("/Version/Overall").Value);
                CatVersion = Convert.ToUInt32(xNav.SelectSingleNode("/Version/Cat").Value);
                USB1Version = Convert.ToUInt32(xNav.SelectSingleNode("/Version/USB1").Value);
                // XPath finds each element by its path, so the elements may appear in any order in
                // the file.
                BootloaderVersion = Convert.ToUInt32(xNav.SelectSingleNode("/Version/Bootloader").Value);
                USB2Version = Convert.ToUInt32(xNav.SelectSingleNode("/Version/USB2").Value);
                ReservedVersion = Convert.ToUInt32(xNav.SelectSingleNode("/Version/Reserved").Value);
                BleVersion = Convert.ToUInt32(xNav.SelectSingleNode("/Version/Ble").Value);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("C6748FirmwareVersion.Read", ex);
                Clear();
            }
        }
        public string Product
        {
            get { return mszProduct; }
            set { mszProduct = value; }
        }
        public uint OverallVersion
        {
            get { return mOverallVersion; }
            set { mOverallVersion = value; }
        }
        public uint CatVersion
        {
            get { return mCatVersion; }
            set { mCatVersion = value; }
        }
        public uint USB1Version
        {
            get { return mUSB1Version; }
            set { mUSB1Version = value; }
        }
        public uint USB2Version
        {
            get { return mUSB2Version; }
            set { mUSB2Version = value; }
        }
        public uint ReservedVersion
        {
            get { return mReservedVersion; }
            set { mReservedVersion = value; }
        }
        public uint BootloaderVersion
        {
            get { return mBootloaderVersion; }
            set { mBootloaderVersion = value; }
        }

        /// <summary>
        /// Read never assigns this value; it changes only through this setter.
        /// </summary>
        public uint BluetoothVersion
        {
            get { return mszBluetoothVersion; }
            set { mszBluetoothVersion = value; }
        }

        public uint BleVersion
        {
            get { return mBleVersion; }
            set { mBleVersion = value; }
        }
    }
}
