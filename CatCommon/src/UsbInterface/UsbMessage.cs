/*
 * Holds the numbers for a USB message protocol built from 32-bit words: size limits, word
 * positions within a message, command and result codes grouped into ranges of hundreds, and NOR
 * addresses. It also has static helpers that turn a 32-bit word into a float and back, and that
 * build a little-endian word from four bytes. The class keeps no state, and each helper stands
 * alone with no call order. The two float helpers catch exceptions, log them and return zero,
 * while ConvertToUint32 lets them reach the caller.
 */
using System;
using CatCommon.ExceptionLog;

namespace CatCommon.UsbInterface
{
    /// <summary>
    /// Used only through its constants, its nested enumeration and its static methods; no instance
    /// members are declared.
    /// </summary>
    public class UsbMessage
    {
        #region CONSTANTS

        /// <summary>
        /// Every size below counted in words turns into bytes by multiplying by these 4 bytes.
        /// </summary>
        public const int MESSAGE_WORD_SIZE_BYTES = 4;
        public const int MIN_MESSAGE_SIZE_U32 = 4;
        public const int MAX_MESSAGE_SIZE_U32 = 128;
        /// <summary>
        /// Three words take 3 × 4 = 12 bytes, which is why the minimum byte length is 12.
        /// </summary>
        public const int MIN_MESSAGE_LENGTH_U32 = 3;
        public const int MIN_MESSAGE_LENGTH_BYTES = 12;
        /// <summary>
        /// The length limits are each one word smaller than the matching size limits: 3 against 4,
        /// and 127 against 128.
        /// </summary>
        public const int MAX_MESSAGE_LENGTH_U32 = 127;

        public const int CANCEL_OPERATION_ACK = 5;
        
		/// <summary>
		/// These are word offsets into a message. Data starts at word 3, which equals
		/// MIN_MESSAGE_LENGTH_U32, so a message holding exactly the three header words carries no
		/// data.
		/// </summary>
		public const int MESSAGE_LENGTH_INDEX = 0;
        public const int MESSAGE_RESPONSE_INDEX = 1;
        public const int MESSAGE_COMMAND_INDEX = 2;
        public const int MESSAGE_DATA_INDEX = 3;

        /// <summary>
        /// Codes are grouped by hundreds, and each group has a _BASE constant. In some groups the
        /// first code sits at base + 1 (for example 51, 201, 301), while in others it equals the
        /// base (for example 100, 400, 1200, 1300).
        /// </summary>
        public const int BASE = 50;
        public const int CANCEL_OPERATION = 51;

        public const int EMCC_BASE = 300;
        public const int EMMC_INITIALISE = 301;
        public const int EMMC_READ_FLASH = 302;
        public const int EMMC_WRITE_FLASH = 303;
        public const int EMMC_UPLOAD_SECTORS = 304;
        public const int EMMC_ERASE_SECTORS = 305;
        public const int EMMC_ERASE_SECTORS_COMPLETE = 306;
        
		public const int GPS_RESULT_BASE = 400;
        public const int GPS_COMMAND_SUCCESS = 400;
        public const int GPS_COMMAND_SUCCESS_NMEA_OUTPUT = 401;
        public const int GPS_COMMAND_SUCCESS_COLD_START = 402;
        public const int GPS_COMMAND_SUCCESS_SET_SBAS = 403;
        public const int GPS_COMMAND_SUCCESS_MENU_GPS = 404;
        public const int GPS_COMMAND_FAIL = 405;
        public const int GPS_COMMAND_FAIL_NMEA_OUTPUT = 406;
        public const int GPS_COMMAND_FAIL_SET_SBAS = 407;
        public const int GPS_COMMAND_FAIL_MENU_GPS = 408;
        public const int GPS_MODULE_NOT_DETECTED = 409;
        public const int GPS_BAD_COMMAND_LENGTH = 410;
        public const int GPS_UNKNOWN_COMMAND = 411;
        public const int GPS_UART_SEND = 412;
        public const int GPS_UART_SEND_COMPLETE = 413;
        public const int GPS_OFF_RESET = 414;
        public const int GPS_OFF_SBAS = 415;

