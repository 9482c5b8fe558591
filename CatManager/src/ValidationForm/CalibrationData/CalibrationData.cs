/*
 * Holds one unit's certificate data (customer, customer address, issue and expiry dates) along
 * with a nested FlashCalibrationData that carries the measured results, and moves it between three
 * forms. WriteXML saves a per-unit XML file named from the serial number and the nested
 * calibration date. ReadXML loads such a file back into the fields, and SaveHtml renders the
 * values currently held as an XHTML calibration certificate. The nested object writes and reads
 * its own part of the XML, so both sides must agree on the layout under the Fields root, and
 * WriteXML needs the nested CalibrationDate filled first because the file name is built from it.
 * Exceptions in these methods are logged and swallowed rather than thrown.
 */
using System;
using System.Collections.Generic;

namespace CatManager.ValidationForm.CalibrationData {
    public class CalibrationData {
        private string mCustomer;
        private string mCustomerAddress;
        private string mIssueDate;
        private string mExpiryDate;
        /// <summary>
        /// Filled from outside, for example by CalibrationProcess parsing the unit's flash CSV into
        /// it; the save, load and render methods all reach it through the FlashCalibrationData
        /// property.
        /// </summary>
        private CatManager.FlashCalibrationData.FlashCalibrationData mFlashCalibrationData;

        public CalibrationData() {
            // Must exist before Clear runs, since Clear also clears this nested object and would
            // hit a null reference otherwise.
            mFlashCalibrationData = new CatManager.FlashCalibrationData.FlashCalibrationData();
            Clear();
        }

        public void Clear() {
            mCustomer = string.Empty;
            mCustomerAddress = string.Empty;
            mIssueDate = string.Empty;
            mExpiryDate = string.Empty;
            mFlashCalibrationData.Clear();
        }

        /// <summary>
        /// The customer values written come from the arguments, not from the Customer and
        /// CustomerAddress properties, so this method leaves those properties unchanged.
        /// </summary>
        public void WriteXML(string szSerialNumber, string szCustomer, string szCustomerAddress, DateTime dateTimeIssue, DateTime dateTimeExpiry) {
            try {
                string szFolder = CatCommon.FileManagement.GetFolderPath(CatCommon.FileManagement.FolderType.Certificates);
                // Slashes cannot appear in a file name, so the date's separators become hyphens;
                // CalibrationProcess stores the unchanged, slashed form as LastFileTimeStamp.
                string szCalibrationDate = this.FlashCalibrationData.CalibrationDate.Replace('/', '-');
                // The serial loses its third character, so "AB-123" gives "AB123_CAL_" followed by
                // the hyphenated date and ".xml". A serial shorter than three characters makes
                // Remove throw, which is logged, and no file is written.
                string szCalibrationFile = string.Format("{0}_CAL_{1}.xml", szSerialNumber.Remove(2, 1), szCalibrationDate);
                // In a custom .NET format "/" stands for the current culture's date separator, so
                // these strings contain slashes only under cultures whose separator is a slash.
                string szIssueDate = dateTimeIssue.ToString("dd/MM/yyyy");
                string szExpiryDate = dateTimeExpiry.ToString("dd/MM/yyyy");
                // Each unit gets its own subfolder of the certificates folder, named with the same
                // shortened serial as the file.
                if (!System.IO.Directory.Exists(System.IO.Path.Combine(szFolder, szSerialNumber.Remove(2, 1)))) {
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(szFolder, szSerialNumber.Remove(2, 1)));
                }
                // WriteAllText below replaces any existing file at this path, so a second save
                // with the same serial and calibration date overwrites the first.
                string szFilePath = System.IO.Path.Combine(szFolder, szSerialNumber.Remove(2, 1), szCalibrationFile);
                // The full, unshortened serial goes into the SerialNumber element; only the folder
                // and file name use the shortened form. The nested object's fragment is spliced in
                // after the five header fields, still inside Fields.
                string szData = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + Environment.NewLine +
                                "<Fields>" + Environment.NewLine +
                                WriteField("SerialNumber", szSerialNumber) +
                                WriteField("IssueDate", szIssueDate) +
                                WriteField("ExpiryDate", szExpiryDate) +
                                WriteField("Customer", szCustomer) +
                                WriteField("CustomerAddress", szCustomerAddress) +
                                this.FlashCalibrationData.WriteXML() +
                                "</Fields>" + Environment.NewLine;
                // WriteAllText uses UTF-8 without a byte order mark by default, which agrees with
                // the declaration at the top of szData.
                System.IO.File.WriteAllText(szFilePath, szData);
            } catch (Exception ex) {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("CalibrationData.WriteXML", ex);
            }
        }

