/*
 * Reads calibration data from the unit's flash over the shared static UsbInterface. Both methods
 * follow the same sequence: reset the message buffers, initialise the command and response
 * messages, fill the command words, send, then read the payload from response word 3 onward. The
 * value in word 0 matches the number of command words set, five in both methods. A failed send
 * prints a console message and returns -4. An exception is logged rather than thrown, and the
 * method then returns the code it holds at that point.
 */
using System;
using CatCommon.ExceptionLog;
using CatCommon.LanguageData;
using CatCommon.UsbInterface;

namespace CatManager.CalibrationMessage
{
    public class CalibrationMessage
    {
        // CAT4 CAL_CFG defines
        public const int CAT4_CAL_CERT_DATA_START = 724992;
        /// <summary>
        /// Element count that callers allocate for the buffer passed to ReadFlashCSVFile; it also
        /// sets that method's end address through FLASH_READ_SECTOR_ADDRESS.
        /// </summary>
        public const int CALCERT_DATA_SIZE_U32 = 2048;
        public const int BUF_SIZE_BYTES = 256;
        /// <summary>
        /// Number of words requested and copied in each pass; BUF_SIZE_BYTES is the same amount in
        /// bytes (64 * 4 = 256).
        /// </summary>
        public const int BUF_SIZE_U32 = 64;

        public CalibrationMessage()
        {
        }

        /// <summary>
        /// Fills u32Data with repeated 64-word reads. The end address is START + 64 * (2048 / 64) =
        /// START + 2048, and the address advances by 128 per pass, so 16 passes run. They copy
        /// response words 3..66 into u32Data[0..63], then [64..127], and so on, ending at index
        /// 1023. Returns 0 when every pass succeeds, or -4 at the first failed send, leaving the
        /// earlier passes' words in place.
        /// </summary>
        public int ReadFlashCSVFile(ref UInt32[] u32Data)
        {
            int nRetCode = 0;

            try
            {
                const int FLASH_READ_SECTOR_ADDRESS = CALCERT_DATA_SIZE_U32;

                uint u32LineAddress =  CAT4_CAL_CERT_DATA_START;
                // Write index into u32Data; it advances by 64 per pass while the device address
                // advances by 128.
                uint u32BufferAddress = 0;

                // Loop around until buffer filled
                do
                {
                    UsbInterface.ResetMessageBuffers();

                    UsbInterface.InitCommandMessage();
                    UsbInterface.InitResponseMessage();
                    UsbInterface.SetCommandMessage(0, 5);
                    // this overrides the OpCode = length of the CSV File
                    UsbInterface.SetCommandMessage(1, 67);
                    UsbInterface.SetCommandMessage(2, 409);
                    // Word 3 holds the number of words that the copy loop below takes from the
                    // response.
                    UsbInterface.SetCommandMessage(3, BUF_SIZE_U32);
                    // Start
                    UsbInterface.SetCommandMessage(4, u32LineAddress);
                    nRetCode = UsbInterface.SendCommand();

                    if (nRetCode != 0)
                    {
                        // The message shows the fixed start address, not the address of the pass
                        // that failed.
                        Console.WriteLine("Read from Flash Sector {0:x} - failed, nRetCode = {1}", CAT4_CAL_CERT_DATA_START, nRetCode);
                        return (-4);
                    }
                    else
                    {
                        for (int nCount = 0; nCount < BUF_SIZE_U32; nCount++)
                        {
                            // Response words 0..2 are header, so the payload starts at word 3.
                            u32Data[nCount + u32BufferAddress] = UsbInterface.GetResponseMessage(3 + nCount);
                        }
                        u32BufferAddress += CalibrationMessage.BUF_SIZE_U32;
                    }
                    u32LineAddress = u32LineAddress + (CalibrationMessage.BUF_SIZE_U32 * 2); // u32ActualAddress increments by 128 each time;
                } while (u32LineAddress < (CalibrationMessage.CAT4_CAL_CERT_DATA_START + (CalibrationMessage.BUF_SIZE_U32 * (FLASH_READ_SECTOR_ADDRESS / 64))));
            }
            catch (Exception exception)
            {
                ExceptionLog.Instance.Write("CalibrationMessage.ReadFlashCSVFile", exception);
            }
            return nRetCode;
        }

        /// <summary>
        /// Requests two words at 0xD0000 and turns the first into a date in the caller's dateTime.
        /// Returns 0 on success or -4 if the send fails; the comparison of the two words only
        /// prints a message and never changes the result.
        /// </summary>
        public int ReadServiceSector(ref DateTime dateTime)
        {
            int nRetCode = 0;

            try
            {
                const int SERVICE_SECTOR_START = 0xD0000;

                UsbInterface.ResetMessageBuffers();

                UsbInterface.InitCommandMessage();
                UsbInterface.InitResponseMessage();
                UsbInterface.SetCommandMessage(0, 5);
                UsbInterface.SetCommandMessage(1, 5);
                UsbInterface.SetCommandMessage(2, 409);
                UsbInterface.SetCommandMessage(3, 2);
                // Service Sector
                UsbInterface.SetCommandMessage(4, SERVICE_SECTOR_START);
                nRetCode = UsbInterface.SendCommand();

                if (nRetCode != 0)
                {
                    Console.WriteLine("Read from Flash Sector 0x{0:x} - failed, nRetCode = {1}", SERVICE_SECTOR_START, nRetCode);
                    return (-4);
                }
                else
                {
                    uint u32CheckSum = UsbInterface.GetResponseMessage(3);
                    uint u32Long = UsbInterface.GetResponseMessage(4);
                    // Response words 3 and 4 are compared, and a mismatch is only reported before
                    // processing continues.
                    if (u32CheckSum != u32Long)
                    {
                        Console.WriteLine("Checksums do NOT match");
                    }
                    else
                    {
                        Console.WriteLine("Checksums match");
                    }
                    // The same response word 3 used in the comparison is read again as seconds
                    // since 1970-01-01 UTC.
                    uint u32SecondsCalibrationDate = UsbInterface.GetResponseMessage(3);
                    Console.WriteLine("\nu32Seconds = {0}", u32SecondsCalibrationDate);

                    DateTime calibrationDateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    // Example: 86400 gives 02-Jan-1970 00:00:00. The value has Kind Utc and is
                    // printed without any time-zone conversion.
                    dateTime = calibrationDateTime.Date.AddSeconds(u32SecondsCalibrationDate);
                    Console.WriteLine(dateTime.ToString("dd-MMM-yyyy HH:mm:ss"));
                }
            }
            catch (Exception exception)
            {
                ExceptionLog.Instance.Write("ConfigurationMessage.ReadServiceSector", exception);
            }
            return nRetCode;
        }

    }
}
