/*
 * Drives the device's GPS module by writing short command messages through the static UsbInterface
 * buffers and reading words back from the response. Each device call resets and initialises those
 * buffers, writes the command words, calls SendCommand, and reads any data from response index 3
 * onward. Action commands then poll ReadComplete and fetch a result code through ReadResult, which
 * turns it into localized text. All calls share one set of buffers, so they must not interleave.
 * Device calls log exceptions and return a status instead of throwing.
 */
using System.Linq;
using System.Text.RegularExpressions;
using CatCommon.ExceptionLog;
using CatCommon.LanguageData;
using CatCommon.Utilities;
using CatCommon.UsbInterface;
using System;
using System.Text;
using System.Threading;

namespace CatManager.GpsMessage
{
    /// <summary>
    /// Encapsulates interaction with the GPS module.
    /// </summary>
    public static class GpsMessage
    {
        /// <summary>
        /// Regular expression for extracting the model number from a serial number.
        /// </summary>
        private static readonly Regex catSerialNumberToModelRegex = new Regex(@"(\d{2}\/C\d(\w{2})?)(?<ModelNumber>\d{2})(?=-\d)");

        /// <summary>
        /// The name of the group with the model number from the regular expression.
        /// </summary>
        private const string modelNumberRegexGroupName = "ModelNumber";
        
        public enum GpsMessageType : int
        {
            GPS_RESET = 0,
            GPS_SBAS_ON = 1,
            GPS_SBAS_OFF = 2,
        }

        private enum GpsMode : uint
        {
            GPS_MODE_INTERNAL   = 0x00,
            GPS_MODE_EXTERNAL   = 0x01,
            GPS_MODE_OFF        = 0x02,
            GPS_NUMBER_OF_MODES = 0x03,
        }

        /// <summary>
        /// Decides whether or not a device has a GPS module installed.
        /// </summary>
        /// <param name="catSerialNumber">
        /// The serial number of the device.
        /// </param>
        /// <returns>
        /// <c>true</c> if the device has a GPS module installed; <c>false</c> otherwise.
        /// </returns>
        [Obsolete("More direct way of finding this out is available using ProduuctType.  This needs removing once that is confirmed as working.")]
        public static bool HasGpsModule(string catSerialNumber)
        {
            // The model number is the two digits just before the first "-digit" that follows a
            // two-digit prefix, a slash, "C" and a digit, with two optional word characters
            // between. For "12/C603-7", the optional pair is first tried as "03". That fails
            // because "-" is not a digit, so the pair is dropped and ModelNumber becomes "03".
            var match = catSerialNumberToModelRegex.Match(catSerialNumber);

            // uint.Parse cannot fail here, because the group is always exactly two digits. "03"
            // parses to 3 and gives true. Any other model, or a serial that does not match, gives
            // false. A null serial makes Match throw.
            return match.Success && (0x03 == uint.Parse(match.Groups[modelNumberRegexGroupName].Value));
        }

        /// <summary>
        /// Returns the SendCommand status and hands back the module from response word 3, cast to
        /// Module without a range check.
        /// </summary>
        public static int TryDetect(out Module module)
        {
            int nStatus = 0;

            try
            {
                UsbInterface.ResetMessageBuffers();
                UsbInterface.InitCommandMessage();
                UsbInterface.InitResponseMessage();

                //** Set Command w/ no Payload (Command Length = 3)
                UsbInterface.SetCommandMessage(0, 0x03);
                // Word 0 is the command length and word 2 the command code. Word 1 is 3 for
                // commands that read nothing back and 4 for those that read one word at index 3,
                // matching Firmware, which sets 3 plus its 32 reply words.
                UsbInterface.SetCommandMessage(1, 0x04);
                UsbInterface.SetCommandMessage(2, 0x04b1);

                nStatus = UsbInterface.SendCommand();

                //** Response Data:  [0]=Length of Response [1]=Command ECHO
                uint u32Length = UsbInterface.GetResponseMessage(0);
                // Word 3 is read even when SendCommand returned non-zero, so the returned status,
                // not module, tells whether detection worked.
                module = (Module)UsbInterface.GetResponseMessage(3);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("GpsMessage.TryDetect", ex);
                // An exception yields Module.None, while the returned status keeps whatever
                // SendCommand gave; that is still 0 if the throw came before the send.
                module = Module.None;
            }
            return nStatus;
        }

