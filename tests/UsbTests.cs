/*
 * Runs USB jobs through the CatManager message classes against a simulated unit. Each test gets a
 * new class instance, so every test first sets the CAT_UNIT variable and then runs the interface's
 * New and Initialise. The collection attribute runs these tests one after another with the other
 * tests in the same collection. The checksum test wraps the interface's private static device in a
 * line that corrupts every reply it reads.
 */
using System;
using System.IO;
using System.Reflection;
using CatCommon.UsbInterface;
using Xunit;

namespace CatSuite.Tests
{
    /// <summary>
    /// The USB jobs through the message classes, against the simulated unit of stubs/CatUnit
    /// seeded from its description file CatUnit.xml.
    /// </summary>
    [Collection("CAT unit")]
    public class UsbTests
    {
        public UsbTests()
        {
            // Set before New and Initialise so the unit is described by the file copied beside the
            // test assembly.
            Environment.SetEnvironmentVariable("CAT_UNIT", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CatUnit.xml"));
            UsbInterface.New();
            // A nonzero result makes every test in the class fail at construction.
            Assert.Equal(0, UsbInterface.Initialise());
        }

        [Fact]
        public void BatteryTestPasses()
        {
            int nRetCode = -1;
            // nRetCode starts at -1, so a call that leaves it untouched fails the second
            // assertion.
            Assert.True(new CatManager.PsuMessage.PsuMessage().Test(CatManager.PsuMessage.PsuMessage.PowerSupplyTest.BatteryLevelTest, ref nRetCode));
            Assert.Equal(0, nRetCode);
        }

        [Fact]
        public void EmmcEraseCompletes()
        {
            var emmc = new CatManager.EmmcMessage.EmmcMessage();
            Assert.Equal(0, emmc.Initialise());
            // Erases 22 sectors starting at sector 3801088; both calls are expected to return 0.
            Assert.Equal(0, emmc.EraseSectors(3801088, 22));
        }

        [Fact]
        public void ReplyWithBadChecksumIsReported()
        {
            // The device is a private static field, and the wrapped device stays in that field
            // after this test ends.
            FieldInfo device = typeof(UsbInterface).GetField("mUsbDevice", BindingFlags.NonPublic | BindingFlags.Static);
            device.SetValue(null, new NoisyLine((IUsbDevice)device.GetValue(null)));

            UsbInterface.ResetMessageBuffers();
            // Builds a clock-read command in the message buffer, which is cleared first. Both send
            // paths are expected to report the bad checksum.
            UsbInterface.SetCommandMessage(0, 3);
            UsbInterface.SetCommandMessage(1, 9);
            UsbInterface.SetCommandMessage(2, UsbMessage.RTC_READ_CLOCK);
            Assert.Equal(UsbMessage.MESSAGE_ERROR_BAD_CHECKSUM, UsbInterface.SendCommand());
            Assert.Equal(UsbMessage.MESSAGE_ERROR_BAD_CHECKSUM, UsbInterface.SendCommandAndReturnError().Code);
        }

        /// <summary>A line that changes one bit of the data word 3 of every reply.</summary>
        private class NoisyLine : IUsbDevice
        {
            private readonly IUsbDevice mDevice;

            public NoisyLine(IUsbDevice device)
            {
                mDevice = device;
            }

            public bool Open()
            {
                return mDevice.Open();
            }

            public int Write(byte[] u8Buffer, int nCount)
            {
                return mDevice.Write(u8Buffer, nCount);
            }

            public int Read(byte[] u8Buffer, int nCount, int nTimeout)
            {
                int nRead = mDevice.Read(u8Buffer, nCount, nTimeout);
                // XOR with 0x10 flips one bit of byte 12 on every read, whatever nRead is, so the
                // reply no longer matches its checksum.
                u8Buffer[12] ^= 0x10;
                return nRead;
            }
        }
    }
}
