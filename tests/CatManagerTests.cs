using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CatCommon.AccessProtection;
using CatCommon.CatRegistry;
using CatCommon.Encryption;
using CatCommon.LanguageData;
using CatCommon.WebServiceInterface;
using CatManager;
using Xunit;

namespace CatSuite.Tests
{
    /// <summary>CatManager's start: the main window as Program.Main makes it.</summary>
    [Collection("CatCommon data")]
    public class CatManagerTests
    {
        private static T Field<T>(CatForm form, string szName)
        {
            return (T)typeof(CatForm).GetField(szName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void MainWindowOpensWithTheSoftwareAndDataLogTabsAndCreatesEveryTabForm()
        {
            string szToken = string.Empty;
            Encryption.Encrypt("C47U53R", ref szToken);
            AccessProtection.Instance.AccessToken(szToken);
            CatRegistry registry = CatRegistry.Instance;
            LanguageData language = LanguageData.Instance;

            using (CatForm form = new CatForm(WebServiceInterface.Instance))
            {
                Assert.True(AccessProtection.Instance.User);

                // The constructors catch their own failures: a step that throws leaves the hidden
                // tabs in place, a form without its page or a form without its controls.
                TabControl tabs = Field<TabControl>(form, "mMainTabControl");
                Assert.Equal(new[] { "mSoftwareTabPage", "mDataLogTabPage" }, tabs.TabPages.Cast<TabPage>().Select(page => page.Name));
                foreach (string szForm in new[] { "mSoftwareForm", "mDataLogForm", "mConfigurationForm", "mValidationForm", "mUserAccountForm", "mMessageControl" })
                {
                    Control control = Field<Control>(form, szForm);
                    Assert.True(control?.Parent != null && control.Controls.Count > 0, szForm);
                }
            }
        }
    }
}
