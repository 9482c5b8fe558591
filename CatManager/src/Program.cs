using System;
using System.Windows.Forms;
using CatCommon.AccessProtection;
using CatCommon.CatRegistry;
using CatCommon.Encryption;
using CatCommon.LanguageData;
using CatCommon.WebServiceInterface;

namespace CatManager
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The web service calls are allowed for the User role only once its token is given.
            string szToken = string.Empty;
            Encryption.Encrypt("C47U53R", ref szToken);
            AccessProtection.Instance.AccessToken(szToken);

            // The registry keys and the data folder, then the language texts, before the first form.
            CatRegistry registry = CatRegistry.Instance;
            LanguageData language = LanguageData.Instance;

            Application.Run(new CatForm(WebServiceInterface.Instance));
        }
    }
}