        public const int TRANSFER_TIMEOUT = 3000;

        /// <summary>
        /// The two buffer sizes agree: 64 words × 4 bytes = 256 bytes.
        /// </summary>
        public const int BUF_SIZE_BYTES = 256;
        public const int BUF_SIZE_U32 = 64;

        public const int MESSAGE_BASE = 100;
        public const int MESSAGE_ERROR_BAD_COMMAND_LENGTH = 100;
        public const int MESSAGE_ERROR_BAD_RESPONSE_LENGTH = 101;
        public const int MESSAGE_ERROR_MAX_RESPONSE_LENGTH = 102;
        public const int MESSAGE_ERROR_BAD_CHECKSUM = 103;
        public const int MESSAGE_ERROR_BAD_COMMAND = 104;
        
		public const int ERROR_READING_CFI = 110;
        public const int ERROR_INVALID_CFG_TYPE = 111;
        public const int ERROR_WRITING_CFG = 112;
        
		public const int RTC_BASE = 200;
        public const int RTC_INITIALISE = 201;
        public const int RTC_READ_CLOCK = 202;
        public const int RTC_WRITE_CLOCK = 203;
        
		public const int FLASH_BASE = 400;
        public const int FLASH_EMIFA_INITIALISE = 400;
        public const int FLASH_WRITE = 401;
        public const int FLASH_WRITE_COMPLETE = 402;
        public const int FLASH_READ = 403;
        public const int FLASH_SECTOR_ERASE = 404;
        public const int FLASH_SECTOR_ERASE_COMPLETE = 405;
        public const int FLASH_CHIP_ERASE = 406;
        public const int FLASH_CHIP_ERASE_COMPLETE = 407;
        public const int FLASH_READ_IDN = 408;
        public const int FLASH_READ_BLOCK = 409;
        public const int FLASH_READ_DATA = 410;
        public const int FLASH_WRITE_BLOCK = 412;
        public const int FLASH_CRC = 413;

        public const int LOCATE_PARAMS_BASE = 500;
        public const int LO_FREQUENCY = 501;
        public const int MIXER_OFF = 502;
        public const int MIXER_ON = 503;
        public const int MIXER_PARAMETERS = 504;
        public const int ADC_CHANNEL = 505;
        public const int LOCATE_DATA = 506;
        public const int AERIAL_CHANNEL = 507;
        public const int SET_GAIN = 508;
        public const int GET_FREQ_ERROR = 509;
        public const int SEND_PLL = 510;
        public const int SELF_TEST = 511;
        public const int LOCATE = 512;

        public const int UTILITY_BASE = 600;
        public const int IDN_COMMAND = 601;
        public const int AUDIO_FREQUENCY = 602;
        public const int UI_COMMAND = 603;
        public const int CALIBRATE_ACCELEROMETERS = 604;
        public const int READ_CONFIGURATION = 605;
        public const int WRITE_CONFIGURATION = 606;
        public const int SET_PRODUCT_TYPE = 608;
        
		public const int PSU_BASE = 700;
        public const int PSU_READ_ADC = 701;
        public const int PSU_SHUTDOWN = 702;
        public const int PSU_SYNC = 703;

        public const int CODEC_MCASP_EDMA3_BASE = 1000;
        public const int CODEC_MCASP_EDMA3_CONTROL = 1001;

        /// <summary>
        /// These are multiples of 1024: 983040, 917504, 884736, 851968, 819200 and 786432.
        /// Neighbouring addresses are 32 × 1024 apart, except for a 64 × 1024 gap between ECERT and
        /// USER_CFG.
        /// </summary>
        public const int NOR_ADDRESS_ECERT = 1024 * 960;
        public const int NOR_ADDRESS_USER_CFG = 1024 * 896;
        public const int NOR_ADDRESS_CATROS_CFG = 1024 * 864;
        public const int NOR_ADDRESS_SERVICE = 1024 * 832;
        public const int NOR_ADDRESS_FIRMWARE_INFO = 1024 * 800;
        public const int NOR_ADDRESS_FACTORY_CFG = 1024 * 768;

