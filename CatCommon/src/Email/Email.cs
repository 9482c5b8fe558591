/*
 * Sends one e-mail in the background. EmailWorker.Send checks that the server, sender and
 * recipient are non-empty, packs the arguments into an EmailObject and hands it to a
 * BackgroundWorker. The worker's DoWork handler builds an HTML MailMessage, adds an optional file
 * attachment, and sends it through SmtpClient. Send returns as soon as the work is queued. Any
 * failure in building or sending is only written to the exception log, so callers get no success
 * or error result.
 */
using System;
using System.ComponentModel;
using System.Net.Mail;

using CatCommon.ExceptionLog;

namespace CatCommon.Email
{
    /// <summary>
    /// Holds the fields of one message and is passed as the worker argument. The default
    /// constructor sets every field to an empty string rather than null.
    /// </summary>
    public class EmailObject
    {
        private string mszMailServer;
        private string mszTo;
        private string mszFrom;
        private string mszSubject;
        private string mszBody;
        private string mszAttachment;

        public EmailObject()
        {
            mszMailServer = string.Empty;
            mszTo = string.Empty;
            mszFrom = string.Empty;
            mszSubject = string.Empty;
            mszBody = string.Empty;
            mszAttachment = string.Empty;
        }

        public EmailObject(string szMailServer, string szTo, string szFrom, string szSubject, 
                            string szBody, string szAttachment)
        {
            mszMailServer = szMailServer;
            mszTo = szTo;
            mszFrom = szFrom;
            mszSubject = szSubject;
            mszBody = szBody;
            mszAttachment = szAttachment;
        }

        public string MailServer
        {
            get { return mszMailServer; }
            set { mszMailServer = value; }
        }

        public string To
        {
            get { return mszTo; }
            set { mszTo = value;}
        }

        public string From
        {
            get { return mszFrom;  }
            set { mszFrom = value;}
        }

        public string Subject
        {
            get { return mszSubject; }
            set { mszSubject = value; }
        }

        public string Body
        {
            get { return mszBody; }
            set { mszBody = value; }
        }

        public string Attachment
        {
            get { return mszAttachment; }
            set { mszAttachment = value; }
        }
    }

    public class EmailWorker
    {
        private BackgroundWorker mBackgroundWorker;

        public EmailWorker()
        {
            try
            {
                mBackgroundWorker = new BackgroundWorker();
                mBackgroundWorker.DoWork += mBackgroundWorker_DoWork;
                mBackgroundWorker.RunWorkerCompleted += mBackgroundWorker_RunWorkerCompleted;
            }
            catch (System.Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write(
                    "EmailWorker.EmailWorker",
                    ex);
            }
        }

        /// <summary>
        /// Runs on a worker thread. If e.Argument is not an EmailObject, Email is null and the
        /// resulting exception is logged. To and From must parse as a MailAddress or the send is
        /// abandoned. A non-empty Attachment is treated as a file path to attach.
        /// </summary>
        void mBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                EmailObject Email = e.Argument as EmailObject;

                using (MailMessage message = new MailMessage())
                {
                    message.To.Add(new MailAddress(Email.To));
                    message.Subject = Email.Subject;
                    message.From = new MailAddress(Email.From);
                    message.Body = Email.Body;
                    message.IsBodyHtml = true;
                    if (!string.IsNullOrEmpty(Email.Attachment))
                    {
                        message.Attachments.Add(new Attachment(Email.Attachment));
                    }
                    using (var smtp = new SmtpClient(Email.MailServer))
                    {
                        smtp.Send(message);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write(
                    "EmailWorker.mBackgroundWorker_DoWork",
                    ex);
            }

        }

        void mBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        /// <summary>
        /// Each call creates a fresh worker, so RunWorkerAsync is never called on a busy worker and
        /// several sends can run at once. The parameter order here is server, from, to, while
        /// EmailObject's constructor takes to before from; _Send passes them in the right order.
        /// </summary>
        public static void Send( string szMailServer, string szFrom, string szTo, string szSubject,
                                    string szBody, string szAttachment )
        {
            var Email = new EmailWorker();
            Email._Send(szMailServer, szFrom, szTo, szSubject, szBody, szAttachment );
        }

        private void _Send(string szMailServer, string szFrom, string szTo, string szSubject,
                                    string szBody, string szAttachment)
        {
            // If the server, sender or recipient is missing, the message is dropped without any
            // log entry.
            if( string.IsNullOrEmpty(szMailServer) || string.IsNullOrEmpty(szFrom) || string.IsNullOrEmpty(szTo))
            {
                return;
            }
            try
            {
                var Email = new EmailObject(szMailServer, szTo, szFrom, szSubject, szBody, szAttachment );
                mBackgroundWorker.RunWorkerAsync(Email);
            }
            catch (System.Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write(
                    "EmailWorker._Send",
                    ex);
            }
        }
    }
}
