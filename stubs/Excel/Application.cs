// Stand-in for Microsoft Excel (Microsoft.Office.Interop.Excel): the Application object. It has no
// window; its workbooks live in memory until they are saved.
namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        #region Member Variables

        private bool mbVisible;
        private bool mbDisplayAlerts = true;
        private readonly Workbooks mWorkbooks = new Workbooks();

        #endregion

        #region Properties

        /// <summary>Kept only: the stand-in never shows a window.</summary>
        public bool Visible
        {
            get { return mbVisible; }
            set { mbVisible = value; }
        }

        /// <summary>Kept only: the stand-in never prompts, it overwrites on SaveAs.</summary>
        public bool DisplayAlerts
        {
            get { return mbDisplayAlerts; }
            set { mbDisplayAlerts = value; }
        }

        public Workbooks Workbooks
        {
            get { return mWorkbooks; }
        }

        #endregion

        #region Methods

        /// <summary>Closes every open workbook without saving it.</summary>
        public void Quit()
        {
            mWorkbooks.CloseAll();
        }

        #endregion
    }
}
