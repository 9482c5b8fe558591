/*
 * Runs one calibration read, intended for a background thread. It pulls the eCert block and the
 * flash CSV from the connected unit, parses the CSV into the shared ValidationFormData calibration
 * data, looks up the user's details, and saves the result as the unit's XML file through
 * CalibrationData.WriteXML. Progress and failures go to the system message list.
 * ValidationFormData.Status is set true once the run passes the cancel check, and false at any
 * failed step or exception. The two reset events let a controller ask for a stop and learn that it
 * was seen, and the finally block always writes a divider and calls back to the form on its UI
 * thread.
 */
using System;
using System.Text;
using System.Threading;
using CatCommon.LanguageData;
using CatManager.ValidationForm.ValidationFormData;
using CatManager.ConnectionManager;
using CatManager.SystemMessageData;

namespace CatManager.ValidationForm.CalibrationProcess {
	public class CalibrationProcess {
        /// <summary>
        /// Signalled by the controlling code to ask for a stop; only ever polled with a zero
        /// timeout.
        /// </summary>
        private ManualResetEvent mEventStop;
        /// <summary>
        /// Set here once the stop request has been seen, so the controller can wait for that
        /// acknowledgement.
        /// </summary>
        private ManualResetEvent mEventStopped;
        /// <summary>
        /// Used only in the finally block to invoke mCalibrationThreadFinished; may be null.
        /// </summary>
        private ValidationForm mForm;

        public CalibrationProcess(ManualResetEvent eventStop, ManualResetEvent eventStopped, ValidationForm form) {
            mEventStop = eventStop;
            mEventStopped = eventStopped;
            mForm = form;
        }

