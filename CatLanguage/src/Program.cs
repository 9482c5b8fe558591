using System;
using System.Windows.Forms;

using CatCommon.CatRegistry;

namespace CatLanguage
{
    static class Program
    {
        /// <summary>
        /// Starts the Language Editor. args[0], when given, is a form Tag "Level1.Level2" (as
        /// Ctrl+F3 shows it) that the table is filtered on at its first load.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();

            // The programs' first start step: the registry keys and the data folder, which brings
            // the shipped Languages folder into the user's data folder.
            CatRegistry registry = CatRegistry.Instance;

            Application.Run(new LanguageForm.LanguageForm("Language Editor", args));
        }
    }
}
