using System;
using System.Windows.Forms;

namespace CatDataCollector
{
    static class Program
    {
        /// <summary>
        /// Starts the Data Collector. It takes no arguments: CatManager's Data Log "View" writes
        /// Selections.xml first, and the grid loads the serials and days chosen there.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new CatDataForm());
        }
    }
}