		public void Run() {
			try {
			    string szMyText = string.Empty;
				szMyText = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.CalibrationProcess.CalibrationStarted", "Calibration Started");
				SytemMessageData.Instance.Text(szMyText, SytemMessageData.Message.Information);
				ValidationFormData.ValidationFormData.Instance.Clear();
				// The stop request is checked only here, once, after the clear; later steps run to
				// the end even if a stop is signalled afterwards.
				if (IsThreadCancelled()) {
					return;
				}
				ValidationFormData.ValidationFormData.Instance.Status = true;
				// Perform Security Check 
				int iSecurity = 0;
				// A failed security check ends the run without any message from this method.
				if (!ConnectionManager.ConnectionManager.Instance.SecurityCheck()) {
				    ValidationFormData.ValidationFormData.Instance.Status = false;
					return;
				}
			    CatManager.CalibrationMessage.CalibrationMessage cal = new CatManager.CalibrationMessage.CalibrationMessage();
				// 2048 32-bit words, or 8192 bytes, receive the flash CSV text.
				uint[] u32Block = new uint[2048];
				szMyText = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.CalibrationProcess.ReadingCalibrationData", "Reading Calibration Data");
				SytemMessageData.Instance.Text(szMyText, SytemMessageData.Message.Information);
			    CatManager.EcertData.EcertData ecert = new CatManager.EcertData.EcertData();
				// Returns 0 on success. The block is stored in ConnectionManager before the result
				// is checked, so it is stored even when the read failed.
				iSecurity = CatManager.CommonMessage.CommonMessage.ReadCalSafe(ref ecert);
				ConnectionManager.ConnectionManager.Instance.ECertDataBlock = ecert;
				DateTime dateTimeIssue = new DateTime();
				DateTime dateTimeExpiry = new DateTime();
				DateTime dateJan1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
				// DispatchDate and CalibrationValidToDate are counts of seconds since the Unix
				// epoch set above; a count of 86400 gives the following day.
				dateTimeIssue = dateJan1970.Date.AddSeconds(ConnectionManager.ConnectionManager.Instance.ECertDataBlock.DispatchDate);
				dateTimeExpiry = dateJan1970.Date.AddSeconds(ConnectionManager.ConnectionManager.Instance.ECertDataBlock.CalibrationValidToDate);
				if (iSecurity != 0) {
					szMyText = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.CalibrationProcess.ReadEcertSectorFailed", "Error Reading eCert™ Sector");
					SytemMessageData.Instance.Text(szMyText, SytemMessageData.Message.Warning);
					ValidationFormData.ValidationFormData.Instance.Status = false;
					return;
				}
				iSecurity = cal.ReadFlashCSVFile(ref u32Block);
				if (iSecurity != 0) {
					szMyText = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.CalibrationProcess.ReadFlashCSVFailed", "Error Reading Flash CSV");
					SytemMessageData.Instance.Text(szMyText, SytemMessageData.Message.Warning);
					ValidationFormData.ValidationFormData.Instance.Status = false;
					return;
				}
				// Need to convert to byte array
				byte[] u8Block = CatCommon.Utilities.Utilities.ConvertArrayU32toU8(u32Block);
				// ASCII decoding maps each byte to one char, so any zero bytes in the block come
				// through as NUL characters in the string handed to the parser.
				string szData = System.Text.Encoding.ASCII.GetString(u8Block);
				szMyText = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.CalibrationProcess.WriteCalibrationDataToPC", "Writing Calibration Data to PC");
				SytemMessageData.Instance.Text(szMyText, SytemMessageData.Message.Information);
				// The parsed values land in the shared ValidationFormData instance, which is also
				// the object WriteXML below saves.
				if (!ValidationFormData.ValidationFormData.Instance.CalibrationData.FlashCalibrationData.ParseCommaSeparatedString(szData)) {
					szMyText = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.CalibrationProcess.WriteFailed", "Write Failed");
					SytemMessageData.Instance.Text(szMyText, SytemMessageData.Message.Warning);
					ValidationFormData.ValidationFormData.Instance.Status = false;
					return;
				}
				#region SaveToPC
				string uploadResult = string.Empty;
			    CatCommon.CommonData.User user = new CatCommon.CommonData.User();
                user.ReadFromRegistry();
		        bool bExists = false;

                // If the user is not found, the user fields keep whatever ReadFromRegistry set,
                // and the address below is built from those.
                CatCommon.WebServiceInterface.WebServiceInterface.Instance.UserExists(user.UserName, user.Password, ref bExists, ref uploadResult, false);

                if (bExists)
                {
                    CatCommon.WebServiceInterface.WebServiceInterface.Instance.GetUserRecord(user.mszUserName, user.mszPassword, ref user.mszRealName, ref user.mszAccess,
                                                                   ref user.mszCompany, ref user.mszAddressLine1,
                                                                   ref user.mszAddressLine2, ref user.mszPostCode,
                                                                   ref user.mszCounty, ref user.mszCountry,
                                                                   ref user.mszTelephone, ref user.mszMobile,
                                                                   ref user.mszSmtpMailServer, ref user.mszEcertCount, ref user.mszAdvanced,
                                                                   ref user.mszNotification, ref user.mszMarketingNotification,
                                                                   ref uploadResult);
                }
                // The company comes first, then each non-empty part is joined with bare commas:
                // company "Co", AddressLine1 "1 Road" and Country "UK" give "Co,1 Road,UK". An
                // empty company gives a leading comma.
                string cCustomerAddress = string.Empty;
				cCustomerAddress = user.Company;
				if (!string.IsNullOrEmpty(user.AddressLine1)) {
					cCustomerAddress = cCustomerAddress + "," + user.AddressLine1;
				}
				if (!string.IsNullOrEmpty(user.AddressLine2)) {
					cCustomerAddress = cCustomerAddress + "," + user.AddressLine2;
				}
				if (!string.IsNullOrEmpty(user.County)) {
					cCustomerAddress = cCustomerAddress + "," + user.County;
				}
				if (!string.IsNullOrEmpty(user.Country)) {
					cCustomerAddress = cCustomerAddress + "," + user.Country;
				}
				if (!string.IsNullOrEmpty(user.PostCode)) {
					cCustomerAddress = cCustomerAddress + "," + user.PostCode;
				}
			    // The header's serial bytes are NUL-padded; trimming them keeps the padding out of
			    // the folder and file names that WriteXML builds.
			    string szSerial = System.Text.Encoding.ASCII.GetString(ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.UnitSerialNumber).Trim('\0');
				// The user name is passed as the customer, so it is what appears in the Customer
				// element of the XML.
				ValidationFormData.ValidationFormData.Instance.CalibrationData.WriteXML(szSerial, user.UserName, cCustomerAddress, dateTimeIssue, dateTimeExpiry);
				szMyText = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.CalibrationProcess.WriteSucceeded", "Write Succeeded");
				SytemMessageData.Instance.Text(szMyText, SytemMessageData.Message.Information);
				// This is the same calibration date that WriteXML put, hyphenated, into the file
				// name.
				ValidationFormData.ValidationFormData.Instance.LastFileTimeStamp = ValidationFormData.ValidationFormData.Instance.CalibrationData.FlashCalibrationData.CalibrationDate;
				#endregion //SaveToPC
			} catch (Exception ex) {
				// Error 
				CatCommon.ExceptionLog.ExceptionLog.Instance.Write("CalibrationProcess.Run", ex);
				ValidationFormData.ValidationFormData.Instance.Status = false;
			} finally        {
				// finished
				SytemMessageData.Instance.Divider(SytemMessageData.Message.Information);
				// Only attempt update the UI thread if it still exists
                if (mForm != null && mForm.IsHandleCreated)
                {
					// Invoke blocks this thread until the UI thread has run the callback, and it
					// requires a created window handle, hence the check above.
					mForm.Invoke(mForm.mCalibrationThreadFinished);
				}
			}
		}

        private bool IsThreadCancelled()
        {
			// A zero timeout polls without blocking. Setting mEventStopped acknowledges the stop
			// so that a waiting controller can continue.
			if (mEventStop.WaitOne(0, true)) {
                mEventStopped.Set();
				return true;
			}
			return false;
        }
    }

}// End Of Namespace CatManager.ValidationForm.CalibrationProcess
