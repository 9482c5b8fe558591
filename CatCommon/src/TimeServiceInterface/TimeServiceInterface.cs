/*
 * Asks the web service for the current UTC time through one lazily created shared instance; UTC
 * returns true with the time set, or logs the exception, gives an error text and returns false,
 * leaving the time as it was.
 */
using System;
using CatCommon.ExceptionLog;

namespace CatCommon.TimeServiceInterface
{
	public class TimeServiceInterface
	{
		#region Private Static Fields

		private static TimeServiceInterface mInstance;

		#endregion

		#region Public Static Properties

		public static TimeServiceInterface Instance => mInstance ?? (mInstance = new TimeServiceInterface());

		#endregion

		#region Constructors

		private TimeServiceInterface()
		{
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// The web service's UTC time. On failure dtUTC is left as it was and szError says why.
		/// </summary>
		public Boolean UTC(ref DateTime dtUTC, ref String szError)
		{
			try
			{
				using (CatrosService.CatrosService webService = new CatrosService.CatrosService())
				{
					// ToUniversalTime leaves a UTC value as it is and converts a local or
					// unspecified one from local time.
					dtUTC = webService.UTC().ToUniversalTime();
				}
			}
			catch (Exception e)
			{
				ExceptionLog.ExceptionLog.Instance.Write("TimeServiceInterface.UTC", e);
				szError = "Unable to communicate with C.A.T Manager™ web Service";
				return false;
			}

			return true;
		}

		#endregion
	}
}
