/*
 * Appends timestamped entries to one exception log file through a lazily created shared instance.
 * The constructor makes sure the error-log folder and file exist and records the file path. Both
 * Write overloads append to that path and swallow every error, so logging never throws back into
 * its caller.
 */
using System;
using System.IO;

namespace CatCommon.ExceptionLog
{
    public class ExceptionLog
    {
        private static ExceptionLog mInstance;

        public static ExceptionLog Instance
        {
            get
            {
                // The instance is created on first access and reused after that.
                if (mInstance == null)
                    mInstance = new ExceptionLog();
                return mInstance;
            }
        }

        public string FilePath { get; }

        private ExceptionLog()
        {
            string szFolder = FileManagement.GetFolderPath(FileManagement.FolderType.ErrorLogs);
            // If the folder cannot be created, construction stops before FilePath is set. Every
            // later Write then fails inside its catch and writes nothing.
            if (!Directory.Exists(szFolder))
            {
                try
                {
                    Directory.CreateDirectory(szFolder);
                }
                catch
                {
                    return;
                }
            }
            string szFilePath = FilePath = Path.Combine(szFolder, "CatManagerException.Log");
            if (!File.Exists(szFilePath))
            {
                try
                {
                    File.Create(szFilePath).Close();
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// write text to the exception log file
        /// </summary>
        /// <param name="szException"></param>
        public void Write(string szException)
        {
            // Each entry starts with the long time followed by the long date, then the text on its
            // own line.
            try
            {
                StreamWriter sw = File.AppendText(FilePath);
                sw.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(),
                    DateTime.Now.ToLongDateString());
                sw.WriteLine(szException);
                sw.Flush();
                sw.Close();
            }
            catch { }
        }

        /// <summary>
        /// Write exception with module
        /// </summary>
        /// <param name="szModule">The module type</param>
        /// <param name="ex"></param>
        public void Write(string szModule, Exception ex)
        {
            try
            {
                using (StreamWriter sw = File.AppendText(FilePath))
                {
                    sw.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(),
                        DateTime.Now.ToLongDateString());
                    sw.WriteLine(szModule);
                    WriteException(ex);
                    sw.Flush();
                    sw.Close();

                    // A local function that captures sw. For an AggregateException it recurses
                    // into every inner exception; otherwise it follows the InnerException chain
                    // until it reaches null. Each nested exception gets its own Msg/Tgt/Src/Stk
                    // lines.
                    void WriteException(Exception exception)
                    {
                        sw.WriteLine("Msg: " + exception.Message);
                        sw.WriteLine("Tgt: " + exception.TargetSite?.ToString());
                        sw.WriteLine("Src: " + exception.Source);
                        sw.WriteLine("Stk: " + exception.StackTrace);
                        if (exception is AggregateException aggEx)
                        {
                            sw.WriteLine("Inner Exceptions:");
                            foreach (Exception innerEx in aggEx.InnerExceptions)
                            {
                                WriteException(innerEx);
                            }
                        }
                        else if (exception.InnerException != null)
                        {
                            sw.WriteLine("Inner Exception:");
                            WriteException(exception.InnerException);
                        }
                    }

                }
            }
            catch { }
        }

    }
}
