/*
 * Keeps a plain-text log of system messages in the folder that FileManagement returns for error
 * logs. The single instance, created on first use of Instance, makes sure the folder and the file
 * exist. Write then appends each entry to that file as a time-and-date line followed by the
 * message line. Failures go to ExceptionLog and to a message box whose text comes from
 * LanguageData, with built-in fallback strings.
 */
namespace CatManager.SystemMessageLog
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    public class SystemMessageLog
    {
        private static SystemMessageLog mInstance;
        /// <summary>
        /// Holds the folder path during construction and the full file path afterwards.
        /// </summary>
        private string mszFile;

        private SystemMessageLog()
        {
            // Runs once, on the first access to Instance, so any message box from here appears at
            // that moment.
            this.mszFile = CatCommon.FileManagement.GetFolderPath(CatCommon.FileManagement.FolderType.ErrorLogs);
            if (!Directory.Exists(this.mszFile))
            {
                try
                {
                    Directory.CreateDirectory(this.mszFile);
                }
                catch (Exception ex)
                {
                    CatCommon.ExceptionLog.ExceptionLog.Instance.Write("SystemMessageLog.SystemMessageLog", ex);
                    string szCaption = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.MessageBox.Text", "C.A.T Manager™");
                    string szText = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.MessageBox.CreateFolderError", "Error Creating Folder");
                    MessageBox.Show(szText, szCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            // The file name is appended even if folder creation failed, so the file step still
            // runs and may show its own box.
            this.mszFile = Path.Combine(this.mszFile, "SystemMessage.Log");
            if (!File.Exists(this.mszFile))
            {
                try
                {
                    // Close releases the handle that File.Create returns, so Write can later open
                    // the file for appending.
                    File.Create(this.mszFile).Close();
                }
                catch (Exception ex)
                {
                    CatCommon.ExceptionLog.ExceptionLog.Instance.Write("SystemMessageLog.SystemMessageLog2", ex);
                    string szCaption = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.MessageBox.Text", "C.A.T Manager™");
                    string szText = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.MessageBox.CreateLogError", "Error Creating Message Log");
                    MessageBox.Show(szText, szCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        public static SystemMessageLog Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new SystemMessageLog();
                }
                return mInstance;
            }
        }

        public void Write(string szSystemMessage)
        {
            try
            {
                // The file is opened on every call; no writer is kept between messages.
                StreamWriter sw = File.AppendText(this.mszFile);
                sw.WriteLine("{0} {1}", System.DateTime.Now.ToLongTimeString(), System.DateTime.Now.ToLongDateString());
                sw.WriteLine(szSystemMessage);
                sw.Flush();
                sw.Close();
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("SystemMessageLog.Write", ex);
                string szCaption = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.MessageBox.Text", "C.A.T Manager™");
                string szText = CatCommon.LanguageData.LanguageData.Instance.GetTagFromName("CatManager.MessageBox.WriteSystemLogError", "Error Writing to System Message Log");
                MessageBox.Show(szText, szCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
