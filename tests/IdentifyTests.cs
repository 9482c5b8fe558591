using System;
using System.IO;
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
        /// <summary>
        /// Every test starts from a fresh stock unit, connected over USB and offline to the web
        /// service, so an identify leaves the clock alone.
        /// </summary>
        public IdentifyTests()
        {
            Environment.SetEnvironmentVariable("CAT_UNIT", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CatUnit.xml"));
            UsbInterface.New();
            Assert.Equal(0, UsbInterface.Initialise());
            Manager.Instance.MyUSBConnectionStatus = Manager.USBConnectionStatus.Connected;
            Manager.Instance.MyWebServiceConnectionStatus = Manager.WebServiceConnectionStatus.Offline;
        }

        private static void Identify()
        {
            new IdentifyThread(new ManualResetEvent(false), new ManualResetEvent(false), null).Run();
            Assert.Equal(Manager.IdentifyStatus.Success, Manager.Instance.MyIdentifyStatus);
        }

        [Fact]
        public void IdentifyFillsTheConnectionManagerAndSetsAWrongClockFromServerTimeWhenSignedIn()
        {
            // A clock before the unit's dispatch date is set from the server's time, online only.
            Assert.Equal(0, CatManager.CommonMessage.CommonMessage.WriteRTC(new DateTime(2020, 5, 1, 12, 0, 0)));
            Identify();

            Manager manager = Manager.Instance;
            Assert.Equal("10/C4AB01-12345", System.Text.Encoding.ASCII.GetString(manager.UnitHeader.CurrentConfiguration.UnitSerialNumber).TrimEnd('\0'));
            Assert.Equal(Config.ProductType.CAT4LOGGING, manager.UnitHeader.CurrentConfiguration.ProductType);
            Assert.Equal(Config.StrikeAlert.DISABLED, manager.UnitHeader.CurrentConfigurationSettings.Configuration.StrikeAlert);
            Assert.Equal(2020, (int)manager.RealTimeClock.Date.Year);
            Assert.Equal(new[] { 2, 5 }, new[] { (int)manager.UnitSchema.Major, (int)manager.UnitSchema.Minor });
            Assert.Equal(new[] { 2, 10 }, new[] { (int)manager.PCVersion.Major, (int)manager.PCVersion.Minor });
            Assert.Equal(new DateTime(2026, 1, 16), manager.CalSafeData.CalSafeDate);

            // Going online and giving a server time makes the next identify correct the clock; it
            // is checked down to the minute.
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
            // These in-memory edits are what the download process writes; the identify after it
            // reads them back from the unit.
            Manager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.StrikeAlert = Config.StrikeAlert.ENABLED;
            Manager.Instance.CalSafeData.CalSafeDate = new DateTime(2025, 12, 29);

            new CatManager.ConfigurationForm.ConfigurationDownloadProcess.ConfigurationDownloadProcess(new ManualResetEvent(false), new ManualResetEvent(false), null).Run();
            Assert.True(CatManager.ConfigurationForm.ConfigurationFormData.ConfigurationFormData.Instance.Status);

            Identify();
            Assert.Equal(Config.StrikeAlert.ENABLED, Manager.Instance.UnitHeader.CurrentConfigurationSettings.Configuration.StrikeAlert);
            Assert.Equal(new DateTime(2025, 12, 29), Manager.Instance.CalSafeData.CalSafeDate);
        }

        [Fact]
        public void FirmwareUpdateLeavesTheShippedVersionRecordOnTheUnit()
        {
            Identify();
            new CatManager.SoftwareForm.SoftwareDownloadProcess.SoftwareDownloadProcess(new ManualResetEvent(false), new ManualResetEvent(false), null).Run();
            Assert.True(CatManager.SoftwareForm.SoftwareFormData.SoftwareFormData.Instance.Status);

            var version = new C6748FirmwareVersion();
            Assert.Equal(0, new C6748FirmwareMessage().ReadAppFirmwareVersionSector(ref version));
            // Read straight from the unit's firmware sector, not from the connection manager.
            Assert.Equal(210u, version.OverallVersion);
            Assert.Equal(new[] { 2, 10 }, new[] { (int)Manager.Instance.UnitSchema.Major, (int)Manager.Instance.UnitSchema.Minor });
        }
    }
}
