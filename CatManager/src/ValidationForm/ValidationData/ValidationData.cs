/*
 * Holds the results of one validation run and moves them between memory, an XML record and an HTML
 * certificate. The data covers customer and operator details, issue and expiry dates, flash
 * calibration data, High and Low frequency results, power, GPS and digital architecture flags, and
 * installed and available software versions. The constructor creates every sub-object and then
 * calls Clear, which resets them in place. WriteXML saves the state to a file under the
 * certificates folder, named from the serial number and issue date. ReadXML clears the state and
 * reloads it from such a file by XPath, and SaveHtml renders it as a certificate or failure report
 * depending on OverallStatus. The three file methods log their exceptions instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;

namespace CatManager.ValidationForm.ValidationData
{
    public class ValidationData
    {
        /// <summary>
        /// Sub-objects must exist before Clear runs, because Clear calls Clear on each of them and
        /// would throw NullReferenceException on a null field. Clear does not set the customer and
        /// operator strings, so those start as null until assigned.
        /// </summary>
        public ValidationData()
        {
            mHighFrequencyData = new ValidationFrequencyData();
            mLowFrequencyData = new ValidationFrequencyData();
            mPowerSystemTest = new PowerSystemTest();
            mGpsTest = new GpsTest();
            mDigitialArchitectureTest = new DigitialArchitectureTest();
            mInstalledSoftware = new CatCommon.ConfigurationData.ConfigurationData.Schema();
            mAvailableSoftware = new CatCommon.ConfigurationData.ConfigurationData.Schema();
            mFlashCalibrationData = new CatManager.FlashCalibrationData.FlashCalibrationData();
            Clear();
        }

        /// <summary>
        /// ReadXML fills Customer and CustomerAddress from the file. WriteXML writes the customer
        /// values passed as its arguments, not these properties, so the caller must pass them back
        /// in for them to be saved.
        /// </summary>
        public string Customer
        {
            get { return mCustomer; }
            set { mCustomer = value; }
        }

        public string CustomerAddress
        {
            get { return mCustomerAddress; }
            set { mCustomerAddress = value; }
        }

        /// <summary>
        /// The operator fields are written by WriteXML and printed on the certificate. ReadXML
        /// stores a fixed run of dots here when the file lacks the element.
        /// </summary>
        public string OperatorName
        {
            get { return mOperatorName; }
            set { mOperatorName = value; }
        }

        public string OperatorTitle
        {
            get { return mOperatorTitle; }
            set { mOperatorTitle = value; }
        }

        public string OperatorID
        {
            get { return mOperatorID; }
            set { mOperatorID = value; }
        }

        /// <summary>
        /// IssueDate becomes part of the XML file name, with each slash replaced by a dash. A null
        /// value makes WriteXML fail and log the error, and an empty value, as left by Clear, gives
        /// a name ending in _VAL_.xml.
        /// </summary>
        public string IssueDate
        {
            get { return mIssueDate; }
            set { mIssueDate = value; }
        }

        public string ExpiryDate
        {
            get { return mExpiryDate; }
            set { mExpiryDate = value; }
        }

        /// <summary>
        /// These setters accept any instance, including null. Clear, WriteXML, ReadXML and SaveHtml
        /// use the stored objects without checking, so a null here makes them throw: the three file
        /// methods log it, and Clear lets it propagate.
        /// </summary>
        public CatManager.FlashCalibrationData.FlashCalibrationData FlashCalibrationData
        {
            get { return mFlashCalibrationData; }
            set { mFlashCalibrationData = value; }
        }

        /// <summary>
        /// ReadXML replaces the High and Low objects with new instances instead of filling the
        /// existing ones. A reference fetched before ReadXML therefore does not see the loaded
        /// values.
        /// </summary>
        public ValidationFrequencyData HighFrequencyData
        {
            get { return mHighFrequencyData; }
            set { mHighFrequencyData = value; }
        }

        public ValidationFrequencyData LowFrequencyData
        {
            get { return mLowFrequencyData; }
            set { mLowFrequencyData = value; }
        }

        public PowerSystemTest PowerSystemTest
        {
            get { return mPowerSystemTest; }
            set { mPowerSystemTest = value; }
        }

        public GpsTest GpsTest
        {
            get { return mGpsTest; }
            set { mGpsTest = value; }
        }

        public DigitialArchitectureTest DigitialArchitectureTest
        {
            get { return mDigitialArchitectureTest; }
            set { mDigitialArchitectureTest = value; }
        }

        /// <summary>
        /// ReadXML loads only Major and Minor into these schemas. WriteXML emits each schema's own
        /// fragment inside the Installed or Available element.
        /// </summary>
        public CatCommon.ConfigurationData.ConfigurationData.Schema InstalledSoftware
        {
            get { return mInstalledSoftware; }
            set { mInstalledSoftware = value; }
        }
        public CatCommon.ConfigurationData.ConfigurationData.Schema AvailableSoftware
        {
            get { return mAvailableSoftware; }
            set { mAvailableSoftware = value; }
        }

        /// <summary>
        /// Resets the two dates to empty and each sub-object through its own Clear, keeping the
        /// same instances. Customer, address and operator strings are left as they are, so they
        /// carry into the next write or certificate unless overwritten.
        /// </summary>
        public void Clear()
        {
            mIssueDate = string.Empty;
            mExpiryDate = string.Empty;
            mFlashCalibrationData.Clear();
            mHighFrequencyData.Clear();
            mLowFrequencyData.Clear();
            mPowerSystemTest.Clear();
            mGpsTest.Clear();
            mDigitialArchitectureTest.Clear();
            mInstalledSoftware.Clear();
            mAvailableSoftware.Clear();
        }

        /// <summary>
        /// Builds the whole XML document as one string and writes it with a single call, so no file
        /// appears if building fails. The path is &lt;certificates folder&gt;/&lt;serial minus its
        /// third character&gt;/&lt;same&gt;_VAL_&lt;issue date&gt;.xml, so serial AB-1234 gives
        /// folder and prefix AB1234. Exceptions are logged and swallowed, so the caller gets no
        /// failure signal. These include a serial shorter than three characters, where Remove
        /// throws ArgumentOutOfRangeException, and a null serial or IssueDate.
        /// </summary>
        public void WriteXML(string szSerialNumber, string szCustomer, string szCustomerAddress)
        {
            try
            {
                // The certificates root comes from the shared folder lookup, and each device gets
                // its own subfolder beneath it.
                string szFolder = CatCommon.FileManagement.GetFolderPath(CatCommon.FileManagement.FolderType.Certificates);
                string szDate = IssueDate;
                szDate = szDate.Replace('/', '-');
                // The same serial and issue date always produce the same name, so a second save
                // that day replaces the earlier file through File.WriteAllText.
                string szPath = string.Format("{0}_VAL_{1}.xml", szSerialNumber.Remove(2, 1), szDate);
                // The per-serial subfolder has to exist first, because File.WriteAllText does not
                // create missing directories.
                if (!System.IO.Directory.Exists(System.IO.Path.Combine(szFolder, szSerialNumber.Remove(2, 1))))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(szFolder, szSerialNumber.Remove(2, 1)));
                }
                string szFullPath = System.IO.Path.Combine(szFolder, szSerialNumber.Remove(2, 1), szPath);

                // Element names and nesting under the Fields root must stay in step with the XPath
                // queries in ReadXML, or loading stops at the first element it cannot find.
                string szXml = @"<?xml version=""1.0"" encoding=""utf-8""?>" + Environment.NewLine + "<Fields>" + Environment.NewLine;
                // The file stores the serial exactly as passed, including the character dropped
                // from the path. ReadXML loads it into FlashCalibrationData.SerialNumber.
                szXml += WriteField("SerialNumber", szSerialNumber);
                szXml += WriteField("IssueDate", IssueDate);
                szXml += WriteField("ExpiryDate", ExpiryDate);
                szXml += WriteField("Customer", szCustomer);
                szXml += WriteField("CustomerAddress", szCustomerAddress);
                szXml += WriteField("OperatorName", OperatorName);
                szXml += WriteField("OperatorTitle", OperatorTitle);
                szXml += WriteField("OperatorID", OperatorID);
                // Each sub-object appends its own fragment. ReadXML expects DigitalArchitecture,
                // PowerSystem, GPS and CatSoftware children under Fields, so these fragments and
                // the wrappers below must keep producing those paths.
                szXml += mFlashCalibrationData.WriteXML();
                szXml += mDigitialArchitectureTest.WriteXML();
                szXml += mPowerSystemTest.WriteXML();
                szXml += mGpsTest.WriteXML();
                szXml += "    <CatSoftware>" + Environment.NewLine;
                szXml += "        <Installed>" + Environment.NewLine;
                szXml += mInstalledSoftware.WriteXML();
                szXml += "        </Installed>" + Environment.NewLine;
                szXml += "        <Available>" + Environment.NewLine;
                szXml += mAvailableSoftware.WriteXML();
                szXml += "        </Available>" + Environment.NewLine;
                szXml += "    </CatSoftware>" + Environment.NewLine;

                szXml += "    <Frequencies>" + Environment.NewLine;
                // ReadXML keys on this Name attribute. It routes the value High to
                // HighFrequencyData and any other value to LowFrequencyData.
                szXml += @"        <Frequency Name=""High"">" + Environment.NewLine;
                szXml += mHighFrequencyData.WriteXML();
                szXml += "        </Frequency>" + Environment.NewLine;
                szXml += @"        <Frequency Name=""Low"">" + Environment.NewLine;
                szXml += mLowFrequencyData.WriteXML();
                szXml += "        </Frequency>" + Environment.NewLine;
                szXml += "    </Frequencies>" + Environment.NewLine;
                szXml += "</Fields>" + Environment.NewLine;

                System.IO.File.WriteAllText(szFullPath, szXml);
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ValidationData.WriteXML", ex);
            }
        }

        /// <summary>
        /// Returns one indented element line. For example, WriteField("OperatorID", "42") gives
        /// four spaces, &lt;OperatorID&gt;42&lt;/OperatorID&gt; and a newline, and a null value
        /// gives an empty element. The value is inserted as given, so a bare ampersand in it
        /// reaches the file unchanged, and ReadXML escapes such ampersands before parsing.
        /// </summary>
        private string WriteField(string szTag, string szValue)
        {
            try
            {
                string szField = string.Format("    <{0}>{1}</{2}>" + Environment.NewLine, szTag, szValue, szTag);
                return szField;
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ValidationData.WriteField", ex);
                return string.Empty;
            }
        }

        

        /// <summary>
        /// When the file does not exist it returns at once without clearing, so the previous
        /// contents remain. Otherwise it clears all state, rewrites the file with stray ampersands
        /// escaped, parses it into memory and fills the fields in order. Required elements are read
        /// through SelectSingleNode(...).Value, so the first missing one throws
        /// NullReferenceException. That error, and any parse or conversion error, is logged.
        /// </summary>
        public void ReadXML(string szFile)
        {
            try
            {
                if (!System.IO.File.Exists(szFile))
                    return;
 
                
                // Clearing before parsing means a load that fails partway keeps the values
                // assigned so far and leaves the rest cleared, not as they were before the call.
                Clear();
                string szValue = string.Empty;

                // Make sure all ampersands are fixed up 
                System.Text.RegularExpressions.Regex AmpersandCleaner = new System.Text.RegularExpressions.Regex("&(?![a-zA-Z]{2,6};|#[0-9]{2,4};)");
                // The pattern above matches an ampersand not followed by two to six letters and a
                // semicolon, or by # with two to four digits and a semicolon. So A & B becomes A
                // &amp; B, while &amp; and &#38; are kept. Opening with ReadWrite access makes the
                // load fail, and be logged, when the file is read-only.
                System.IO.FileStream szFileStream = new System.IO.FileStream(szFile, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite);
                System.IO.StreamReader szReader = new System.IO.StreamReader(szFileStream);
                string szContents = AmpersandCleaner.Replace(szReader.ReadToEnd(), "&amp;");
                szFileStream.Close();
                // The cleaned text is written back over the source file before parsing, so loading
                // changes the file on disk whenever it held a stray ampersand. The stream is
                // closed first so it does not hold the file during the rewrite.
                System.IO.File.WriteAllText(szFile, szContents);

                szFileStream = null;
                szReader = null;
                szFileStream = new System.IO.FileStream(szFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                szReader = new System.IO.StreamReader(szFileStream);

                // With DTDs ignored and no resolver, the parser neither processes a document type
                // declaration nor fetches external resources. A named reference outside the five
                // XML predefined ones, such as &nbsp;, survives the ampersand step and then makes
                // the parse throw.
                System.Xml.XmlReaderSettings szSettings = new System.Xml.XmlReaderSettings();
                szSettings.DtdProcessing = System.Xml.DtdProcessing.Ignore;
                szSettings.XmlResolver = null;
                // XPathDocument reads the whole document into memory, which is why the reader can
                // be closed right after the navigator is created.
                XPathDocument szXPathDocument = new XPathDocument(System.Xml.XmlReader.Create(szReader, szSettings));
                XPathNavigator szNavigator = szXPathDocument.CreateNavigator();
                szReader.Close();

                // The serial is stored in FlashCalibrationData because this class has no serial
                // field. This element is required, as are the two dates and the customer fields
                // below.
                FlashCalibrationData.SerialNumber = szNavigator.SelectSingleNode("/Fields/SerialNumber").Value;
                IssueDate = szNavigator.SelectSingleNode("/Fields/IssueDate").Value;
                ExpiryDate = szNavigator.SelectSingleNode("/Fields/ExpiryDate").Value;
                Customer = szNavigator.SelectSingleNode("/Fields/Customer").Value;
                CustomerAddress = szNavigator.SelectSingleNode("/Fields/CustomerAddress").Value;
                // The operator elements are optional. When one is missing, the placeholder dots
                // are stored and later appear on the certificate in place of the value.
                if (szNavigator.SelectSingleNode("/Fields/OperatorName") == null)
                    OperatorName = "..................";
                else
                    OperatorName = szNavigator.SelectSingleNode("/Fields/OperatorName").Value;

                if (szNavigator.SelectSingleNode("/Fields/OperatorTitle") == null)
                    OperatorTitle = "..................";
                else
                    OperatorTitle = szNavigator.SelectSingleNode("/Fields/OperatorTitle").Value;

                if (szNavigator.SelectSingleNode("/Fields/OperatorID") == null)
                    OperatorID = "..................";
                else
                    OperatorID = szNavigator.SelectSingleNode("/Fields/OperatorID").Value;

                // FlashCalibrationData reads its own elements from the same navigator before the
                // test flags are loaded here.
                FlashCalibrationData.ReadXML(szNavigator);
                // Convert.ToBoolean accepts True or False in any letter case, with surrounding
                // white space. Any other text, such as 1 or yes, throws FormatException and ends
                // the load.
                szValue = szNavigator.SelectSingleNode("/Fields/DigitalArchitecture/ProcessorOperation").Value;
                DigitialArchitectureTest.ProcessorOperationTest = Convert.ToBoolean(szValue);
                szValue = szNavigator.SelectSingleNode("/Fields/DigitalArchitecture/MemoryAccess").Value;
                DigitialArchitectureTest.MemoryAccessTest = Convert.ToBoolean(szValue);
                szValue = szNavigator.SelectSingleNode("/Fields/DigitalArchitecture/UsbInterface").Value;
                DigitialArchitectureTest.UsbInterfaceTest = Convert.ToBoolean(szValue);
                szValue = szNavigator.SelectSingleNode("/Fields/PowerSystem/BatteryLevel").Value;
                PowerSystemTest.BatteryLevelTest = Convert.ToBoolean(szValue);
                szValue = szNavigator.SelectSingleNode("/Fields/PowerSystem/ThreeVolt").Value;
                PowerSystemTest.ThreePointThreeVoltTest = Convert.ToBoolean(szValue);
                szValue = szNavigator.SelectSingleNode("/Fields/PowerSystem/FourVolt").Value;
                PowerSystemTest.FourVoltTest = Convert.ToBoolean(szValue);
                // A file without a GPS element counts as a GPS pass, so OverallStatus can still
                // come out true for it.
                if (szNavigator.SelectSingleNode("/Fields/GPS") == null)
                    GpsTest.Status = true;
                else
                {
                    szValue = szNavigator.SelectSingleNode("/Fields/GPS").Value;
                    GpsTest.Status = Convert.ToBoolean(szValue);
                }

                // Version parts must be whole numbers from 0 to 65535. Other text throws
                // FormatException and larger values throw OverflowException, and either stops the
                // load before the frequency section.
                szValue = szNavigator.SelectSingleNode("/Fields/CatSoftware/Installed/Major").Value;
                InstalledSoftware.Major = Convert.ToUInt16(szValue);
                szValue = szNavigator.SelectSingleNode("/Fields/CatSoftware/Installed/Minor").Value;
                InstalledSoftware.Minor = Convert.ToUInt16(szValue);
                szValue = szNavigator.SelectSingleNode("/Fields/CatSoftware/Available/Major").Value;
                AvailableSoftware.Major = Convert.ToUInt16(szValue);
                szValue = szNavigator.SelectSingleNode("/Fields/CatSoftware/Available/Minor").Value;
                AvailableSoftware.Minor = Convert.ToUInt16(szValue);

                // //@Name selects Name attributes anywhere in the document. In the layout WriteXML
                // produces, these are the High and Low Frequency elements, and each value is used
                // to look up its element's children. With no matches, the High and Low objects
                // reset by Clear stay in place.
                XPathExpression szExpression = szNavigator.Compile("//@Name");
                XPathNodeIterator szNodeIterator = szNavigator.Select(szExpression);

                while (szNodeIterator.MoveNext())
                {

                    // The current node is cloned because the iterator's Current position moves on
                    // each MoveNext.
                    XPathNavigator szNode = szNodeIterator.Current.Clone();
                    // Each frequency is filled into a fresh object and only then swapped into its
                    // slot. A conversion failure halfway therefore leaves the slot holding the
                    // cleared object from Clear.
                    ValidationFrequencyData szData = new ValidationFrequencyData();

                    // The Name value is placed inside a quoted predicate, so High gives
                    // /Fields/Frequencies/Frequency[@Name='High']/Divisor.
                    szValue = string.Format("/Fields/Frequencies/Frequency[@Name='{0}']/Divisor", szNode.Value);
                    // Divisor must be non-negative to fit UInt32, while PreScalar may be negative.
                    // The four result values are parsed with the invariant culture and need a dot
                    // decimal separator, so 1.5 is accepted and 1,5 is not.
                    szData.Divisor = Convert.ToUInt32(szNavigator.SelectSingleNode(szValue).Value);
                    szValue = string.Format("/Fields/Frequencies/Frequency[@Name='{0}']/PreScalar", szNode.Value);
                    szData.PreScalar = Convert.ToInt32(szNavigator.SelectSingleNode(szValue).Value);
                    szValue = string.Format("/Fields/Frequencies/Frequency[@Name='{0}']/OldTopResult", szNode.Value);
                    szData.OldTopResult = float.Parse(szNavigator.SelectSingleNode(szValue).Value, System.Globalization.CultureInfo.InvariantCulture);
                    szValue = string.Format("/Fields/Frequencies/Frequency[@Name='{0}']/OldBottomResult", szNode.Value);
                    szData.OldBottomResult = float.Parse(szNavigator.SelectSingleNode(szValue).Value, System.Globalization.CultureInfo.InvariantCulture);
                    szValue = string.Format("/Fields/Frequencies/Frequency[@Name='{0}']/NewTopResult", szNode.Value);
                    szData.NewTopResult = float.Parse(szNavigator.SelectSingleNode(szValue).Value, System.Globalization.CultureInfo.InvariantCulture);
                    szValue = string.Format("/Fields/Frequencies/Frequency[@Name='{0}']/NewBottomResult", szNode.Value);
                    szData.NewBottomResult = float.Parse(szNavigator.SelectSingleNode(szValue).Value, System.Globalization.CultureInfo.InvariantCulture);
                    szValue = string.Format("/Fields/Frequencies/Frequency[@Name='{0}']/Status", szNode.Value);
                    szData.Status = Convert.ToBoolean(szNavigator.SelectSingleNode(szValue).Value);

                    // string.Compare here is case-sensitive, so only the exact text High fills
                    // HighFrequencyData. Any other name, including high, goes to LowFrequencyData,
                    // and when names repeat the last match wins.
                    if (string.Compare(szNode.Value, "High") == 0)
                        mHighFrequencyData = szData;
                    else
                        mLowFrequencyData = szData;
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ValidationData.ReadXML", ex);
                return;
            }
        }

        /// <summary>
        /// True only when both frequency results, all three power-system checks and the GPS check
        /// pass; the digital architecture flags are not included. For example, everything passing
        /// except FourVoltTest gives false, and SaveHtml then produces a failure report. The value
        /// is recomputed on each access from the current sub-objects.
        /// </summary>
        public bool OverallStatus
        {
            get
            {
                return HighFrequencyData.Status && LowFrequencyData.Status && PowerSystemTest.ThreePointThreeVoltTest &&
                    PowerSystemTest.FourVoltTest && PowerSystemTest.BatteryLevelTest && GpsTest.Status;
            }
        }

        /// <summary>
        /// Writes an XHTML certificate to szFile from the current state, replacing any existing
        /// file. szSerialNumber is shown as given, while product, reference calibration and
        /// instrument details come from FlashCalibrationData. Labels come from LanguageData by key,
        /// with English text supplied alongside, and are written unencoded, so a translation may
        /// contain markup. Data values pass through HtmlEncode. Exceptions stop the output and are
        /// logged, not thrown.
        /// </summary>
        public void SaveHtml(string szFile, string szSerialNumber)
        {
            try
            {
                System.IO.StreamWriter szWriter = new System.IO.StreamWriter(szFile, false);
                szWriter.WriteLine(@"<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Strict//EN""");
                szWriter.WriteLine(@"""http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd"">");
                szWriter.WriteLine(@"<html xmlns=""http://www.w3.org/1999/xhtml"">");

                szWriter.WriteLine("<head>");
                szWriter.WriteLine("\t<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">");
                // The stylesheet and logo use paths relative to the HTML file. They resolve only
                // when a Certificate folder sits beside the folder that holds szFile.
                szWriter.WriteLine("\t<link rel=\"stylesheet\" href=\"../Certificate/CalCert_stylesheet.css\" type=\"text/css\">");
                szWriter.WriteLine("</head>");
                szWriter.WriteLine("<body>");

                szWriter.WriteLine("<div id=\"header\">");
                string szLogo = "../Certificate/rdlogo.jpg";
                string szTitle = string.Empty;
                // OverallStatus selects the heading. It is read again at each later point where
                // the layout differs between pass and fail.
                if (OverallStatus)
                {
                    szTitle =
                        CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                        "CatManager.ValidationForm.Certificate.CertificateOfCalibration",
                        "Certificate of Calibration");
                }
                else
                {
                    // The "&trade;" entity is written as raw markup, so it renders as a symbol
                    // rather than literal text.
                    szTitle =
                        "eCert&trade; " + CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                        "CatManager.ValidationForm.Certificate.EcertFailureReport",
                        "Failure Report");
                }

                string szOverallPass =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.Pass",
                    "PASS");
                string szOverallFail =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.Fail",
                    "FAIL");

                string szStatus = string.Empty;
                // The right-hand status heading shows the PASS text on success and stays empty on
                // failure; it never shows FAIL.
                szStatus = OverallStatus ? szOverallPass : string.Empty;

                szWriter.WriteLine("<table width = \"100%\">");

                szWriter.Write("<tr><td align=\"left\"><img src=\"{0}\" width=\"200\" ></td>", szLogo);
                szWriter.WriteLine("<td align=\"right\" rowspan=\"2\"><h2>{0}</h2></td></tr>", szStatus);

                szWriter.Write("<tr><td align=\"left\"><h1>{0}</h1></td></tr>", szTitle);

                szWriter.WriteLine("</table>");
                szWriter.WriteLine("</div>");


                szWriter.WriteLine("<div id=\"body\">");

                string szModelLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.Product",
                    "Product");
                string szSerialLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.SerialNumber",
                    "Serial Number");
                string szDateLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.DateOfIssue",
                    "Date of Issue");
                string szOrderLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.OrderNumber",
                    "Order Number");
                string szDueLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.CalibrationDueDate",
                    "Calibration Due Date");

                szWriter.WriteLine("<table width = \"100%\" >");

                szWriter.Write("<tr><td align=\"left\"><b>{0}:</b>  {1}</td>", szModelLabel, System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.Product));
                szWriter.WriteLine("<td align=\"right\">{0}  {1}</td></tr>", "", "");
                szWriter.Write("<tr><td align=\"left\"><b>{0}:</b>  {1}</td>", szSerialLabel, System.Web.HttpUtility.HtmlEncode(szSerialNumber));
                szWriter.WriteLine("<td align=\"right\"><b>{0}:</b>  {1}</td></tr>", szDateLabel, System.Web.HttpUtility.HtmlEncode(IssueDate));
                // The order number cell is always a dash, because this class holds no order data.
                szWriter.Write("<tr><td align=\"left\"><b>{0}:</b>  {1}</td>", szOrderLabel, "-");
                if (OverallStatus)
                {
                    szWriter.WriteLine("<td align=\"right\"><b>{0}:</b>  {1}</td></tr>", szDueLabel, System.Web.HttpUtility.HtmlEncode(ExpiryDate));
                }
                else
                {
                    // Don't show cal due date if failed
                    szWriter.WriteLine("<td align=\"right\"></td></tr>");
                }
                szWriter.WriteLine("</table><hr>");

                string szCustomerLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.Customer",
                    "Customer");
                // These are the Customer and CustomerAddress properties, which ReadXML sets. They
                // are not the values that WriteXML received as arguments.
                szWriter.WriteLine("<p><b>{0}: <br></b>{1} - {2}</p>", szCustomerLabel,
                    System.Web.HttpUtility.HtmlEncode(Customer), System.Web.HttpUtility.HtmlEncode(CustomerAddress));

                szWriter.WriteLine("<hr>");

                // The address is encoded once here and used in the location row of the reference
                // calibration table.
                string szAddress = System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.FullAddress);
                string szCalibrationLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.ReferenceCalibration",
                    "Reference Calibration");
                string szDateOfLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.DateOfCalibration",
                    "Date of Reference Calibration");
                string szLocationOfLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.LocationOfCalibration",
                    "Location of Calibration");
                string szTemperatureLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.EnvironmentalTemperature",
                    "Environmental Temperature");
                string szRelativeHumidityLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.RelativeHumidity",
                    "Relative Humidity");
                string szTestProcedureLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.TestProcedure",
                    "Test Procedure");
                string szRevision =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.Revision",
                    "Revision");

                szWriter.WriteLine("<table width = \"100%\" >");
                // The date, location, temperature, humidity, procedure and revision all come from
                // FlashCalibrationData, so they reflect whatever it loaded.
                szWriter.WriteLine("<tr><td><h3><u>{0}</u></h3></td><td align=\"right\"><b>{1}: </b>{2}</td></tr>",
                    szCalibrationLabel, szDateOfLabel, System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.CalibrationDate));
                szWriter.WriteLine("<tr><td align=\"left\" colspan=\"2\"><b>{0}:</b> {1}</td></tr>",
                    szLocationOfLabel, szAddress);
                szWriter.Write("<tr><td align=\"left\"><b>{0}:</b>   {1}</td>", szTemperatureLabel,
                     System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.Temperature));
                szWriter.WriteLine("<td align=\"right\"><b>{0}:</b>   {1}</td></tr>", szRelativeHumidityLabel,
                    System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.RelativeHumidity));
                szWriter.Write("<tr><td align=\"left\"><b>{0}:</b>   {1}</td>", szTestProcedureLabel,
                    System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.SequenceFile));
                szWriter.WriteLine("<td align=\"right\"><b>{0}:</b>   {1}</td></tr>", szRevision,
                    System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.ITCCVersion));
                szWriter.WriteLine("</table>");
                // Traceability
                string szTraceabilityLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.TraceabilityInformation",
                    "Traceability Information");
                // The same traceability label is reused later as the heading of the operator
                // section.
                szWriter.WriteLine("<h3>{0}: </h3>", szTraceabilityLabel);
                string szTechnicianIdLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.TechnicianID",
                    "Technician ID");
                szWriter.WriteLine("<p><b>{0}:</b> {1}",
                    szTechnicianIdLabel, System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.TechnicianID));
                string szEquipmentUsedLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.CalibrationEquipment",
                    "Equipment Used at Reference Calibration");

                szWriter.WriteLine("<br><b>{0}:</b> </p>", szEquipmentUsedLabel);
                string szModelNumberLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.ModelNumber",
                    "Model Number");
                string szModelDescriptionLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.ModelDescription",
                    "Model Description");
                string szLastCalDateLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.LastCalDate",
                    "Last Cal Date");
                string szCalDueDateLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.CalDueDate",
                    "Cal Due Date");
                
                szWriter.WriteLine("<table width = \"100%\" >");
                szWriter.WriteLine("<colgroup span = \"5\" align=\"center\"></colgroup>");
                szWriter.WriteLine("<tr><th>{0}</th><th>{1}</th><th>{2}</th><th>{3}</th><th>{4}</th></tr>",
                    szModelNumberLabel, szModelDescriptionLabel, szSerialLabel, szLastCalDateLabel, szCalDueDateLabel);

                // One row per reference instrument; when InstrumentCount is zero, only the header
                // row is written. The serial column reuses the serial-number label from the top
                // table.
                for (int i = 0; i < FlashCalibrationData.InstrumentCount; i++)
                {
                    szWriter.Write("<tr><td align=\"center\">{0}</td>",
                        System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.InstrumentAt(i).Model));
                    szWriter.Write("<td align=\"center\">{0}</td>",
                        System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.InstrumentAt(i).Description));
                    szWriter.Write("<td align=\"center\">{0}</td>",
                        System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.InstrumentAt(i).Serial));
                    szWriter.Write("<td align=\"center\">{0}</td>",
                        System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.InstrumentAt(i).CalDate));
                    szWriter.WriteLine("<td align=\"center\">{0}</td></tr>",
                        System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.InstrumentAt(i).CalDue));
                }

                szWriter.WriteLine("</table>");

                string szCalibrationResultLabel =
                   CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                   "CatManager.ValidationForm.Certificate.CalibrationResults",
                   "Calibration Results");
                szWriter.WriteLine("<h3>{0}: </h3>", szCalibrationResultLabel);

                string szFrequencyLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.Frequency",
                    "Frequency");
                string szMeasuredValueLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.MeasuredValue",
                    "Measured Value");
                string szMeasurementUncertaintyLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.MeasurementUncertainty",
                    "Measurement Uncertainty");
                string szHighLimitLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.HighLimit",
                    "High Limit");
                string szLowLimitLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.LowLimit",
                    "Low Limit");
                string szPassFailLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.PassFail",
                    "Pass/Fail");

                szWriter.WriteLine("<table width = \"100%\">");
                szWriter.WriteLine("<colgroup span = \"6\" align=\"center\"></colgroup>");
                szWriter.WriteLine("<tr><th>{0}</th><th>{1}</th><th>{2}</th><th>{3}</th><th>{4}</th><th>{5}</th></tr>",
                    szFrequencyLabel, szMeasuredValueLabel, szMeasurementUncertaintyLabel,
                    szHighLimitLabel, szLowLimitLabel, szPassFailLabel);

                // One row per calibration frequency held in FlashCalibrationData. These are
                // separate from the High and Low validation results shown further down.
                for (int i = 0; i < FlashCalibrationData.FrequencyCount; i++)
                {
                    szWriter.Write("<tr><td align=\"center\">{0}</td>",
                        System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.FrequencyAt(i).Freq));
                    szWriter.Write("<td align=\"center\">{0}</td>",
                        System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.FrequencyAt(i).Value));
                    szWriter.Write("<td align=\"center\">{0}</td>",
                        System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.FrequencyAt(i).Uncertainty));
                    szWriter.Write("<td align=\"center\">{0}</td>",
                        System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.FrequencyAt(i).HighLimit));
                    szWriter.Write("<td align=\"center\">{0}</td>",
                        System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.FrequencyAt(i).LowLimit));
                    szWriter.WriteLine("<td align=\"center\">{0}</td></tr>",
                        szOverallPass);
                }

                szWriter.WriteLine("</table><hr>");

                // Standards text

                szWriter.WriteLine("<div id=\"Standards\">");

                // The quality text is written as returned, markup included, so the list tags in
                // the default text render as a numbered list.
                szWriter.WriteLine(CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.QualityDisclaimer",
                    "<ol type=\"1\"><li>This certifies that the above product was tested and calibrated to to the company's specifications and that the purpose-built\r\n equipment performing these functions has been calibrated by instruments whose calibration is traceable to national standards.</li>\r\n<li>The calibration was performed using procedures that are subject to periodic review.</li>\r\n<li>The Company's Quality Management System  is in accordance with BS EN ISO 9001:2015 Cert Number FM12608.</li></ol>"));

                // end standards text

                string szeCertCalibration =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.EcertCalibration",
                    "eCERT Calibration");
                szWriter.WriteLine("<hr><h3><u>{0}</u></h3>", szeCertCalibration);

                // Traceability
                szWriter.WriteLine("<h3>{0}:</h3>", szTraceabilityLabel);

                string szOperatorNameLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.OperatorName",
                    "Operator Name:");

                string szOperatorFunctionLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.OperatorFunction", 
                    "Operator Function:");

                string szOperatorIdLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.OperatorID",
                    "Operator ID:");

                szWriter.WriteLine("<table width = \"100%\">");
                // Operator values are encoded, so the placeholder dots from ReadXML print as plain
                // text when the file lacked an operator element.
                szWriter.WriteLine("<tr><td align=\"left\"><b>{0}</b> {1}</td></tr>", szOperatorNameLabel, System.Web.HttpUtility.HtmlEncode(OperatorName));
                szWriter.WriteLine("<tr><td align=\"left\"><b>{0}</b> {1}</td></tr>", szOperatorFunctionLabel, System.Web.HttpUtility.HtmlEncode(OperatorTitle));
                szWriter.WriteLine("<tr><td align=\"left\"><b>{0}</b> {1}</td></tr>", szOperatorIdLabel, System.Web.HttpUtility.HtmlEncode(OperatorID));
                szWriter.WriteLine("</table>");
                szWriter.WriteLine("</div>");

                string szValidationResultLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.CalibrationValidationResults",
                    "Calibration Validation Results");
                szWriter.WriteLine("<h3>{0}: </h3>", szValidationResultLabel);

                string szFactoryTopLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.FactoryTop",
                    "Factory Top");
                string szFactoryBottomLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.FactoryBottom",
                    "Factory Bottom");
                string szMeasuredTopLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.MeasuredTop",
                    "Measured Top");
                string szMeasuredBottomLabel =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.MeasuredBottom",
                    "Measured Bottom");

                // Compares the factory (Old) and measured (New) top and bottom results for the
                // High row and the Low row, each with its own pass or fail cell.
                szWriter.WriteLine("<table width = \"100%\">");
                szWriter.WriteLine("<colgroup span = \"5\" align=\"center\"></colgroup>");
                szWriter.WriteLine("<tr><th>{0}</th><th>{1}</th><th>{2}</th><th>{3}</th><th>{4}</th><th align=\"right\">{5}</th></tr>",
                    szFrequencyLabel, szFactoryTopLabel, szFactoryBottomLabel, szMeasuredTopLabel, szMeasuredBottomLabel, szPassFailLabel);

                string szFrequencyNameHigh =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.High",
                    "High");
                
                szFrequencyNameHigh = System.Net.WebUtility.HtmlEncode(szFrequencyNameHigh);
                szWriter.Write("<tr><td align=\"center\">{0}</td>",szFrequencyNameHigh);
                
                // float.ToString() uses the current culture, so the separator shown follows the
                // machine's locale, although ReadXML parsed these values with the invariant
                // culture.
                szWriter.Write("<td align=\"center\">{0}</td>",
                    HighFrequencyData.OldTopResult.ToString());
                szWriter.Write("<td align=\"center\">{0}</td>",
                    HighFrequencyData.OldBottomResult.ToString());
                szWriter.Write("<td align=\"center\">{0}</td>",
                    HighFrequencyData.NewTopResult.ToString());
                szWriter.Write("<td align=\"center\">{0}</td>",
                    HighFrequencyData.NewBottomResult.ToString());
                // Unlike the status heading, this cell shows the FAIL text when the frequency did
                // not pass.
                szWriter.WriteLine("<td align=\"right\">{0}</td></tr>",
                    HighFrequencyData.Status ? szOverallPass : szOverallFail);

                string szFrequencyNameLow =
                    CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.Low",
                    "Low");
                szWriter.Write("<tr><td align=\"center\">{0}</td>",szFrequencyNameLow);
                szWriter.Write("<td align=\"center\">{0}</td>",
                    LowFrequencyData.OldTopResult.ToString());
                szWriter.Write("<td align=\"center\">{0}</td>",
                    LowFrequencyData.OldBottomResult.ToString());
                szWriter.Write("<td align=\"center\">{0}</td>",
                    LowFrequencyData.NewTopResult.ToString());
                szWriter.Write("<td align=\"center\">{0}</td>",
                    LowFrequencyData.NewBottomResult.ToString());
                szWriter.WriteLine("<td align=\"right\">{0}</td></tr>",
                    LowFrequencyData.Status ? szOverallPass : szOverallFail);

                szWriter.WriteLine("</table><hr>");

                szWriter.WriteLine("</div>");

                szWriter.WriteLine("<div id=\"footer\">");

                szWriter.WriteLine("<foot>");

                //	Footer Notes - Formerly Disclaimer:

                string szDisclaimer = string.Empty;

                // OverallStatus picks the footer note. The note is written raw so that its bold
                // and italic tags render.
                if (OverallStatus)
                {
                    szDisclaimer = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.EcertDisclaimer", "<b>Note:</b> This certificate has been produced using the eCert&#0153 remote calibration program. eCert does not perform a complete functional " +
                    Environment.NewLine + " check of the unit and cannot check the mechanical integrity of the unit  under test, or the correct operation of the mechanical controls " +
                    Environment.NewLine + " and LCD screen. Under the eCert program, Bellelor cannot accept responsibility for validating these areas, and the operator" +
                    Environment.NewLine + " should thoroughly check these areas for issues or damage before use. eCAT users should also periodically check the time and date" +
                    Environment.NewLine + " accuracy of their unit. The unit should be returned to a Bellelor approved service centre in the case of any concern.");
                }
                else
                {
                    szDisclaimer = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName(
                    "CatManager.ValidationForm.Certificate.EcertFailure", @"<b>Note:</b> This unit has failed the eCert remote calibration test and should no longer be used. This unit should be returned to a" +
                    Environment.NewLine + " Bellelor approved service centre at the earliest opportunity. Please attach a copy of this failure report to the returned unit" +
                    Environment.NewLine + " <b><i>No eCert credit has been deducted for this test</i></b>.");
                }

                szWriter.WriteLine("{0}", szDisclaimer);

                string szCopyright = System.Web.HttpUtility.HtmlEncode(
                    CatCommon.AssemblyManager.CopyrightTextGenerator.GenerateCopyrightText(
                    CatCommon.AssemblyManager.CopyrightTextGenerator.CopyrightFormat.SingleLine, null));
                szWriter.WriteLine("<center>");
                szWriter.WriteLine("<p>{0}</p>", szCopyright);
                szWriter.WriteLine("</center>");
                szWriter.WriteLine("</foot>");

                szWriter.WriteLine("</div>");

                szWriter.WriteLine("</body>");
                szWriter.WriteLine("</html>");

                // Close releases the file handle, so the certificate can be opened or overwritten
                // by a later SaveHtml to the same path.
                szWriter.Flush();
                szWriter.Close();
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("ValidationData.SaveHtml", ex);
            }
        }
        #region members
        /// <summary>
        /// Certificate text fields. Clear resets only the two dates, and the other fields stay null
        /// until a setter or ReadXML assigns them.
        /// </summary>
        string mCustomer,
               mCustomerAddress,
               mOperatorName,
               mOperatorTitle,
               mOperatorID,
               mIssueDate,
               mExpiryDate;

        /// <summary>
        /// The constructor creates these sub-objects once and Clear resets them in place. ReadXML
        /// swaps in new High and Low objects, and the public setters can replace any of them.
        /// </summary>
        CatManager.FlashCalibrationData.FlashCalibrationData mFlashCalibrationData;
        ValidationFrequencyData mHighFrequencyData,
                                mLowFrequencyData;
        PowerSystemTest mPowerSystemTest;
        GpsTest mGpsTest;
        DigitialArchitectureTest mDigitialArchitectureTest;
        CatCommon.ConfigurationData.ConfigurationData.Schema mInstalledSoftware, mAvailableSoftware;
        #endregion
    }
}