        /// <summary>
        /// Builds one indented element line. The value is escaped with SecurityElement.Escape,
        /// while the tag is inserted as given; tag "Customer" with value "A&amp;B" gives four
        /// spaces, &lt;Customer&gt;A&amp;amp;B&lt;/Customer&gt; and a newline.
        /// </summary>
        private string WriteField(string szTag, string szValue) {
            string szXml = string.Empty;
            try {
                szXml = string.Format("    <{0}>{1}</{2}>" + Environment.NewLine, szTag, System.Security.SecurityElement.Escape(szValue), szTag);
                return szXml;
            } catch (Exception ex) {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("CalibrationData.WriteField", ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// A missing file returns before Clear, so the values already held stay; otherwise
        /// everything is cleared first and then refilled from the paths below. The SerialNumber
        /// element that WriteXML writes is not read back.
        /// </summary>
        public void ReadXML(string szFile) {
            try {
                if (!System.IO.File.Exists(szFile)) {
                    return;
                }
                Clear();
                System.Xml.XPath.XPathDocument document;
                using (System.IO.FileStream fileStream = new System.IO.FileStream(szFile, System.IO.FileMode.Open, System.IO.FileAccess.Read)) {
                    // With DTD processing prohibited and no resolver, a file containing a DOCTYPE
                    // throws and is logged instead of being loaded, and no external resources are
                    // fetched.
                    using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(fileStream, new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null })) {
                        document = new System.Xml.XPath.XPathDocument(reader);
                    }
                }
                System.Xml.XPath.XPathNavigator navigator = document.CreateNavigator();
                // SelectSingleNode gives null for a missing element, so reading Value throws.
                // Fields assigned before that point keep their new values, later ones stay empty
                // from Clear, and the nested ReadXML is skipped.
                this.IssueDate = navigator.SelectSingleNode("/Fields/IssueDate").Value;
                this.ExpiryDate = navigator.SelectSingleNode("/Fields/ExpiryDate").Value;
                this.Customer = navigator.SelectSingleNode("/Fields/Customer").Value;
                this.CustomerAddress = navigator.SelectSingleNode("/Fields/CustomerAddress").Value;
                // The nested object reads its own elements from the same navigator, matching the
                // fragment its WriteXML produced.
                this.FlashCalibrationData.ReadXML(navigator);
            } catch (Exception ex) {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("CalibrationData.ReadXML", ex);
            }
        }

        /// <summary>
        /// Renders the held values as one XHTML page at szFile. Images and the stylesheet use paths
        /// relative to the page, so the page expects a Certificate folder beside its own folder.
        /// Data values pass through HtmlEncode, while labels from LanguageData and the disclaimer
        /// are written as they are.
        /// </summary>
        public void SaveHtml(string szFile, string szSerialNumber){
            try {
                // The false argument overwrites any existing file instead of appending to it.
                System.IO.StreamWriter writer = new System.IO.StreamWriter(szFile, false);
                writer.WriteLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Strict//EN\"");
                writer.WriteLine("\"http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd\">");
                writer.WriteLine("<html xmlns=\"http://www.w3.org/1999/xhtml\">");
                writer.WriteLine("<head>");
                // The page declares utf-8, which matches the default encoding of StreamWriter.
                writer.WriteLine("\t<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">");
                writer.WriteLine("\t<link rel=\"stylesheet\" href=\"../Certificate/CalCert_stylesheet.css\" type=\"text/css\">");
                writer.WriteLine("</head>");
                writer.WriteLine("<body>");

                writer.WriteLine("<div id=\"header\">");

                // Only "Pass", in any case, with a numeric measured value counts as a pass. With
                // no frequency rows the header reads PASS.
                bool bAllPass = true;
                // For example, rows with Status "pass" and value "5.2", then Status "PASS" and
                // value "n/a", stop at the second row: the status matches, but "n/a" does not
                // parse, so the header shows the FAIL label.
                for (int i = 0; i < this.FlashCalibrationData.FrequencyCount; ++i) {
                    if (string.Compare(this.FlashCalibrationData.FrequencyAt(i).Status, "Pass", true) != 0 || !Double.TryParse(this.FlashCalibrationData.FrequencyAt(i).Value, out _)){
                        bAllPass = false;
                        break;
                    }
                }
                string szRDLogoPath = "../Certificate/rdlogo.jpg";


                string szCalCert = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.CertificateOfCalibration", "Certificate of Calibration");
                string szPass = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.Pass", "PASS");
                string szFail = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.Fail", "FAIL");
                // The status is fixed here and written into the header before the results loop
                // runs, so the loop above already counts a non-numeric value as a fail.
                string szStatus = bAllPass ? szPass : szFail;
                writer.WriteLine("<table width = \"100%\">");
                // The logo sits in the first row's left cell and the status heading spans both
                // rows on the right, with the certificate title in the second row's left cell.
                writer.Write("<tr><td align=\"left\"><img src=\"{0}\" width=\"200\" ></td>", szRDLogoPath);
                writer.WriteLine("<td align=\"right\" rowspan=\"2\"><h2>{0}</h2></td></tr>", szStatus);
                writer.Write("<tr><td align=\"left\"><h1>{0}</h1></td></tr>", szCalCert);
                writer.WriteLine("</table>");

                writer.WriteLine("</div>");
                writer.WriteLine("<div id=\"body\">");
 
                string szCProduct = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.Product", "Product");
                string szSerialNo = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.SerialNumber", "Serial Number");
                string szDateOfIssue = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.DateOfIssue", "Date of Issue");
                string szOrderReference = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.OrderNumber", "Order Number");
                string szDueDate = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.CalibrationDueDate", "Calibration Due Date");

                writer.WriteLine("<table width = \"100%\" >");
                writer.Write("<tr><td align=\"left\"><b>{0}:</b>  {1}</td>", szCProduct, System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.Product));
                // The right cell of the product row is written empty, which keeps the two-column
                // layout used by the rows below it.
                writer.WriteLine("<td align=\"right\">{0}  {1}</td></tr>", "", "");
                writer.Write("<tr><td align=\"left\"><b>{0}:</b>  {1}</td>", szSerialNo, System.Web.HttpUtility.HtmlEncode(szSerialNumber));
                writer.WriteLine("<td align=\"right\"><b>{0}:</b>  {1}</td></tr>", szDateOfIssue, System.Web.HttpUtility.HtmlEncode(IssueDate));
                // The order number cell is always a literal dash; this class holds no order value.
                writer.Write("<tr><td align=\"left\"><b>{0}:</b>  {1}</td>", szOrderReference, "-");
                writer.WriteLine("<td align=\"right\"><b>{0}:</b>  {1}</td></tr>", szDueDate, System.Web.HttpUtility.HtmlEncode(ExpiryDate));
                writer.WriteLine("</table><hr>");

                string szCustomer = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.Customer", "Customer");
                // These come from the properties, which WriteXML does not set; ReadXML or a caller
                // using the setters must fill them.
                writer.WriteLine("<p><b>{0}: <br></b>{1} - {2}</p>", szCustomer, System.Web.HttpUtility.HtmlEncode(Customer), System.Web.HttpUtility.HtmlEncode(CustomerAddress));
                writer.WriteLine("<hr>");

                // Reference Calibration Table Details
                string szCLocation = this.FlashCalibrationData.FullAddress;


                string szRefCal = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.ReferenceCalibration", "Reference Calibration");
                string szRefCalDate = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.DateOfCalibration", "Date of Reference Calibration");
                string szCalLoc = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.LocationOfCalibration", "Location of Calibration");
                string szCalEnvTemp = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.EnvironmentalTemperature", "Environmental Temperature");
                string szRH = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.RelativeHumidity", "Relative Humidity");
                string szCalProc = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.TestProcedure", "Test Procedure");
                string szCalVer = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.Revision", "Revision");

                writer.WriteLine("<table width = \"100%\" >");
                // The reference calibration date is shown as held, with slashes, unlike the
                // hyphenated form in the XML file name.
                writer.WriteLine("<tr><td><h3><u>{0}</u></h3></td><td align=\"right\"><b>{1}: </b>{2}</td></tr>", szRefCal, szRefCalDate, System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.CalibrationDate));
                writer.WriteLine("<tr><td align=\"left\" colspan=\"2\"><b>{0}:</b> {1}</td></tr>", szCalLoc, System.Web.HttpUtility.HtmlEncode(szCLocation));
                writer.Write("<tr><td align=\"left\"><b>{0}:</b>   {1}</td>", szCalEnvTemp, System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.Temperature));
                writer.WriteLine("<td align=\"right\"><b>{0}:</b>   {1}</td></tr>", szRH, System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.RelativeHumidity));
                writer.Write("<tr><td align=\"left\"><b>{0}:</b>   {1}</td>", szCalProc, System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.SequenceFile));
                writer.WriteLine("<td align=\"right\"><b>{0}:</b>   {1}</td></tr>", szCalVer, System.Web.HttpUtility.HtmlEncode(FlashCalibrationData.ITCCVersion));
                writer.WriteLine("</table>");

                // Traceability Information Details
                string szTraceInfo = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.TraceabilityInformation", "Traceability Information");
                writer.WriteLine("<h3>{0}: </h3>", szTraceInfo);
                string szCCalBy = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.TechnicianID", "Technician ID");
                writer.WriteLine("<p><b>{0}:</b> {1}", szCCalBy, System.Web.HttpUtility.HtmlEncode(this.FlashCalibrationData.TechnicianID));
                string szCEquipUsed = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.CalibrationEquipment", "Equipment Used at Reference Calibration");
                writer.WriteLine("<br><b>{0}:</b> </p>", szCEquipUsed);
                string szCModel = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.ModelNumber", "Model Number");
                string szDesc = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.ModelDescription", "Model Description");
                string szSerial = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.LastCalDate", "Last Cal Date");
                string szCalDate = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.CalDueDate", "Cal Due Date");
                
                writer.WriteLine("<table width = \"100%\" >");
                writer.WriteLine("<colgroup span = \"5\" align=\"center\"></colgroup>");
                // The third header reuses the Serial Number label from the product table; the
                // fourth is the Last Cal Date label held in szSerial.
                writer.WriteLine("<tr><th>{0}</th><th>{1}</th><th>{2}</th><th>{3}</th><th>{4}</th></tr>",
                                    szCModel, szDesc, szSerialNo, szSerial, szCalDate);
                // One row per reference instrument, in the order FlashCalibrationData holds them;
                // with none, only the header row appears.
                for (int i = 0; i < this.FlashCalibrationData.InstrumentCount; ++i) {
                    writer.Write("<tr><td align=\"center\">{0}</td>", System.Web.HttpUtility.HtmlEncode(this.FlashCalibrationData.InstrumentAt(i).Model));
                    writer.Write("<td align=\"center\">{0}</td>", System.Web.HttpUtility.HtmlEncode(this.FlashCalibrationData.InstrumentAt(i).Description));
                    writer.Write("<td align=\"center\">{0}</td>", System.Web.HttpUtility.HtmlEncode(this.FlashCalibrationData.InstrumentAt(i).Serial));
                    writer.Write("<td align=\"center\">{0}</td>", System.Web.HttpUtility.HtmlEncode(this.FlashCalibrationData.InstrumentAt(i).CalDate));
                    writer.WriteLine("<td align=\"center\">{0}</td></tr>", System.Web.HttpUtility.HtmlEncode(this.FlashCalibrationData.InstrumentAt(i).CalDue));
                }
                writer.WriteLine("</table>");

                // Calibration Results
                string szCalResults = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.CalibrationResults", "Calibration Results");
                writer.WriteLine("<h3>{0}: </h3>",szCalResults);
                string szFreq = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.Frequency", "Frequency");
                string szCMeasVal = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.MeasuredValue", "Measured Value");
                string szCMeasUnct = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.MeasurementUncertainty", "Measurement Uncertainty");
                string szHighLimit = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.HighLimit", "High Limit");
                string szLowLimit = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.LowLimit", "Low Limit");
                string szPassFail = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.PassFail", "Pass/Fail");
                writer.WriteLine("<table width = \"100%\">");
                writer.WriteLine("<colgroup span = \"6\" align=\"center\"></colgroup>");
                writer.WriteLine("<tr><th>{0}</th><th>{1}</th><th>{2}</th><th>{3}</th><th>{4}</th><th>{5}</th></tr>",
                                    szFreq, szCMeasVal, szCMeasUnct, szHighLimit, szLowLimit, szPassFail);
                // Stays true while every measured value so far parses as a double; the first value
                // that fails turns it false for the rest of the loop because of the && below.
                bool bFailedResult = true;
                double value = 0;
                for (int i = 0; i < this.FlashCalibrationData.FrequencyCount; ++i) {
                    writer.Write("<tr><td align=\"center\">{0}</td>", System.Web.HttpUtility.HtmlEncode(this.FlashCalibrationData.FrequencyAt(i).Freq));
                    writer.Write("<td align=\"center\">{0}</td>", System.Web.HttpUtility.HtmlEncode(this.FlashCalibrationData.FrequencyAt(i).Value));
                    writer.Write("<td align=\"center\">{0}</td>", System.Web.HttpUtility.HtmlEncode(this.FlashCalibrationData.FrequencyAt(i).Uncertainty));
                    writer.Write("<td align=\"center\">{0}</td>", System.Web.HttpUtility.HtmlEncode(this.FlashCalibrationData.FrequencyAt(i).HighLimit));
                    writer.Write("<td align=\"center\">{0}</td>", System.Web.HttpUtility.HtmlEncode(this.FlashCalibrationData.FrequencyAt(i).LowLimit));
                    // Each row shows the localised PASS or FAIL label from that row's Status
                    // field.
                    writer.WriteLine("<td align=\"center\">{0}</td></tr>", string.Compare(this.FlashCalibrationData.FrequencyAt(i).Status, "Pass", true) == 0 ? szPass : szFail);
                    // Because && short-circuits, TryParse runs only while the flag is still true.
                    bFailedResult = bFailedResult && Double.TryParse(this.FlashCalibrationData.FrequencyAt(i).Value, out value);
                }
                // A non-numeric measured value raises an error in the system message list after
                // the rows are written; the page is still completed and saved.
                if (bFailedResult == false) {
                    string szMyText2 = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.CatForm.CalibrationData.SaveHtml.FaultyUnit", "Faulty Unit. It needs to be returned to Bellelor Ltd - RENTADEX Corporation.");
                    CatManager.SystemMessageData.SytemMessageData.Instance.Text(szMyText2, CatManager.SystemMessageData.SytemMessageData.Message.Error);
                    bAllPass = false;
                }
                writer.WriteLine("</table><hr>");

                writer.WriteLine("</div>");

                writer.WriteLine("<div id=\"Standards\">");
                // Written without HtmlEncode so that the list markup inside the text is kept.
                writer.WriteLine(CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.QualityDisclaimer", "<ol type=\"1\"><li>This certifies that the above product was tested and calibrated to to the company's specifications and that the purpose-built\r\n equipment performing these functions has been calibrated by instruments whose calibration is traceable to national standards.</li>\r\n<li>The calibration was performed using procedures that are subject to periodic review.</li>\r\n<li>The Company's Quality Management System  is in accordance with BS EN ISO 9001:2015 Cert Number FM12608.</li></ol>"));
                string szSigOneName = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.ProductionCalibrationSignatoryName", "Jordan Blake");
                string szSigOneTitle = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.ProductionCalibrationSignatoryTitle", "Operations Director");
                string szSigOnePath = "../Certificate/ProductionSignature.bmp";
                string szAuthorisedSignatory = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.AuthorisedSignatory", "Authorised Signatories");
                string szSigTwoName = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.QualityCalibrationSignatoryName", "Morgan Ellis");
                string szSigTwoTitle = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.Certificate.QualityCalibrationSignatoryTitle", "Quality Representative");
                string szSigTwoPath = "../Certificate/QualitySignature.bmp";
                writer.WriteLine("<br><table width = \"100%\">");
                writer.WriteLine("<tr><td align=\"left\"><b>{0}:</b></td><td></td></tr>", szAuthorisedSignatory);
                // Two signature images side by side, with the names and titles from LanguageData
                // in the row below.
                writer.WriteLine("<tr><td align=\"left\"><img src=\"{0}\" width=\"120\" /></td> <td align=\"left\"><img src=\"{1}\" width=\"120\" /></td>  </tr>", szSigOnePath, szSigTwoPath);
                writer.WriteLine("<tr><td align=\"left\">{0} - {1}</td><td align=\"left\">{2} - {3}</td></tr>", szSigOneName, szSigOneTitle, szSigTwoName, szSigTwoTitle);
                writer.WriteLine("</table>");

                writer.WriteLine("</table>");
                writer.WriteLine("</div>");

                writer.WriteLine("<div id=\"footer\">");
                writer.WriteLine("<hr>");
                writer.WriteLine("<foot>");
                writer.WriteLine("<center>");
                writer.WriteLine("<p>{0}</p>", System.Web.HttpUtility.HtmlEncode(CatCommon.AssemblyManager.CopyrightTextGenerator.GenerateCopyrightText(CatCommon.AssemblyManager.CopyrightTextGenerator.CopyrightFormat.SingleLine)));
                writer.WriteLine("</center>");
                writer.WriteLine("</foot>");
                writer.WriteLine("</div>");
                writer.WriteLine("</body>");
                writer.WriteLine("</html>");
                writer.Flush();
                // Closing releases the file so other code can open the saved page.
                writer.Close();
            } catch (Exception ex) {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("CalibrationData.SaveHtml", ex);
            }
        }

        public string Customer {
            get { return mCustomer; }
            set { mCustomer = value; }
        }

        public string CustomerAddress {
            get { return mCustomerAddress; }
            set { mCustomerAddress = value; }
        }

        public string IssueDate {
            get { return mIssueDate; }
            set { mIssueDate = value; }
        }

        public string ExpiryDate {
            get { return mExpiryDate; }
            set { mExpiryDate = value; }
        }
        
        /// <summary>
        /// Replacing this object changes what WriteXML, ReadXML and SaveHtml all use.
        /// </summary>
        public CatManager.FlashCalibrationData.FlashCalibrationData FlashCalibrationData {
            get { return mFlashCalibrationData; }
            set { mFlashCalibrationData = value; }
        }

    }// End Of Class CalibrationData
}// End Of Namespace CatManager.ValidationForm.CalibrationData
