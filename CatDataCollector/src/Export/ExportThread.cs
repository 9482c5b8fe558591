using System;
using System.Threading;
using System.Windows.Forms;

using CatCommon.ExceptionLog;
using CatCommon.LanguageData;
using CatCommon.Utilities;

using CatDataCollector.CatDataEvent;
using CatDataCollector.DataCollectionData;

namespace CatDataCollector.Export
{
	/// <summary>
	/// Runs the data export on a worker thread.
	/// </summary>
	public class ExportThread
	{
		private ManualResetEvent mEventStop;
		private ManualResetEvent mEventStopped;

		private CatDataForm mForm;

		public ExportThread( ManualResetEvent eventStop, ManualResetEvent eventStopped, CatDataForm form )
		{
			mEventStop = eventStop;
			mEventStopped = eventStopped;

			mForm = form;
		}


		public void Run()
		{
			// Output failures are logged here rather than escaping the worker thread.
			try
			{
				mForm.Output();
			}
			catch( Exception e )
			{
				ExceptionLog.Instance.Write( "ExportThread.Run", e );
			}
			finally
			{
				// Make sure we don't create an issue during shutdown that causes a 
				// deadlock on the Invoke call.
				if( mForm != null && mForm.IsHandleCreated )
				{
					// Invoke runs the delegate on the form's UI thread and blocks this thread
					// until it returns.
					mForm.Invoke( mForm.mExportThreadFinished, null );
				}
			}
		}

		private bool IsThreadCancelled()
		{
			if( mEventStop.WaitOne( 0, true ) )
			{
				mEventStopped.Set();
				return true;
			}
			return false;
		}
	}
}
