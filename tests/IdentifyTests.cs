/*
 * Drives CatManager's identify, configuration write and firmware update threads directly against
 * the simulated unit and checks what lands in the ConnectionManager singleton and on the unit. The
 * constructor replugs the plain unit, marks USB connected and the web service offline, so each
 * test starts offline. A test that needs the server's time sets it online itself. Faults are
 * injected by OnFaultyLine, which swaps UsbInterface's private device for a FaultyLine wrapper for
 * the length of one job. A finally block then puts the device back.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using CatCommon.CommonData;
using CatCommon.UsbInterface;
using CatManager.ConnectionManager;
using CatManager.FirmwareMessage;
using Xunit;
using Config = CatCommon.ConfigurationData.ConfigurationData;
using Manager = CatManager.ConnectionManager.ConnectionManager;

namespace CatSuite.Tests
{
    /// <summary>
    /// CatManager's unit jobs without the windows: the identify, the configuration write and the
    /// firmware update, each against a freshly plugged-in CAT unit stand-in (stubs/CatUnit/CatUnit.xml).
    /// </summary>
    [Collection("CAT unit")]
    public class IdentifyTests
    {
        public IdentifyTests()
        {
            Environment.SetEnvironmentVariable("CAT_UNIT", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CatUnit.xml"));
            UsbInterface.New();
            Assert.Equal(0, UsbInterface.Initialise());
            // Identify needs the USB status Connected. Offline keeps the identify from setting the
            // clock until a test switches it online.
            Manager.Instance.MyUSBConnectionStatus = Manager.USBConnectionStatus.Connected;
            Manager.Instance.MyWebServiceConnectionStatus = Manager.WebServiceConnectionStatus.Offline;
        }

        private static void Identify()
        {
            new IdentifyThread(new ManualResetEvent(false), new ManualResetEvent(false), null).Run();
            // Every identify must end in Success, so a failing read fails the calling test here.
            Assert.Equal(Manager.IdentifyStatus.Success, Manager.Instance.MyIdentifyStatus);
        }

        /// <summary>
        /// UsbInterface's private static device, through which every command goes. OnFaultyLine
        /// replaces it temporarily.
        /// </summary>
        private static readonly System.Reflection.FieldInfo Device = typeof(UsbInterface).GetField("mUsbDevice", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

        /// <summary>Runs job with the unit behind a FaultyLine, then puts the plain line back.</summary>
        private static void OnFaultyLine(Predicate<uint[]> matches, bool bCommand, Action job)
        {
            // The device in place is kept so that the finally block restores it even if the job
            // throws.
            var device = (IUsbDevice)Device.GetValue(null);
            Device.SetValue(null, new FaultyLine(device, matches, bCommand));
            try
            {
                job();
            }
            finally
            {
                Device.SetValue(null, device);
            }
        }

        [Fact]
        public void IdentifyFillsTheConnectionManagerAndSetsAWrongClockFromServerTimeWhenSignedIn()
        {
            // A clock before the unit's dispatch date is set from the server's time, online only.
            Assert.Equal(0, CatManager.CommonMessage.CommonMessage.WriteRTC(new DateTime(2020, 5, 1, 12, 0, 0)));
            Identify();

            Manager manager = Manager.Instance;
            // The serial is a fixed-size ASCII byte field padded with NULs, which are trimmed
            // before comparing.
            Assert.Equal("10/C4AB01-12345", System.Text.Encoding.ASCII.GetString(manager.UnitHeader.CurrentConfiguration.UnitSerialNumber).TrimEnd('\0'));
            Assert.Equal(Config.ProductType.CAT4LOGGING, manager.UnitHeader.CurrentConfiguration.ProductType);
            Assert.Equal(Config.StrikeAlert.DISABLED, manager.UnitHeader.CurrentConfigurationSettings.Configuration.StrikeAlert);
            Assert.Equal(2020, (int)manager.RealTimeClock.Date.Year);
            // The unit's schema (2.5) and the PC's version (2.10) are checked separately. The
            // firmware update test expects the schema to become 2.10.
            Assert.Equal(new[] { 2, 5 }, new[] { (int)manager.UnitSchema.Major, (int)manager.UnitSchema.Minor });
            Assert.Equal(new[] { 2, 10 }, new[] { (int)manager.PCVersion.Major, (int)manager.PCVersion.Minor });
            Assert.Equal(new DateTime(2026, 1, 16), manager.CalSafeData.CalSafeDate);

            // Online with a server time set, the next identify writes that time to the wrong
            // clock. ReadRTC then gives back the same year, month, day, hour and minute, and
            // seconds are not compared.
            manager.MyWebServiceConnectionStatus = Manager.WebServiceConnectionStatus.Online;
            manager.ServerDateTime = new DateTime(2026, 3, 2, 10, 30, 0);
            Identify();
            var clock = new TimeDate();
            Assert.Equal(0, CatManager.CommonMessage.CommonMessage.ReadRTC(ref clock));
            Assert.Equal(new[] { 2026, 3, 2, 10, 30 }, new[] { (int)clock.Date.Year, clock.Date.Month, clock.Date.Day, clock.Time.Hour, clock.Time.Minute });
        }

        [Fact]
        public void WrittenConfigurationIsReadBackAtTheNextIdentify()
        {
            Identify();
            // Only the in-memory settings are changed. The download process writes them to the
            // unit, and the next identify replaces them with what the unit returns.
            Manager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.StrikeAlert = Config.StrikeAlert.ENABLED;
            Manager.Instance.CalSafeData.CalSafeDate = new DateTime(2025, 12, 29);

            new CatManager.ConfigurationForm.ConfigurationDownloadProcess.ConfigurationDownloadProcess(new ManualResetEvent(false), new ManualResetEvent(false), null).Run();
            Assert.True(CatManager.ConfigurationForm.ConfigurationFormData.ConfigurationFormData.Instance.Status);

            Identify();
            Assert.Equal(Config.StrikeAlert.ENABLED, Manager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.StrikeAlert);
            Assert.Equal(new DateTime(2025, 12, 29), Manager.Instance.CalSafeData.CalSafeDate);

            // A unit that refuses the CALSafe (eCert block) write: the write is reported failed.
            Manager.Instance.CalSafeData.CalSafeDate = new DateTime(2026, 6, 1);
            // The predicate tests words 2 and 3 of each command as sent. With bCommand true,
            // FaultyLine alters word 3 of a matching command before it reaches the unit.
            OnFaultyLine(command => command[2] == 606 && command[3] == 4, true,
                () => new CatManager.ConfigurationForm.ConfigurationDownloadProcess.ConfigurationDownloadProcess(new ManualResetEvent(false), new ManualResetEvent(false), null).Run());
            Assert.False(CatManager.ConfigurationForm.ConfigurationFormData.ConfigurationFormData.Instance.Status);
        }

        [Fact]
        public void FirmwareUpdateLeavesTheShippedVersionRecordOnTheUnit()
        {
            Identify();

            // A version record read with a wrong checksum is not rewritten: the update fails and the
            // unit keeps its record (2.05, bootloader 1.01).
            OnFaultyLine(command => command[2] == 409 && command[4] == 0xC8000, false,
                () => new CatManager.SoftwareForm.SoftwareDownloadProcess.SoftwareDownloadProcess(new ManualResetEvent(false), new ManualResetEvent(false), null).Run());
            Assert.False(CatManager.SoftwareForm.SoftwareFormData.SoftwareFormData.Instance.Status);
            var unitVersion = new C6748FirmwareVersion();
            Assert.Equal(0, new C6748FirmwareMessage().ReadAppFirmwareVersionSector(ref unitVersion));
            // The record still reads 205 and 101 after the failed update.
            Assert.Equal(new[] { 205u, 101u }, new[] { unitVersion.OverallVersion, unitVersion.BootloaderVersion });

            // A version file that lacks an element reads as no version at all.
            string szFile = Path.Combine(Path.GetTempPath(), "Firmware.xml");
            // The shipped Firmware.xml is copied to the temp folder with its Ble element removed,
            // and Read then yields an empty Product and version 0.
            File.WriteAllText(szFile, File.ReadAllText(Path.Combine(CatCommon.FileManagement.SourceDataDirectory, "C6748", "Firmware.xml")).Replace("<Ble>100</Ble>", ""));
            var fileVersion = new C6748FirmwareVersion();
            fileVersion.Read(szFile);
            Assert.Equal(new[] { "", "0" }, new[] { fileVersion.Product, fileVersion.OverallVersion.ToString() });

            // A fresh identify precedes the real update so that it starts from the unit's current
            // state.
            Identify();
            new CatManager.SoftwareForm.SoftwareDownloadProcess.SoftwareDownloadProcess(new ManualResetEvent(false), new ManualResetEvent(false), null).Run();
            Assert.True(CatManager.SoftwareForm.SoftwareFormData.SoftwareFormData.Instance.Status);

            var version = new C6748FirmwareVersion();
            Assert.Equal(0, new C6748FirmwareMessage().ReadAppFirmwareVersionSector(ref version));
            // After a successful update the unit's version record reads 210, and the identify
            // inside the update leaves UnitSchema at 2.10.
            Assert.Equal(210u, version.OverallVersion);
            Assert.Equal(new[] { 2, 10 }, new[] { (int)Manager.Instance.UnitSchema.Major, (int)Manager.Instance.UnitSchema.Minor });
        }

        [Fact]
        public void UpgradeStoppedFromItsDialogEndsBeforeTheUnitIsReadBack()
        {
            Identify();
            // The configuration object is captured by reference. Assert.Same at the end shows that
            // no read-back replaced it.
            Config.UnitConfiguration configuration = Manager.Instance.UnitHeader.CurrentConfiguration;
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            using (var host = new System.Windows.Forms.Form())
            using (var tab = new CatManager.ConfigurationForm.ConfigurationForm())
            {
                host.Controls.Add(tab);
                host.Show();
                // Stop is pressed as soon as the upgrade's dialog shows.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                // Each tick looks for a visible CancelThreadForm and clicks its private cancel
                // button. The timer stops first so the cancel is pressed once.
                timer.Tick += (sender, e) =>
                {
                    var dialog = System.Windows.Forms.Application.OpenForms.OfType<CatManager.CancelThreadForm.CancelThreadForm>().FirstOrDefault(form => form.Visible);
                    if (dialog != null)
                    {
                        timer.Stop();
                        ((System.Windows.Forms.Button)dialog.GetType().GetField("mCancelButton", flags).GetValue(dialog)).PerformClick();
                    }
                };
                timer.Start();
                // The click handler starts the upgrade on the thread held in the private
                // mUpgradeThread field and returns.
                tab.GetType().GetMethod("mDownloadSoftwareLabel_Click", flags).Invoke(tab, new object[] { null, EventArgs.Empty });
                var upgrade = (Thread)tab.GetType().GetField("mUpgradeThread", flags).GetValue(tab);
                // DoEvents keeps the message loop running while the upgrade thread is alive, so
                // the timer can tick and the dialog can take the click.
                while (upgrade.IsAlive)
                {
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            Assert.Same(configuration, Manager.Instance.UnitHeader.CurrentConfiguration);
        }

        /// <summary>
        /// A line to the unit that spoils the commands it matches (words as sent): bCommand changes the
        /// command's word 3, so that the unit refuses it; else the reply's first data word is
        /// changed with its packet checksum, so that the packet arrives whole with wrong data.
        /// </summary>
        private class FaultyLine : IUsbDevice
        {
            private readonly IUsbDevice mDevice;
            private readonly Predicate<uint[]> mMatches;
            private readonly bool mbCommand;
            /// <summary>
            /// Set by each Write and read by the following Read, so only the reply to a matching
            /// command is altered. This relies on every command write being followed by its read.
            /// </summary>
            private bool mbMatched;

            public FaultyLine(IUsbDevice device, Predicate<uint[]> matches, bool bCommand)
            {
                mDevice = device;
                mMatches = matches;
                mbCommand = bCommand;
            }

            public bool Open()
            {
                return mDevice.Open();
            }

            public int Write(byte[] u8Buffer, int nCount)
            {
                // Trailing bytes past a multiple of four are left out of the matched words. For
                // example, nCount 22 gives 5 words.
                uint[] u32Command = new uint[nCount / 4];
                Buffer.BlockCopy(u8Buffer, 0, u32Command, 0, u32Command.Length * 4);
                mbMatched = mMatches(u32Command);
                if (mbMatched && mbCommand)
                {
                    // The clone leaves the caller's buffer unchanged. Flipping bit 0 of byte 12
                    // changes word 3, which is its low byte on a little-endian machine.
                    u8Buffer = (byte[])u8Buffer.Clone();
                    u8Buffer[12] ^= 0x01;
                }
                return mDevice.Write(u8Buffer, nCount);
            }

            public int Read(byte[] u8Buffer, int nCount, int nTimeout)
            {
                int nRead = mDevice.Read(u8Buffer, nCount, nTimeout);
                if (mbMatched && !mbCommand)
                {
                    // One is added to the word at byte 12 and to the word whose index is the
                    // reply's word 0. For example, word 0 of 10 gives offset 40, which is word 10.
                    // The uint addition wraps at its maximum, and nRead is returned unchanged.
                    foreach (int nOffset in new[] { 12, 4 * BitConverter.ToInt32(u8Buffer, 0) })
                    {
                        BitConverter.GetBytes(BitConverter.ToUInt32(u8Buffer, nOffset) + 1).CopyTo(u8Buffer, nOffset);
                    }
                }
                return nRead;
            }
        }
    }
}