        public const int BLUETOOTH_BASE = 1100;
        public const int READ_BLUETOOTH_FIRMWARE_FLAG = 1120;

        public const int GPS_BASE = 1200;
        public const int GPS_MODE = 1200;
        public const int GPS_DETECT = 1201;
        public const int GPS_READ_FIRMWARE_INFO = 1202;
        public const int GPS_READ_SBAS = 1203;
        public const int GPS_READ_DGPS = 1204;
        public const int GPS_WRITE_SBAS = 1205;
        public const int GPS_WRITE_DGPS = 1206;
        public const int GPS_WRITE_NMEA_OUTPUT = 1207;
        public const int GPS_WRITE_UTC = 1208;
        public const int GPS_READ_RESULT = 1209;
        public const int GPS_GET_FIX = 1210;
        public const int GPS_GET_POSITION = 1211;
        public const int GPS_WRITE_COLD_START = 1212;
        public const int GPS_RESET = 1213;

        public const int GPS_COMPLETE = 1220;
        public const int GPS_OFF = 1400;

        public const int BLE_BASE = 1300;
        public const int BLE_RESET = 1300;
        
		public const int BLE_PROGRAM_ERASE = 1301;
        
		public const int BLE_PROGRAM_START = 1302;
        public const int BLE_PROGRAM_DATA = 1303;
        public const int BLE_PROGRAM_END = 1304;
        
		public const int BLE_CRC = 1305;
        public const int BLE_VERIFY = 1306;
        public const int BLE_DETECT = 1307;
        public const int BLE_ADDRESS = 1308;

        /// <summary>
        /// These BLE and BTC status values lie in the 161 to 185 range, not in the 1300 range that
        /// the BLE commands use.
        /// </summary>
        public const int BLE_MODULE_NOT_INITIALISED = 161;
        public const int BLE_MODULE_NOT_ERASED = 162;
        public const int BLE_PROGRAM_BUFFER_EMPTY = 163;
        public const int BLE_MODULE_PROGRAM_NOT_STARTED = 164;
        public const int BLE_NO_DATA_RECEIVED = 165;
        public const int BLE_MODULE_PROGRAM_NOT_COMPLETE = 166;
        public const int BLE_MODULE_UNEXPECTED_RESPONSE = 167;
        public const int BLE_MODULE_SEND_FAILED = 168;
        public const int BLE_MODULE_NO_RESPONSE = 169;
        public const int BLE_MODULE_RESPONSE_TOO_LARGE = 170;
        public const int BLE_INCORRECT_DATA_LENGTH = 171;
        public const int BLE_USB_APP_INTERNAL_NULL_POINTER = 172;
        public const int BLE_TOO_MUCH_DATA_RECEIVED = 173;
        public const int BLE_MODULE_VERIFY_FAILED = 174;
        public const int BLE_MODULE_INIT_TIMEOUT = 175;
        public const int BLE_MODULE_RESET_FAILED = 176;
        public const int BLE_MODULE_DETECTED_OK = 177;
        public const int BLE_MODULE_NOT_FOUND = 178;
        public const int BT_CLASSIC_MODULE_DETECTED = 179;
        public const int BTC_MODULE_SEND_FAILED = 180;
        public const int BTC_MODULE_NO_RESPONSE = 181;
        public const int BTC_MODULE_RESPONSE_TOO_LARGE = 182;
        public const int BTC_MODULE_UNEXPECTED_RESPONSE = 183;
        public const int BLE_MODULE_INVALID_ADDRESS_LEN = 184;
        public const int BLE_MODULE_INVALID_ADDRESS = 185;
        public const int BLE_MODULE_INVALID_ADDRESS_TYPE = 185;

        #endregion

        #region ENUMERATIONS

