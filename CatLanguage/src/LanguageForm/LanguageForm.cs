/*
 * Edits a language string table held by the LanguageData singleton in a grid. It offers import,
 * export, saving, language choice, two-level filtering, find and a cell editor. Building the table
 * or the level 2 list runs on a worker thread under one reused modal wait dialog. The matching
 * completion method, held in a public delegate field, rebinds the grid or refills the lists and
 * closes the dialog. Four fields carry the filter choice between the combo boxes, the worker and
 * the rebuild; an index of -1 means the text must be looked up. A command-line "Application.Form"
 * argument preselects both filters on the first build only.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Threading;
using System.Windows.Forms;

using CatCommon;
using CatCommon.ExceptionLog;
using CatCommon.Utilities;

using CatLanguage.LanguageEvent;
using CatCommon.PleaseWaitForm;
using CatLanguage.CreateDataTableProcess;
using CatLanguage.CreateLevel2FilterProcess;
using CatLanguage.CellEditorForm;
using CatLanguage.NewLanguageForm;
using CatLanguage.FindForm;

using CatCommon.LanguageData;



#endregion Using Directives

namespace LanguageForm
{
	public class LanguageForm: Form
	{
		#region Fields

		/// <summary>
		/// Title prefix; CreateDataTableComplete appends ": " and the current language to it after
		/// each build.
		/// </summary>
		private readonly string baseWindowTitle;

		/// <summary>
		/// Set by SetCallbackEvent; Save raises mCallbackEvent only when this is true, since the
		/// event has no subscriber before then.
		/// </summary>
		private bool mbCallback;
		/// <summary>
		/// Keeps at most one find window open: set when one is shown, cleared by CloseEventHandler
		/// when it closes.
		/// </summary>
		private bool mbFindFormOpen;

		/// <summary>
		/// One wait dialog serves both worker kinds. Close hides a form shown with ShowDialog
		/// rather than disposing it, so the same instance can be shown again on each run.
		/// </summary>
		PleaseWaitForm mPleaseWaitForm;

		/// <summary>
		/// Index and text of the level 1 choice. Index -1 tells CreateDynamicWidgets to find the
		/// text in the rebuilt list; any other value is applied to the combo box as it is.
		/// </summary>
		private int mSelectedLevel1FilterIndex;
		private string mszSelectedLevel1FilterItem;
		/// <summary>
		/// Same pair for the level 2 list, with the same -1 rule.
		/// </summary>
		private int mSelectedLevel2FilterIndex;
		private string mszSelectedLevel2FilterItem;

		/// <summary>
		/// Application and form parts of the first command-line argument. They are empty when there
		/// is none, and cleared again after the first table build.
		/// </summary>
		private string mszApplication;
		private string mszForm;

		/// <summary>
		/// Worker and the two events handed to CreateDataTableProcess. Both events are reset before
		/// every run, so a signal left from an earlier run does not carry over.
		/// </summary>
		private Thread mCreateDataTableThread;
		private ManualResetEvent mEventStopCreateDataTableThread;
		private ManualResetEvent mEventCreateDataTableThreadStopped;

		/// <summary>
		/// Same trio for the level 2 filter worker.
		/// </summary>
		private Thread mCreateLevel2FilterThread;
		private ManualResetEvent mEventStopCreateLevel2FilterThread;
		private ManualResetEvent mEventCreateLevel2FilterThreadStopped;

		#endregion Fields

		#region Constructors

		public LanguageForm(string baseWindowTitle, string[] args)
		{
			InitializeComponent();

			Text = this.baseWindowTitle = baseWindowTitle;

			mszApplication = string.Empty;
			mszForm = string.Empty;

			// The argument is split at dots and the first two parts are kept. For example,
			// "Editor.Main" gives "Editor" and "Main".
			if (args.Length > 0)
			{
				mszApplication = args[0].Split(new char[] { '.' })[0];
				mszForm = args[0].Split(new char[] { '.' })[1];
			}

			mbCallback = false;
			mbFindFormOpen = false;

			mEventStopCreateDataTableThread = new ManualResetEvent(false);
			mEventCreateDataTableThreadStopped = new ManualResetEvent(false);
			// The two completion methods are reachable only through these delegate fields. They
			// are created here, so they exist before any worker starts.
			mCreateDataTableThreadFinished = new CreateDataTableThreadFinished(CreateDataTableComplete);

			mEventStopCreateLevel2FilterThread = new ManualResetEvent(false);
			mEventCreateLevel2FilterThreadStopped = new ManualResetEvent(false);
			mCreateLevel2FilterThreadFinished = new CreateLevel2FilterThreadFinished(CreateLevel2FilterComplete);

			mPleaseWaitForm = new PleaseWaitForm();
		}

		#endregion Constructors

		#region Event Handlers

		private void LanguageForm_Load(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Each combo starts with just "ALL" at index 0. SelectedIndex is set before the
				// stored index, but the stored index still holds its default 0. The level 1 change
				// handler therefore sees no change and returns without starting a worker.
				mLevel1FilterToolStripComboBox.Items.Clear();
				mLevel1FilterToolStripComboBox.Items.Add("ALL");
				mLevel1FilterToolStripComboBox.SelectedIndex = 0;

				mLevel2FilterToolStripComboBox.Items.Clear();
				mLevel2FilterToolStripComboBox.Items.Add("ALL");
				mLevel2FilterToolStripComboBox.SelectedIndex = 0;

				mszSelectedLevel1FilterItem = "ALL";
				mSelectedLevel1FilterIndex = 0;
				mszSelectedLevel2FilterItem = "ALL";
				mSelectedLevel2FilterIndex = 0;

				// Mono never shows a drop-down first created inside the wait form's modal loop.
				mLanguageToolStripDropDownButton.DropDownItems.Clear();

				// The first load takes the same worker path as Apply, so the command-line
				// preselection in CreateDataTableThreadFunction takes effect here.
				RunCreateDataTableThread(sender, e);
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm_Load", ex);
			}
		}

		#endregion Event Handlers

		#region Private Methods

		/// <summary>
		/// Takes event-handler parameters so it can be handed to
		/// NewLanguageForm.SetCreateDataTableThreadEvent as well as called from handlers.
		/// </summary>
		private void RunCreateDataTableThread (object sender, System.EventArgs e)
		{
			// A data-bound DataGridView does not allow Rows.Clear, so the binding is removed
			// first.
			mLanguageDataGridView.DataSource = null;
			mLanguageDataGridView.Rows.Clear();

			mEventStopCreateDataTableThread.Reset();
			mEventCreateDataTableThreadStopped.Reset();

			mCreateDataTableThread = new Thread(CreateDataTableThreadFunction);
			mCreateDataTableThread.Name = "Create Data Table Thread";
			mCreateDataTableThread.Start();

			// ShowDialog keeps this handler waiting in a modal loop until CreateDataTableComplete
			// closes the dialog.
			mPleaseWaitForm.ShowDialog();
		}

		/// <summary>
		/// Runs on the worker thread. On the first build only, a command-line name replaces the
		/// selected filter text and its index is set to -1, so CreateDynamicWidgets finds the
		/// matching entry by name. For example, "Editor.Main" sets level 1 to "Editor" and level 2
		/// to "Main", both with index -1.
		/// </summary>
		private void CreateDataTableThreadFunction()
		{
			if (!string.IsNullOrEmpty(mszApplication))
			{
				mszSelectedLevel1FilterItem = mszApplication;
				mSelectedLevel1FilterIndex = -1;
			}

			if (!string.IsNullOrEmpty(mszForm))
			{
				mszSelectedLevel2FilterItem = mszForm;
				mSelectedLevel2FilterIndex = -1;
			}

			// This form is handed to the process along with the stop and stopped events and the
			// two filter texts.
			CreateDataTableProcess createDataTableProcess = new CreateDataTableProcess(mEventStopCreateDataTableThread,
																						mEventCreateDataTableThreadStopped,
																						this,
																						mszSelectedLevel1FilterItem,
																						mszSelectedLevel2FilterItem);
			createDataTableProcess.Run();

			// after initial usage set both strings to an empty value, else all further redraws will be set to the original found value
			mszApplication = string.Empty;
			mszForm = string.Empty;
		}
		
		/// <summary>
		/// Runs after a table build. The language items and both lists are emptied here because
		/// CreateDynamicWidgets appends to them rather than replacing them.
		/// </summary>
		private void CreateDataTableComplete()
		{
			try
			{
				mLanguageToolStripDropDownButton.DropDownItems.Clear();

				mLevel1FilterToolStripComboBox.Items.Clear();
				mLevel2FilterToolStripComboBox.Items.Clear();

				// Binding regenerates the columns, so the per-column settings below must be
				// applied again after every build.
				mLanguageDataGridView.DataSource = LanguageData.Instance.DataTable;

				foreach (DataGridViewColumn column in mLanguageDataGridView.Columns)
				{
					column.Frozen = false;
					column.SortMode = DataGridViewColumnSortMode.NotSortable;
				}

				Text = baseWindowTitle + ": " + LanguageData.Instance.CurrentLanguage;

				// Must follow the binding and clearing above: it refills the emptied lists and
				// reapplies the stored filter indexes.
				CreateDynamicWidgets();

				// Closing the dialog ends the ShowDialog wait in RunCreateDataTableThread.
				mPleaseWaitForm.Close();
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.CreateDataTableComplete", ex);
			}
		}

		/// <summary>
		/// Public wrapper over LanguageData.CreateDataTable that touches no control. An exception
		/// is logged and the call returns normally, so a caller cannot tell failure from success.
		/// </summary>
		public void CreateDataTable(string szLevel1Filter, string szLevel2Filter)
		{
			try
			{
				LanguageData.Instance.CreateDataTable(szLevel1Filter, szLevel2Filter);
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.CreateDataTable", ex);
			}
		}

		/// <summary>
		/// Same pattern as RunCreateDataTableThread, but the grid stays bound. The worker reads
		/// mszSelectedLevel1FilterItem, which the level 1 change handler sets before calling this.
		/// </summary>
		private void RunCreateLevel2FilterThread ()
		{
			mEventStopCreateLevel2FilterThread.Reset();
			mEventCreateLevel2FilterThreadStopped.Reset();

			mCreateLevel2FilterThread = new Thread(CreateLevel2FilterThreadFunction);
			mCreateLevel2FilterThread.Name = "Create Level 2 Filter Thread";
			mCreateLevel2FilterThread.Start();

			mPleaseWaitForm.ShowDialog();
		}

		private void CreateLevel2FilterThreadFunction()
		{
			CreateLevel2FilterProcess createLevel2FilterProcess = new CreateLevel2FilterProcess(mEventStopCreateLevel2FilterThread,
																								mEventCreateLevel2FilterThreadStopped,
																								this,
																								mszSelectedLevel1FilterItem);
			createLevel2FilterProcess.Run();
		}

		private void CreateLevel2FilterComplete()
		{
			try
			{
				// Setting index 0 right after adding "ALL" raises the level 2 change handler,
				// which resets the stored level 2 choice to "ALL" and 0. Every new level 1 choice
				// therefore starts with no level 2 restriction.
				mLevel2FilterToolStripComboBox.Items.Clear();
				mLevel2FilterToolStripComboBox.Items.Add("ALL");
				mLevel2FilterToolStripComboBox.SelectedIndex = 0;

				for (int i = 0; i < LanguageData.Instance.Level2FilterCount; i++)
				{
					string item = LanguageData.Instance.Level2FilterAtIndex(i);
					mLevel2FilterToolStripComboBox.Items.Add(item);
				}

				// Ends the ShowDialog wait in RunCreateLevel2FilterThread.
				mPleaseWaitForm.Close();
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.CreatLevel2FilterComplete", ex);
			}
		}

		/// <summary>
		/// Wrapper like CreateDataTable, logging instead of throwing.
		/// </summary>
		public void CreateLevel2Filter(string szLevel1Filter)
		{
			try
			{
				LanguageData.Instance.CreateLevel2Filter(szLevel1Filter);
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.CreateLevel2Filter", ex);
			}
		}

		#endregion Private Methods

		#region Public Methods

		/// <summary>
		/// Each call sets the flag and adds one more subscription, so registering the same handler
		/// twice makes Save invoke it twice.
		/// </summary>
		public void SetCallbackEvent(CallbackEventHandler callbackEvent)
		{
			try
			{
				mbCallback = true;
				mCallbackEvent += callbackEvent.Invoke;
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.SetCallbackEvent", ex);
			}
		}

		#endregion Public Methods

		#region File Menu Event Handlers

		private void mFileImportToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				if (mOpenFileDialog.ShowDialog() == DialogResult.OK)
				{
					// The filter choice goes back to "ALL" so the rebuilt table is unfiltered. The
					// XLS data is read into LanguageData and written to XML before the table is
					// rebuilt.
					mszSelectedLevel1FilterItem = "ALL";
					mSelectedLevel1FilterIndex = 0;
					mszSelectedLevel2FilterItem = "ALL";
					mSelectedLevel2FilterIndex = 0;

					LanguageData.Instance.ReadXLS(mOpenFileDialog.FileName);
					LanguageData.Instance.WriteXML();

					RunCreateDataTableThread(sender, e);
				}
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.mFileImportToolStripMenuItem_Click", ex);
			}
		}

		private void mFileExportToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				if (mSaveFileDialog.ShowDialog() == DialogResult.OK)
				{
					// Any file already at the chosen path is removed first, so WriteXLS starts
					// without an existing file.
					if (System.IO.File.Exists(mSaveFileDialog.FileName) == true)
					{
						System.IO.File.Delete(mSaveFileDialog.FileName);
					}
					LanguageData.Instance.WriteXLS(mSaveFileDialog.FileName);
				}
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.mFileExportToolStripMenuItem_Click", ex);
			}
		}

		private void mFileSaveToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// The table the grid is bound to, with its in-grid edits, is handed back to
				// LanguageData before the XML write. The callback runs only if the write returned
				// without throwing.
				LanguageData.Instance.DataTable = (DataTable)mLanguageDataGridView.DataSource;
				LanguageData.Instance.WriteXML();

				if (mbCallback == true)
				{
					mCallbackEvent(this, new EventArgs());
				}
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.mFileSaveToolStripMenuItem_Click", ex);
			}
		}

		private void mFileExitToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.mFileExitToolStripMenuItem_Click", ex);
			}
		}

		#endregion File Menu Event Handlers

		#region Callback

		/// <summary>
		/// Private event filled by SetCallbackEvent; it is null until then, which is why Save
		/// checks mbCallback first.
		/// </summary>
		private event CallbackEventHandler mCallbackEvent;

		#endregion

		#region On Close Event Handlers

		private void LanguageForm_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			try
			{
				// The question is Yes/No only, so closing goes ahead either way. Yes first saves
				// through the Save handler, passing the closing arguments as plain EventArgs.
				DialogResult result = MessageBox.Show("Do you want to save any outstanding changes before closing ?", "Language Editor", MessageBoxButtons.YesNo);
				if (result == DialogResult.Yes)
				{
					mFileSaveToolStripMenuItem_Click(sender, e);
				}
			}
			catch(Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.LanguageForm_FormClosing", ex);
			}
		}

		#endregion On Close Event Handlers

		#region Dynamic Language Menu Handlers

		/// <summary>
		/// Click handler for each language item built by CreateDynamicWidgets; sender is the
		/// clicked menu item, whose ToString gives its text. The new current language is written to
		/// XML at once. The check marks are then redone so that only items with that text are
		/// checked.
		/// </summary>
		private void LanguageEvent(object sender, EventArgs e)
		{
			try
			{
				Text = "Language Editor : " + sender.ToString();
				LanguageData.Instance.CurrentLanguage = sender.ToString();
				LanguageData.Instance.WriteXML();

				foreach (ToolStripMenuItem menuItem in mLanguageToolStripDropDownButton.DropDownItems)
				{
					if (menuItem.Text == LanguageData.Instance.CurrentLanguage)
					{
						menuItem.Checked = true;
					}
					else
					{
						menuItem.Checked = false;
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.LanguageEvent", ex);
			}
		}

		#endregion Dynamic Language Menu Handlers

		#region Focus Handlers

		/// <summary>
		/// Pointer entering the form, like entering the tool strip below, moves focus to the form.
		/// </summary>
		private void LanguageForm_MouseEnter(object sender, EventArgs e)
		{
			this.Focus();
		}

		private void mLanguageToolStrip_MouseEnter(object sender, EventArgs e)
		{
			this.Focus();
		}

		#endregion Focus Handlers
		
		#region Tool Strip Event Handlers

		/// <summary>
		/// Runs on the UI thread after each build and appends to lists that CreateDataTableComplete
		/// has emptied. For each level, "ALL" goes in first, so a filter's list position is its
		/// index + 1. If the stored index is -1, the first name match sets it. For example, filters
		/// "Alpha" and "Beta" with stored text "Beta" give index 2. With no match the index stays
		/// -1, and SelectedIndex -1 leaves nothing selected.
		/// </summary>
		private void CreateDynamicWidgets()
		{
			try
			{
				for (int iLanguageIndex = 0; iLanguageIndex < LanguageData.Instance.LanguageCount; iLanguageIndex++)
				{
					string szLanguage = LanguageData.Instance.LanguageAtIndex(iLanguageIndex);
					mLanguageToolStripDropDownButton.DropDownItems.Add(szLanguage, null, LanguageEvent);
				}

				mLevel1FilterToolStripComboBox.Items.Add("ALL");
				for (int iLevel1FilterIndex = 0; iLevel1FilterIndex < LanguageData.Instance.Level1FilterCount; iLevel1FilterIndex++)
				{
					string szLevel1FilterItem = LanguageData.Instance.Level1FilterAtIndex(iLevel1FilterIndex);
					mLevel1FilterToolStripComboBox.Items.Add(szLevel1FilterItem);
					if ((String.Compare(szLevel1FilterItem, mszSelectedLevel1FilterItem) == 0) && (mSelectedLevel1FilterIndex == -1))
					{
						mSelectedLevel1FilterIndex = iLevel1FilterIndex + 1;
					}
				}
				// The stored index already holds this value, so the change handler finds them
				// equal and returns instead of starting the level 2 worker.
				mLevel1FilterToolStripComboBox.SelectedIndex = mSelectedLevel1FilterIndex;

				mLevel2FilterToolStripComboBox.Items.Add("ALL");
				for (int iLevel2FilterIndex = 0; iLevel2FilterIndex < LanguageData.Instance.Level2FilterCount; iLevel2FilterIndex++)
				{
					string szLevel2FilterItem = LanguageData.Instance.Level2FilterAtIndex(iLevel2FilterIndex);
					mLevel2FilterToolStripComboBox.Items.Add(szLevel2FilterItem);
					if ((String.Compare(szLevel2FilterItem, mszSelectedLevel2FilterItem) == 0) && (mSelectedLevel2FilterIndex == -1))
					{
						mSelectedLevel2FilterIndex = iLevel2FilterIndex + 1;
					}
				}
				mLevel2FilterToolStripComboBox.SelectedIndex = mSelectedLevel2FilterIndex;

				// Same check-mark pass as in LanguageEvent, marking the current language.
				foreach (ToolStripMenuItem menuItem in mLanguageToolStripDropDownButton.DropDownItems)
				{
					if (menuItem.Text == LanguageData.Instance.CurrentLanguage)
					{
						menuItem.Checked = true;
					}
					else
					{
						menuItem.Checked = false;
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.CreateDynamicWidgets", ex);
			}
		}

		private void mLevel1FilterToolStripComboBox_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Returns when the stored index already matches, as it does when code sets
				// SelectedIndex to the stored value.
				if (mSelectedLevel1FilterIndex == mLevel1FilterToolStripComboBox.SelectedIndex)
				{
					return;
				}

				mSelectedLevel1FilterIndex = mLevel1FilterToolStripComboBox.SelectedIndex;
				mszSelectedLevel1FilterItem = mLevel1FilterToolStripComboBox.SelectedItem.ToString();

				// "ALL", in any case, needs no worker: the level 2 list is reset to just "ALL".
				// Any other choice builds the level 2 list for it on a worker.
				if (String.Compare(mszSelectedLevel1FilterItem, "ALL", true) == 0)
				{
					mLevel2FilterToolStripComboBox.Items.Clear();
					mLevel2FilterToolStripComboBox.Items.Add("ALL");
					mLevel2FilterToolStripComboBox.SelectedIndex = 0;
				}
				else
				{
					RunCreateLevel2FilterThread();
				}

				mLanguageToolStrip.Focus();
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.mLevel1FilterToolStripComboBox_SelectedIndexChanged", ex);
			}
		}

		private void mLevel2FilterToolStripComboBox_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Records whatever is now shown. This has no guard, so it runs both for user picks
				// and for code that sets SelectedIndex.
				mSelectedLevel2FilterIndex = mLevel2FilterToolStripComboBox.SelectedIndex;
				mszSelectedLevel2FilterItem = mLevel2FilterToolStripComboBox.SelectedItem.ToString();

				mLanguageToolStrip.Focus();
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.mLevel2FilterToolStripComboBox_SelectedIndexChanged", ex);
			}
		}

		private void mApplyFilterToolStripButton_Click(System.Object sender, System.EventArgs e)
		{
			// Yes saves through the Save handler first. Either way the table is then rebuilt from
			// the stored filter texts, not read from the combo boxes.
			DialogResult result = MessageBox.Show("Do you want to save any outstanding changes before applying the filter ?", "Language Editor", MessageBoxButtons.YesNo);
			if (result == DialogResult.Yes)
			{
				mFileSaveToolStripMenuItem_Click(sender, e);
			}

			RunCreateDataTableThread(sender, e);
		}

		#endregion Tool Strip Event Handlers
		
		#region Find Event Handlers

		private void FindEventHandler(object source, FindEventArgs e)
		{
			try
			{
				// The direction flag comes from the find window's request.
				if (e.mbForwards == true)
				{
					SearchForwards(e);
				}
				else
				{
					SearchBackwards(e);
				}
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.FindEventHandler", ex);
			}
		}

		/// <summary>
		/// Searches from the cell after the current one toward the end, row by row, without
		/// wrapping. A column is checked when the requested column is "ALL" or equals the column
		/// name, ignoring case. For example, current cell row 3 column 1 in a 4-column grid checks
		/// row 3 columns 2 and 3, then row 4 from column 0. A match becomes the current cell; with
		/// no match the current cell stays where it was.
		/// </summary>
		public void SearchForwards(FindEventArgs e)
		{
			try
			{
				int iCurrentRowIndex = mLanguageDataGridView.CurrentCell.RowIndex;
				int iCurrentColumnIndex = mLanguageDataGridView.CurrentCell.ColumnIndex;

				bool bCellFound = false;

				for (int iRowIndex = iCurrentRowIndex; iRowIndex < mLanguageDataGridView.Rows.Count; iRowIndex++)
				{
					// The inner break leaves only the column loop; this check stops the row loop
					// on its next pass.
					if (bCellFound == true)
					{
						break;
					}

					for (int iColumnIndex = (iRowIndex == iCurrentRowIndex ? iCurrentColumnIndex + 1 : 0); iColumnIndex < mLanguageDataGridView.Columns.Count; iColumnIndex++)
					{
						if ((string.Compare(e.mszColumn, "ALL", true) == 0) ||
							(string.Compare(e.mszColumn, mLanguageDataGridView.Columns[iColumnIndex].Name, true) == 0))
						{
							string szCell = mLanguageDataGridView[iColumnIndex, iRowIndex].Value.ToString();

							if (Compare(szCell, e.mszText, e) == true)
							{
								mLanguageDataGridView.CurrentCell = mLanguageDataGridView[iColumnIndex, iRowIndex];
								bCellFound = true;
								break;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.SearchForwards", ex);
			}
		}

		/// <summary>
		/// Mirror of SearchForwards toward the top: the current row from the column before the
		/// current one, then earlier rows from their last column. When the current column is 0 the
		/// start index is -1, so the rest of the current row is skipped.
		/// </summary>
		public void SearchBackwards(FindEventArgs e)
		{
			try
			{
				int iCurrentRowIndex = mLanguageDataGridView.CurrentCell.RowIndex;
				int iCurrentColumnIndex = mLanguageDataGridView.CurrentCell.ColumnIndex;

				bool bCellFound = false;

				for (int iRowIndex = iCurrentRowIndex; iRowIndex >= 0; iRowIndex--)
				{
					if (bCellFound == true)
					{
						break;
					}

					for (int iColumnIndex = (iRowIndex == iCurrentRowIndex ? iCurrentColumnIndex - 1 : mLanguageDataGridView.Columns.Count - 1); iColumnIndex >= 0; iColumnIndex--)
					{
						if ((string.Compare(e.mszColumn, "ALL", true) == 0) ||
							(string.Compare(e.mszColumn, mLanguageDataGridView.Columns[iColumnIndex].Name, true) == 0))
						{
							string szCell = mLanguageDataGridView[iColumnIndex, iRowIndex].Value.ToString();
							if (Compare(szCell, e.mszText, e) == true)
							{
								mLanguageDataGridView.CurrentCell = mLanguageDataGridView[iColumnIndex, iRowIndex];
								bCellFound = true;
								break;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.SearchBackwards", ex);
			}
		}

		/// <summary>
		/// Match Whole Word here means the entire cell must equal the text, compared with the
		/// current culture and case per Match Case. Otherwise the text is searched for anywhere in
		/// the cell with ordinal comparison. For example, cell "Save File" with text "file" is
		/// found with both options off, but not with Match Whole Word on. Errors are logged and
		/// count as no match.
		/// </summary>
		public bool Compare(string szCell, string szText, FindEventArgs e)
		{
			try
			{
				bool bFound = false;

				if (e.mbMatchWholeWord == true)
				{
					if (e.mbMatchCase == false)
					{
						bFound = (String.Compare(szCell, szText, true) == 0);
					}
					else
					{
						bFound = (String.Compare(szCell, szText, false) == 0);
					}
				}
				else
				{
					if (e.mbMatchCase == false)
					{
						bFound = szCell.IndexOf(szText, StringComparison.OrdinalIgnoreCase) >= 0;
					}
					else
					{
						bFound = szCell.IndexOf(szText, StringComparison.Ordinal) >= 0;
					}
				}

				return bFound;
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.compare", ex);
				return false;
			}
		}

		private void CloseEventHandler(object source, EventArgs e)
		{
			try
			{
				// Lets the find button open a new window once the current one has closed.
				mbFindFormOpen = false;
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.CloseEventHandler", ex);
			}
		}

		private void mFindToolStripButton_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				if (mbFindFormOpen == false)
				{
					mbFindFormOpen = true;

					FindForm findForm = new FindForm();
					findForm.SetFindEvent(FindEventHandler);
					findForm.SetCloseEvent(CloseEventHandler);
					// Show rather than ShowDialog keeps the grid usable while the find window is
					// open; its search requests arrive through FindEventHandler.
					findForm.Show();
				}
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.mFindToolStripButton_Click", ex);
			}
		}

		#endregion Find Event Handlers
			
		#region Key Event Handlers

		private void LanguageForm_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// KeyPreview is on, so the form sees these keys before the focused control. Tag
				// holds the value set in InitializeComponent.
				if (e.Control == true)
				{
					if (e.KeyCode == Keys.F2)
					{
						// Launch the associated help file
						CatCommon.Utilities.Utilities.LaunchHelp(Tag.ToString());

						// Set this to true so that the underlying controls ignore the keystroke
						e.Handled = true;
					}
					else if (e.KeyCode == Keys.F3)
					{
						// Ctrl+F3 shows that same Tag value.
						MessageBox.Show(Tag.ToString(), "Tag", MessageBoxButtons.OK, MessageBoxIcon.Information);
						e.Handled = true;
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.LanguageForm_KeyDown", ex);
			}
		}

		#endregion Key Event Handlers

		#region New Event Handlers

		private void mFileNewToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				NewLanguageForm newLanguageForm = new NewLanguageForm();
				// RunCreateDataTableThread is handed over so the new-language window can start a
				// rebuild; ShowDialog(this) makes this form its owner.
				newLanguageForm.SetCreateDataTableThreadEvent(RunCreateDataTableThread);
				newLanguageForm.ShowDialog(this);
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.mFileNewToolStripMenuItem_Click", ex);
			}
		}

		#endregion New Event Handlers
	
		#region Cell Editor Event handlers

		private void mEditToolStripButton_Click(object sender, EventArgs e)
		{
			try
			{
				int iRowIndex = mLanguageDataGridView.CurrentCell.RowIndex;
				int iColumnIndex = mLanguageDataGridView.CurrentCell.ColumnIndex;
				// A negative row or column index returns without opening the editor. The text is
				// written back only when the editor returns OK.
				if ((iRowIndex < 0) || (iColumnIndex < 0))
				{
					return;
				}

				string szCellText = mLanguageDataGridView.Rows[iRowIndex].Cells[iColumnIndex].Value.ToString();

				CellEditorForm cellEditorForm = new CellEditorForm();
				cellEditorForm.CellText = szCellText;
				if (cellEditorForm.ShowDialog() == DialogResult.OK)
				{
					mLanguageDataGridView.Rows[iRowIndex].Cells[iColumnIndex].Value = cellEditorForm.CellText;
				}
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.mEditToolStripButton_Click", ex);
			}
		}

		private void mLanguageDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				int iRowIndex = e.RowIndex;
				int iColumnIndex = e.ColumnIndex;
				// A double click on a row or column header gives an index of -1; such clicks open
				// no editor.
				if ((iRowIndex < 0) || (iColumnIndex < 0))
				{
					return;
				}

				string szCellText = mLanguageDataGridView.Rows[iRowIndex].Cells[iColumnIndex].Value.ToString();

				CellEditorForm cellEditorForm = new CellEditorForm();
				cellEditorForm.CellText = szCellText;
				if (cellEditorForm.ShowDialog() == DialogResult.OK)
				{
					// The double click also opened the grid's own editor; it is ended first, so that
					// its old text is not written back over the edited one.
					mLanguageDataGridView.EndEdit();
					mLanguageDataGridView.Rows[iRowIndex].Cells[iColumnIndex].Value = cellEditorForm.CellText;
				}
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("LanguageForm.mLanguageDataGridView_CellDoubleClick", ex);
			}
		}
		
		#endregion Cell Editor Event handlers
	
		#region Thread Events

		/// <summary>
		/// Public so that code outside the class can signal completion. The fields are assigned in
		/// the constructor to CreateDataTableComplete and CreateLevel2FilterComplete.
		/// </summary>
		public delegate void CreateDataTableThreadFinished();
		public CreateDataTableThreadFinished mCreateDataTableThreadFinished;

		public delegate void CreateLevel2FilterThreadFinished();
		public CreateLevel2FilterThreadFinished mCreateLevel2FilterThreadFinished;

		#endregion Thread Events

		#region Disposal

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Disposal

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The designer disallows user-added and deleted rows, so there is no new-row placeholder
		/// and Rows.Count in the searches counts data rows only.
		/// </summary>
		private System.Windows.Forms.DataGridView mLanguageDataGridView;
		private System.Windows.Forms.SaveFileDialog mSaveFileDialog;
		private System.Windows.Forms.OpenFileDialog mOpenFileDialog;
		private System.Windows.Forms.ToolStripSeparator mToolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator mToolStripSeparator2;
		private System.Windows.Forms.ToolStripLabel mFilterToolStripLabel;
		/// <summary>
		/// Each rebuild in this class puts "ALL" at item 0, which is why stored filter indexes are
		/// list positions shifted by one.
		/// </summary>
		private System.Windows.Forms.ToolStripComboBox mLevel1FilterToolStripComboBox;
		private System.Windows.Forms.ToolStripLabel mFilterSeparatorLabel;
		private System.Windows.Forms.ToolStripComboBox mLevel2FilterToolStripComboBox;
		private ToolStripButton mApplyFilterToolStripButton;
		private ToolStrip mLanguageToolStrip;
		private ToolStripSeparator mToolStripSeparator3;
		private ToolStripButton mFindToolStripButton;
		private ToolStripSeparator mToolStripSeparator4;
		private ToolStripButton mEditToolStripButton;
		private ToolStripDropDownButton mFileToolStripDropDownButton;
		private ToolStripMenuItem mFileNewToolStripMenuItem;
		private ToolStripSeparator mFileToolStripSeparator2;
		private ToolStripMenuItem mFileImportToolStripMenuItem;
		private ToolStripMenuItem mFileExportToolStripMenuItem;
		private ToolStripSeparator mFileToolStripSeparator1;
		private ToolStripMenuItem mFileSaveToolStripMenuItem;
		private ToolStripMenuItem mFileExitToolStripMenuItem;
		/// <summary>
		/// Its items are added at run time by CreateDynamicWidgets, one per language, and emptied
		/// before each rebuild.
		/// </summary>
		private ToolStripDropDownButton mLanguageToolStripDropDownButton;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LanguageForm));
			this.mLanguageDataGridView = new System.Windows.Forms.DataGridView();
			this.mSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.mOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.mToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mFilterToolStripLabel = new System.Windows.Forms.ToolStripLabel();
			this.mLevel1FilterToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
			this.mFilterSeparatorLabel = new System.Windows.Forms.ToolStripLabel();
			this.mLevel2FilterToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
			this.mApplyFilterToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.mLanguageToolStrip = new System.Windows.Forms.ToolStrip();
			this.mFileToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.mFileNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mFileToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mFileImportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mFileExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mFileToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mFileSaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mFileExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mLanguageToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.mToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mFindToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.mToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.mEditToolStripButton = new System.Windows.Forms.ToolStripButton();
			((System.ComponentModel.ISupportInitialize)(this.mLanguageDataGridView)).BeginInit();
			this.mLanguageToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// mLanguageDataGridView
			// 
			this.mLanguageDataGridView.AllowUserToAddRows = false;
			this.mLanguageDataGridView.AllowUserToDeleteRows = false;
			this.mLanguageDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mLanguageDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.mLanguageDataGridView.BackgroundColor = System.Drawing.Color.GhostWhite;
			this.mLanguageDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.mLanguageDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.mLanguageDataGridView.Location = new System.Drawing.Point(7, 32);
			this.mLanguageDataGridView.MultiSelect = false;
			this.mLanguageDataGridView.Name = "mLanguageDataGridView";
			this.mLanguageDataGridView.Size = new System.Drawing.Size(874, 376);
			this.mLanguageDataGridView.TabIndex = 0;
			this.mLanguageDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.mLanguageDataGridView_CellDoubleClick);
			// 
			// mSaveFileDialog
			// 
			this.mSaveFileDialog.Filter = "XLS Files|*.xls";
			this.mSaveFileDialog.Title = "Export to XLS ...";
			// 
			// mOpenFileDialog
			// 
			this.mOpenFileDialog.Filter = "XLS Files|*.xls";
			this.mOpenFileDialog.Title = "Import from XLS ...";
			// 
			// mToolStripSeparator1
			// 
			this.mToolStripSeparator1.Name = "mToolStripSeparator1";
			this.mToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// mToolStripSeparator2
			// 
			this.mToolStripSeparator2.Name = "mToolStripSeparator2";
			this.mToolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// mFilterToolStripLabel
			// 
			this.mFilterToolStripLabel.ForeColor = System.Drawing.Color.CadetBlue;
			this.mFilterToolStripLabel.Name = "mFilterToolStripLabel";
			this.mFilterToolStripLabel.Size = new System.Drawing.Size(33, 22);
			this.mFilterToolStripLabel.Text = "Filter";
			// 
			// mLevel1FilterToolStripComboBox
			// 
			this.mLevel1FilterToolStripComboBox.Name = "mLevel1FilterToolStripComboBox";
			this.mLevel1FilterToolStripComboBox.Size = new System.Drawing.Size(180, 25);
			this.mLevel1FilterToolStripComboBox.ToolTipText = "Select Level 1 Filter";
			this.mLevel1FilterToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.mLevel1FilterToolStripComboBox_SelectedIndexChanged);
			// 
			// mFilterSeparatorLabel
			// 
			this.mFilterSeparatorLabel.ForeColor = System.Drawing.Color.CadetBlue;
			this.mFilterSeparatorLabel.Name = "mFilterSeparatorLabel";
			this.mFilterSeparatorLabel.Size = new System.Drawing.Size(10, 22);
			this.mFilterSeparatorLabel.Text = ".";
			// 
			// mLevel2FilterToolStripComboBox
			// 
			this.mLevel2FilterToolStripComboBox.Name = "mLevel2FilterToolStripComboBox";
			this.mLevel2FilterToolStripComboBox.Size = new System.Drawing.Size(180, 25);
			this.mLevel2FilterToolStripComboBox.ToolTipText = "Select Level 2 Filter";
			this.mLevel2FilterToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.mLevel2FilterToolStripComboBox_SelectedIndexChanged);
			// 
			// mApplyFilterToolStripButton
			// 
			this.mApplyFilterToolStripButton.ForeColor = System.Drawing.Color.Black;
			this.mApplyFilterToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mApplyFilterToolStripButton.Image")));
			this.mApplyFilterToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.mApplyFilterToolStripButton.Name = "mApplyFilterToolStripButton";
			this.mApplyFilterToolStripButton.Size = new System.Drawing.Size(58, 22);
			this.mApplyFilterToolStripButton.Text = "Apply";
			this.mApplyFilterToolStripButton.ToolTipText = "Apply Filter";
			this.mApplyFilterToolStripButton.Click += new System.EventHandler(this.mApplyFilterToolStripButton_Click);
			// 
			// mLanguageToolStrip
			// 
			this.mLanguageToolStrip.BackColor = System.Drawing.Color.Honeydew;
			this.mLanguageToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.mLanguageToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mFileToolStripDropDownButton,
            this.mToolStripSeparator1,
            this.mLanguageToolStripDropDownButton,
            this.mToolStripSeparator2,
            this.mFilterToolStripLabel,
            this.mLevel1FilterToolStripComboBox,
            this.mFilterSeparatorLabel,
            this.mLevel2FilterToolStripComboBox,
            this.mApplyFilterToolStripButton,
            this.mToolStripSeparator3,
            this.mFindToolStripButton,
            this.mToolStripSeparator4,
            this.mEditToolStripButton});
			this.mLanguageToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.mLanguageToolStrip.Location = new System.Drawing.Point(0, 0);
			this.mLanguageToolStrip.Name = "mLanguageToolStrip";
			this.mLanguageToolStrip.Size = new System.Drawing.Size(888, 25);
			this.mLanguageToolStrip.TabIndex = 5;
			this.mLanguageToolStrip.MouseEnter += new System.EventHandler(this.mLanguageToolStrip_MouseEnter);
			// 
			// mFileToolStripDropDownButton
			// 
			this.mFileToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.mFileToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mFileNewToolStripMenuItem,
            this.mFileToolStripSeparator2,
            this.mFileImportToolStripMenuItem,
            this.mFileExportToolStripMenuItem,
            this.mFileToolStripSeparator1,
            this.mFileSaveToolStripMenuItem,
            this.mFileExitToolStripMenuItem});
			this.mFileToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("mFileToolStripDropDownButton.Image")));
			this.mFileToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.mFileToolStripDropDownButton.Name = "mFileToolStripDropDownButton";
			this.mFileToolStripDropDownButton.Size = new System.Drawing.Size(38, 22);
			this.mFileToolStripDropDownButton.Text = "File";
			// 
			// mFileNewToolStripMenuItem
			// 
			this.mFileNewToolStripMenuItem.Name = "mFileNewToolStripMenuItem";
			this.mFileNewToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.mFileNewToolStripMenuItem.Text = "New";
			this.mFileNewToolStripMenuItem.ToolTipText = "New Language";
			this.mFileNewToolStripMenuItem.Click += new System.EventHandler(this.mFileNewToolStripMenuItem_Click);
			// 
			// mFileToolStripSeparator2
			// 
			this.mFileToolStripSeparator2.Name = "mFileToolStripSeparator2";
			this.mFileToolStripSeparator2.Size = new System.Drawing.Size(149, 6);
			// 
			// mFileImportToolStripMenuItem
			// 
			this.mFileImportToolStripMenuItem.Image = global::CatLanguage.Properties.Resources.Import;
			this.mFileImportToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.mFileImportToolStripMenuItem.Name = "mFileImportToolStripMenuItem";
			this.mFileImportToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.mFileImportToolStripMenuItem.Text = "Import";
			this.mFileImportToolStripMenuItem.ToolTipText = "Import Language Data";
			this.mFileImportToolStripMenuItem.Click += new System.EventHandler(this.mFileImportToolStripMenuItem_Click);
			// 
			// mFileExportToolStripMenuItem
			// 
			this.mFileExportToolStripMenuItem.Image = global::CatLanguage.Properties.Resources.Export;
			this.mFileExportToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.mFileExportToolStripMenuItem.Name = "mFileExportToolStripMenuItem";
			this.mFileExportToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.mFileExportToolStripMenuItem.Text = "Export";
			this.mFileExportToolStripMenuItem.ToolTipText = "Export Language Data";
			this.mFileExportToolStripMenuItem.Click += new System.EventHandler(this.mFileExportToolStripMenuItem_Click);
			// 
			// mFileToolStripSeparator1
			// 
			this.mFileToolStripSeparator1.Name = "mFileToolStripSeparator1";
			this.mFileToolStripSeparator1.Size = new System.Drawing.Size(149, 6);
			// 
			// mFileSaveToolStripMenuItem
			// 
			this.mFileSaveToolStripMenuItem.Image = global::CatLanguage.Properties.Resources.Save;
			this.mFileSaveToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.mFileSaveToolStripMenuItem.Name = "mFileSaveToolStripMenuItem";
			this.mFileSaveToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.mFileSaveToolStripMenuItem.Text = "Save";
			this.mFileSaveToolStripMenuItem.ToolTipText = "Save Changes";
			this.mFileSaveToolStripMenuItem.Click += new System.EventHandler(this.mFileSaveToolStripMenuItem_Click);
			// 
			// mFileExitToolStripMenuItem
			// 
			this.mFileExitToolStripMenuItem.Name = "mFileExitToolStripMenuItem";
			this.mFileExitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.mFileExitToolStripMenuItem.Text = "Exit";
			this.mFileExitToolStripMenuItem.ToolTipText = "Exit C.A.T Language Editor";
			this.mFileExitToolStripMenuItem.Click += new System.EventHandler(this.mFileExitToolStripMenuItem_Click);
			// 
			// mLanguageToolStripDropDownButton
			// 
			this.mLanguageToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.mLanguageToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("mLanguageToolStripDropDownButton.Image")));
			this.mLanguageToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.mLanguageToolStripDropDownButton.Name = "mLanguageToolStripDropDownButton";
			this.mLanguageToolStripDropDownButton.Size = new System.Drawing.Size(72, 22);
			this.mLanguageToolStripDropDownButton.Text = "Language";
			// 
			// mToolStripSeparator3
			// 
			this.mToolStripSeparator3.Name = "mToolStripSeparator3";
			this.mToolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// mFindToolStripButton
			// 
			this.mFindToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mFindToolStripButton.Image")));
			this.mFindToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.mFindToolStripButton.Name = "mFindToolStripButton";
			this.mFindToolStripButton.Size = new System.Drawing.Size(50, 22);
			this.mFindToolStripButton.Text = "Find";
			this.mFindToolStripButton.ToolTipText = "Find String";
			this.mFindToolStripButton.Click += new System.EventHandler(this.mFindToolStripButton_Click);
			// 
			// mToolStripSeparator4
			// 
			this.mToolStripSeparator4.Name = "mToolStripSeparator4";
			this.mToolStripSeparator4.Size = new System.Drawing.Size(6, 25);
			// 
			// mEditToolStripButton
			// 
			this.mEditToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mEditToolStripButton.Image")));
			this.mEditToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.mEditToolStripButton.Name = "mEditToolStripButton";
			this.mEditToolStripButton.Size = new System.Drawing.Size(47, 22);
			this.mEditToolStripButton.Text = "Edit";
			this.mEditToolStripButton.ToolTipText = "Edit Curent Cell";
			this.mEditToolStripButton.Click += new System.EventHandler(this.mEditToolStripButton_Click);
			// 
			// LanguageForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.MintCream;
			this.ClientSize = new System.Drawing.Size(888, 415);
			this.Controls.Add(this.mLanguageToolStrip);
			this.Controls.Add(this.mLanguageDataGridView);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "LanguageForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Tag = "CatLanguage.LanguageForm";
			this.Text = "Language Editor";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LanguageForm_FormClosing);
			this.Load += new System.EventHandler(this.LanguageForm_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LanguageForm_KeyDown);
			this.MouseEnter += new System.EventHandler(this.LanguageForm_MouseEnter);
			((System.ComponentModel.ISupportInitialize)(this.mLanguageDataGridView)).EndInit();
			this.mLanguageToolStrip.ResumeLayout(false);
			this.mLanguageToolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion Windows Form Designer generated code
	}
}
