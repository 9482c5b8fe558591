/*
 * Small window that shows a translated "Please Wait" title and an "Initialising USB ..." message
 * while the USB link starts.
 */
using System;
using System.Windows.Forms;

using CatCommon;
using CatCommon.ExceptionLog;
using CatCommon.LanguageData;

namespace CatManager.ConnectUsbForm
{
    public partial class ConnectUsbForm : Form
    {
        #region Constructor
        public ConnectUsbForm()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Texts are applied on Load, so they replace the designer defaults before the form
        /// appears.
        /// </summary>
        private void ConnectUsbForm_Load(object sender, EventArgs e)
        {
            try
            {
                SetLanguages(this, new EventArgs());
            }
            catch (Exception exception)
            {
                ExceptionLog.Instance.Write("ConnectUsbForm.ConnectUsbForm_Load", exception);
            }

        }

        /// <summary>
        /// Looks up the title and label texts by tag name, passing the English text with each tag;
        /// a failure is logged and the designer texts stay.
        /// </summary>
        private void SetLanguages(object sender, EventArgs e)
        {
            try
            {
                this.Text = LanguageData.Instance.GetTagFromName("CatManager.ConnectUsbForm.Text", "Please Wait");
                this.mLabel.Text = LanguageData.Instance.GetTagFromName("CatManager.ConnectUsbForm.Label.Text", "Initialising USB ...");
            }
            catch (Exception exception) { ExceptionLog.Instance.Write("ConnectUsbForm.SetLanguages", exception); }
        }
    }
}