        public static SbasConfiguration GetSbasConfiguration(uint sbasValue, uint dgpsValue, Module module)
        {
            // SBAS counts as enabled only when the SBAS word is 1 and the DGPS word is 1 or 2. For
            // example, (1, 2) gives true, while (1, 0) and (0, 1) give false. The int array values
            // are widened to compare with the uint argument.
            bool isEnabled = sbasValue == 0x01 && new[] { 0x01, 0x02 }.Any(validDgpsValue => validDgpsValue == dgpsValue);

            // The SbasConfiguration constructor marks SBAS as not disableable only for
            // Module.CamM8.
            return new SbasConfiguration(module, isEnabled);
        }

        public static SbasConfiguration GetSbasConfiguration(uint sbasValue, uint dgpsValue)
        {
            // Queries the module over USB first, so this overload uses the shared buffers like any
            // other device call.
            var detectionStatus = TryDetect(out var module);
            // Only a non-zero send status throws here. An exception inside TryDetect is logged
            // there and can still arrive as status 0 with Module.None.
            if (0 != detectionStatus)
            {
                throw new InvalidOperationException(@"Failed to read ""module"" value.");
            }

            return GetSbasConfiguration(sbasValue, dgpsValue, module);
        }

        /// <summary>
        /// Sends the reset command and, only when that send succeeds, waits for completion and
        /// reads the result code. bStatus becomes true only if ReadComplete returned 1. szResult is
        /// written only for a known result code, so both keep their incoming values after a failed
        /// send or an exception.
        /// </summary>
        public static int Reset(ref bool bStatus, ref string szResult)
        {
            int nStatus = 0;

            try
            {
                UsbInterface.ResetMessageBuffers();
                UsbInterface.InitCommandMessage();
                UsbInterface.InitResponseMessage();

                //** Send Reset Command (Command Length = 3)
                UsbInterface.SetCommandMessage(0, 0x03);
                UsbInterface.SetCommandMessage(1, 0x03);
                UsbInterface.SetCommandMessage(2, 0x04bd);

                nStatus = UsbInterface.SendCommand();
                if (nStatus == 0)
                {
                    // ReadComplete and ReadResult each reset the shared buffers and send their own
                    // commands, so nothing from this command's own response is read after this
                    // point.
                    int nReadComplete = ReadComplete();
                    bStatus = (nReadComplete == 1) ? true : false;

                    int nReadResult = ReadResult(ref szResult);
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("GpsMessage.Reset", ex);
            }
            // Reports the send status of the reset command alone; completion and the result reach
            // the caller only through bStatus and szResult.
            return nStatus;
        }

        /// <summary>
        /// Follows the same flow as Reset, with command code 0x04b0 and one payload word.
        /// </summary>
        public static int On(ref bool bStatus, ref string szResult)
        {
            int nStatus = 0;

            try
            {
                UsbInterface.ResetMessageBuffers();
                UsbInterface.InitCommandMessage();
                UsbInterface.InitResponseMessage();

                //** Send On Command (Command Length = 4)
                UsbInterface.SetCommandMessage(0, 0x04);
                UsbInterface.SetCommandMessage(1, 0x03);
                UsbInterface.SetCommandMessage(2, 0x04b0);
                // Payload 0x00 equals GpsMode.GPS_MODE_INTERNAL; Off sends 0x02, the value of
                // GPS_MODE_OFF, to the same command code.
                UsbInterface.SetCommandMessage(3, 0x00);

                nStatus = UsbInterface.SendCommand();
                if (nStatus == 0)
                {
                    int nReadComplete = ReadComplete();
                    bStatus = (nReadComplete == 1) ? true : false;

                    int nReadResult = ReadResult(ref szResult);
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("GpsMessage.On", ex);
            }
            return nStatus;
        }

        /// <summary>
        /// Differs from On only in its payload word, 0x02, so both share the completion and result
        /// handling of Reset.
        /// </summary>
        public static int Off(ref bool bStatus, ref string szResult)
        {
            int nStatus = 0;

            try
            {
                UsbInterface.ResetMessageBuffers();
                UsbInterface.InitCommandMessage();
                UsbInterface.InitResponseMessage();

                //** Send Off Command (Command Length = 4)
                UsbInterface.SetCommandMessage(0, 0x04);
                UsbInterface.SetCommandMessage(1, 0x03);
                UsbInterface.SetCommandMessage(2, 0x04b0);
                UsbInterface.SetCommandMessage(3, 0x02);

                nStatus = UsbInterface.SendCommand();
                if (nStatus == 0)
                {
                    int nReadComplete = ReadComplete();
                    bStatus = (nReadComplete == 1) ? true : false;

                    int nReadResult = ReadResult(ref szResult);
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("GpsMessage.Off", ex);
            }
            return nStatus;
        }

        /// <summary>
        /// Sends payload 0x02 to command 0x04b5. SbasOff sends 0x00 and WriteSbas sends any caller
        /// value to the same code, all with the completion and result handling of Reset.
        /// </summary>
        public static int SbasOn(ref bool bStatus, ref string szResult)
        {
            int nStatus = 0;
            try
            {
                UsbInterface.ResetMessageBuffers();
                UsbInterface.InitCommandMessage();
                UsbInterface.InitResponseMessage();

                //** Send On Command (Command Length = 4)
                UsbInterface.SetCommandMessage(0, 0x04);
                UsbInterface.SetCommandMessage(1, 0x03);
                UsbInterface.SetCommandMessage(2, 0x04b5);
                UsbInterface.SetCommandMessage(3, 0x02);

                nStatus = UsbInterface.SendCommand();
                if (nStatus == 0)
                {
                    int nReadComplete = ReadComplete();
                    bStatus = (nReadComplete == 1) ? true : false;

                    int nReadResult = ReadResult(ref szResult);
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("GpsMessage.SbasOn", ex);
            }
            return nStatus;
        }

        public static int SbasOff(ref bool bStatus, ref string szResult)
        {
            int nStatus = 0;

            try
            {
                UsbInterface.ResetMessageBuffers();
                UsbInterface.InitCommandMessage();
                UsbInterface.InitResponseMessage();


                //** Send Off Command (Command Length = 4)
                UsbInterface.SetCommandMessage(0, 0x04);
                UsbInterface.SetCommandMessage(1, 0x03);
                UsbInterface.SetCommandMessage(2, 0x04b5);
                UsbInterface.SetCommandMessage(3, 0x00);

                nStatus = UsbInterface.SendCommand();
                if (nStatus == 0)
                {
                    int nReadComplete = ReadComplete();
                    bStatus = (nReadComplete == 1) ? true : false;

                    int nReadResult = ReadResult(ref szResult);
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("GpsMessage.SbasOff", ex);
            }
            return nStatus;
        }

        /// <summary>
        /// Sets u32Response from response word 3 even after a non-zero send status, so the caller
        /// must check the returned value before using it. If an exception is thrown, the caller's
        /// value is left as it was.
        /// </summary>
        public static int ReadSbas(ref uint u32Response)
        {
            int nStatus = 0;

            try
            {
                UsbInterface.ResetMessageBuffers();
                UsbInterface.InitCommandMessage();
                UsbInterface.InitResponseMessage();

                //** Set Command w/ no Payload (Command Length = 3)               
                UsbInterface.SetCommandMessage(0, 0x03);
                UsbInterface.SetCommandMessage(1, 0x04);
                UsbInterface.SetCommandMessage(2, 0x04b3);

                nStatus = UsbInterface.SendCommand();

                //** Response Data:  [0]=Length of Response [1]=Command ECHO
                uint u32Length   = UsbInterface.GetResponseMessage(0);
                            u32Response = UsbInterface.GetResponseMessage(3);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("GpsMessage.ReadSbas", ex);
            }
            return nStatus;
        }

        /// <summary>
        /// Same as ReadSbas with code 0x04b4, plus a console trace of the response length word, the
        /// value read and the send status.
        /// </summary>
        public static int ReadDgps(ref uint u32Response)
        {
            int nStatus = 0;

            try
            {
                UsbInterface.ResetMessageBuffers();
                UsbInterface.InitCommandMessage();
                UsbInterface.InitResponseMessage();

                //** Set Command w/ no Payload (Command Length = 3)               
                UsbInterface.SetCommandMessage(0, 0x03);
                UsbInterface.SetCommandMessage(1, 0x04);
                UsbInterface.SetCommandMessage(2, 0x04b4);

                nStatus = UsbInterface.SendCommand();

                //** Response Data:  [0]=Length of Response [1]=Command ECHO
                uint u32Length   = UsbInterface.GetResponseMessage(0);
                            u32Response = UsbInterface.GetResponseMessage(3);

                System.Console.WriteLine("ReadDGPS(Length={0}, Response={1}, RtnCode={2})", 
                                        u32Length, u32Response, nStatus);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("GpsMessage.ReadDgps", ex);
            }
            return nStatus;
        }

        /// <summary>
        /// nSbas is sent after a plain cast to uint, so -1 becomes 0xFFFFFFFF; no range is checked
        /// before it reaches the device.
        /// </summary>
        public static int WriteSbas(int nSbas, ref bool bStatus, ref string szResult)
        {
            int nStatus = 0;
            try
            {
                UsbInterface.ResetMessageBuffers();
                UsbInterface.InitCommandMessage();
                UsbInterface.InitResponseMessage();

                //** Send SBAS Command (Command Length = 4)
                UsbInterface.SetCommandMessage(0, 0x04);
                UsbInterface.SetCommandMessage(1, 0x03);
                UsbInterface.SetCommandMessage(2, 0x04b5);
                UsbInterface.SetCommandMessage(3, (uint)nSbas);

                nStatus = UsbInterface.SendCommand();
                if (nStatus == 0)
                {
                    int nReadComplete = ReadComplete();
                    bStatus = (nReadComplete == 1) ? true : false;

                    int nReadResult = ReadResult(ref szResult);
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("GpsMessage.WriteSbas", ex);
            }
            return nStatus;
        }

        /// <summary>
        /// Returns only the send status; unlike Reset, it neither polls for completion nor reads a
        /// result code.
        /// </summary>
        public static int Rtc()
        {
            int nStatus = 0;

            try
            {
                UsbInterface.ResetMessageBuffers();
                UsbInterface.InitCommandMessage();
                UsbInterface.InitResponseMessage();

                //** Send RTC Command (Command Length = 3)
                UsbInterface.SetCommandMessage(0, 0x03);
                UsbInterface.SetCommandMessage(1, 0x03);
                UsbInterface.SetCommandMessage(2, 0x04b8);

                nStatus = UsbInterface.SendCommand();

                //** Response Data:  [0]=Length of Response [1]=Command ECHO
                uint u32Length = UsbInterface.GetResponseMessage(0);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("GpsMessage.Rtc", ex);
            }
            return nStatus;
        }

        /// <summary>
        /// Uses the same one-shot pattern as Rtc, with command code 0x04b7.
        /// </summary>
        public static int NmeaOn()
        {
            int nStatus = 0;

            try
            {
                UsbInterface.ResetMessageBuffers();
                UsbInterface.InitCommandMessage();
                UsbInterface.InitResponseMessage();

                //** Send NMEA On Command (Command Length = 3)
                UsbInterface.SetCommandMessage(0, 0x03);
                UsbInterface.SetCommandMessage(1, 0x03);
                UsbInterface.SetCommandMessage(2, 0x04b7);

                nStatus = UsbInterface.SendCommand();
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("GpsMessage.NmeaOn", ex);
            }
            return nStatus;
        }

        /// <summary>
        /// Reads a 32-word reply from response indices 3 to 34, converts the words to bytes with
        /// Utilities.ConvertArrayU32toU8 and decodes them as ASCII. The words are read and decoded
        /// whatever the send status. szFirmware keeps its incoming value if anything throws.
        /// </summary>
        public static int Firmware(ref string szFirmware)
        {
            int nStatus = 0;
            try
            {
                UsbInterface.ResetMessageBuffers();
                UsbInterface.InitCommandMessage();
                UsbInterface.InitResponseMessage();

                uint u32Length = 32; //** Solution String Length in Command Response

                //** Send Request to Build Information String
                UsbInterface.SetCommandMessage(0, 0x03);
                // Word 1 is 3 + 32 = 35 here: the three header words plus the number of reply
                // words read below.
                UsbInterface.SetCommandMessage(1, 0x03 + u32Length);
                UsbInterface.SetCommandMessage(2, 0x04b2);

                nStatus = UsbInterface.SendCommand();

                //** Response Data:  [0]=Length of Response [1]=Command ECHO
                uint u32RtnLength  = UsbInterface.GetResponseMessage(0);

                //** Save the Response in a Character String
                uint[] u32RsltArray = new uint[u32Length];
                for (int i = 0; i < u32Length; i++)
                {
                    u32RsltArray[i] = UsbInterface.GetResponseMessage(3 + i);
                }

                byte[] u8Build = Utilities.ConvertArrayU32toU8(u32RsltArray);
                // Trim removes NUL characters from both ends only, so any other padding stays in
                // the string.
                szFirmware = Encoding.ASCII.GetString(u8Build).Trim('\0');
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("GpsMessage.Firmware", ex);
            }
            return nStatus;
        }

        /// <summary>
        /// Polls command 0x04c4 and returns its response word 3. It returns 1 when done, and 0 when
        /// the tries ran out or a send failed. Any other value stops polling at once and is
        /// returned unchanged. Callers treat only 1 as success.
        /// </summary>
        public static int ReadComplete()
        {
            int nComplete = 0;
            try
            {
                // The 100 ms sleep comes before each of at most 100 sends, so a slow module gets
                // about 10 seconds, plus transfer time, before 0 is returned.
                int nDelayTime = 100;
                int nTries = 100;
                int nStatus = 0;

                UsbInterface.ResetMessageBuffers();
                UsbInterface.InitCommandMessage();
                UsbInterface.InitResponseMessage();

                //** Set Command w/ no Payload (Command Length = 3)               
                UsbInterface.SetCommandMessage(0, 0x03);
                UsbInterface.SetCommandMessage(1, 0x04);
                UsbInterface.SetCommandMessage(2, 0x04c4);

                // The command words are set once, before the loop, and resent on each pass. nTries
                // counts down after every pass: starting at 100, the hundredth pass takes it to 0
                // and ends the loop.
                do
                {
                    Thread.Sleep(nDelayTime);

                    nStatus = UsbInterface.SendCommand();
                    if (nStatus == 0)
                    {
                        // Only a successful send updates nComplete, so a failed send leaves it at
                        // 0, and the while condition then exits on the non-zero status.
                        nComplete  = (int) UsbInterface.GetResponseMessage(3);
                    }
                    //** Break Loop Upon Read of Successful Completion
                    if (nComplete == 1)
                    {
                        break;
                    }
                }while( --nTries > 0 && nStatus == 0 && nComplete == 0);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("GpsMessage.ReadComplete", ex);
            }
            return nComplete;
        }

        /// <summary>
        /// Returns the send status, not the device's result code. The code in response word 3 is
        /// mapped to a localized message through LanguageData, with the English text as fallback.
        /// </summary>
        public static int ReadResult(ref string szResult)
        {
            int nResult = 0;

            try
            {
                UsbInterface.ResetMessageBuffers();
                UsbInterface.InitCommandMessage();
                UsbInterface.InitResponseMessage();

                //** Set Command w/ no Payload (Command Length = 3)               
                UsbInterface.SetCommandMessage(0, 0x03);
                UsbInterface.SetCommandMessage(1, 0x04);
                UsbInterface.SetCommandMessage(2, 0x04b9);

                nResult = UsbInterface.SendCommand();
                if (nResult == 0)
                {
                    // Word 3 is read only after a successful send. Codes without a case, such as
                    // 0x0194 or 0x0198, leave szResult unchanged.
                    switch (UsbInterface.GetResponseMessage(3))
                    {
                        case 0x0000:
                            szResult = LanguageData.Instance.GetTagFromName("CatManager.GpsMessage.NO_ERROR", "No Error");
                            break;
                        case 0x0190:
                            szResult = LanguageData.Instance.GetTagFromName("CatManager.GpsMessage.GPS_COMMAND_SUCCESS", "Success");
                            break;
                        case 0x0191:
                            szResult = LanguageData.Instance.GetTagFromName("CatManager.GpsMessage.GPS_COMMAND_SUCCESS_NMEA_OUTPUT", "Success NMEA Output");
                            break;
                        case 0x0192:
                            szResult = LanguageData.Instance.GetTagFromName("CatManager.GpsMessage.GPS_COMMAND_SUCCESS_COLD_START", "Success Cold Start");
                            break;
                        case 0x0193:
                            szResult = LanguageData.Instance.GetTagFromName("CatManager.GpsMessage.GPS_COMMAND_SUCCESS_SET_SBAS", "Success Set SBAS");
                            break;
                        case 0x0195:
                            szResult = LanguageData.Instance.GetTagFromName("CatManager.GpsMessage.GPS_COMMAND_FAIL", "Fail");
                            break;
                        case 0x0196:
                            szResult = LanguageData.Instance.GetTagFromName("CatManager.GpsMessage.GPS_COMMAND_FAIL_NMEA_OUTPUT", "Fail NMEA Output");
                            break;
                        case 0x0197:
                            szResult = LanguageData.Instance.GetTagFromName("CatManager.GpsMessage.GPS_COMMAND_FAIL_SET_SBAS", "Fail Set SBAS");
                            break;
                        case 0x0199:
                            szResult = LanguageData.Instance.GetTagFromName("CatManager.GpsMessage.GPS_MODULE_NOT_DETECTED", "Module Not Detected");
                            break;
                        case 0x019a:
                            szResult = LanguageData.Instance.GetTagFromName("CatManager.GpsMessage.GPS_BAD_COMMAND_LENGTH", "Bad Command Length");
                            break;
                        case 0x019b:
                            szResult = LanguageData.Instance.GetTagFromName("CatManager.GpsMessage.GPS_UNKNOWN_COMMAND", "Unknown Command");
                            break;
                        case 0x019c:
                            szResult = LanguageData.Instance.GetTagFromName("CatManager.GpsMessage.GPS_UART_SEND", "UART Send");
                            break;
                        case 0x019d:
                            szResult = LanguageData.Instance.GetTagFromName("CatManager.GpsMessage.GPS_UART_SEND_COMPLETE", "UART Send Complete");
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("GpsMessage.ReadResult", ex);
            }
            return nResult;
        }

    }
}
