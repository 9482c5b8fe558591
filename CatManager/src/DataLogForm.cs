/*
 * Hosts a two-pane data log screen: one list shows the log dates held on the connected unit, and
 * the other shows log dates already saved on the PC for one chosen serial number. Transfer, clear,
 * populate and delete each run on their own worker thread while the UI thread waits in a modal
 * cancel dialog. The worker gets this control, its stop/stopped events and, through the singleton
 * DataLogFormData, shared settings such as transfer mode, drag list, serial number, Status and
 * Cancel. When a completion delegate runs, it closes that dialog so the blocked call returns, then
 * rebuilds the lists. A filter narrows the serial numbers shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using System.IO;
using System.Threading;

using CatCommon;
using CatCommon.CommonData;
using CatCommon.SelectionData;
using CatCommon.CatRegistry;
using CatCommon.ExceptionLog;
using CatCommon.CatLoggingData;
using CatCommon.Utilities;
using CatCommon.LanguageData;
using CatCommon.WebServiceInterface;

using CatManager.CancelThreadForm;
using CatManager.ConnectionManager;
using CatManager.SystemMessageData;
using CatManager.FilterForm;
using CatManager.ListViewLogComparer;
using CatManager.CatEvent;

using CatManager.DataLogForm.DataLogFormData;
using CatManager.DataLogForm.TransferProcess;
using CatManager.DataLogForm.ClearProcess;
using CatManager.DataLogForm.PopulateProcess;
using CatManager.DataLogForm.DeleteProcess;
using System.Diagnostics;

namespace CatManager
{
	namespace DataLogForm
	{
		/// <summary>
		/// A user control whose fields hold one thread, one pair of events, one completion delegate
		/// and one cancel dialog for each background operation.
		/// </summary>
		public class DataLogForm : UserControl
		{
			#region Delegates

			/// <summary>
			/// This delegate is invoked after the transfer 
			/// thread has finished transferring data.
			/// </summary>
			public delegate void TransferThreadFinished();

			/// <summary>
			/// This delegate is invoked after the clear thread
			/// has finished clearing.
			/// </summary>
			public delegate void ClearThreadFinished();

			/// <summary>
			/// This delegate is invoked after the populate thread
			/// has finished populating the list view.
			/// </summary>
			public delegate void PopulateThreadFinished();

			/// <summary>
			/// This delegate is invoked after the delete thread
			/// has deleted the data.
			/// </summary>
			public delegate void DeleteThreadFinished();

			#endregion


			#region Variables

			/// <summary>
			/// Transfer worker: created fresh on each run, so this always points to the most recent
			/// transfer thread.
			/// </summary>
			private Thread mTransferThread;
			/// <summary>
			/// Both transfer events are reset before each run and handed to the transfer process
			/// object.
			/// </summary>
			private ManualResetEvent mEventStopTransferThread;
			private ManualResetEvent mEventTransferThreadStopped;
			/// <summary>
			/// Public so that code given this control can signal the end of a transfer; the
			/// constructor binds it to TransferComplete.
			/// </summary>
			public TransferThreadFinished mTransferThreadFinished;
			/// <summary>
			/// Modal dialog shown while the transfer runs; closing it returns control to
			/// RunTransferDataLogThread.
			/// </summary>
			private CancelThreadForm.CancelThreadForm mCancelTransferThreadForm;

			/// <summary>
			/// Clear worker and its matching events, delegate and dialog follow the same pattern as
			/// the transfer group.
			/// </summary>
			private Thread mClearThread;
			private ManualResetEvent mEventStopClearThread;
			private ManualResetEvent mEventClearThreadStopped;
			public ClearThreadFinished mClearThreadFinished;
			private CancelThreadForm.CancelThreadForm mCancelClearThreadForm;

			/// <summary>
			/// Populate worker fills the PC list for the selected serial number; PopulateComplete
			/// reads its result from CatData.
			/// </summary>
			private Thread mPopulateThread;
			private ManualResetEvent mEventStopPopulateThread;
			private ManualResetEvent mEventPopulateThreadStopped;
			public PopulateThreadFinished mPopulateThreadFinished;
			private CancelThreadForm.CancelThreadForm mCancelPopulateThreadForm;

			/// <summary>
			/// Delete worker runs DeleteProcess; DeleteComplete restores the serial number
			/// selection afterwards.
			/// </summary>
			private Thread mDeleteThread;
			private ManualResetEvent mEventStopDeleteThread;
			private ManualResetEvent mEventDeleteThreadStopped;
			public DeleteThreadFinished mDeleteThreadFinished;
			private CancelThreadForm.CancelThreadForm mCancelDeleteThreadForm;

			// Serial number filter
			private string mszDataLoggingFilterText;
			/// <summary>
			/// One comparer instance is assigned as the sorter of both list views.
			/// </summary>
			private ListViewLogComparer.ListViewLogComparer mListViewLogComparer;

			/// <summary>
			/// Serial number last picked in the combo box, in the "xx/yyyy" form shown there;
			/// DeleteData and DeleteComplete use it to build file names.
			/// </summary>
			private string mszSerialNumber;
			/// <summary>
			/// Combo box index at the time of that pick; DeleteComplete reselects it when the
			/// serial's log file survives a delete. It starts at -1.
			/// </summary>
			private int mnSelectedIndex;

			/// <summary>
			/// A single filter dialog is reused on every filter click.
			/// </summary>
			private FilterForm.FilterForm mFilterForm;

			// Is the user allowed to clear the unit logs
			private bool mClearLogsEnabled;
			#endregion


			#region Constructor & Destructor 

			/// <summary>
			/// Builds the control in a fixed order: designer controls first, then events,
			/// delegates, cancel dialogs, sorters, paint styles and initial state.
			/// </summary>
			public DataLogForm()
			{
				// Any exception is only logged, so a failure part way leaves the later fields
				// unset.
				try
				{
					// Must run first, because every later step touches designer-created controls.
					InitializeComponent();

					// Transfer
					mEventStopTransferThread = new ManualResetEvent(false);
					// All events start non-signalled (false), and each run resets them again
					// before starting its thread.
					mEventTransferThreadStopped = new ManualResetEvent(false);
					// Completion delegates are bound here once and reused for every run.
					mTransferThreadFinished = new TransferThreadFinished(TransferComplete);

					// Clear
					mEventStopClearThread = new ManualResetEvent(false);
					mEventClearThreadStopped = new ManualResetEvent(false);
					mClearThreadFinished = new ClearThreadFinished(ClearComplete);

					// Populate
					mEventStopPopulateThread = new ManualResetEvent(false);
					mEventPopulateThreadStopped = new ManualResetEvent(false);
					mPopulateThreadFinished = new PopulateThreadFinished(PopulateComplete);

					// Delete
					mEventStopDeleteThread = new ManualResetEvent(false);
					mEventDeleteThreadStopped = new ManualResetEvent(false);
					mDeleteThreadFinished = new DeleteThreadFinished(DeleteComplete);

					// Transfer Cancel Thread
					mCancelTransferThreadForm = new CancelThreadForm.CancelThreadForm();
					// The task name is the caption text of the cancel dialog for that operation.
					mCancelTransferThreadForm.SetTaskName("Transferring Data");
					// Pressing cancel in this dialog calls CancelTransferThreadEvent, which raises
					// the shared Cancel flag.
					mCancelTransferThreadForm.SetCancelThreadEvent(new CancelThreadEventHandler(CancelTransferThreadEvent));

					// Clear Cancel Thread
					mCancelClearThreadForm = new CancelThreadForm.CancelThreadForm();
					mCancelClearThreadForm.SetTaskName("Clearing Data");
					// Cancelling a clear is routed to StopClearThread through this handler.
					mCancelClearThreadForm.SetCancelThreadEvent(new CancelThreadEventHandler(CancelClearThreadEvent));

					// Populate Cancel Thread
					mCancelPopulateThreadForm = new CancelThreadForm.CancelThreadForm();
					mCancelPopulateThreadForm.SetTaskName("Populating Data");
					// This handler is attached the same way as the others, but its body is empty.
					mCancelPopulateThreadForm.SetCancelThreadEvent(new CancelThreadEventHandler(CancelPopulateThreadEvent));

					// Delete Cancel Thread
					mCancelDeleteThreadForm = new CancelThreadForm.CancelThreadForm();
					mCancelDeleteThreadForm.SetTaskName("Deleting Data");
					// Like the populate dialog, this one is bound to a handler with an empty body.
					mCancelDeleteThreadForm.SetCancelThreadEvent(new CancelThreadEventHandler(CancelDeleteThreadEvent));

					// Clear Logs
					mClearLogsEnabled = false;

					// List View Sorter
					mListViewLogComparer = new ListViewLogComparer.ListViewLogComparer();

					// Built once here and reinitialised with the current filter text each time the
					// filter button is pressed.
					mFilterForm = new FilterForm.FilterForm();

					// The shared comparer decides the display order of the date rows in both
					// lists.
					mCatListView.ListViewItemSorter = mListViewLogComparer;
					mPCListView.ListViewItemSorter = mListViewLogComparer;

					// Prevent stuttering animation
					SetStyle(ControlStyles.UserPaint, true);
					// Double buffering together with all-painting-in-WM_PAINT stops the control
					// from being erased and redrawn in two passes.
					SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
					// UserPaint, set just above, is needed for the other two styles to take
					// effect.
					SetStyle(ControlStyles.AllPaintingInWmPaint, true);

					// Clear and prepare tree lists
					ClearCatTree();

					// Initialise PC Tree
					mszSerialNumber = string.Empty;
					// -1 means no serial number has been picked yet.
					mnSelectedIndex = -1;

					// Applies the translated texts once at start-up; the same method is later used
					// as the language-change handler.
					SetLanguages(this, new EventArgs());
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.DataLogForm", except);
				}
			}

			#endregion


			#region Event Handlers

			/// <summary>
			/// Called when the data logging control is initially loaded.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void DataLogForm_Load(object sender, EventArgs e)
			{

			}

			/// <summary>
			/// Called when the language has changed.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			public void SetLanguages(object sender, EventArgs e)
			{
				// Each lookup passes a language key and the English text that the designer also
				// uses.
				try
				{
					// Only the labels and buttons listed here are translated; the column headers
					// keep their designer text.
					mCatToolStripLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.CatToolStripLabel.Text", "C.A.T");
					mCatTransferToolStripButton.Text = LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.CatTransferToolStripButton.Text", "Transfer");
					mCatTransferToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.CatTransferToolStripButton.ToolTipText", "Transfer Logs from the C.A.T to the PC");
					mClearToolStripButton.Text = LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.ClearToolStripButton.Text", "Clear");
					mClearToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.ClearToolStripButton.ToolTipText", "Clear ALL Data Logs from C.A.T");
					mSerialNumberFilterLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.SerialNumberFilterLabel.Text", "Serial Number Search");
					mFileDetailsLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.FileDetailsLabel.Text", "...");
					mPCToolStripLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.PCToolStripLabel.Text", "PC");
					mViewToolStripButton.Text = LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.ViewToolStripButton.Text", "View");
					mViewToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.ViewToolStripButton.ToolTipText", "View Selected Data / Unit Information Log");
					mDeleteToolStripButton.Text = LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.DeleteToolStripButton.Text", "Delete");
					mDeleteToolStripButton.ToolTipText = LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.DeleteToolStripButton.ToolTipText", "Delete Selected Information");
					mDataLoggingFilterToolStripButton.Text = LanguageData.Instance.GetTagFromName("CatManager.DataLogForm.FilterToolStripButton.Text", "Filter");
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.SetLanguages", except);
				}
			}
	
			#endregion


			#region Status

			/// <summary>
			/// Refresh the datalogging controls.
			/// </summary>
			///<param name="user">Current user permissions.</param>
			public void Refresh(User user)
			{
				// Enables the clear button only when the USB connection state is Connected and the
				// user's Advanced field equals "SUPER" (compared ignoring case).
				try
				{
					// Always true, so only the USB state and the Advanced value decide the result.
					bool user_permission_ok = true;

					// Reads the connection state from the ConnectionManager singleton at the
					// moment of the call.
					bool usb_connected = ConnectionManager.ConnectionManager.Instance.MyUSBConnectionStatus == ConnectionManager.ConnectionManager.USBConnectionStatus.Connected;

					// Example: with USB connected and Advanced "super", the button is enabled;
					// with USB disconnected it is disabled, whatever the user level.
					mClearToolStripButton.Enabled = (user_permission_ok && usb_connected && (string.Compare(user.Advanced, "SUPER", true) == 0));
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.Refresh", except);
				}
			}

			#endregion


			#region Event Handlers from MainForm

			/// <summary>
			/// Open the data logging tab.
			/// </summary>
			public void Open()
			{
				// Rebuilds the PC side and checks the user each time the tab opens; the device
				// side is left as it was.
				try
				{
					// Update PC Tree
					PopulatePCTree();

					// Runs after PopulatePCTree, so the user check does not depend on the serial
					// list.
					UpdateUser();

					// Clear Filter
					mszDataLoggingFilterText = string.Empty;
					mDataLoggingFilterToolStripLabel.Text = string.Empty;
					mDataLoggingFilterToolStripClearButton.Visible = false;

					// Disable buttons
					mViewToolStripButton.Enabled = false;
					// Nothing is selected in the freshly rebuilt PC list, so View and Delete start
					// disabled until SelectedIndexChanged enables them.
					mDeleteToolStripButton.Enabled = false;
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.Open", except);
				}
			}

			/// <summary>
			/// Close the data logging tab.
			/// </summary>
			public void Close()
			{
			}

			/// <summary>
			/// Called when the display has changed.
			/// </summary>
			/// <param name="source"></param>
			/// <param name="e"></param>
			public void DisplayEvent(object source, EventArgs e)
			{
				// Rebuilding the serial list also restarts the populate thread through the combo
				// box selection.
				try
				{
					// Update the PC Tree to correct view
					PopulatePCTree();
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.DisplayEvent", except);
				}
			}

			/// <summary>
			/// Called when the date/time format has changed.
			/// </summary>
			/// <param name="source"></param>
			/// <param name="e"></param>
			public void DateTimeEvent(object source, DateTimeEventArgs e)
			{
				// Rewrites each date row in place from the old format to the new one, so neither
				// list has to be reloaded.
				try
				{
					// C.A.T List View
					foreach (ListViewItem item in mCatListView.Items)
					{
						// Only the first-column text of each row is converted.
						string sz = Date.ConvertStringDateFormat(item.Text, e.mOldFormat, e.mNewFormat);
						item.Text = sz;
					}

					// PC List View
					foreach (ListViewItem item in mPCListView.Items)
					{
						string sz = Date.ConvertStringDateFormat(item.Text, e.mOldFormat, e.mNewFormat);
						item.Text = sz;
					}
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.DateTimeEvent", except);
				}
			}

			/// <summary>
			/// Update user level. Clears the UnitLog if the user is allowed to do this.
			/// </summary>
			public void UpdateUser()
			{
				// Decides, from the web service user record, whether this user may clear the unit
				// logs; the result goes to mClearLogsEnabled and the clear button.
				try
				{
					// Reset first, so any path that fails or is offline leaves clearing not
					// allowed.
					mClearLogsEnabled = false;

					// The record is only fetched when the web service is Online; otherwise the
					// clear button is disabled.
					if (ConnectionManager.ConnectionManager.WebServiceConnectionStatus.Online == ConnectionManager.ConnectionManager.Instance.MyWebServiceConnectionStatus)
					{
						User user = new User();

						// The user name and password come from the registry and are then used to
						// look up the full record.
						user.ReadFromRegistry();

						string szError = string.Empty;

						// The ref arguments are filled in from the server; a return of -1 is the
						// failure case and disables the clear button.
						if (CatCommon.WebServiceInterface.WebServiceInterface.Instance.GetUserRecord(user.mszUserName, user.mszPassword, ref user.mszRealName
							, ref user.mszAccess, ref user.mszCompany, ref user.mszAddressLine1, ref user.mszAddressLine2, ref user.mszPostCode, ref user.mszCounty, ref user.mszCountry, ref user.mszTelephone, ref user.mszMobile, ref user.mszSmtpMailServer, ref user.mszEcertCount, ref user.mszAdvanced, ref user.mszNotification, ref user.mszMarketingNotification, ref szError) != -1)
						{
							// Only a case-insensitive "SUPER" value grants the clear right.
							if (string.Compare(user.mszAdvanced, "SUPER", true) == 0)
							{
								mClearLogsEnabled = true;

								// ...and C.A.T transferred
								if (mCatTransferToolStripButton.Enabled)
								{
									// Clearing is enabled only while the transfer button is
									// enabled, which PopulateCatListView does only when the unit
									// reports at least one log.
									mClearToolStripButton.Enabled = true;
								}
							}
						}
						else
						{
							mClearToolStripButton.Enabled = false;
						}
					}
					else
					{
						mClearToolStripButton.Enabled = false;
					}
				}
				catch (Exception except)
				{
					// An exception also disables the clear button, in addition to the reset done
					// above.
					ExceptionLog.Instance.Write("DataLogForm.UpdateUser", except);

					mClearToolStripButton.Enabled = false;
				}
			}

			#endregion


			#region PC Methods

			/// <summary>
			/// Populate the PC Tree with Serial Numbers.
			/// </summary>
			public void PopulatePCTree()
			{
				// Fills the serial number combo box from the data log file names, applying the
				// filter, and picks an entry; picking one starts a populate run.
				try
				{
					// Populate the drop down combo box with the serial numbers.
					mSerialNumberToolStripComboBox.Items.Clear();

					// The PC list is emptied here; it is refilled only after the populate thread
					// completes.
					mPCListView.Items.Clear();

					// File names of the saved data logs; only the part without the extension is
					// used.
					string[] szSerialNumbers = CatData.Instance.LoggingData.SerialNumberFiles();

					foreach (string szDatalogFileName in szSerialNumbers)
					{
						// Example: "C:\logs\ABC12345678.dat" gives "ABC12345678".
						string szBareSerialNumber = Path.GetFileNameWithoutExtension(szDatalogFileName);

						// 201/000345
						string szFormattedSerialNumber = szBareSerialNumber.Substring(3, 2) + "/" + szBareSerialNumber.Substring(5, szBareSerialNumber.Length - 5);

						// With no filter, every serial is listed; otherwise the filter text must
						// appear somewhere in the formatted serial, ignoring case.
						if (string.IsNullOrEmpty(mszDataLoggingFilterText) || Utilities.Contains(szFormattedSerialNumber, mszDataLoggingFilterText, StringComparison.OrdinalIgnoreCase))
						{
							mSerialNumberToolStripComboBox.Items.Add(szFormattedSerialNumber);
						}
					}

					// Add No Data
					if (mSerialNumberToolStripComboBox.Items.Count == 0)
					{
						// The warning is only posted when a filter caused the empty list; no files
						// at all gives no message.
						if (!string.IsNullOrEmpty(mszDataLoggingFilterText))
						{
							string szMessage = LanguageData.Instance.GetTagFromName("DataLogForm.NoMatchingSerialNumbers", "No Serial Numbers Match Filter");

							SytemMessageData.Instance.Text(szMessage, SytemMessageData.Message.Warning);
							SytemMessageData.Instance.Divider(SytemMessageData.Message.Warning);
						}

						// With nothing listed the box is disabled and has no selection, so no
						// populate thread starts.
						mSerialNumberToolStripComboBox.SelectedIndex = -1;
						mSerialNumberToolStripComboBox.Enabled = false;
					}
					else
					{
						// When a unit is attached, its own serial number is preferred as the
						// selection.
						if (ConnectionManager.ConnectionManager.USBConnectionStatus.Connected == ConnectionManager.ConnectionManager.Instance.MyUSBConnectionStatus)
						{
							// The serial number bytes from the unit header are decoded as ASCII,
							// and trailing NUL padding is removed before the comparison.
							string szUnitSerialNumber = Encoding.ASCII.GetString(ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.UnitSerialNumber).Trim('\0');

							// The match is made against the formatted "xx/yyyy" entries, so the
							// unit's serial must already be in that form to be picked.
							if (mSerialNumberToolStripComboBox.Items.Contains(szUnitSerialNumber))
							{
								// On a drop-down list, setting Text selects the equal item, which
								// raises SelectedIndexChanged and starts the populate run.
								mSerialNumberToolStripComboBox.Text = szUnitSerialNumber;
							}
							else
							{
								// Falls back to the first entry when the unit's serial has no
								// saved logs or is filtered out.
								mSerialNumberToolStripComboBox.SelectedIndex = 0;
							}
						}
						else
						{
							mSerialNumberToolStripComboBox.SelectedIndex = 0;
						}

						mSerialNumberToolStripComboBox.Enabled = true;
					}
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.PopulatePCTree", except);
				}
			}

			/// <summary>
			/// Clear the C.A.T list.
			/// </summary>
			public void ClearCatTree()
			{
				try
				{
					// Empties the device list and disables both buttons that act on it;
					// PopulateCatListView enables transfer again.
					mCatListView.Items.Clear();
					mCatTransferToolStripButton.Enabled = false;
					mClearToolStripButton.Enabled = false;
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.ClearCatTree", except);
				}
			}

			/// <summary>
			/// Select TreeView item.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void mSerialNumberToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
			{
				// Records the picked serial number and starts a populate run for it.
				try
				{
					// Reset
					mPCListView.Items.Clear();

					// A cleared or empty combo box reports -1; the PC list stays empty and no
					// thread starts.
					if (-1 == mSerialNumberToolStripComboBox.SelectedIndex)
						return;

					// Published through the shared DataLogFormData singleton, where the populate
					// process can read which serial to load.
					DataLogFormData.DataLogFormData.Instance.DisplaySerialNumber = mSerialNumberToolStripComboBox.SelectedItem.ToString();

					// Repopulate the PC Log
					mszSerialNumber = mSerialNumberToolStripComboBox.SelectedItem.ToString();

					// Kept so that DeleteComplete can restore this position later.
					mnSelectedIndex = mSerialNumberToolStripComboBox.SelectedIndex;

					// Populate Tree Control
					RunPopulateDataLogListThread();
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("PCDataTreeView.Populate4", except);
				}
			}

			/// <summary>
			/// Run the Populate Thread.
			/// </summary>
			private void RunPopulateDataLogListThread()
			{
				// Starts the populate worker and blocks in the modal cancel dialog until
				// PopulateComplete closes it.
				try
				{
					mPCListView.Items.Clear();

					// Both events are reset before the thread starts, so the new run cannot see
					// signals from an earlier one.
					mEventStopPopulateThread.Reset();
					mEventPopulateThreadStopped.Reset();

					// A new Thread object is created each time; a Thread cannot be restarted.
					mPopulateThread = new Thread(new ThreadStart(PopulateThreadFunction));
					mPopulateThread.Name = "Populate Data Log List";
					mPopulateThread.Start();

					// ShowDialog blocks this method until the dialog is closed, but the UI thread
					// still processes messages while it waits.
					mCancelPopulateThreadForm.ShowDialog();
				}
				catch (ObjectDisposedException ode)
				{
					// If the dialog was disposed, a new one is created and shown so that the UI
					// still blocks for the running thread.
					ExceptionLog.Instance.Write("DataLogForm.RunPopulateDataLogListThread", ode);

					mCancelPopulateThreadForm = new CancelThreadForm.CancelThreadForm();
					mCancelPopulateThreadForm.ShowDialog();
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.RunPopulateDataLogListThread", except);
				}
			}

			/// <summary>
			/// Function called from Populate Thread execution.
			/// </summary>
			private void PopulateThreadFunction()
			{
				// Runs on the worker thread; the process gets both events and this control.
				PopulateProcess.PopulateProcess process = new PopulateProcess.PopulateProcess(mEventStopPopulateThread, mEventPopulateThreadStopped, this);
				process.Run();
			}

			/// <summary>
			/// Thread Complete delegate function.
			/// </summary>
			private void PopulateComplete()
			{
				// Closes the dialog first, so RunPopulateDataLogListThread's ShowDialog returns;
				// then loads the result.
				try
				{
					mCancelPopulateThreadForm.Close();

					// Date
					DateFormat date_format = CatRegistry.Instance.GetDateFormat();

					// The dates come from the CatData index data loaded by the populate process,
					// one row per date, shown in the registry's date format.
					foreach (Date date in CatData.Instance.LoggingIndexData.Date)
					{
						mPCListView.Items.Add(date.ConvertDateToString(date_format));
					}

					// Re-evaluates the View and Delete buttons against the fresh list, where
					// nothing is selected.
					mPCListView_SelectedIndexChanged(this, new EventArgs());
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.PopulateComplete", except);
				}
			}

			#endregion


			#region CAT Methods

			/// <summary>
			/// Get information from the C.A.T and populate the CatTreeView Control.
			/// </summary>
			public int PopulateCatListView()
			{
				// Rebuilds the device list from ConnectionManager's log list, sets the transfer
				// button and reselects the unit's serial on the PC side. It returns the number of
				// rows added, or 0 after an exception.
				try
				{
					// Counted before the loop; the transfer button is enabled only when this is
					// above zero.
					int nCount = ConnectionManager.ConnectionManager.Instance.DataLogControlList.Count;

					// Date Format
					DateFormat date_format = CatRegistry.Instance.GetDateFormat();

					// The list is disabled while it is cleared and refilled, then enabled again.
					mCatListView.Enabled = false;
					mCatListView.Items.Clear();

					foreach (DataLogControl datalog_control in ConnectionManager.ConnectionManager.Instance.DataLogControlList)
					{
						ListViewItem item1 = new ListViewItem();
						item1.ForeColor = Color.Black;
						// Each row shows the real-time-clock date of one log entry in the current
						// date format.
						item1.Text = datalog_control.DateRTC.ConvertDateToString(date_format);
						mCatListView.Items.Add(item1);
					}

					mCatTransferToolStripButton.Enabled = (nCount > 0);

					mCatListView.Enabled = true;

					// Reselect serial

					string szSelectedSerial = string.Empty;

					// First time SelectedIndex will be -1
					if (mSerialNumberToolStripComboBox.SelectedIndex != -1)
					{
						// Remembers the current pick, so the code can tell whether reselecting
						// will change the index.
						szSelectedSerial = mSerialNumberToolStripComboBox.SelectedItem.ToString();
					}

					string szUnitSerialNumber = Encoding.ASCII.GetString(ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.UnitSerialNumber).Trim('\0');

					// The unit's serial is selected only if it is one of the PC serials listed.
					if (mSerialNumberToolStripComboBox.Items.Contains(szUnitSerialNumber))
					{
						mSerialNumberToolStripComboBox.SelectedItem = szUnitSerialNumber;

						// If the same serial was already selected, setting SelectedItem does not
						// change the index and raises no event, so the handler is called directly.
						// Example: "12/345678" selected and the unit reports "12/345678", so the
						// list is reloaded anyway. The comparison is case-sensitive.
						if (string.Compare(szSelectedSerial, szUnitSerialNumber, false) == 0)
						{
							mSerialNumberToolStripComboBox_SelectedIndexChanged(this, new EventArgs());
						}
					}

					return mCatListView.Items.Count;
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.PopulateCatListView", except);

					return 0;
				}
			}
					
			/// <summary>
			/// Transfer Data Logs.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void mCatTransferToolStripButton_Click(object sender, EventArgs e)
			{
				// Chooses the transfer scope and starts the transfer thread.
				try
				{
					// With rows selected, only those dates are sent: their displayed texts go into
					// the shared DragAndDropList after it is cleared.
					if (mCatListView.SelectedIndices.Count > 0)
					{
						DataLogFormData.DataLogFormData.Instance.DataLog.TransferMode = TransferMode.Selected;
						DataLogFormData.DataLogFormData.Instance.DataLog.DragAndDropList.Clear();

						foreach (int index in mCatListView.SelectedIndices)
						{
							DataLogFormData.DataLogFormData.Instance.DataLog.DragAndDropList.Add(mCatListView.Items[index].Text);
						}
					}
					else
					{
						// With no selection the mode is All, and the DragAndDropList is left as it
						// was.
						DataLogFormData.DataLogFormData.Instance.DataLog.TransferMode = TransferMode.All;
					}

					RunTransferDataLogThread();
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.mCatTransferToolStripButton_Click", except);
				}
			}
	
			/// <summary>
			/// Run the Transfer Data Log Thread.
			/// </summary>
			private void RunTransferDataLogThread()
			{
				// Same start-and-block sequence as the populate run: reset the events, start a new
				// thread, then show the modal dialog.
				try
				{
					mEventStopTransferThread.Reset();
					mEventTransferThreadStopped.Reset();

					mTransferThread = new Thread(new ThreadStart(TransferThreadFunction));
					mTransferThread.Name = "Transfer Thread";
					mTransferThread.Start();

					mCancelTransferThreadForm.ShowDialog();
				}
				catch (ObjectDisposedException ode)
				{
					// A disposed dialog is replaced with a new one, and the new dialog is shown.
					ExceptionLog.Instance.Write("DataLogForm.RunTransferDataLogThread", ode);

					mCancelTransferThreadForm = new CancelThreadForm.CancelThreadForm();
					mCancelTransferThreadForm.ShowDialog();
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.RunTransferDataLogThread", except);
				}
			}

			/// <summary>
			/// Function called from Transfer Thread execution.
			/// </summary>
			private void TransferThreadFunction()
			{
				// The transfer process reads TransferMode and DragAndDropList from the shared
				// DataLogFormData instance.
				TransferProcess.TransferProcess process = new TransferProcess.TransferProcess(mEventStopTransferThread, mEventTransferThreadStopped, this);
				process.Run();
			}

			/// <summary>
			/// Thread Complete delegate function.
			/// </summary>
			private void TransferComplete()
			{
				// Closes the transfer dialog, then rebuilds the serial list, because a transfer
				// can add a new serial's log file.
				try
				{
					mCancelTransferThreadForm.Close();

					// Update the TreeView
					PopulatePCTree();

					// Reselect serial

					string szSelectedSerial = string.Empty;

					// First time SelectedIndex will be -1
					if (mSerialNumberToolStripComboBox.SelectedIndex != -1)
					{
						// Same reselection logic as in PopulateCatListView: the handler is called
						// directly when the selection does not change.
						szSelectedSerial = mSerialNumberToolStripComboBox.SelectedItem.ToString();
					}

					string szUnitSerialNumber = Encoding.ASCII.GetString(ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.UnitSerialNumber).Trim('\0');

					if (mSerialNumberToolStripComboBox.Items.Contains(szUnitSerialNumber))
					{
						mSerialNumberToolStripComboBox.SelectedItem = szUnitSerialNumber;

						if (string.Compare(szSelectedSerial, szUnitSerialNumber, false) == 0)
						{
							mSerialNumberToolStripComboBox_SelectedIndexChanged(this, new EventArgs());
						}
					}

					bool status = DataLogFormData.DataLogFormData.Instance.Status;
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.TransferComplete", except);
				}
			}

			#endregion


			#region Clear Methods

			/// <summary>
			/// Clear C.A.T Data Logs.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void mClearToolStripButton_Click(object sender, EventArgs e)
			{
				try
				{
					// Nothing happens unless the user answers Yes to the confirmation box.
					string szMessage = LanguageData.Instance.GetTagFromName("CatManager.MessageBox.EraseAllData", "Are you sure you want to erase all data from this C.A.T?");
					string szNote = LanguageData.Instance.GetTagFromName("CatManager.MessageBox.OperationNotReversible", "Note: This operation cannot be reversed !");
					string szTitle = LanguageData.Instance.GetTagFromName("CatManager.MessageBox.Text", "C.A.T Manager™");

					if (MessageBox.Show(szMessage + Environment.NewLine + Environment.NewLine + szNote, szTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						// The device list is emptied and both device buttons are disabled before
						// the clear starts.
						ClearCatTree();

						// Productivity
						string szUsername = string.Empty;
						// The user name is read from the registry and sent with the unit serial in
						// the activity record.
						CatRegistry.Instance.GetUsername(ref szUsername);

						string szUnitSerialNumber = Encoding.ASCII.GetString(ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.UnitSerialNumber).Trim('\0');
						// Sends one comma-separated text record: "Clear Logs", the user name, then
						// the unit serial number.
						CatCommon.WebServiceInterface.LogWorker.Send("Clear Logs," + szUsername + "," + szUnitSerialNumber);

						// The events are reset here, in the same order as the other runs, before
						// the clear thread starts.
						mEventStopClearThread.Reset();
						mEventClearThreadStopped.Reset();

						mClearThread = new Thread(new ThreadStart(ClearThreadFunction));
						mClearThread.Name = "Clear Thread";
						mClearThread.Start();

						// Blocks until ClearComplete or StopClearThread closes the dialog.
						mCancelClearThreadForm.ShowDialog();
					}
				}
				catch (ObjectDisposedException ode)
				{
					ExceptionLog.Instance.Write("DataLogForm.mClearToolStripButton_Click", ode);

					mCancelClearThreadForm = new CancelThreadForm.CancelThreadForm();
					mCancelClearThreadForm.ShowDialog();
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.mClearToolStripButton_Click", except);
				}
			}
	
			/// <summary>
			/// Function called from Clear Thread execution.
			/// </summary>
			private void ClearThreadFunction()
			{
				// The clear process gets this control and both clear events.
				ClearProcess.ClearProcess process = new ClearProcess.ClearProcess(mEventStopClearThread, mEventClearThreadStopped, this);
				process.Run();
			}
			
			/// <summary>
			/// Thread Complete delegate function.
			/// </summary>
			private void ClearComplete()
			{
				try
				{
					// The dialog is closed before the result is checked, so the UI is released
					// whether or not the clear succeeded.
					mCancelClearThreadForm.Close();

					// The shared Status flag reports whether the clear succeeded; on failure
					// nothing more is changed here.
					if (!DataLogFormData.DataLogFormData.Instance.Status)
						return;

					mCatTransferToolStripButton.Enabled = false;		// Nothing to transfer
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.ClearComplete", except);
				}
			}
			#endregion


			#region Cancel Thread Methods

			/// <summary>
			/// Cancel Populate Thread event.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void CancelPopulateThreadEvent(object sender, EventArgs e)
			{
			}

			/// <summary>
			/// Cancel Transfer Thread event.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void CancelTransferThreadEvent(object sender, EventArgs e)
			{
				// Runs when the user cancels in the transfer dialog.
				StopTransferThread();
			}

			/// <summary>
			/// Cancel Clear Thread event.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void CancelClearThreadEvent(object sender, EventArgs e)
			{
				// Runs when the user cancels in the clear dialog.
				StopClearThread();
			}

			private void CancelDeleteThreadEvent(object sender, EventArgs e)
			{
			}

			/// <summary>
			/// Stop the Transfer Thread.
			/// </summary>
			private void StopTransferThread()
			{
				// The shared Cancel flag is raised only when a transfer thread exists and is still
				// running; the thread is not waited for.
				if (mTransferThread != null)
				{
					if (mTransferThread.IsAlive)
					{
						DataLogFormData.DataLogFormData.Instance.Cancel = true;
					}
				}

				// The serial list is rebuilt at once, so logs saved before the cancel appear.
				PopulatePCTree();

				// Closing the dialog returns control to RunTransferDataLogThread.
				mCancelTransferThreadForm.Close();
			}

			/// <summary>
			/// Stop the Clear Thread.
			/// </summary>
			private void StopClearThread()
			{
				// Raises the same shared Cancel flag as the transfer path, only while the clear
				// thread is still alive.
				if (mClearThread != null)
				{
					if (mClearThread.IsAlive)
					{
						DataLogFormData.DataLogFormData.Instance.Cancel = true;
					}
				}

				// The dialog is closed right after the flag is set, without waiting for the thread
				// to stop.
				mCancelClearThreadForm.Close();
			}

			#endregion


			#region View Data and Deleting

			/// <summary>
			/// Call the Data Collector program with the Selections.xml file.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void mViewToolStripButton_Click(object sender, EventArgs e)
			{
				// Writes the selection file, then starts CatDataCollector.exe from the
				// application's start-up folder.
				try
				{
					try
					{
						// CreateSelectionXML logs its own exceptions, so the collector is still
						// started even if writing the selection fails.
						CreateSelectionXML();

						string szApplicationString = Path.Combine(Application.StartupPath, "CatDataCollector.exe");
						Process catdatalog_proc = new Process();
						// With UseShellExecute false, the file is started directly as an
						// executable from the full path.
						catdatalog_proc.StartInfo.UseShellExecute = false;
						catdatalog_proc.StartInfo.FileName = szApplicationString;
						catdatalog_proc.Start();
					}
					catch (Exception except)
					{
						// A start failure is logged and reported to the user in a warning box.
						ExceptionLog.Instance.Write("DataLogForm.mDataCollectorToolStripButton_Click", except);

						// Display a message
						string szMessage = LanguageData.Instance.GetTagFromName("CatManager.MessageBox.ErrorRunningDataCollector", "Error running C.A.T Data Collector");
						string szTitle = LanguageData.Instance.GetTagFromName("CatManager.MessageBox.Text", "C.A.T Manager™");
						MessageBox.Show(szMessage, szTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.mViewToolStripButton_Click", except);
				}
			}
	
			/// <summary>
			/// Save Datalog selection.
			/// </summary>
			private void CreateSelectionXML()
			{
				// Builds one Selection for the chosen serial and writes it through
				// SelectionData.Write.
				try
				{
					Selection selection = new Selection();

					// With no serial picked, SelectedItem is null; the exception is caught and
					// logged, and nothing is written.
					selection.SerialNumber = mSerialNumberToolStripComboBox.SelectedItem.ToString();

					// Determine the Date Order before saving
					DateFormat order = CatRegistry.Instance.GetDateFormat();

					// Selected rows are exported if there are any; otherwise every date in the
					// list is exported.
					if (mPCListView.SelectedItems.Count > 0)
					{
						foreach (int index in mPCListView.SelectedIndices)
						{
							// Each date is converted from the display format to DDMMYY before it
							// is stored.
							string szDDMMYY = Date.ConvertStringDateFormat(mPCListView.Items[index].Text, order, DateFormat.DDMMYY);
							selection.Dates.Add(szDDMMYY);
						}
					}
					else
					{
						foreach (ListViewItem item in mPCListView.Items)
						{
							string szDDMMYY = Date.ConvertStringDateFormat(item.Text, order, DateFormat.DDMMYY);
							selection.Dates.Add(szDDMMYY);
						}
					}

					// Write takes a list, so the single selection is wrapped in a one-element
					// list.
					List<CatCommon.SelectionData.Selection> SelectionList = new List<Selection> { selection };

					SelectionData.Write(SelectionList);
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.CreateSelectionXML", except);
				}
			}
	
			/// <summary>
			/// Delete datalog data for the current serial and the selected dates.
			/// </summary>
			public void DeleteData()
			{
				// Called from the delete process, off the UI thread. It loads both files of
				// mszSerialNumber, removes the selected dates, then deletes or rewrites the files.
				try
				{
					List<string> szDates = new List<string>();

					// Invoke runs the block on the UI thread and waits for it, so szDates is
					// complete before the next line runs.
					this.Invoke(new MethodInvoker(delegate()
					{
						// Sorted dates
						foreach (int index in mPCListView.SelectedIndices)
						{
							// The dates are passed on as displayed, in the current date format.
							szDates.Add(mPCListView.Items[index].Text);
						}
					}));

					// Runs the CatData file check for this serial before the log and index files
					// are read.
					CatData.Instance.LogFileCheck(mszSerialNumber);

					string szLogFile = CatLoggingData.FileName(mszSerialNumber);
					string szIndexFile = CatLoggingIndexData.FileName(mszSerialNumber);

					// Both files are loaded into the CatData singleton, replacing whatever it held
					// before.
					CatData.Instance.ReadLoggingFile(szLogFile);
					CatData.Instance.ReadLoggingIndexFile(szIndexFile);

					// The same date list is removed from both the log data and the index data;
					// only the log data's return value is used.
					bool status = CatData.Instance.LoggingData.Delete(szDates);
					CatData.Instance.LoggingIndexData.Delete(szDates);

					// When the log data's Delete returns true, both files are removed; when it
					// returns false, both are rewritten with the remaining data.
					if (status)
					{
						// Needs Invoke
						this.Invoke(new MethodInvoker(delegate()
						{
							// Remove from serial number list (otherwise the file is recreated if the serial number is selected)
							mSerialNumberToolStripComboBox.Items.Remove(mszSerialNumber);
						}));

						// Delete
						Utilities.DeleteFile(szLogFile);
						Utilities.DeleteFile(szIndexFile);
					}
					else
					{
						// Save File
						CatData.Instance.LoggingData.Write(szLogFile);
						CatData.Instance.LoggingIndexData.Write(szIndexFile);
					}
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.DeleteData", except);
				}
			}
	
			/// <summary>
			/// Delete Key to delete data.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void mPCListView_KeyDown(object sender, KeyEventArgs e)
			{
				try
				{
					// Delete
					if (e.KeyCode == Keys.Delete)
					{
						// The Delete key goes through the same path as the button, including the
						// confirmation box.
						mDeleteToolStripButton_Click(this, new EventArgs());
					}
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.mPCListView_KeyDown", except);
				}
			}

			/// <summary>
			/// Delete selected data.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void mDeleteToolStripButton_Click(object sender, EventArgs e)
			{
				try
				{
					// Returns at once with nothing selected, so no confirmation box appears.
					if (0 == mPCListView.SelectedItems.Count)
						return;

					string szMessage = LanguageData.Instance.GetTagFromName("CatManager.MessageBox.DeleteData", "Delete Data?");
					string szTitle = LanguageData.Instance.GetTagFromName("CatManager.MessageBox.Text", "C.A.T Manager™");
					// The delete thread starts only if the user answers Yes.
					if (MessageBox.Show(szMessage, szTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						RunDeleteDataLogThread();
					}
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.mDeleteToolStripButton_Click4", except);
				}
			}

			/// <summary>
			/// Run the Delete Data Log Thread.
			/// </summary>
			private void RunDeleteDataLogThread()
			{
				// Same start-and-block sequence as the other runs: reset the events, start a new
				// thread, then show the modal dialog.
				try
				{
					mEventStopDeleteThread.Reset();
					mEventDeleteThreadStopped.Reset();

					mDeleteThread = new Thread(new ThreadStart(DeleteThreadFunction));
					mDeleteThread.Name = "Delete Thread";
					mDeleteThread.Start();

					mCancelDeleteThreadForm.ShowDialog();
				}
				catch (ObjectDisposedException ode)
				{
					ExceptionLog.Instance.Write("DataLogForm.RunDeleteDataLogThread", ode);

					mCancelDeleteThreadForm = new CancelThreadForm.CancelThreadForm();
					mCancelDeleteThreadForm.ShowDialog();
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.RunDeleteDataLogThread", except);
				}
			}

			/// <summary>
			/// Function called from Delete Thread execution.
			/// </summary>
			private void DeleteThreadFunction()
			{
				// The delete process calls back into DeleteData on this control.
				DeleteProcess.DeleteProcess process = new DeleteProcess.DeleteProcess(mEventStopDeleteThread, mEventDeleteThreadStopped, this);
				process.Run();
			}

			/// <summary>
			/// Thread Complete delegate function.
			/// </summary>
			private void DeleteComplete()
			{
				// Refreshes the serial list after a delete and picks a serial again: the previous
				// one if its log file still exists, otherwise the first entry.
				try
				{
					// The dialog is closed first, so RunDeleteDataLogThread returns.
					mCancelDeleteThreadForm.Close();

					// Select the serial from the combobox
					int szSerialCountBefore = CatData.Instance.LoggingData.SerialNumberCount();

					// Built the same way as in DeleteData, then compared for an exact match
					// against the remaining file names.
					string szFile = CatLoggingData.FileName(mszSerialNumber);

					// Update the tree
					PopulatePCTree();

					// find out if old serial still exists

					string[] szSerialNumbers = CatData.Instance.LoggingData.SerialNumberFiles();
					// Exact, case-sensitive match of the full file name returned by
					// SerialNumberFiles.
					bool exists = Array.Exists(szSerialNumbers, s => s.Equals(szFile));

					// If the file still exists, the old index is restored; setting it raises
					// SelectedIndexChanged, which reloads the dates.
					if (exists)
					{
						// select old serial
						mSerialNumberToolStripComboBox.SelectedIndex = mnSelectedIndex;
					}
					else
					{						// if exists select it, otherwise pick the top one
						// Select one, if if != -1
						mSerialNumberToolStripComboBox.SelectedIndex = (szSerialCountBefore) > 0 ? 0 : -1;
					}
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.DeleteComplete", except);
				}
			}
			#endregion


			#region Filter

			/// <summary>
			/// Called when the filter button is pressed.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void mDataLoggingFilterToolStripButton_Click(object sender, EventArgs e)
			{
				try
				{
					// The dialog opens with the current filter text; DataLoggingFilterEvent
					// receives the result.
					mFilterForm.Initialise(mszDataLoggingFilterText, new FilterEventHandler(DataLoggingFilterEvent));

					// Modal; the callback runs while the dialog is open.
					mFilterForm.ShowDialog();
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.mCalibrationFilterToolStripButton_Click", except);
				}
			}
	
			/// <summary>
			/// Called when OK is clicked to update UnitLog with current filter.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void DataLoggingFilterEvent(object sender, FilterEventArgs e)
			{
				// Applies new filter text: it updates the label and the clear button, stores the
				// text and rebuilds the serial list.
				try
				{
					// An empty or null filter hides the clear button and blanks the label.
					if (string.IsNullOrEmpty(e.mszText))
					{
						mDataLoggingFilterToolStripLabel.Text = string.Empty;
						mDataLoggingFilterToolStripClearButton.Visible = false;
					}
					else
					{
						mDataLoggingFilterToolStripLabel.Text = e.mszText;
						mDataLoggingFilterToolStripClearButton.Visible = true;
					}

					mszDataLoggingFilterText = e.mszText;

					// The rebuild selects a serial again, so the PC list is reloaded for the
					// filtered set.
					PopulatePCTree();
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.DataLoggingFilterEvent", except);
				}

			}
	
			/// <summary>
			/// Called when the clear button is pressed.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void mDataLoggingFilterToolStripClearButton_Click(object sender, EventArgs e)
			{
				try
				{
					// An empty filter takes the same path as an OK with empty text.
					FilterEventArgs args = new FilterEventArgs(string.Empty);

					DataLoggingFilterEvent(this, args);
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.mDataLoggingFilterToolStripClearButton_Click", except);
				}
			}
			#endregion


			#region Focus

			/// <summary>
			/// Set focus on C.A.T side.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void mSplitContainer_Panel1_MouseEnter(object sender, EventArgs e)
			{
				// Moves focus to the device pane when the mouse enters it.
				mSplitContainer.Panel1.Focus();
			}
	
			/// <summary>
			/// Set focus on C.A.T side from inside tool bar.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void mCatToolStrip_MouseEnter(object sender, EventArgs e)
			{
				// Moves focus to the device pane when the mouse enters its tool bar.
				mSplitContainer.Panel1.Focus();
			}

			/// <summary>
			/// Set focus on PC side.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void mSplitContainer_Panel2_MouseEnter(object sender, EventArgs e)
			{
				// Moves focus to the PC pane when the mouse enters it.
				mSplitContainer.Panel2.Focus();
			}
	
			/// <summary>
			/// Set focus on PC side from inside tool bar.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void mPCToolStrip_MouseEnter(object sender, EventArgs e)
			{
				// Moves focus to the PC pane when the mouse enters its tool bar.
				mSplitContainer.Panel2.Focus();
			}

			private void DataLogForm_MouseEnter(object sender, EventArgs e)
			{
				// Moves focus to the whole control when the mouse enters it.
				Focus();
			}
			#endregion


			#region Key Down

			/// <summary>
			/// Override KeyDown event handler to enable keyboard shortcuts.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void DataLogForm_KeyDown(object sender, KeyEventArgs e)
			{
				// Handles Ctrl+F2 and Ctrl+F3 only; other keys pass through unhandled.
				try
				{
					// Help
					if (e.Control)
					{
						if (e.KeyCode == Keys.F2)
						{
							// Tag is set to "CatManager.DataLogForm" in InitializeComponent and is
							// used as the help key.
							Utilities.LaunchHelp(this.Tag.ToString());

							// Eat the key stroke
							e.Handled = true;
						}

						if (e.KeyCode == Keys.F3)
						{
							// Ctrl+F3 shows that same Tag string in a message box.
							MessageBox.Show(this.Tag.ToString(), "Tag", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

							// Eat the key stroke
							e.Handled = true;
						}
					}

				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.DataLogForm_KeyDown", except);
				}
			}

			#endregion


			/// <summary>
			/// Called when an item is selected in the pc data log list.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void mPCListView_SelectedIndexChanged(object sender, EventArgs e)
			{
				try
				{
					// View and Delete need at least one selected date.
					bool enabled = (mPCListView.SelectedItems.Count > 0);

					mViewToolStripButton.Enabled = enabled;
					mDeleteToolStripButton.Enabled = enabled;
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.mPCListView_SelectedIndexChanged", except);
				}
			}

			/// <summary>
			/// Called when an item is selected in the cat data log list.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void mCatListView_SelectedIndexChanged(object sender, EventArgs e)
			{
				try
				{
					// The transfer button follows the device list selection, so a click on it
					// normally starts in Selected mode.
					bool enabled = (mCatListView.SelectedItems.Count > 0);

					mCatTransferToolStripButton.Enabled = enabled;
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.mCatListView_SelectedIndexChanged", except);
				}
			}

			/// <summary>
			/// Called when a cat data log item is dragged.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void mCatListView_ItemDrag(object sender, ItemDragEventArgs e)
			{
				try
				{
					// Dragging starts only with a selection. The payload is an empty object,
					// because the drop handler reads the device list's selection, not the dragged
					// data.
					if (mCatListView.SelectedIndices.Count > 0)
					{
						mCatListView.DoDragDrop(new object(), DragDropEffects.Copy | DragDropEffects.Move);
					}
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.mDataLoggingMRXListView_ItemDrag", except);
				}
			}

			/// <summary>
			/// Called when a cat data log item is dragd into pc data log list.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void mPCListView_DragEnter(object sender, DragEventArgs e)
			{
				try
				{
					// Any drag over the PC list is accepted as a copy, whatever it carries.
					e.Effect = DragDropEffects.Copy;
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.mDataLoggingPCListView_DragEnter", except);
				}
			}

			/// <summary>
			/// Called when a cat data log item is dropped in the pc data log list.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void mPCListView_DragDrop(object sender, DragEventArgs e)
			{
				try
				{
					// A drop always transfers in Selected mode.
					DataLogFormData.DataLogFormData.Instance.DataLog.TransferMode = TransferMode.Selected;

					// The DragAndDropList is rebuilt from the device selection, and the transfer
					// runs only if something is selected.
					if (mCatListView.SelectedIndices.Count > 0)
					{
						DataLogFormData.DataLogFormData.Instance.DataLog.DragAndDropList.Clear();

						foreach (int index in mCatListView.SelectedIndices)
						{
							DataLogFormData.DataLogFormData.Instance.DataLog.DragAndDropList.Add(mCatListView.Items[index].Text);
						}

						RunTransferDataLogThread();
					}
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.mPCListView_DragDrop", except);
				}
			}

			/// <summary>
			/// Called when an item is double clicked in pc data log.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void mPCListView_DoubleClick(object sender, EventArgs e)
			{
				try
				{
					// A double click has the same effect as the View button.
					mViewToolStripButton_Click(sender, e);
				}
				catch (Exception except)
				{
					ExceptionLog.Instance.Write("DataLogForm.mPCListView_DoubleClick", except);
				}
			}


			#region Accessors

			/// <summary>
			/// Exposes the device list view; the setter replaces the field, but the event wiring
			/// stays on the original control.
			/// </summary>
			public ListView CatListView
			{
				get { return mCatListView; }
				set { mCatListView = value; }
			}

			/// <summary>
			/// Exposed so that outside code can read or set the transfer button's state.
			/// </summary>
			public ToolStripButton CatTransferToolStripButton
			{
				get { return mCatTransferToolStripButton; }
				set { mCatTransferToolStripButton = value; }
			}

			public ToolStripButton ClearToolStripButton
			{
				get { return mClearToolStripButton; }
				set { mClearToolStripButton = value; }
			}

			/// <summary>
			/// Exposes the serial number combo box used by the PC side.
			/// </summary>
			public ToolStripComboBox SerialNumberToolStripComboBox
			{
				get { return mSerialNumberToolStripComboBox; }
				set { mSerialNumberToolStripComboBox = value; }
			}

			/// <summary>
			/// Get/Set Clear Logs Enabled status.
			/// </summary>
			public bool ClearLogsEnabled
			{
				// Outside code can set this flag as well; UpdateUser resets it each time it runs.
				set { mClearLogsEnabled = value; }
				get { return mClearLogsEnabled; }
			}
			#endregion


			#region Component Designer generated code

			private System.ComponentModel.IContainer components;
			private System.Windows.Forms.SplitContainer mSplitContainer;
			private System.Windows.Forms.ToolStrip mCatToolStrip;
			private System.Windows.Forms.ToolStrip mPCToolStrip;
			private System.Windows.Forms.ToolStripLabel mCatToolStripLabel;
			private System.Windows.Forms.ToolStripSeparator mCatToolStripSeparator1;
			private System.Windows.Forms.ToolStripLabel mPCToolStripLabel;
			private System.Windows.Forms.ToolStripSeparator mPCToolStripSeparator1;
			private System.Windows.Forms.ToolStripButton mCatTransferToolStripButton;
			private System.Windows.Forms.ToolTip mToolTip;
			private System.Windows.Forms.ToolStripButton mViewToolStripButton;
			private System.Windows.Forms.ToolStripButton mDeleteToolStripButton;
			private System.Windows.Forms.Panel mFileDetailsPanel;
			private System.Windows.Forms.Label mFileDetailsLabel;
			private System.Windows.Forms.ToolStripButton mClearToolStripButton;
			private System.Windows.Forms.ToolStripSeparator mCatToolStripSeparator2;
			private System.Windows.Forms.Label mSerialNumberFilterLabel;
			/// <summary>
			/// Device-side list: one row per log date reported by the unit; it is the drag source
			/// for transfers.
			/// </summary>
			private System.Windows.Forms.ListView mCatListView;
			private System.Windows.Forms.ColumnHeader mDataColumnHeader;
			private System.Windows.Forms.ToolStrip mDataLoggingPC2ToolStrip;
			/// <summary>
			/// Drop-down list of formatted serial numbers; a change of selection drives the
			/// populate thread.
			/// </summary>
			private System.Windows.Forms.ToolStripComboBox mSerialNumberToolStripComboBox;
			private System.Windows.Forms.ToolStripButton mDataLoggingFilterToolStripButton;
			private System.Windows.Forms.ToolStripSeparator mDataLoggingToolStripSeparator3;
			private System.Windows.Forms.ToolStripLabel mDataLoggingFilterToolStripLabel;
			private System.Windows.Forms.ToolStripButton mDataLoggingFilterToolStripClearButton;
			/// <summary>
			/// PC-side list: one row per saved date of the chosen serial; it accepts drops from the
			/// device list.
			/// </summary>
			private System.Windows.Forms.ListView mPCListView;
			private System.Windows.Forms.ColumnHeader mPcDataColumnHeader;

			/// <summary>
			/// Clean up any resources being used.
			/// </summary>
			/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
			protected override void Dispose(bool disposing)
			{
				// Disposes only the designer container; the threads, events and cancel dialogs are
				// not disposed here.
				if (disposing && (components != null))
				{
					components.Dispose();
				}
				base.Dispose(disposing);
			}

			/// <summary>
			/// Required method for Designer support.
			/// </summary>
			private void InitializeComponent()
			{
				this.components = new System.ComponentModel.Container();
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataLogForm));
				this.mSplitContainer = new System.Windows.Forms.SplitContainer();
				this.mCatListView = new System.Windows.Forms.ListView();
				this.mDataColumnHeader = new System.Windows.Forms.ColumnHeader();
				this.mCatToolStrip = new System.Windows.Forms.ToolStrip();
				this.mCatToolStripLabel = new System.Windows.Forms.ToolStripLabel();
				this.mCatToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
				this.mCatTransferToolStripButton = new System.Windows.Forms.ToolStripButton();
				this.mCatToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
				this.mClearToolStripButton = new System.Windows.Forms.ToolStripButton();
				this.mPCListView = new System.Windows.Forms.ListView();
				this.mPcDataColumnHeader = new System.Windows.Forms.ColumnHeader();
				this.mDataLoggingPC2ToolStrip = new System.Windows.Forms.ToolStrip();
				this.mSerialNumberToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
				this.mDataLoggingFilterToolStripButton = new System.Windows.Forms.ToolStripButton();
				this.mDataLoggingToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
				this.mDataLoggingFilterToolStripLabel = new System.Windows.Forms.ToolStripLabel();
				this.mDataLoggingFilterToolStripClearButton = new System.Windows.Forms.ToolStripButton();
				this.mSerialNumberFilterLabel = new System.Windows.Forms.Label();
				this.mFileDetailsPanel = new System.Windows.Forms.Panel();
				this.mFileDetailsLabel = new System.Windows.Forms.Label();
				this.mPCToolStrip = new System.Windows.Forms.ToolStrip();
				this.mPCToolStripLabel = new System.Windows.Forms.ToolStripLabel();
				this.mPCToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
				this.mViewToolStripButton = new System.Windows.Forms.ToolStripButton();
				this.mDeleteToolStripButton = new System.Windows.Forms.ToolStripButton();
				this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
				((System.ComponentModel.ISupportInitialize)(this.mSplitContainer)).BeginInit();
				this.mSplitContainer.Panel1.SuspendLayout();
				this.mSplitContainer.Panel2.SuspendLayout();
				this.mSplitContainer.SuspendLayout();
				this.mCatToolStrip.SuspendLayout();
				this.mDataLoggingPC2ToolStrip.SuspendLayout();
				this.mFileDetailsPanel.SuspendLayout();
				this.mPCToolStrip.SuspendLayout();
				this.SuspendLayout();
				// 
				// mSplitContainer
				// 
				this.mSplitContainer.BackColor = System.Drawing.Color.FromArgb(152, 180, 194);
				this.mSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				this.mSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
				this.mSplitContainer.IsSplitterFixed = true;
				this.mSplitContainer.Location = new System.Drawing.Point(0, 0);
				this.mSplitContainer.Name = "mSplitContainer";
				// 
				// mSplitContainer.Panel1
				// 
				this.mSplitContainer.Panel1.BackColor = System.Drawing.Color.FromArgb(152, 180, 194);
				this.mSplitContainer.Panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
				this.mSplitContainer.Panel1.Controls.Add(this.mCatListView);
				this.mSplitContainer.Panel1.Controls.Add(this.mCatToolStrip);
				this.mSplitContainer.Panel1.MouseEnter += new System.EventHandler(this.mSplitContainer_Panel1_MouseEnter);
				// 
				// mSplitContainer.Panel2
				// 
				this.mSplitContainer.Panel2.BackColor = System.Drawing.Color.FromArgb(152, 180, 194);
				this.mSplitContainer.Panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
				this.mSplitContainer.Panel2.Controls.Add(this.mPCListView);
				this.mSplitContainer.Panel2.Controls.Add(this.mDataLoggingPC2ToolStrip);
				this.mSplitContainer.Panel2.Controls.Add(this.mSerialNumberFilterLabel);
				this.mSplitContainer.Panel2.Controls.Add(this.mFileDetailsPanel);
				this.mSplitContainer.Panel2.Controls.Add(this.mPCToolStrip);
				this.mSplitContainer.Panel2.MouseEnter += new System.EventHandler(this.mSplitContainer_Panel2_MouseEnter);
				this.mSplitContainer.Size = new System.Drawing.Size(895, 500);
				this.mSplitContainer.SplitterDistance = 414;
				this.mSplitContainer.TabIndex = 0;
				this.mSplitContainer.TabStop = false;
				// 
				// mCatListView
				// 
				this.mCatListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
							| System.Windows.Forms.AnchorStyles.Left)
							| System.Windows.Forms.AnchorStyles.Right)));
				this.mCatListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.mDataColumnHeader});
				this.mCatListView.ForeColor = System.Drawing.Color.Black;
				this.mCatListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
				this.mCatListView.HideSelection = false;
				this.mCatListView.Location = new System.Drawing.Point(3, 28);
				this.mCatListView.Name = "mCatListView";
				this.mCatListView.Size = new System.Drawing.Size(406, 467);
				this.mCatListView.TabIndex = 5;
				this.mCatListView.UseCompatibleStateImageBehavior = false;
				this.mCatListView.View = System.Windows.Forms.View.Details;
				this.mCatListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.mCatListView_ItemDrag);
				this.mCatListView.SelectedIndexChanged += new System.EventHandler(this.mCatListView_SelectedIndexChanged);
				// 
				// mDataColumnHeader
				// 
				this.mDataColumnHeader.Width = 200;
				// 
				// mCatToolStrip
				// 
				this.mCatToolStrip.BackColor = System.Drawing.SystemColors.Control;
				this.mCatToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
				this.mCatToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mCatToolStripLabel,
				this.mCatToolStripSeparator1,
				this.mCatTransferToolStripButton,
				this.mCatToolStripSeparator2,
				this.mClearToolStripButton});
				this.mCatToolStrip.Location = new System.Drawing.Point(0, 0);
				this.mCatToolStrip.Name = "mCatToolStrip";
				this.mCatToolStrip.Size = new System.Drawing.Size(412, 25);
				this.mCatToolStrip.TabIndex = 0;
				this.mCatToolStrip.Text = "toolStrip1";
				this.mCatToolStrip.MouseEnter += new System.EventHandler(this.mCatToolStrip_MouseEnter);
				// 
				// mCatToolStripLabel
				// 
				this.mCatToolStripLabel.Image = global::CatManager.Properties.Resources.Cat1;
				this.mCatToolStripLabel.ImageTransparentColor = System.Drawing.Color.Transparent;
				this.mCatToolStripLabel.Name = "mCatToolStripLabel";
				this.mCatToolStripLabel.Size = new System.Drawing.Size(52, 22);
				this.mCatToolStripLabel.Text = "C.A.T";
				// 
				// mCatToolStripSeparator1
				// 
				this.mCatToolStripSeparator1.Name = "mCatToolStripSeparator1";
				this.mCatToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
				// 
				// mCatTransferToolStripButton
				// 
				this.mCatTransferToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mCatTransferToolStripButton.Image")));
				this.mCatTransferToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
				this.mCatTransferToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
				this.mCatTransferToolStripButton.Name = "mCatTransferToolStripButton";
				this.mCatTransferToolStripButton.Size = new System.Drawing.Size(94, 22);
				this.mCatTransferToolStripButton.Text = "Transfer";
				this.mCatTransferToolStripButton.ToolTipText = "Transfer Logs from the C.A.T to the PC";
				this.mCatTransferToolStripButton.Click += new System.EventHandler(this.mCatTransferToolStripButton_Click);
				// 
				// mCatToolStripSeparator2
				// 
				this.mCatToolStripSeparator2.Name = "mCatToolStripSeparator2";
				this.mCatToolStripSeparator2.Size = new System.Drawing.Size(6, 25);
				// 
				// mClearToolStripButton
				// 
				this.mClearToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mClearToolStripButton.Image")));
				this.mClearToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
				this.mClearToolStripButton.Name = "mClearToolStripButton";
				this.mClearToolStripButton.Size = new System.Drawing.Size(54, 22);
				this.mClearToolStripButton.Text = "Clear";
				this.mClearToolStripButton.ToolTipText = "Clear ALL Data Logs from C.A.T";
				this.mClearToolStripButton.Click += new System.EventHandler(this.mClearToolStripButton_Click);
				// 
				// mPCListView
				// 
				this.mPCListView.AllowDrop = true;
				this.mPCListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
							| System.Windows.Forms.AnchorStyles.Left)
							| System.Windows.Forms.AnchorStyles.Right)));
				this.mPCListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.mPcDataColumnHeader});
				this.mPCListView.ForeColor = System.Drawing.Color.Black;
				this.mPCListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
				this.mPCListView.HideSelection = false;
				this.mPCListView.Location = new System.Drawing.Point(3, 59);
				this.mPCListView.Name = "mPCListView";
				this.mPCListView.Size = new System.Drawing.Size(469, 436);
				this.mPCListView.TabIndex = 26;
				this.mPCListView.UseCompatibleStateImageBehavior = false;
				this.mPCListView.View = System.Windows.Forms.View.Details;
				this.mPCListView.SelectedIndexChanged += new System.EventHandler(this.mPCListView_SelectedIndexChanged);
				this.mPCListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.mPCListView_DragDrop);
				this.mPCListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.mPCListView_DragEnter);
				this.mPCListView.DoubleClick += new System.EventHandler(this.mPCListView_DoubleClick);
				this.mPCListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mPCListView_KeyDown);
				// 
				// mPcDataColumnHeader
				// 
				this.mPcDataColumnHeader.Text = "Data";
				this.mPcDataColumnHeader.Width = 200;
				// 
				// mDataLoggingPC2ToolStrip
				// 
				this.mDataLoggingPC2ToolStrip.BackColor = System.Drawing.SystemColors.ControlLight;
				this.mDataLoggingPC2ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
				this.mDataLoggingPC2ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mSerialNumberToolStripComboBox,
				this.mDataLoggingFilterToolStripButton,
				this.mDataLoggingToolStripSeparator3,
				this.mDataLoggingFilterToolStripLabel,
				this.mDataLoggingFilterToolStripClearButton});
				this.mDataLoggingPC2ToolStrip.Location = new System.Drawing.Point(0, 25);
				this.mDataLoggingPC2ToolStrip.Name = "mDataLoggingPC2ToolStrip";
				this.mDataLoggingPC2ToolStrip.Size = new System.Drawing.Size(475, 31);
				this.mDataLoggingPC2ToolStrip.TabIndex = 25;
				this.mDataLoggingPC2ToolStrip.Text = "toolStrip1";
				// 
				// mSerialNumberToolStripComboBox
				// 
				this.mSerialNumberToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.mSerialNumberToolStripComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
				this.mSerialNumberToolStripComboBox.Name = "mSerialNumberToolStripComboBox";
				this.mSerialNumberToolStripComboBox.Size = new System.Drawing.Size(160, 31);
				this.mSerialNumberToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.mSerialNumberToolStripComboBox_SelectedIndexChanged);
				// 
				// mDataLoggingFilterToolStripButton
				// 
				this.mDataLoggingFilterToolStripButton.Image = global::CatManager.Properties.Resources.Filter;
				this.mDataLoggingFilterToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
				this.mDataLoggingFilterToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
				this.mDataLoggingFilterToolStripButton.Name = "mDataLoggingFilterToolStripButton";
				this.mDataLoggingFilterToolStripButton.Size = new System.Drawing.Size(61, 28);
				this.mDataLoggingFilterToolStripButton.Text = "Filter";
				this.mDataLoggingFilterToolStripButton.Click += new System.EventHandler(this.mDataLoggingFilterToolStripButton_Click);
				// 
				// mDataLoggingToolStripSeparator3
				// 
				this.mDataLoggingToolStripSeparator3.Name = "mDataLoggingToolStripSeparator3";
				this.mDataLoggingToolStripSeparator3.Size = new System.Drawing.Size(6, 31);
				// 
				// mDataLoggingFilterToolStripLabel
				// 
				this.mDataLoggingFilterToolStripLabel.ForeColor = System.Drawing.Color.FromArgb(63, 156, 53);
				this.mDataLoggingFilterToolStripLabel.Name = "mDataLoggingFilterToolStripLabel";
				this.mDataLoggingFilterToolStripLabel.Size = new System.Drawing.Size(12, 28);
				this.mDataLoggingFilterToolStripLabel.Text = "-";
				// 
				// mDataLoggingFilterToolStripClearButton
				// 
				this.mDataLoggingFilterToolStripClearButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
				this.mDataLoggingFilterToolStripClearButton.Image = global::CatManager.Properties.Resources.Close;
				this.mDataLoggingFilterToolStripClearButton.ImageTransparentColor = System.Drawing.Color.Transparent;
				this.mDataLoggingFilterToolStripClearButton.Name = "mDataLoggingFilterToolStripClearButton";
				this.mDataLoggingFilterToolStripClearButton.Size = new System.Drawing.Size(23, 28);
				this.mDataLoggingFilterToolStripClearButton.Text = "Clear Filter";
				this.mDataLoggingFilterToolStripClearButton.Click += new System.EventHandler(this.mDataLoggingFilterToolStripClearButton_Click);
				// 
				// mSerialNumberFilterLabel
				// 
				this.mSerialNumberFilterLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
				this.mSerialNumberFilterLabel.AutoSize = true;
				this.mSerialNumberFilterLabel.Location = new System.Drawing.Point(7, 541);
				this.mSerialNumberFilterLabel.Name = "mSerialNumberFilterLabel";
				this.mSerialNumberFilterLabel.Size = new System.Drawing.Size(110, 13);
				this.mSerialNumberFilterLabel.TabIndex = 9;
				this.mSerialNumberFilterLabel.Text = "Serial Number Search";
				// 
				// mFileDetailsPanel
				// 
				this.mFileDetailsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
							| System.Windows.Forms.AnchorStyles.Right)));
				this.mFileDetailsPanel.BackColor = System.Drawing.Color.Beige;
				this.mFileDetailsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				this.mFileDetailsPanel.Controls.Add(this.mFileDetailsLabel);
				this.mFileDetailsPanel.Location = new System.Drawing.Point(3, 563);
				this.mFileDetailsPanel.Name = "mFileDetailsPanel";
				this.mFileDetailsPanel.Size = new System.Drawing.Size(499, 22);
				this.mFileDetailsPanel.TabIndex = 6;
				// 
				// mFileDetailsLabel
				// 
				this.mFileDetailsLabel.AutoSize = true;
				this.mFileDetailsLabel.ForeColor = System.Drawing.Color.MediumBlue;
				this.mFileDetailsLabel.Location = new System.Drawing.Point(7, 3);
				this.mFileDetailsLabel.Name = "mFileDetailsLabel";
				this.mFileDetailsLabel.Size = new System.Drawing.Size(16, 13);
				this.mFileDetailsLabel.TabIndex = 0;
				this.mFileDetailsLabel.Text = "...";
				// 
				// mPCToolStrip
				// 
				this.mPCToolStrip.BackColor = System.Drawing.SystemColors.Control;
				this.mPCToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
				this.mPCToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mPCToolStripLabel,
				this.mPCToolStripSeparator1,
				this.mViewToolStripButton,
				this.mDeleteToolStripButton});
				this.mPCToolStrip.Location = new System.Drawing.Point(0, 0);
				this.mPCToolStrip.Name = "mPCToolStrip";
				this.mPCToolStrip.Size = new System.Drawing.Size(475, 25);
				this.mPCToolStrip.TabIndex = 0;
				this.mPCToolStrip.Text = "toolStrip2";
				this.mPCToolStrip.MouseEnter += new System.EventHandler(this.mPCToolStrip_MouseEnter);
				// 
				// mPCToolStripLabel
				// 
				this.mPCToolStripLabel.Image = global::CatManager.Properties.Resources.PC1;
				this.mPCToolStripLabel.ImageTransparentColor = System.Drawing.Color.Transparent;
				this.mPCToolStripLabel.Name = "mPCToolStripLabel";
				this.mPCToolStripLabel.Size = new System.Drawing.Size(38, 22);
				this.mPCToolStripLabel.Text = "PC";
				// 
				// mPCToolStripSeparator1
				// 
				this.mPCToolStripSeparator1.Name = "mPCToolStripSeparator1";
				this.mPCToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
				// 
				// mViewToolStripButton
				// 
				this.mViewToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mViewToolStripButton.Image")));
				this.mViewToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
				this.mViewToolStripButton.Name = "mViewToolStripButton";
				this.mViewToolStripButton.Size = new System.Drawing.Size(52, 22);
				this.mViewToolStripButton.Text = "View";
				this.mViewToolStripButton.ToolTipText = "View Selected Data / Unit Information Log";
				this.mViewToolStripButton.Click += new System.EventHandler(this.mViewToolStripButton_Click);
				// 
				// mDeleteToolStripButton
				// 
				this.mDeleteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mDeleteToolStripButton.Image")));
				this.mDeleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
				this.mDeleteToolStripButton.Name = "mDeleteToolStripButton";
				this.mDeleteToolStripButton.Size = new System.Drawing.Size(60, 22);
				this.mDeleteToolStripButton.Text = "Delete";
				this.mDeleteToolStripButton.ToolTipText = "Delete Selected Information";
				this.mDeleteToolStripButton.Click += new System.EventHandler(this.mDeleteToolStripButton_Click);
				// 
				// mToolTip
				// 
				this.mToolTip.ForeColor = System.Drawing.SystemColors.ControlText;
				this.mToolTip.UseAnimation = false;
				// 
				// DataLogForm
				// 
				this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
				this.Controls.Add(this.mSplitContainer);
				this.DoubleBuffered = true;
				this.Name = "DataLogForm";
				this.Size = new System.Drawing.Size(895, 500);
				this.Tag = "CatManager.DataLogForm";
				this.Load += new System.EventHandler(this.DataLogForm_Load);
				this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataLogForm_KeyDown);
				this.MouseEnter += new System.EventHandler(this.DataLogForm_MouseEnter);
				this.mSplitContainer.Panel1.ResumeLayout(false);
				this.mSplitContainer.Panel1.PerformLayout();
				this.mSplitContainer.Panel2.ResumeLayout(false);
				this.mSplitContainer.Panel2.PerformLayout();
				((System.ComponentModel.ISupportInitialize)(this.mSplitContainer)).EndInit();
				this.mSplitContainer.ResumeLayout(false);
				this.mCatToolStrip.ResumeLayout(false);
				this.mCatToolStrip.PerformLayout();
				this.mDataLoggingPC2ToolStrip.ResumeLayout(false);
				this.mDataLoggingPC2ToolStrip.PerformLayout();
				this.mFileDetailsPanel.ResumeLayout(false);
				this.mFileDetailsPanel.PerformLayout();
				this.mPCToolStrip.ResumeLayout(false);
				this.mPCToolStrip.PerformLayout();
				this.ResumeLayout(false);
			}

			#endregion
		}
	}
}
