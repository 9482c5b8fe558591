/*
 * Wraps a remote web service proxy behind one shared, lazily built instance that callers reach
 * through Instance. Every public record method follows the same path: check the caller's role
 * flags on AccessProtection, validate the arguments locally, and forward them to the proxy. If the
 * proxy throws, the method logs the exception, puts a user-facing message in the ref error string,
 * disposes the shared instance and returns WS_ERROR. Dispose clears the static instance, so the
 * next Instance read builds a new object whose constructor connects again. User record methods
 * encrypt fields with Encryption before sending and decrypt what comes back, and a static
 * constructor installs a certificate validation callback that records the last handshake's SSL
 * policy errors for CallWebServiceSafely.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CatCommon.AccessProtection;
using CatCommon.CatrosService;
using CatCommon.CommonData;
using CatCommon.ExceptionLog;
using CatCommon.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Rentadex.Bellelor.ExceptionManagement;
using Rentadex.Bellelor.Security;

namespace CatCommon.WebServiceInterface
{
	/// <summary>
	/// Callers obtain the object only through Instance, because the constructor is private; a
	/// reference kept across a failed call points at a disposed object whose proxy is null.
	/// </summary>
	public class WebServiceInterface : IDisposable
	{
		#region Public Constants

		/// <summary>
		/// Returned by the Int32 methods when access is refused, validation fails or the proxy
		/// throws; on success the proxy's own integer is returned unchanged, so szError is only
		/// written on these local failure paths.
		/// </summary>
		public const Int32 WS_ERROR = -1;
		
		#endregion
		
		#region Private Structures

		/// <summary>
		/// Immutable bundle describing one guarded call: its returned value, whether it succeeded,
		/// the exception if it did not, and a message suitable for the user; in this class it is
		/// built only by CallWebServiceSafely.
		/// </summary>
		private readonly struct WebServiceCallResult<TResult> : IEquatable<WebServiceCallResult<TResult>>
		{
			#region Public Properties

			/// <summary>
			/// The DisplayName attributes give System.ComponentModel consumers readable labels in
			/// place of the property names.
			/// </summary>
			[DisplayName("Call Result")]
			public TResult CallResult { get; }
			[DisplayName("Was Call Successful?")]
			public Boolean WasCallSuccessful { get; }
			[DisplayName("Call Exception")]
			public Exception CallException { get; }
			[DisplayName("User Error Message")]
			public String UserErrorMessage { get; }

			#endregion


			#region Constructors

			/// <summary>
			/// JsonConstructor lets Newtonsoft.Json rebuild this read-only struct by matching
			/// constructor parameter names to JSON property names, since the get-only properties
			/// cannot be set after construction.
			/// </summary>
			[JsonConstructor]
			public WebServiceCallResult(TResult callResult, Boolean wasCallSuccessful, Exception callException, String userErrorMessage)
			{
				CallResult = callResult;
				WasCallSuccessful = wasCallSuccessful;
				CallException = callException;
				UserErrorMessage = userErrorMessage;
			}


			#endregion


			#region Operator Overrides

			/// <summary>
			/// Both operators defer to the typed Equals, so comparison is field by field rather
			/// than by reference.
			/// </summary>
			public static Boolean operator ==(WebServiceCallResult<TResult> left, WebServiceCallResult<TResult> right) => left.Equals(right);
			public static Boolean operator !=(WebServiceCallResult<TResult> left, WebServiceCallResult<TResult> right) => !left.Equals(right);

			#endregion

			#region Overridden Methods

			public Boolean Equals(WebServiceCallResult<TResult> other)
			{
				// Static Object.Equals treats two nulls as equal and otherwise calls the first
				// value's Equals, so exceptions match only by reference unless their type
				// overrides Equals.
				return Equals(CallResult, other.CallResult) && WasCallSuccessful == other.WasCallSuccessful && Equals(CallException, other.CallException) && Equals(UserErrorMessage, other.UserErrorMessage);
			}

			public override Boolean Equals(Object obj)
			{
				// For null or any other type the fallback ValueType.Equals returns false, so only
				// another result of the same TResult can compare equal.
				return obj is WebServiceCallResult<TResult> webServiceCallResult ? Equals(webServiceCallResult) : base.Equals(obj);
			}

			public override Int32 GetHashCode()
			{
				unchecked
				{
					// The hash comes from the first non-null stage: a non-null CallResult alone
					// decides it, e.g. an Int32 result of 5 hashes to 5 and the other fields are
					// ignored; equal values still hash equally because each stage uses only fields
					// that Equals compares.
					Int32? hashCode = CallResult?.GetHashCode();

					if (hashCode == null)
					{
						// The lifted XOR yields null when CallException is null, which discards
						// the success flag's contribution and moves on to the message.
						hashCode = (0 ^ WasCallSuccessful.GetHashCode()) ^ CallException?.GetHashCode();

						if (hashCode == null)
						{
							// 0 ^ x equals x, so this stage is just the message's hash, or null
							// when the message is null too.
							hashCode = 0 ^ UserErrorMessage?.GetHashCode();
						}
					}

					// A result whose value, exception and message are all null ends with a null
					// hash and returns 0.
					return hashCode.GetValueOrDefault();
				}
			}

			#endregion
		}

		#endregion

		#region Private Constants

		/// <summary>
		/// Read once during type initialisation from the entry assembly's AssemblyProductAttribute,
		/// falling back to this assembly when there is no managed entry assembly; it feeds the user
		/// message built in CallWebServiceSafely.
		/// </summary>
		private static readonly String productName = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly(), typeof(AssemblyProductAttribute), false)).Product;

		#endregion
		
		#region Private Static Methods

		/// <summary>
		/// WinInet call that returns true when the machine reports a connection and writes the
		/// connection-type flags into lpdwFlags; the reserved argument is passed as 0.
		/// </summary>
		[DllImport("wininet.dll", CharSet = CharSet.Auto)]
		private static extern Boolean InternetGetConnectedState(ref InternetConnectionState_e lpdwFlags, Int32 dwReserved);

		#endregion

		#region Private Static Fields

		private static readonly Object mLock = new Object();
		/// <summary>
		/// The shared object handed out by Instance; Dispose sets it to null so the next read
		/// builds a replacement.
		/// </summary>
		private static WebServiceInterface mInstance;
		/// <summary>
		/// Written by the certificate validation callback on each handshake and read by
		/// CallWebServiceSafely; it starts with no errors and an empty chain so a failure before
		/// any handshake is not wrapped, and being static it always reflects the most recent
		/// validation in the process.
		/// </summary>
		private static SslPolicyErrorsInformation lastCallSslPolicyErrorsInformation = new SslPolicyErrorsInformation(SslPolicyErrors.None, new Rentadex.Bellelor.Security.ErroredSslChainElement[] {});
		/// <summary>
		/// Set by Dispose and cleared when Instance builds a new object; either this flag or a null
		/// mInstance triggers a rebuild.
		/// </summary>
		private static Boolean mbDisposed;

		#endregion
		#region Private Fields

		/// <summary>
		/// The generated proxy every public call goes through; created by Connect and set to null
		/// by Dispose.
		/// </summary>
		private CatrosService.CatrosService mWebService;

		#endregion

		#region Private Enums

		/// <summary>
		/// Flags layout matching the bits WinInet writes into lpdwFlags, so several can be set at
		/// once, e.g. LAN plus CONFIGURED gives 0x2 | 0x40 = 0x42.
		/// </summary>
		[Flags]
		private enum InternetConnectionState_e
		{
			INTERNET_CONNECTION_MODEM = 0x1,
			INTERNET_CONNECTION_LAN = 0x2,
			INTERNET_CONNECTION_PROXY = 0x4,
			INTERNET_RAS_INSTALLED = 0x10,
			INTERNET_CONNECTION_OFFLINE = 0x20,
			INTERNET_CONNECTION_CONFIGURED = 0x40,
		}

		#endregion


		#region Private Static Methods

		/// <summary>
		/// Runs the delegate and turns any exception into a failed result instead of rethrowing,
		/// logging it first; the SSL check runs before logging so both the log and the user message
		/// describe the policy error rather than the bare WebException.
		/// </summary>
		private static WebServiceCallResult<TResult> CallWebServiceSafely<TResult>(Func<TResult> webServiceCall, String moduleName = null, String userErrorMessageOverride = null)
		{
			// These defaults are what a failed call reports, since only the success path
			// overwrites the result.
			TResult webServiceCallResult = default;
			Boolean wasCallSuccessful = true;
			Exception webServiceCallException = null;
			String userErrorMessage = null;

			try
			{
				webServiceCallResult = webServiceCall.Invoke();
			}
			catch (Exception exception)
			{
				wasCallSuccessful = false;

				// A WebException whose inner exception is an AuthenticationException means the TLS
				// handshake failed; it is wrapped only when the last validation actually recorded
				// policy errors, otherwise the original exception is kept.
				if (exception is System.Net.WebException webException && webException.InnerException is System.Security.Authentication.AuthenticationException && lastCallSslPolicyErrorsInformation.PolicyErrors != SslPolicyErrors.None)
				{
					exception = new SslPolicyException(lastCallSslPolicyErrorsInformation, webException);
				}
				
				ExceptionLog.ExceptionLog exceptionLog = ExceptionLog.ExceptionLog.Instance;

				// Without a module name only the message text is logged; with one, the whole
				// exception is written under that name.
				if (moduleName == null)
				{
					exceptionLog.Write(exception.Message);
				}
				else
				{
					exceptionLog.Write(moduleName, exception);
				}

				// A caller-supplied message wins; otherwise the resource format string receives
				// the product name, a newline and the full exception message text.
				userErrorMessage = userErrorMessageOverride ?? String.Format(Resources.UnableToCommunicateWithWebServiceErrorMessageFormatString, productName, Environment.NewLine, ExceptionMessageExtracter.GetFullExceptionMessage(exception, false));
				webServiceCallException = exception;
			}

			return new WebServiceCallResult<TResult>(webServiceCallResult, wasCallSuccessful, webServiceCallException, userErrorMessage);
		}

		#endregion

		#region Public Static Properties

		/// <summary>
		/// Rebuilds the object when none exists or after Dispose, and the constructor calls
		/// Connect, so reading Instance after any failed call yields a fresh proxy.
		/// </summary>
		public static WebServiceInterface Instance
		{
			get
			{
				if ((mInstance == null) || mbDisposed)
				{
					mInstance = new WebServiceInterface();
					mbDisposed = false;
				}

				return mInstance;
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Runs once before the type is first used and replaces ServicePointManager's global
		/// callback, so it governs certificate checks for every HTTPS request the AppDomain makes
		/// through that manager, not only this service.
		/// </summary>
		static WebServiceInterface()
		{
			ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) =>
			{
				// Records the policy errors together with each chain element whose status list
				// holds any flag other than NoError, so a later SslPolicyException can show which
				// certificates failed.
				lastCallSslPolicyErrorsInformation = new SslPolicyErrorsInformation(sslPolicyErrors, chain.ChainElements.Cast<System.Security.Cryptography.X509Certificates.X509ChainElement>().Where(chainElement => chainElement.ChainElementStatus.Any(chainElementStatus => chainElementStatus.Status != System.Security.Cryptography.X509Certificates.X509ChainStatusFlags.NoError)).Select(chainElement => new Rentadex.Bellelor.Security.ErroredSslChainElement(chainElement, null)).ToArray());
				// Only certificates with no policy errors are accepted; any error aborts the
				// handshake, which surfaces as the WebException with an inner
				// AuthenticationException that CallWebServiceSafely looks for.
				return sslPolicyErrors == SslPolicyErrors.None;
			};
		}

		private WebServiceInterface()
		{
			// If Connect fails it only logs, so the object can exist with a null proxy and its
			// methods then fail inside their own try blocks.
			Connect();
		}

		#endregion


		#region Public Methods

		/// <summary>
		/// Tears down the shared state so the next Instance read reconnects; a caller still holding
		/// this reference must re-read Instance, since the proxy is null afterwards and calling
		/// Dispose again on it throws at the first line.
		/// </summary>
		public void Dispose()
		{
			mWebService.Dispose();
			mWebService = null;
			mInstance = null;
			mbDisposed = true;
			// Forces a full blocking garbage collection, and Dispose runs after every failed
			// service call, so each failure pays that cost.
			System.GC.Collect();
		}

		/// <summary>
		/// Checks the caller's role and then only the local connection state reported by WinInet;
		/// it returns true without contacting the web service.
		/// </summary>
		public Boolean TestInternetConnection(ref String szError)
		{
			try
			{
				// Either the User or the DatabaseManager role is enough; a caller with only
				// SoftwareManager is refused.
				if (!AccessProtection.AccessProtection.Instance.User && !AccessProtection.AccessProtection.Instance.DatabaseManager)
				{
					szError = "Illegal Access";
					return false;
				}
					
				// The flags start at zero and are filled in by the call, but only its Boolean
				// result decides the outcome.
				InternetConnectionState_e internetConnectionState_e = (InternetConnectionState_e)0;

				if (!InternetGetConnectedState(ref internetConnectionState_e, 0))
				{
					szError = "Internet Test Failed\n\nNo connection with Internet";
					return false;
				}
			}
			catch (System.Net.WebException e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.TestInternetConnection1", e);
				szError = "Internet Test Failed\n\nNo connection with C.A.T Manager™ web Service";
				return false;
			}

			return true;
		}

		#endregion


		#region Private Methods

		/// <summary>
		/// Creates the proxy only when none exists, so calling it twice keeps the first proxy; a
		/// failure is logged and swallowed, leaving mWebService null.
		/// </summary>
		private void Connect()
		{
			try
			{
				if (mWebService == null)
				{
					mWebService = new CatrosService.CatrosService();
				}
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.TestInternetConnection2", e);
			}
		}

		#endregion


		#region Public Methods

		/// <summary>
		/// Round-trips to the service: any of the three roles may call it, and a result other than
		/// 1 or an exception counts as unreachable and disposes the shared instance.
		/// </summary>
		public Boolean Ping(ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.User && !AccessProtection.AccessProtection.Instance.SoftwareManager && !AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return false;
			}

			#endregion

			try
			{
				// The service answers 1 when it is reachable; any other value takes the failure
				// path.
				if (mWebService.Ping() != 1)
				{
					// This path leaves szError untouched, so callers cannot rely on it for a
					// message when Ping returns false for a wrong answer.
					Dispose(); // because connection not clean..
					return false;
				}
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.Ping", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return false;
			}

			return true;
		}

		/// <summary>
		/// Only DatabaseManager may add; the record is validated locally so malformed data never
		/// reaches the service, and the service's return value is passed back unchanged.
		/// </summary>
		public Int32 AddConfigurationRecord(Int32 nConfigID, String szProductType, Int32 nPowerFrequency, String szLogging, String szStrikeAlert, String szUnits, String szCalSafe, String szSwingWarning, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			// Short-circuit evaluation stops at the first failing check, and every failure gives
			// the same message. The ID must be at least 1, the power frequency is checked by
			// IsIntValid against "50" and "60", and each string must pass IsEnumValid for its
			// ConfigurationData enum.
			if ((nConfigID <= 0) ||
			    !DataValidation.DataValidation.IsEnumValid(typeof(ConfigurationData.ConfigurationData.ProductType), szProductType) ||
			    !DataValidation.DataValidation.IsIntValid(nPowerFrequency.ToString(), "50", "60") ||
			    !DataValidation.DataValidation.IsEnumValid(typeof(ConfigurationData.ConfigurationData.DataLogging), szLogging) ||
			    !DataValidation.DataValidation.IsEnumValid(typeof(ConfigurationData.ConfigurationData.StrikeAlert), szStrikeAlert) ||
			    !DataValidation.DataValidation.IsEnumValid(typeof(ConfigurationData.ConfigurationData.DepthUnits), szUnits) ||
			    !DataValidation.DataValidation.IsEnumValid(typeof(ConfigurationData.ConfigurationData.CalSafe), szCalSafe) ||
			    !DataValidation.DataValidation.IsEnumValid(typeof(ConfigurationData.ConfigurationData.SwingWarning), szSwingWarning))
			{
				szError = "Illegal Configuration Record";
				return WS_ERROR;
			}

			#endregion

			// Starts at 0 and is replaced only by the service's answer, so a successful call
			// returns exactly what the service sent.
			Int32 nRet = default;

			try
			{
				nRet = mWebService.AddConfigurationRecord(nConfigID, szProductType, nPowerFrequency, szLogging, szStrikeAlert, szUnits, szCalSafe, szSwingWarning);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.AddconfigurationRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				// The shared instance is dropped before returning so the next Instance read builds
				// a new proxy.
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may delete; the whole record travels with its ID. An ID of 0 passes
		/// (only negatives are refused) while the configuration ID must still be at least 1.
		/// </summary>
		public Int32 DeleteConfigurationRecord(Int32 nID, Int32 nConfigID, String szProductType, Int32 nPowerFrequency, String szLogging, String szStrikeAlert, String szUnits, String szCalSafe, String szSwingWarning, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			// Same checks as AddConfigurationRecord plus a non-negative record ID.
			if ((nID < 0) ||
			    (nConfigID <= 0) ||
			    !DataValidation.DataValidation.IsEnumValid(typeof(ConfigurationData.ConfigurationData.ProductType), szProductType) ||
			    !DataValidation.DataValidation.IsIntValid(nPowerFrequency.ToString(), "50", "60") ||
			    !DataValidation.DataValidation.IsEnumValid(typeof(ConfigurationData.ConfigurationData.DataLogging), szLogging) ||
			    !DataValidation.DataValidation.IsEnumValid(typeof(ConfigurationData.ConfigurationData.StrikeAlert), szStrikeAlert) ||
			    !DataValidation.DataValidation.IsEnumValid(typeof(ConfigurationData.ConfigurationData.DepthUnits), szUnits) ||
			    !DataValidation.DataValidation.IsEnumValid(typeof(ConfigurationData.ConfigurationData.CalSafe), szCalSafe) ||
			    !DataValidation.DataValidation.IsEnumValid(typeof(ConfigurationData.ConfigurationData.SwingWarning), szSwingWarning))
			{
				szError = "Illegal Configuration Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.DeleteConfigurationRecord(nID, nConfigID, szProductType, nPowerFrequency, szLogging, szStrikeAlert, szUnits, szCalSafe, szSwingWarning);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.DeleteConfigurationRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may edit; validation matches DeleteConfigurationRecord, with the
		/// record ID and the full set of new values sent together.
		/// </summary>
		public Int32 EditConfigurationRecord(Int32 nID, Int32 nConfigID, String szProductType, Int32 nPowerFrequency, String szLogging, String szStrikeAlert, String szUnits, String szCalSafe, String szSwingWarning, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if ((nID < 0) ||
			    (nConfigID <= 0) ||
			    !DataValidation.DataValidation.IsEnumValid(typeof(ConfigurationData.ConfigurationData.ProductType), szProductType) ||
			    !DataValidation.DataValidation.IsIntValid(nPowerFrequency.ToString(), "50", "60") ||
			    !DataValidation.DataValidation.IsEnumValid(typeof(ConfigurationData.ConfigurationData.DataLogging), szLogging) ||
				!DataValidation.DataValidation.IsEnumValid(typeof(ConfigurationData.ConfigurationData.StrikeAlert), szStrikeAlert) ||
			    !DataValidation.DataValidation.IsEnumValid(typeof(ConfigurationData.ConfigurationData.DepthUnits), szUnits) ||
			    !DataValidation.DataValidation.IsEnumValid(typeof(ConfigurationData.ConfigurationData.CalSafe), szCalSafe) ||
			    !DataValidation.DataValidation.IsEnumValid(typeof(ConfigurationData.ConfigurationData.SwingWarning), szSwingWarning))
			{
				szError = "Illegal Configuration Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.EditConfigurationRecord(nID, nConfigID, szProductType, nPowerFrequency, szLogging, szStrikeAlert, szUnits, szCalSafe, szSwingWarning);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.EditConfigurationRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only the User role may read a single configuration; DatabaseManager alone is refused.
		/// The lookup key is the configuration ID plus product type, and the remaining ref
		/// arguments are filled by the proxy.
		/// </summary>
		public Int32 GetConfigurationRecord(Int32 nConfigID, String szProductType, ref Int32 nPowerFrequency, ref String szLogging, ref String szStrikeAlert, ref String szUnits, ref String szCalSafe, ref String szSwingWarning, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.User)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			// Only the two lookup keys are validated, because the other arguments are outputs.
			if ((nConfigID <= 0) || !DataValidation.DataValidation.IsEnumValid(typeof(ConfigurationData.ConfigurationData.ProductType), szProductType))
			{
				szError = "Illegal Configuration Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				// On an exception the ref outputs are not reset here, so callers must check for
				// WS_ERROR before using them.
				nRet = mWebService.GetConfigurationRecord(nConfigID, szProductType, ref nPowerFrequency, ref szLogging, ref szStrikeAlert, ref szUnits, ref szCalSafe, ref szSwingWarning);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.GetConfigurationRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may list configurations; the table is passed by ref because the
		/// proxy may replace it with the one it receives.
		/// </summary>
		public Int32 GetAllConfigurationRecords(ref DataTable dataTable, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.GetAllConfigurationRecords(ref dataTable);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.GetAllConfigurationRecords", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// User or DatabaseManager may add a log entry; an empty or null description is refused
		/// before any network traffic.
		/// </summary>
		public Int32 AddLogRecord(String szDescription, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.User && !AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if (String.IsNullOrEmpty(szDescription))
			{
				szError = "Illegal Log Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.AddLogRecord(szDescription);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.AddLogRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may delete log entries; the ID must be non-negative and the
		/// description non-empty.
		/// </summary>
		public Int32 DeleteLogRecord(Int32 nID, String szDescription, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if ((nID < 0) || String.IsNullOrEmpty(szDescription))
			{
				szError = "Illegal Log Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.DeleteLogRecord(nID, szDescription);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.DeleteLogRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may edit log entries; it shares DeleteLogRecord's validation, with
		/// the description carrying the new text.
		/// </summary>
		public Int32 EditLogRecord(Int32 nID, String szDescription, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if ((nID < 0) || String.IsNullOrEmpty(szDescription))
			{
				szError = "Illegal Log Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.EditLogRecord(nID, szDescription);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.EditLogRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may list log entries; the ref table may be replaced by the proxy.
		/// </summary>
		public Int32 GetAllLogRecords(ref DataTable dataTable, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.GetAllLogRecords(ref dataTable);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.GetAllLogRecords", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may add a name/value setting, and both strings must be non-empty.
		/// </summary>
		public Int32 AddSystemRecord(String szName, String szValue, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if (String.IsNullOrEmpty(szName) || String.IsNullOrEmpty(szValue))
			{
				szError = "Illegal System Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.AddSystemRecord(szName, szValue);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.AddSystemRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may delete a setting; the ID must be non-negative and both strings
		/// non-empty.
		/// </summary>
		public Int32 DeleteSystemRecord(Int32 nID, String szName, String szValue, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if ((nID < 0) || String.IsNullOrEmpty(szName) || String.IsNullOrEmpty(szValue))
			{
				szError = "Illegal System Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.DeleteSystemRecord(nID, szName, szValue);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.DeleteSystemRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may edit a setting, with the same validation as DeleteSystemRecord.
		/// </summary>
		public Int32 EditSystemRecord(Int32 nID, String szName, String szValue, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if ((nID < 0) || String.IsNullOrEmpty(szName) || String.IsNullOrEmpty(szValue))
			{
				szError = "Illegal System Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.EditSystemRecord(nID, szName, szValue);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.EditSystemRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Any of the three roles may read a single setting by name; the value comes back through
		/// szValue.
		/// </summary>
		public Int32 GetSystemRecord(String szName, ref String szValue, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.User && !AccessProtection.AccessProtection.Instance.DatabaseManager && !AccessProtection.AccessProtection.Instance.SoftwareManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if (String.IsNullOrEmpty(szName))
			{
				szError = "Illegal System Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.GetSystemRecord(szName, ref szValue);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.GetSystemRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				// The value is cleared on failure so a caller ignoring the return code does not
				// use an input or partial value.
				szValue = String.Empty;
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may list all settings; the ref table may be replaced by the proxy.
		/// </summary>
		public Int32 GetAllSystemRecords(ref DataTable dataTable, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.GetAllSystemRecords(ref dataTable);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.GetAllSystemRecords", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may add; the serial number must pass IsSerialNumberValid and the
		/// upgrade must be at least 1. The comment is not checked and may be null or empty.
		/// </summary>
		public Int32 AddUpgradeRecord(String szSerialNumber, Int32 nUpgrade, String szComment, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if (!DataValidation.DataValidation.IsSerialNumberValid(szSerialNumber) || (nUpgrade <= 0))
			{
				szError = "Illegal Upgrade Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.AddUpgradeRecord(szSerialNumber, nUpgrade, szComment);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.AddUpgradeRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may delete; validation is AddUpgradeRecord's plus a non-negative
		/// record ID.
		/// </summary>
		public Int32 DeleteUpgradeRecord(Int32 nID, String szSerialNumber, Int32 nUpgrade, String szComment, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if ((nID < 0) || !DataValidation.DataValidation.IsSerialNumberValid(szSerialNumber) || (nUpgrade <= 0))
			{
				szError = "Illegal Upgrade Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.DeleteUpgradeRecord(nID, szSerialNumber, nUpgrade, szComment);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.DeleteUpgradeRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may edit, with the same validation as DeleteUpgradeRecord.
		/// </summary>
		public Int32 EditUpgradeRecord(Int32 nID, String szSerialNumber, Int32 nUpgrade, String szComment, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if ((nID < 0) || !DataValidation.DataValidation.IsSerialNumberValid(szSerialNumber) || (nUpgrade <= 0))
			{
				szError = "Illegal Upgrade Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.EditUpgradeRecord(nID, szSerialNumber, nUpgrade, szComment);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.EditUpgradeRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only the User role may look up an upgrade; the serial number is the key, and the upgrade
		/// value and comment come back by ref.
		/// </summary>
		public Int32 GetUpgradeRecord(String szSerialNumber, ref Int32 nUpgrade, ref String szComment, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.User)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if (!DataValidation.DataValidation.IsSerialNumberValid(szSerialNumber))
			{
				szError = "Illegal Upgrade Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.GetUpgradeRecord(szSerialNumber, ref nUpgrade, ref szComment);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.GetUpgradeRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				// The upgrade output is also set to WS_ERROR (-1) on failure so it cannot be
				// mistaken for a real value; the comment keeps whatever it held.
				nUpgrade = WS_ERROR;
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may list upgrades; the ref table may be replaced by the proxy.
		/// </summary>
		public Int32 GetAllUpgradeRecords(ref DataTable dataTable, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.GetAllUpgradeRecords(ref dataTable);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.GetAllUpgradeRecords", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Same access and validation as AddUpgradeRecord but with no record ID; the single service
		/// call covers both the add and the edit case.
		/// </summary>
		public Int32 AddOrEditUpgradeRecord(String szSerialNumber, Int32 nUpgrade, String szComment, ref String szError)
		{
			#region Check Access


			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if (!DataValidation.DataValidation.IsSerialNumberValid(szSerialNumber) || (nUpgrade <= 0))
			{
				szError = "Illegal Upgrade Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.AddOrEditUpgradeRecord(szSerialNumber, nUpgrade, szComment);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.AddOrEditUpgradeRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// User or DatabaseManager may add a user. Fields are encrypted before sending, the
		/// password goes through EncryptPassword unless it is already 64 characters, and the three
		/// notification settings are packed into one field.
		/// </summary>
		public Int32 AddUserRecord(String szEmailAddress,
			String szPassWord,
			String szRealName,
			String szAccess,
			String szCompany,
			String szAddressLine1,
			String szAddressLine2,
			String szPostCode,
			String szCountyState,
			String szCountryRegion,
			String szTelephoneNumber,
			String szMobileNumber,
			String szSmtpMailServer,
			String szEcertCount,
			String szAdvanced,
			String szNotification,
			String szMarketingNotification, 
			ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.User && !AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			// Email and password go through their own validators; access, company, first address
			// line, post code, county/state and country/region must be non-empty. The other fields
			// may be empty.
			if (!DataValidation.DataValidation.IsUsernameValid(szEmailAddress) ||
			    !DataValidation.DataValidation.IsPasswordValid(szPassWord) ||
			    String.IsNullOrEmpty(szAccess) ||
			    String.IsNullOrEmpty(szCompany) ||
			    String.IsNullOrEmpty(szAddressLine1) ||
			    String.IsNullOrEmpty(szPostCode) ||
			    String.IsNullOrEmpty(szCountyState) ||
			    String.IsNullOrEmpty(szCountryRegion))
			{
				szError = "Illegal User Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				String szEncryptedEmailAddress = String.Empty;
				String szEncryptedPassWord = String.Empty;
				String szEncryptedRealName = String.Empty;
				String szEncryptedAccess = String.Empty;
				String szEncryptedCompany = String.Empty;
				String szEncryptedAddressLine1 = String.Empty;
				String szEncryptedAddressLine2 = String.Empty;
				String szEncryptedPostCode = String.Empty;
				String szEncryptedCountyState = String.Empty;
				String szEncryptedCountryRegion = String.Empty;
				String szEncryptedTelephoneNumber = String.Empty;
				String szEncryptedMobileNumber = String.Empty;
				String szEncryptedSmtpMailServer = String.Empty;
				String szEncryptedEcertCount = String.Empty;
				String szEncryptedAdvanced = String.Empty;
				// The three settings are joined with '/' into one string, e.g. "YES", "NO" and
				// "NO" become "YES/NO/NO"; GetUserRecord splits it back and only recovers them
				// when exactly three parts result.
				String notification = szAdvanced + "/" + szNotification + "/" + szMarketingNotification;

				Encryption.Encryption.Encrypt(szEmailAddress, ref szEncryptedEmailAddress);
				// A password of exactly 64 characters is taken as already converted and sent as
				// is; any other length is converted first, so a plain password of exactly 64
				// characters is also passed through unchanged.
				if (szPassWord.Length != 64)
				{
					Encryption.Encryption.EncryptPassword(szPassWord, ref szEncryptedPassWord);
				}
				else
				{
					szEncryptedPassWord = szPassWord; // already encrypted
				}
				
				Encryption.Encryption.Encrypt(szAccess, ref szEncryptedAccess);
				Encryption.Encryption.Encrypt(szCompany, ref szEncryptedCompany);
				Encryption.Encryption.Encrypt(szAddressLine1, ref szEncryptedAddressLine1);
				Encryption.Encryption.Encrypt(szAddressLine2, ref szEncryptedAddressLine2);
				Encryption.Encryption.Encrypt(szPostCode, ref szEncryptedPostCode);
				Encryption.Encryption.Encrypt(szCountyState, ref szEncryptedCountyState);
				Encryption.Encryption.Encrypt(szCountryRegion, ref szEncryptedCountryRegion);
				Encryption.Encryption.Encrypt(szTelephoneNumber, ref szEncryptedTelephoneNumber);
				Encryption.Encryption.Encrypt(szMobileNumber, ref szEncryptedMobileNumber);
				Encryption.Encryption.Encrypt(szSmtpMailServer, ref szEncryptedSmtpMailServer);
				Encryption.Encryption.Encrypt(szEcertCount, ref szEncryptedEcertCount);
				// The joined notification string is encrypted into the Advanced slot, which is the
				// only field the service receives for all three settings.
				Encryption.Encryption.Encrypt(notification, ref szEncryptedAdvanced);

				nRet = mWebService.AddUserRecord(szEncryptedEmailAddress,
					szEncryptedPassWord,
					szEncryptedRealName,
					szEncryptedAccess,
					szEncryptedCompany,
					szEncryptedAddressLine1,
					szEncryptedAddressLine2,
					szEncryptedPostCode,
					szEncryptedCountyState,
					szEncryptedCountryRegion,
					szEncryptedTelephoneNumber,
					szEncryptedMobileNumber,
					szEncryptedSmtpMailServer,
					szEncryptedEcertCount, szEncryptedAdvanced);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.AddUserRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may delete a user; validation is AddUserRecord's plus a
		/// non-negative ID, and the whole encrypted record travels with the ID.
		/// </summary>
		public Int32 DeleteUserRecord(Int32 nID,
			String szEmailAddress,
			String szPassWord,
			String szRealName,
			String szAccess,
			String szCompany, 
			String szAddressLine1,
			String szAddressLine2,
			String szPostCode,
			String szCountyState,
			String szCountryRegion, 
			String szTelephoneNumber,
			String szMobileNumber,
			String szSmtpMailServer,
			String szEcertCount,
			String szAdvanced,
			String szNotification,
			String szMarketingNotification, 
			ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if ((nID < 0) ||
				!DataValidation.DataValidation.IsUsernameValid(szEmailAddress) ||
			    !DataValidation.DataValidation.IsPasswordValid(szPassWord) ||

			    String.IsNullOrEmpty(szAccess) ||
			    String.IsNullOrEmpty(szCompany) ||
			    String.IsNullOrEmpty(szAddressLine1) ||
			    String.IsNullOrEmpty(szPostCode) ||
			    String.IsNullOrEmpty(szCountyState) ||
			    String.IsNullOrEmpty(szCountryRegion))
			{
				szError = "Illegal User Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				String szEncryptedEmailAddress = String.Empty;
				String szEncryptedPassWord = String.Empty;
				String szEncryptedRealName = String.Empty;
				String szEncryptedAccess = String.Empty;
				String szEncryptedCompany = String.Empty;
				String szEncryptedAddressLine1 = String.Empty;
				String szEncryptedAddressLine2 = String.Empty;
				String szEncryptedPostCode = String.Empty;
				String szEncryptedCountyState = String.Empty;
				String szEncryptedCountryRegion = String.Empty;
				String szEncryptedTelephoneNumber = String.Empty;
				String szEncryptedMobileNumber = String.Empty;
				String szEncryptedSmtpMailServer = String.Empty;
				String szEncryptedEcertCount = String.Empty;
				String szEncryptedAdvanced = String.Empty;
				// Packed the same way as in AddUserRecord so the stored form matches.
				String notification = szAdvanced + "/" + szNotification + "/" + szMarketingNotification;

				Encryption.Encryption.Encrypt(szEmailAddress, ref szEncryptedEmailAddress);
				if (szPassWord.Length != 64)
				{
					Encryption.Encryption.EncryptPassword(szPassWord, ref szEncryptedPassWord);
				}
				else
				{
					szEncryptedPassWord = szPassWord; // already encrypted
				}
				
				Encryption.Encryption.Encrypt(szAccess, ref szEncryptedAccess);
				Encryption.Encryption.Encrypt(szCompany, ref szEncryptedCompany);
				Encryption.Encryption.Encrypt(szAddressLine1, ref szEncryptedAddressLine1);
				Encryption.Encryption.Encrypt(szAddressLine2, ref szEncryptedAddressLine2);
				Encryption.Encryption.Encrypt(szPostCode, ref szEncryptedPostCode);
				Encryption.Encryption.Encrypt(szCountyState, ref szEncryptedCountyState);
				Encryption.Encryption.Encrypt(szCountryRegion, ref szEncryptedCountryRegion);
				Encryption.Encryption.Encrypt(szTelephoneNumber, ref szEncryptedTelephoneNumber);
				Encryption.Encryption.Encrypt(szMobileNumber, ref szEncryptedMobileNumber);
				Encryption.Encryption.Encrypt(szSmtpMailServer, ref szEncryptedSmtpMailServer);
				Encryption.Encryption.Encrypt(szEcertCount, ref szEncryptedEcertCount);
				Encryption.Encryption.Encrypt(notification, ref szEncryptedAdvanced);

				nRet = mWebService.DeleteUserRecord(nID,
					szEncryptedEmailAddress,
					szEncryptedPassWord,
					szEncryptedRealName,
					szEncryptedAccess,
					szEncryptedCompany,
					szEncryptedAddressLine1,
					szEncryptedAddressLine2,
					szEncryptedPostCode,
					szEncryptedCountyState,
					szEncryptedCountryRegion,
					szEncryptedTelephoneNumber,
					szEncryptedMobileNumber,
					szEncryptedSmtpMailServer,
					szEncryptedEcertCount, szEncryptedAdvanced);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.DeleteUserRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may edit by record ID; validation and encryption match
		/// DeleteUserRecord, and the request goes to the proxy's EditUserRecord1.
		/// </summary>
		public Int32 EditUserRecord(Int32 nID,
			String szEmailAddress,
			String szPassWord,
			String szRealName,
			String szAccess,
			String szCompany,
			String szAddressLine1,
			String szAddressLine2,
			String szPostCode,
			String szCountyState,
			String szCountryRegion,
			String szTelephoneNumber,
			String szMobileNumber,
			String szSmtpMailServer,
			String szEcertCount,
			String szAdvanced,
			String szNotification,
			String szMarketingNotification,
			ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if ((nID < 0) ||
				!DataValidation.DataValidation.IsUsernameValid(szEmailAddress) ||
			    !DataValidation.DataValidation.IsPasswordValid(szPassWord) ||

			    String.IsNullOrEmpty(szAccess) ||
			    String.IsNullOrEmpty(szCompany) ||
			    String.IsNullOrEmpty(szAddressLine1) ||
			    String.IsNullOrEmpty(szPostCode) ||
			    String.IsNullOrEmpty(szCountyState) ||
			    String.IsNullOrEmpty(szCountryRegion))
			{
				szError = "Illegal User Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				String szEncryptedEmailAddress = String.Empty;
				String szEncryptedPassWord = String.Empty;
				String szEncryptedRealName = String.Empty;
				String szEncryptedAccess = String.Empty;
				String szEncryptedCompany = String.Empty;
				String szEncryptedAddressLine1 = String.Empty;
				String szEncryptedAddressLine2 = String.Empty;
				String szEncryptedPostCode = String.Empty;
				String szEncryptedCountyState = String.Empty;
				String szEncryptedCountryRegion = String.Empty;
				String szEncryptedTelephoneNumber = String.Empty;
				String szEncryptedMobileNumber = String.Empty;
				String szEncryptedSmtpMailServer = String.Empty;
				String szEncryptedEcertCount = String.Empty;
				String szEncryptedAdvanced = String.Empty;
				String notification = szAdvanced + "/" + szNotification + "/" + szMarketingNotification;

				Encryption.Encryption.Encrypt(szEmailAddress, ref szEncryptedEmailAddress);
				if (szPassWord.Length != 64)
				{
					Encryption.Encryption.EncryptPassword(szPassWord, ref szEncryptedPassWord);
				}
				else
				{
					szEncryptedPassWord = szPassWord; // already encrypted
				}
				
				Encryption.Encryption.Encrypt(szAccess, ref szEncryptedAccess);
				Encryption.Encryption.Encrypt(szCompany, ref szEncryptedCompany);
				Encryption.Encryption.Encrypt(szAddressLine1, ref szEncryptedAddressLine1);
				Encryption.Encryption.Encrypt(szAddressLine2, ref szEncryptedAddressLine2);
				Encryption.Encryption.Encrypt(szPostCode, ref szEncryptedPostCode);
				Encryption.Encryption.Encrypt(szCountyState, ref szEncryptedCountyState);
				Encryption.Encryption.Encrypt(szCountryRegion, ref szEncryptedCountryRegion);
				Encryption.Encryption.Encrypt(szTelephoneNumber, ref szEncryptedTelephoneNumber);
				Encryption.Encryption.Encrypt(szMobileNumber, ref szEncryptedMobileNumber);
				Encryption.Encryption.Encrypt(szSmtpMailServer, ref szEncryptedSmtpMailServer);
				Encryption.Encryption.Encrypt(szEcertCount, ref szEncryptedEcertCount);
				Encryption.Encryption.Encrypt(notification, ref szEncryptedAdvanced);

				nRet = mWebService.EditUserRecord1(nID,
					szEncryptedEmailAddress,
					szEncryptedPassWord,
					szEncryptedRealName,
					szEncryptedAccess,
					szEncryptedCompany,
					szEncryptedAddressLine1,
					szEncryptedAddressLine2,
					szEncryptedPostCode,
					szEncryptedCountyState,
					szEncryptedCountryRegion,
					szEncryptedTelephoneNumber,
					szEncryptedMobileNumber,
					szEncryptedSmtpMailServer,
					szEncryptedEcertCount, szEncryptedAdvanced);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.EditUserRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Edits the user identified by the old email and password; User or DatabaseManager may
		/// call it. Old and new credentials are validated separately, and each password follows the
		/// 64-character rule on its own before the proxy's EditUserRecord2 is called.
		/// </summary>
		public Int32 EditUserRecord(String szOldEmailAddress,
			String szOldPassWord,
			String szNewEmailAddress,
			String szNewPassWord,
			String szRealName,
			String szAccess,
			String szCompany,
			String szAddressLine1,
			String szAddressLine2,
			String szPostCode,
			String szCountyState,
			String szCountryRegion,
			String szTelephoneNumber,
			String szMobileNumber,
			String szSmtpMailServer,
			String szEcertCount,
			String szAdvanced,
			String szNotification,
			String szMarketingNotification,
			ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.User && !AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if (!DataValidation.DataValidation.IsUsernameValid(szOldEmailAddress) ||
			    !DataValidation.DataValidation.IsPasswordValid(szOldPassWord) || 
			    !DataValidation.DataValidation.IsUsernameValid(szNewEmailAddress) ||
			    !DataValidation.DataValidation.IsPasswordValid(szNewPassWord) ||
			    String.IsNullOrEmpty(szAccess) ||
			    String.IsNullOrEmpty(szCompany) ||
			    String.IsNullOrEmpty(szAddressLine1) ||
			    String.IsNullOrEmpty(szPostCode) ||
			    String.IsNullOrEmpty(szCountyState) ||
			    String.IsNullOrEmpty(szCountryRegion))
			{
				szError = "Illegal User Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				String szOldEncryptedEmailAddress = String.Empty;
				String szOldEncryptedPassWord = String.Empty;
				String szNewEncryptedEmailAddress = String.Empty;
				String szNewEncryptedPassWord = String.Empty;
				String szEncryptedRealName = String.Empty;
				String szEncryptedAccess = String.Empty;
				String szEncryptedCompany = String.Empty;
				String szEncryptedAddressLine1 = String.Empty;
				String szEncryptedAddressLine2 = String.Empty;
				String szEncryptedPostCode = String.Empty;
				String szEncryptedCountyState = String.Empty;
				String szEncryptedCountryRegion = String.Empty;
				String szEncryptedTelephoneNumber = String.Empty;
				String szEncryptedMobileNumber = String.Empty;
				String szEncryptedSmtpMailServer = String.Empty;
				String szEncryptedEcertCount = String.Empty;
				String szEncryptedAdvanced = String.Empty;

				String notification = szAdvanced + "/" + szNotification + "/" + szMarketingNotification;

				Encryption.Encryption.Encrypt(szOldEmailAddress, ref szOldEncryptedEmailAddress);
				// The old password must reach the service in the same encrypted form it was stored
				// in so it can match the existing record.
				if (szOldPassWord.Length != 64)
				{
					Encryption.Encryption.EncryptPassword(szOldPassWord, ref szOldEncryptedPassWord);
				}
				else
				{
					szOldEncryptedPassWord = szOldPassWord; // already encrypted
				}
				
				Encryption.Encryption.Encrypt(szNewEmailAddress, ref szNewEncryptedEmailAddress);
				if (szNewPassWord.Length != 64)
				{
					Encryption.Encryption.EncryptPassword(szNewPassWord, ref szNewEncryptedPassWord);
				}
				else
				{
					szNewEncryptedPassWord = szNewPassWord; // already encrypted
				}
				
				Encryption.Encryption.Encrypt(szAccess, ref szEncryptedAccess);
				Encryption.Encryption.Encrypt(szCompany, ref szEncryptedCompany);
				Encryption.Encryption.Encrypt(szAddressLine1, ref szEncryptedAddressLine1);
				Encryption.Encryption.Encrypt(szAddressLine2, ref szEncryptedAddressLine2);
				Encryption.Encryption.Encrypt(szPostCode, ref szEncryptedPostCode);
				Encryption.Encryption.Encrypt(szCountyState, ref szEncryptedCountyState);
				Encryption.Encryption.Encrypt(szCountryRegion, ref szEncryptedCountryRegion);
				Encryption.Encryption.Encrypt(szTelephoneNumber, ref szEncryptedTelephoneNumber);
				Encryption.Encryption.Encrypt(szMobileNumber, ref szEncryptedMobileNumber);
				Encryption.Encryption.Encrypt(szSmtpMailServer, ref szEncryptedSmtpMailServer);
				Encryption.Encryption.Encrypt(szEcertCount, ref szEncryptedEcertCount);
				Encryption.Encryption.Encrypt(notification, ref szEncryptedAdvanced);

			
				nRet = mWebService.EditUserRecord2(szOldEncryptedEmailAddress,
					szOldEncryptedPassWord,
					szNewEncryptedEmailAddress,
					szNewEncryptedPassWord,
					szEncryptedRealName,
					szEncryptedAccess,
					szEncryptedCompany,
					szEncryptedAddressLine1,
					szEncryptedAddressLine2,
					szEncryptedPostCode,
					szEncryptedCountyState,
					szEncryptedCountryRegion,
					szEncryptedTelephoneNumber,
					szEncryptedMobileNumber,
					szEncryptedSmtpMailServer,
					szEncryptedEcertCount, szEncryptedAdvanced);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.EditUserRecord2", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Convenience overload that fills a User's fields by passing each one by ref to the full
		/// overload; those must stay fields, since properties cannot be passed by ref.
		/// </summary>
		public Int32 GetUserRecord(String username, String password, User userRecord, ref String errorMessage)
		{
			if (userRecord == null)
				userRecord = new User();
		
			return GetUserRecord(username, password, ref userRecord.mszRealName, ref userRecord.mszAccess, ref userRecord.mszCompany, ref userRecord.mszAddressLine1, ref userRecord.mszAddressLine2, ref userRecord.mszPostCode, ref userRecord.mszCounty, ref userRecord.mszCountry, ref userRecord.mszTelephone, ref userRecord.mszMobile, ref userRecord.mszSmtpMailServer, ref userRecord.mszEcertCount, ref userRecord.mszAdvanced, ref userRecord.mszNotification, ref userRecord.mszMarketingNotification, ref errorMessage);

		}

		/// <summary>
		/// User or DatabaseManager may read a record; the email and password are encrypted as the
		/// lookup key, and the encrypted fields the proxy fills in are decrypted into the caller's
		/// ref arguments.
		/// </summary>
		public Int32 GetUserRecord(String szEmailAddress,
			String szPassWord,
			ref String szRealName,
			ref String szAccess,
			ref String szCompany,
			ref String szAddressLine1,
			ref String szAddressLine2,
			ref String szPostCode,
			ref String szCountyState,
			ref String szCountryRegion,
			ref String szTelephoneNumber,
			ref String szMobileNumber,
			ref String szSmtpMailServer,
			ref String szEcertCount,
			ref String szAdvanced,
			ref String szNotification,
			ref String szMarketingNotification,
			ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.User && !AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			// Only the credentials are validated because the other arguments are outputs.
			if (!DataValidation.DataValidation.IsUsernameValid(szEmailAddress) ||
			    !DataValidation.DataValidation.IsPasswordValid(szPassWord))
			{
				szError = "Illegal User Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				String szEncryptedEmailAddress = String.Empty;
				String szEncryptedPassWord = String.Empty;
				String szEncryptedRealName = String.Empty;
				String szEncryptedAccess = String.Empty;
				String szEncryptedCompany = String.Empty;
				String szEncryptedAddressLine1 = String.Empty;
				String szEncryptedAddressLine2 = String.Empty;
				String szEncryptedPostCode = String.Empty;
				String szEncryptedCountyState = String.Empty;
				String szEncryptedCountryRegion = String.Empty;
				String szEncryptedTelephoneNumber = String.Empty;
				String szEncryptedMobileNumber = String.Empty;
				String szEncryptedSmtpMailServer = String.Empty;
				String szEncryptedEcertCount = String.Empty;
				String szEncryptedAdvanced = String.Empty;
				Encryption.Encryption.Encrypt(szEmailAddress, ref szEncryptedEmailAddress);

				if (szPassWord.Length != 64)
				{
					Encryption.Encryption.EncryptPassword(szPassWord, ref szEncryptedPassWord);
				}
				else
				{
					szEncryptedPassWord = szPassWord; // already encrypted
				}
				
				// The email and password locals also go by ref and may be rewritten by the proxy,
				// but they are not copied back to the caller.
				nRet = mWebService.GetUserRecord(ref szEncryptedEmailAddress, ref szEncryptedPassWord, ref szEncryptedRealName, ref szEncryptedAccess, ref szEncryptedCompany, ref szEncryptedAddressLine1, ref szEncryptedAddressLine2, ref szEncryptedPostCode, ref szEncryptedCountyState, ref szEncryptedCountryRegion, ref szEncryptedTelephoneNumber, ref szEncryptedMobileNumber, ref szEncryptedSmtpMailServer, ref szEncryptedEcertCount, ref szEncryptedAdvanced);
				
				Encryption.Encryption.Decrypt(szEncryptedAccess, ref szAccess);
				Encryption.Encryption.Decrypt(szEncryptedCompany, ref szCompany);
				Encryption.Encryption.Decrypt(szEncryptedAddressLine1, ref szAddressLine1);
				Encryption.Encryption.Decrypt(szEncryptedAddressLine2, ref szAddressLine2);
				Encryption.Encryption.Decrypt(szEncryptedPostCode, ref szPostCode);
				Encryption.Encryption.Decrypt(szEncryptedCountyState, ref szCountyState);
				Encryption.Encryption.Decrypt(szEncryptedCountryRegion, ref szCountryRegion);
				Encryption.Encryption.Decrypt(szEncryptedTelephoneNumber, ref szTelephoneNumber);
				Encryption.Encryption.Decrypt(szEncryptedMobileNumber, ref szMobileNumber);
				Encryption.Encryption.Decrypt(szEncryptedSmtpMailServer, ref szSmtpMailServer);
				Encryption.Encryption.Decrypt(szEncryptedEcertCount, ref szEcertCount);
				String szDecryptedAdvanced = String.Empty;
				Encryption.Encryption.Decrypt(szEncryptedAdvanced, ref szDecryptedAdvanced);
				// A split into exactly three parts restores the settings; anything else, e.g. a
				// stored "YES" with no separators, puts the whole text in szAdvanced and sets both
				// notification settings to "NO".
				String[] separators = szDecryptedAdvanced.Split('/');

				if (separators.Length == 3)
				{
					szAdvanced = separators[0];
					szNotification = separators[1];
					szMarketingNotification = separators[2];
				}
				else
				{
					szAdvanced = szDecryptedAdvanced;
					szNotification = "NO";
					szMarketingNotification = "NO";
				}
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.GetUserRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may list users; after fetching, each row's columns are decrypted in
		/// place so callers see plain text.
		/// </summary>
		public Int32 GetAllUserRecords(ref DataTable dataTable, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.GetAllUserRecords(ref dataTable);
				
				foreach (DataRow row in dataTable.Rows)
				{
					// Column 0 and column 2 are left as received; for a five-column row, columns
					// 1, 3 and 4 are decrypted, and column 2 is the one UpdatePassword reads as
					// the stored password.
					for (Int32 nCount = 1; nCount < row.ItemArray.Length; ++nCount)
					{
						String szDecryptedAndUnicodeEncoded = String.Empty;

						if (nCount != 2)
						{
							// ToString turns a DBNull cell into an empty string before it is
							// decrypted.
							Encryption.Encryption.Decrypt(row[nCount].ToString(), ref szDecryptedAndUnicodeEncoded);
							row[nCount] = szDecryptedAndUnicodeEncoded;
						}
					}
				}
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.GetAllUserRecords", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Checks whether an email is already registered by fetching every user row and decrypting
		/// column 1; it has no role check or validation and returns the proxy's code, not a
		/// WS_ERROR value.
		/// </summary>
		public Int32 UserNameExists(String szUserName, ref Boolean bExists)
		{
			Int32 nRet = default;
		
			try
			{
				// Cleared before the call so that any failure reports the name as not present.
				bExists = false; 
				DataTable dataTable = new DataTable();
				// The table is named before the call, which gives the returned user data a table
				// name to load under.
				dataTable.TableName = "T_USER";
				nRet = mWebService.GetAllUserRecords(ref dataTable);
				
				foreach (DataRow row in dataTable.Rows)
				{
					String szEmail = String.Empty;
					Encryption.Encryption.Decrypt(row[1].ToString(), ref szEmail);

					// String.Compare with two arguments is culture-sensitive and case-sensitive,
					// so addresses differing only in case count as different; the loop stops at
					// the first match.
					if (String.Compare(szUserName, szEmail) == 0)
					{
						bExists = true; 
						break;
					}
				}
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.UserNameExists", e);
				Dispose(); // because connection not clean..
			}

			return nRet;
		}

		/// <summary>
		/// Reports whether the credentials stored in the registry belong to a known user; refused
		/// roles and any failure both give false, and the error text is discarded.
		/// </summary>
		public Boolean RegisteredUserExists()
		{
			if (!AccessProtection.AccessProtection.Instance.User && !AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				return false;
			}

			var user = new User();
			var bExists = false;
			user.ReadFromRegistry();
			var szError = String.Empty;
			// Called with alreadyEncryptedPassword false, so the registry password passes through
			// unchanged only when it is exactly 64 characters.
			UserExists(user.UserName, user.Password, ref bExists, ref szError, false);
			return bExists;
		}

		/// <summary>
		/// Re-encodes stored passwords from a grid of user rows: cell 0 is the serial number, cell
		/// 1 the email, cell 2 the stored password, which is decrypted and passed through
		/// EncryptPassword. Only values shorter than 60 characters are sent through UpdateUP.
		/// </summary>
		public Int32 UpdatePassword(DataGridView mDataGridView)
		{
			Int32 nRet = default;

			try
			{
				DataTable dataTable = new DataTable();
				dataTable.TableName = "T_USER";
				nRet = mWebService.GetAllUserRecords(ref dataTable);
				String szEncryptedEmailAddress = String.Empty;
				Int32 serialNumber = 0;
				mDataGridView.DataSource = mDataGridView.DataSource;
				String szReturnCode = "";
				String szPlainPassword = "";
				
				for (Int32 i = 0; i < mDataGridView.Rows.Count; i++)
				{
					var szPassWord = mDataGridView.Rows[i].Cells[2].Value.ToString();
					var szEmail = mDataGridView.Rows[i].Cells[1].Value.ToString();
					// Convert.ToInt16 throws for values outside -32768..32767, e.g. 40000; that
					// exception ends the loop in the catch, and rows already sent stay updated.
					serialNumber = Convert.ToInt16(mDataGridView.Rows[i].Cells[0].Value);
					String szEncryptedPassWord = String.Empty;
					Encryption.Encryption.Encrypt(szEmail, ref szEncryptedEmailAddress);
					Encryption.Encryption.Decrypt(szPassWord, ref szPlainPassword);
					Encryption.Encryption.EncryptPassword(szPlainPassword, ref szEncryptedPassWord);
					// Values of 60 or more characters, including 64-character ones, are taken as
					// already converted and skipped.
					if ( szPassWord.Length < 60 )
						szReturnCode += mWebService.UpdateUP(serialNumber, szEncryptedEmailAddress, szEncryptedPassWord);
				}

				szReturnCode += "end";
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.UserNameExists", e);
				Dispose(); // because connection not clean..
			}

			return nRet;
		}

		/// <summary>
		/// User or DatabaseManager may ask whether an email/password pair matches a record; the
		/// answer comes back in bExists and the return value is the service's code.
		/// </summary>
		public Int32 UserExists(String szEmailAddress, String szPassWord, ref Boolean bExists, ref String szError, Boolean alreadyEncryptedPassword = false)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.User && !AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if (!DataValidation.DataValidation.IsUsernameValid(szEmailAddress) || !DataValidation.DataValidation.IsPasswordValid(szPassWord))
			{
				szError = "Illegal User Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				String szEncryptedEmailAddress = String.Empty;
				String szEncryptedPassWord = String.Empty;
				Encryption.Encryption.Encrypt(szEmailAddress, ref szEncryptedEmailAddress);
				Encryption.Encryption.EncryptPassword(szPassWord, ref szEncryptedPassWord);

				// The flag lets callers pass passwords already in stored form whatever their
				// length; without it, only a 64-character password is sent unchanged.
				if (!alreadyEncryptedPassword && szPassWord.Length != 64)
				{
					Encryption.Encryption.EncryptPassword(szPassWord, ref szEncryptedPassWord);
				}
				else
				{
					szEncryptedPassWord = szPassWord; // already encrypted
				}
				
				nRet = mWebService.UserExists(szEncryptedEmailAddress, szEncryptedPassWord, ref bExists);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.UserExists", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				// A failed call always reports the user as absent, so bExists is reliable even
				// when the return value is ignored.
				bExists = false; 
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may add; the bit count must pass IsIntValid against "32" and "64",
		/// and the version and date parts are checked by IsIntValid without bounds. Build,
		/// revision, product, installer and description are not validated.
		/// </summary>
		public Int32 AddVersionRecord(String szProduct, Int32 nBitCount, Int32 nMajorVersion, Int32 nMinorVersion,
			Int32? build, Int32? revision, Int32 nDay, Int32 nMonth, Int32 nYear, String szInstaller,
			String szDescription, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if (!DataValidation.DataValidation.IsIntValid(nBitCount.ToString(), "32", "64") ||
			    !DataValidation.DataValidation.IsIntValid(nMajorVersion.ToString()) ||
			    !DataValidation.DataValidation.IsIntValid(nMinorVersion.ToString()) ||
			    !DataValidation.DataValidation.IsIntValid(nDay.ToString()) ||
			    !DataValidation.DataValidation.IsIntValid(nMonth.ToString()) ||
			    !DataValidation.DataValidation.IsIntValid(nYear.ToString()))
			{
				szError = "Illegal Version Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.AddVersionRecord(szProduct, nBitCount, nMajorVersion, nMinorVersion, build, revision, nDay, nMonth, nYear, szInstaller, szDescription);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.AddVersionRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may delete; validation is AddVersionRecord's plus a non-negative
		/// ID.
		/// </summary>
		public Int32 DeleteVersionRecord(Int32 nID, String szProduct, Int32 nBitCount, Int32 nMajorVersion, Int32 nMinorVersion,
			Int32? build, Int32? revision, Int32 nDay, Int32 nMonth, Int32 nYear, String szInstaller,
			String szDescription, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if ((nID < 0) ||
			    !DataValidation.DataValidation.IsIntValid(nBitCount.ToString(), "32", "64") ||
			    !DataValidation.DataValidation.IsIntValid(nMajorVersion.ToString()) ||
			    !DataValidation.DataValidation.IsIntValid(nMinorVersion.ToString()) ||
			    !DataValidation.DataValidation.IsIntValid(nDay.ToString()) ||
			    !DataValidation.DataValidation.IsIntValid(nMonth.ToString()) ||
			    !DataValidation.DataValidation.IsIntValid(nYear.ToString()))
			{
				szError = "Illegal Version Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.DeleteVersionRecord(nID, szProduct, nBitCount, nMajorVersion, nMinorVersion, build, revision, nDay, nMonth, nYear, szInstaller, szDescription);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.DeleteVersionRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may edit, with the same validation as DeleteVersionRecord.
		/// </summary>
		public Int32 EditVersionRecord(Int32 nID, String szProduct, Int32 nBitCount, Int32 nMajorVersion, Int32 nMinorVersion,
			Int32? build, Int32? revision, Int32 nDay, Int32 nMonth, Int32 nYear, String szInstaller,
			String szDescription, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if ((nID < 0) ||
			    !DataValidation.DataValidation.IsIntValid(nBitCount.ToString(), "32", "64") ||
			    !DataValidation.DataValidation.IsIntValid(nMajorVersion.ToString()) ||
			    !DataValidation.DataValidation.IsIntValid(nMinorVersion.ToString()) ||
			    !DataValidation.DataValidation.IsIntValid(nDay.ToString()) ||
			    !DataValidation.DataValidation.IsIntValid(nMonth.ToString()) ||
			    !DataValidation.DataValidation.IsIntValid(nYear.ToString()))
			{
				szError = "Illegal Version Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.EditVersionRecord(nID, szProduct, nBitCount, nMajorVersion, nMinorVersion, build, revision, nDay, nMonth, nYear, szInstaller, szDescription);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.EditVersionRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// User or SoftwareManager may look up a version, but DatabaseManager alone may not.
		/// Product and bit count form the key, and the remaining ref arguments, including the
		/// nullable build and revision, are filled by the proxy.
		/// </summary>
		public Int32 GetVersionRecord(String szProduct, Int32 nBitCount, ref Int32 nMajorVersion, ref Int32 nMinorVersion,
			ref Int32? build, ref Int32? revision, ref Int32 nDay, ref Int32 nMonth, ref Int32 nYear,
			ref String szInstaller, ref String szDescription, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.User && !AccessProtection.AccessProtection.Instance.SoftwareManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if (!DataValidation.DataValidation.IsIntValid(nBitCount.ToString(), "32", "64"))
			{
				szError = "Illegal Version Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.GetVersionRecord(szProduct, nBitCount, ref nMajorVersion, ref nMinorVersion, ref build, ref revision, ref nDay, ref nMonth, ref nYear, ref szInstaller, ref szDescription);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.GetVersionRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may list versions; the ref table may be replaced by the proxy.
		/// </summary>
		public Int32 GetAllVersionRecords(ref DataTable dataTable, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.GetAllVersionRecords(ref dataTable);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.GetAllVersionRecords", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may add a language, and the code must be non-empty.
		/// </summary>
		public Int32 AddLanguageRecord(String szCode, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if (String.IsNullOrEmpty(szCode))
			{
				szError = "Illegal Language Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.AddLanguageRecord(szCode);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.AddLanguageRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may delete; the ID must be non-negative and the code non-empty.
		/// </summary>
		public Int32 DeleteLanguageRecord(Int32 nID, String szCode, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if ((nID < 0) || String.IsNullOrEmpty(szCode))
			{
				szError = "Illegal Language Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.DeleteLanguageRecord(nID, szCode);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.DeleteLanguageRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may edit, with the same validation as DeleteLanguageRecord.
		/// </summary>
		public Int32 EditLanguageRecord(Int32 nID, String szCode, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			#region Check Record

			if ((nID < 0) || String.IsNullOrEmpty(szCode))
			{
				szError = "Illegal Language Record";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.EditLanguageRecord(nID, szCode);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.EditLanguageRecord", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		/// <summary>
		/// Only DatabaseManager may list languages; the ref table may be replaced by the proxy.
		/// </summary>
		public Int32 GetAllLanguageRecords(ref DataTable dataTable, ref String szError)
		{
			#region Check Access

			if (!AccessProtection.AccessProtection.Instance.DatabaseManager)
			{
				szError = "Illegal Access";
				return WS_ERROR;
			}

			#endregion

			Int32 nRet = default;

			try
			{
				nRet = mWebService.GetAllLanguageRecords(ref dataTable);
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("WebServiceInterface.GetAllLanguageRecords", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				Dispose(); // because connection not clean..
				return WS_ERROR;
			}

			return nRet;
		}

		#endregion
	}
}
