/*
 * Runs CatManager's eCert tab jobs against the simulated unit and checks their results in the
 * unit, in the certificate folder, in the tab's controls and in the server's credit count. The
 * constructor signs in and plugs in the plain unit description before each test, so every test
 * starts from an identified unit. Variant unit descriptions are written to the temp folder and
 * plugged in with PlugIn. A finally block then plugs the plain one back in. Private members of
 * ValidationForm are reached through reflection, and its question boxes are answered by a WinForms
 * timer while the modal call runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using CatCommon;
using CatCommon.CatRegistry;
using CatCommon.CommonData;
using CatCommon.UsbInterface;
using CatCommon.WebServiceInterface;
using CatManager.ConnectionManager;
using CatManager.ValidationForm;
using CatManager.ValidationForm.ValidationFormData;
using Xunit;

namespace CatSuite.Tests
{
    [CollectionDefinition("eCert tab", DisableParallelization = true)]
    public class EcertTabCollection
    {
    }

    /// <summary>
    /// The eCert tab's jobs: signed in as the server's SUPER user (25 credits) with the simulated
    /// unit of stubs/CatUnit identified, as CatManager is after sign-in and identify. The unit, the
    /// web role and the certificate folder are shared: these tests run alone.
    /// </summary>
    [Collection("eCert tab")]
    public class EcertTests : IClassFixture<CatrosServerFixture>
    {
        private const string SERIAL = "10/C4AB01-12345";
        /// <summary>
        /// The folder name is SERIAL with its slash removed, so the unit's "10/C4AB01-12345" files
        /// sit under "10C4AB01-12345".
        /// </summary>
        private static readonly string CertificateFolder = Path.Combine(FileManagement.GetFolderPath(FileManagement.FolderType.Certificates), "10C4AB01-12345");

        public EcertTests()
        {
            // Credentials go into CatRegistry before plugging in, so the identify and the later
            // server calls act as this user.
            CatRegistry.Instance.SetUsername("super@company.example");
            CatRegistry.Instance.SetPassword("Super1234");
            PlugIn(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CatUnit.xml"));
        }

        /// <summary>Plugs in the unit described by szFile and identifies it as CatForm's identify thread does.</summary>
        private static void PlugIn(string szFile)
        {
            // CAT_UNIT names the XML that the simulated unit serves, so replugging with another
            // file swaps the unit's contents. UsbInterface.Initialise must return 0 before the
            // identify can run.
            Environment.SetEnvironmentVariable("CAT_UNIT", szFile);
            UsbInterface.New();
            Assert.Equal(0, UsbInterface.Initialise());
            // The ConnectionManager type is found by name in the IdentifyThread assembly. Its
            // singleton's USB status is set by parsing the enum member name "Connected", before
            // the identify runs.
            Type connection = typeof(IdentifyThread).Assembly.GetType("CatManager.ConnectionManager.ConnectionManager");
            PropertyInfo status = connection.GetProperty("MyUSBConnectionStatus");
            status.SetValue(connection.GetProperty("Instance").GetValue(null), Enum.Parse(status.PropertyType, "Connected"));
            // Run is called on the test thread with two unsignalled events and a null third
            // argument, so the identify completes before the status is checked.
            new IdentifyThread(new ManualResetEvent(false), new ManualResetEvent(false), null).Run();
            Assert.Equal("Success", connection.GetProperty("MyIdentifyStatus").GetValue(connection.GetProperty("Instance").GetValue(null)).ToString());
        }

        /// <summary>
        /// Reads the signed-in user from the registry and fetches its record from the server. It
        /// returns EcertCount as an int, and int.Parse throws if that field is not a number.
        /// </summary>
        private static int Credits()
        {
            var user = new User();
            user.ReadFromRegistry();
            Assert.True(user.GetUserRecord());
            return int.Parse(user.EcertCount);
        }

        private static string NewestHtml()
        {
            // Picks the "~t*.html" file most recently written in the certificate folder, which is
            // the certificate the latest print produced. Last throws if no such file exists.
            return new DirectoryInfo(FileManagement.GetFolderPath(FileManagement.FolderType.Certificates)).GetFiles("~t*.html")
                .OrderBy(file => file.LastWriteTimeUtc).Last().FullName;
        }

        [Fact]
        public void FactoryCertificateIsRetrievedListedAndPrinted()
        {
            // The calibration job reads the unit's factory calibration and writes its XML into
            // CertificateFolder. ValidationFormData.Status reports whether it succeeded.
            new CatManager.ValidationForm.CalibrationProcess.CalibrationProcess(new ManualResetEvent(false), new ManualResetEvent(false), null).Run();
            Assert.True(ValidationFormData.Instance.Status);

            // The calibration date of the unit's CSV names the file; the dates come from its eCert block.
            string szFile = Path.Combine(CertificateFolder, "10C4AB01-12345_CAL_15-01-2025.xml");
            // The file name is built as serial without the slash, then "_CAL_", then the
            // calibration date in dd-MM-yyyy form.
            Assert.True(File.Exists(szFile));
            string szXml = File.ReadAllText(szFile);
            Assert.Contains("<IssueDate>15/01/2025</IssueDate>", szXml);
            Assert.Contains("<Customer>super@company.example</Customer>", szXml);

            // The list and the HTML certificate beside the shipped resources.
            using (var host = new System.Windows.Forms.Form())
            using (var form = new ValidationForm())
            {
                // ValidationForm is added to a visible host form as a child control before
                // Populate fills its serial combo box and list.
                host.Controls.Add(form);
                host.Show();
                form.Populate();
                Assert.Contains(SERIAL, form.CalibrationSerialNumberToolStripComboBox.Items.Cast<string>());
                form.CalibrationSerialNumberToolStripComboBox.SelectedItem = SERIAL;
                // The calibration list is a private field. Column 1 of each row holds the
                // certificate type text used to find the factory entry.
                var list = (System.Windows.Forms.ListView)typeof(ValidationForm).GetField("mCalibrationListView", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                Assert.Contains(list.Items.Cast<System.Windows.Forms.ListViewItem>(), item => item.SubItems[1].Text == "Factory Calibration");

                // PrintCalibrationCertificate takes the serial with its slash and the dd-MM-yyyy
                // date, and writes a new ~t*.html file that NewestHtml then finds.
                typeof(ValidationForm).GetMethod("PrintCalibrationCertificate", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { SERIAL, "15-01-2025" });
                string szHtml = File.ReadAllText(NewestHtml());
                Assert.Contains("href=\"../Certificate/CalCert_stylesheet.css\"", szHtml);
                // The stylesheet link is relative to the HTML file's folder, so the check combines
                // that folder with the same relative path.
                Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(NewestHtml()), "../Certificate/CalCert_stylesheet.css")));
                Assert.Contains("10/C4AB01-12345", szHtml);
                Assert.Contains("<h2>PASS</h2>", szHtml);

                // Delete, its question answered Yes: the file and its list entry go.
                list.Items.Cast<System.Windows.Forms.ListViewItem>().First(item => item.SubItems[1].Text == "Factory Calibration").Selected = true;
                // The delete handler asks a modal question, and the timer ticks while that
                // question is up. Each tick looks for a visible open form whose type name contains
                // "MessageBox" and clicks its Yes button. The timer stops before the click so the
                // answer is given only once.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    var question = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Visible && f.GetType().Name.Contains("MessageBox"));
                    if (question != null)
                    {
                        timer.Stop();
                        question.Controls.OfType<System.Windows.Forms.Button>().First(button => button.Text.Contains("Yes")).PerformClick();
                    }
                };
                timer.Start();
                typeof(ValidationForm).GetMethod("mDeleteCertificateToolStripButton_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                // Stopped again after the handler returns, in case no question was ever found.
                timer.Stop();
                Assert.False(File.Exists(szFile));
                Assert.DoesNotContain(list.Items.Cast<System.Windows.Forms.ListViewItem>(), item => item.SubItems[1].Text == "Factory Calibration");

                // Every row reads PASS but one measured value is not a number: the certificate reads FAIL.
                string szUnit = Path.Combine(Path.GetTempPath(), "CatUnitFaultyValue.xml");
                // Every occurrence of the measured value 0.998 in a "D,8192," row becomes "----",
                // while the rows' PASS results stay as they are.
                File.WriteAllText(szUnit, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CatUnit.xml"))
                    .Replace("D,8192,0.998,", "D,8192,----,"));
                // The finally block plugs the plain unit back in even when an assertion fails, so
                // the constructor's state is restored for the rest of the run.
                try
                {
                    PlugIn(szUnit);
                    // The calibration job is rerun against the faulty unit so that its XML is
                    // rewritten before the certificate is printed again.
                    new CatManager.ValidationForm.CalibrationProcess.CalibrationProcess(new ManualResetEvent(false), new ManualResetEvent(false), null).Run();
                    typeof(ValidationForm).GetMethod("PrintCalibrationCertificate", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { SERIAL, "15-01-2025" });
                    Assert.Contains("<h2>FAIL</h2>", File.ReadAllText(NewestHtml()));
                }
                finally
                {
                    PlugIn(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CatUnit.xml"));
                }
            }
        }

        [Fact]
        public void EcertPassesUsingOneCreditAndFailsWhenTheUnitReadsOutsideTheLimits()
        {
            // The operator details are stored in the registry before the tab opens. Open must then
            // leave the eCert button enabled for the validation to be offered.
            CatRegistry.Instance.SetOperatorName("A. Tester");
            CatRegistry.Instance.SetOperatorTitle("Engineer");
            CatRegistry.Instance.SetOperatorID("T1");
            using (var form = new ValidationForm())
            {
                form.Open();
                Assert.True(form.EcertValidationToolStripButton.Enabled);

                // Pass: the unit reads its self-test signal as at calibration.
                new CatManager.ValidationForm.ValidationProcess.ValidationProcess(new ManualResetEvent(false), new ManualResetEvent(false), null).Run();
                Assert.True(ValidationFormData.Instance.Status);
                Assert.True(ValidationFormData.Instance.ValidationData.OverallStatus);
                // The count is read before mValidationThreadFinished, which finishes a passed
                // validation. The count afterwards is one lower.
                int nCredits = Credits();
                form.mValidationThreadFinished();
                Assert.Equal(nCredits - 1, Credits());

                // The unit's eCert block now holds today's eCert and a year's validity; the VAL XML and its HTML are written.
                var ecert = new CatManager.EcertData.EcertData();
                // ReadCalSafe fills the eCert block from the unit and returns 0 on success.
                Assert.Equal(0, CatManager.CommonMessage.CommonMessage.ReadCalSafe(ref ecert));
                Assert.Equal(366u, ecert.EcertValidityPeriod);
                // EcertDate counts seconds from 1970-01-01, so adding them to that epoch gives the
                // issue day, which must be the current UTC date.
                Assert.Equal(DateTime.UtcNow.Date, new DateTime(1970, 1, 1).AddSeconds(ecert.EcertDate));
                // The VAL file name uses the same dd-MM-yyyy form as the CAL file, taken from UTC.
                string szIssue = DateTime.UtcNow.ToString("dd-MM-yyyy");
                Assert.True(File.Exists(Path.Combine(CertificateFolder, "10C4AB01-12345_VAL_" + szIssue + ".xml")));
                Assert.Contains("../Certificate/rdlogo.jpg", File.ReadAllText(NewestHtml()));

                // Fail: the LF top channel reads 2 % high, outside the server's 0.5 % limits; no credit is used.
                string szUnit = Path.Combine(Path.GetTempPath(), "CatUnitOutOfLimits.xml");
                // A SelfTest element is appended inside the root element. Its first LF value,
                // 0.82875, is the reference 0.8125 × 1.02, so the LF top channel reads 2 % high.
                // The HF values and the second LF value stay as they are.
                File.WriteAllText(szUnit, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CatUnit.xml"))
                    .Replace("</CatUnit>", "<SelfTest Lf=\"0.82875 0.40625\" Hf=\"0.5 0.25\" /></CatUnit>"));
                try
                {
                    PlugIn(szUnit);
                    new CatManager.ValidationForm.ValidationProcess.ValidationProcess(new ManualResetEvent(false), new ManualResetEvent(false), null).Run();
                    Assert.True(ValidationFormData.Instance.ValidationData.HighFrequencyData.Status);
                    Assert.False(ValidationFormData.Instance.ValidationData.LowFrequencyData.Status);
                    Assert.False(ValidationFormData.Instance.ValidationData.OverallStatus);
                    form.mValidationThreadFinished();
                    // The count still equals the earlier nCredits - 1, so finishing a failed
                    // validation used no credit.
                    Assert.Equal(nCredits - 1, Credits());

                    // Erased LF references (unprogrammed flash reads as NaN) fail as well.
                    File.WriteAllText(szUnit, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CatUnit.xml"))
                        .Replace("9375 1 0 0.8125 0.40625", "9375 1 0 0xFFFFFFFF 0xFFFFFFFF")
                        .Replace("</CatUnit>", "<SelfTest Lf=\"0.8125 0.40625\" Hf=\"0.5 0.25\" /></CatUnit>"));
                    PlugIn(szUnit);
                    new CatManager.ValidationForm.ValidationProcess.ValidationProcess(new ManualResetEvent(false), new ManualResetEvent(false), null).Run();
                    Assert.False(ValidationFormData.Instance.ValidationData.LowFrequencyData.Status);
                }
                finally
                {
                    PlugIn(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CatUnit.xml"));
                }
            }
        }
    }
}