        /// <summary>
        /// The validation messages: the locate commands under the names the validation uses, and
        /// READ_VALUE, which reads one flash value.
        /// </summary>
        public enum MESSAGE_IDS
        {
            /// <summary>
            /// Each member takes the value of an existing constant, so casting it to int gives the
            /// wire number. For example, READ_VALUE is 403 and VALIDATION_SWITCH_LO is SET_GAIN,
            /// which is 508.
            /// </summary>
            READ_VALUE = FLASH_READ,
            VALIDATION_SET_FREQUENCY = LO_FREQUENCY,
            VALIDATION_MIXER_OFF = MIXER_OFF,
            VALIDATION_MIXER_SETTINGS = MIXER_PARAMETERS,
            VALIDATION_ADC_CHANNEL = ADC_CHANNEL,
            VALIDATION_SEND_RESULT = LOCATE_DATA,
            VALIDATION_SWITCH_TX = AERIAL_CHANNEL,
            VALIDATION_SWITCH_LO = SET_GAIN,
            VALIDATION_SELFTEST = SELF_TEST
        }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Converts an unsigned int to a float.
        /// </summary>
        /// <param name="u32Value">The value to convert.</param>
        public static float ConvertToSingle(uint u32Value)
        {
            // This stays 0.0f if the conversion throws, so callers cannot tell a failed conversion
            // from a real zero.
            float fValue = 0.0f;

            try
            {
                // The bit pattern is reinterpreted, not converted by value. For example,
                // 0x3F800000 gives 1.0f, not 1065353216.0f. GetBytes and ToSingle both use native
                // byte order, so the result does not depend on endianness.
                fValue = System.BitConverter.ToSingle(System.BitConverter.GetBytes(u32Value), 0);
            }
            catch (Exception exc)
            {
                // Exceptions are logged and not rethrown, so the method always returns a value.
                ExceptionLog.ExceptionLog.Instance.Write("USBMessage.ConvertToSingle", exc);
            }
            return fValue;
        }

        /// <summary>
        /// Converts a float to an unsigned int
        /// </summary>
        /// <param name="fValue">The value to convert.</param>
        public static uint ConvertToU32(float fValue)
        {
            // Like ConvertToSingle, this returns 0 when the conversion throws.
            uint u32Value = 0;
            try
            {
                // This is the reverse of ConvertToSingle. For example, 1.0f gives 0x3F800000,
                // which is 1065353216, so a round trip through both methods returns the same bits.
                u32Value = System.BitConverter.ToUInt32(System.BitConverter.GetBytes(fValue), 0);
            }
            catch (Exception exc)
            {
                ExceptionLog.ExceptionLog.Instance.Write("USBMessage.ConvertToU32", exc);
            }
            return u32Value;
        }

        /// <summary>
        /// Convert 4 bytes to an int starting at the nIndex
        /// </summary>
        /// <param name="byteArray">Byte Array.</param>
        /// <param name="nIndex">Index </param>
        public static uint ConvertToUint32(byte[] byteArray, uint nIndex)
        {
            // The four bytes are copied into a scratch array so that their order can be set before
            // BitConverter reads them. Unlike the float helpers, this method has no try/catch: a
            // null array, or an nIndex + 3 past the end of the array, throws to the caller.
            byte[] value = new byte[4];

            //if its little edian all good otherwise reverse it
            if (System.BitConverter.IsLittleEndian)
            {
                // On a little-endian host the bytes are copied in order, so the input is read as
                // little-endian. For example, 0x01 0x02 0x03 0x04 gives 0x04030201.
                value[0] = byteArray[nIndex];
                value[1] = byteArray[nIndex + 1];
                value[2] = byteArray[nIndex + 2];
                value[3] = byteArray[nIndex + 3];
            }
            else
            {
                // On a big-endian host the bytes are reversed, so the native read still treats the
                // input as little-endian and gives the same value on both kinds of host.
                value[3] = byteArray[nIndex];
                value[2] = byteArray[nIndex + 1];
                value[1] = byteArray[nIndex + 2];
                value[0] = byteArray[nIndex + 3];
            }
            // The result is read from the start of the scratch array, not from nIndex, because the
            // bytes have already been copied there in order.
            return System.BitConverter.ToUInt32(value, 0);

        }

        #endregion

    }

}
