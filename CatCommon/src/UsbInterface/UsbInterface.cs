using System;
using System.Reflection;

namespace CatCommon.UsbInterface
{
    /// <summary>
    /// The one USB link to the unit. A command is built word by word in the command buffer
    /// (word 0 its length N, word 1 the expected reply length M, word 2 the command code, data
    /// from word 3), sent with the checksum in word N, and the unit's framed reply (word 0 M,
    /// word 1 the unit's status, word 2 the command echoed, data from word 3, checksum in word M)
    /// lands in the response buffer. Words travel little-endian.
    /// </summary>
    public static class UsbInterface
    {
        #region Public Members
        /// <summary>
        /// The unit's part a validation message is for, sent in the word after the message's
        /// parameters.
        /// </summary>
        public enum CAT4_GROUP_ID
        {
            TX = 1,
            LF_RX = 2,
            LO_TX = 3,
            HF_RX = 4
        }
        #endregion

        #region Private Members
        // The driver library that talks to the unit; it holds the IUsbDevice implementation.
        private const string DRIVER_ASSEMBLY = "CatUnit";

        private static IUsbDevice mUsbDevice;
        private static bool mbOpen;
        private static readonly uint[] mu32CommandMessage = new uint[UsbMessage.MAX_MESSAGE_SIZE_U32];
        private static readonly uint[] mu32ResponseMessage = new uint[UsbMessage.MAX_MESSAGE_SIZE_U32];
        #endregion

        #region New
        /// <summary>
        /// Creates the device from the driver library; without the library there is no device and
        /// every exchange fails.
        /// </summary>
        public static void New()
        {
            try
            {
                mUsbDevice = null;
                mbOpen = false;

                Assembly driverAssembly = Assembly.Load(DRIVER_ASSEMBLY);
                foreach (Type type in driverAssembly.GetExportedTypes())
                {
                    if (typeof(IUsbDevice).IsAssignableFrom(type) && !type.IsAbstract)
                    {
                        mUsbDevice = (IUsbDevice)Activator.CreateInstance(type);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("UsbInterface.New", ex);
            }
        }
        #endregion

        #region Initialise
        /// <summary>
        /// Opens the device. Returns 0 when the unit is attached.
        /// </summary>
        public static int Initialise()
        {
            try
            {
                mbOpen = mUsbDevice != null && mUsbDevice.Open();
            }
            catch (Exception ex)
            {
                mbOpen = false;
                ExceptionLog.ExceptionLog.Instance.Write("UsbInterface.Initialise", ex);
            }
            return mbOpen ? 0 : UsbMessage.MESSAGE_ERROR_BAD_COMMAND;
        }
        #endregion

        #region Message Buffers
        public static void ResetMessageBuffers()
        {
            InitCommandMessage();
            InitResponseMessage();
        }

        public static void InitCommandMessage()
        {
            Array.Clear(mu32CommandMessage, 0, mu32CommandMessage.Length);
        }

        public static void InitResponseMessage()
        {
            Array.Clear(mu32ResponseMessage, 0, mu32ResponseMessage.Length);
        }

        public static void SetCommandMessage(int nIndex, uint u32Value)
        {
            mu32CommandMessage[nIndex] = u32Value;
        }

        public static uint GetCommandMessage(int nIndex)
        {
            return mu32CommandMessage[nIndex];
        }

        public static uint GetResponseMessage(int nIndex)
        {
            return mu32ResponseMessage[nIndex];
        }
        #endregion

        #region SendCommand
        /// <summary>
        /// Puts the checksum after the command, sends it and reads the framed reply into the
        /// response buffer. Returns the unit's status word as it came (0 = success; some commands
        /// answer 1 or 5), or a MESSAGE_ERROR_* code when the exchange itself fails.
        /// </summary>
        public static int SendCommand()
        {
            int nRetCode = 0;

            try
            {
                uint u32Length = mu32CommandMessage[UsbMessage.MESSAGE_LENGTH_INDEX];
                uint u32ResponseLength = mu32CommandMessage[UsbMessage.MESSAGE_RESPONSE_INDEX];

                if (u32Length < UsbMessage.MIN_MESSAGE_LENGTH_U32 || u32Length > UsbMessage.MAX_MESSAGE_LENGTH_U32)
                    return UsbMessage.MESSAGE_ERROR_BAD_COMMAND_LENGTH;
                if (u32ResponseLength < UsbMessage.MIN_MESSAGE_LENGTH_U32 || u32ResponseLength > UsbMessage.MAX_MESSAGE_LENGTH_U32)
                    return UsbMessage.MESSAGE_ERROR_MAX_RESPONSE_LENGTH;

                mu32CommandMessage[u32Length] = Checksum(mu32CommandMessage, u32Length);

                nRetCode = WriteMessage();
                if (nRetCode != 0)
                    return nRetCode;

                byte[] u8Reply = new byte[UsbMessage.MAX_MESSAGE_SIZE_U32 * UsbMessage.MESSAGE_WORD_SIZE_BYTES];
                nRetCode = ReadBytes(ref u8Reply, (uint)u8Reply.Length, UsbMessage.TRANSFER_TIMEOUT);
                if (nRetCode != 0)
                    return nRetCode;

                for (uint ii = 0; ii < mu32ResponseMessage.Length; ii++)
                    mu32ResponseMessage[ii] = UsbMessage.ConvertToUint32(u8Reply, ii * UsbMessage.MESSAGE_WORD_SIZE_BYTES);

                uint u32ReplyLength = mu32ResponseMessage[UsbMessage.MESSAGE_LENGTH_INDEX];
                if (u32ReplyLength < UsbMessage.MIN_MESSAGE_LENGTH_U32 || u32ReplyLength > UsbMessage.MAX_MESSAGE_LENGTH_U32)
                    return UsbMessage.MESSAGE_ERROR_BAD_RESPONSE_LENGTH;
                if (mu32ResponseMessage[u32ReplyLength] != Checksum(mu32ResponseMessage, u32ReplyLength))
                    return UsbMessage.MESSAGE_ERROR_BAD_CHECKSUM;
                if (mu32ResponseMessage[UsbMessage.MESSAGE_COMMAND_INDEX] != mu32CommandMessage[UsbMessage.MESSAGE_COMMAND_INDEX])
                    return UsbMessage.MESSAGE_ERROR_BAD_COMMAND;

                // The unit's status goes back unchanged; only a successful reply must be as long
                // as asked for.
                nRetCode = (int)mu32ResponseMessage[UsbMessage.MESSAGE_RESPONSE_INDEX];
                if (nRetCode == 0 && u32ReplyLength != u32ResponseLength)
                    return UsbMessage.MESSAGE_ERROR_BAD_RESPONSE_LENGTH;
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("UsbInterface.SendCommand", ex);
            }
            return nRetCode;
        }

        public static UsbError SendCommandAndReturnError()
        {
            int nCode = SendCommand();
            return new UsbError(nCode, USBError(nCode));
        }
        #endregion

        #region WriteMessage
        /// <summary>
        /// Sends the command buffer as it stands: words 0 to N, N being word 0, so the caller has
        /// put the checksum in word N. Returns 0 when all of it went.
        /// </summary>
        public static int WriteMessage()
        {
            try
            {
                uint u32Length = mu32CommandMessage[UsbMessage.MESSAGE_LENGTH_INDEX];
                if (u32Length < UsbMessage.MIN_MESSAGE_LENGTH_U32 || u32Length > UsbMessage.MAX_MESSAGE_LENGTH_U32)
                    return UsbMessage.MESSAGE_ERROR_BAD_COMMAND_LENGTH;

                int nBytes = ((int)u32Length + 1) * UsbMessage.MESSAGE_WORD_SIZE_BYTES;
                byte[] u8Message = new byte[nBytes];
                Buffer.BlockCopy(mu32CommandMessage, 0, u8Message, 0, nBytes);
                if (!BitConverter.IsLittleEndian)
                {
                    for (int ii = 0; ii < nBytes; ii += 4)
                        Array.Reverse(u8Message, ii, 4);
                }

                if (mbOpen && mUsbDevice.Write(u8Message, nBytes) == nBytes)
                    return 0;
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("UsbInterface.WriteMessage", ex);
            }
            return UsbMessage.MESSAGE_ERROR_BAD_COMMAND;
        }
        #endregion

        #region ReadBytes
        /// <summary>
        /// Reads exactly u32Count bytes into u8Buffer, waiting at most nTimeout ms. Returns 0 when
        /// all of them came.
        /// </summary>
        public static int ReadBytes(ref byte[] u8Buffer, uint u32Count, int nTimeout)
        {
            try
            {
                int nTotal = 0;
                int nRead = 1;
                while (mbOpen && nTotal < u32Count && nRead > 0)
                {
                    byte[] u8Part = new byte[u32Count - nTotal];
                    nRead = mUsbDevice.Read(u8Part, u8Part.Length, nTimeout);
                    Array.Copy(u8Part, 0, u8Buffer, nTotal, nRead);
                    nTotal += nRead;
                }
                if (nTotal == u32Count)
                    return 0;
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write("UsbInterface.ReadBytes", ex);
            }
            return UsbMessage.MESSAGE_ERROR_BAD_RESPONSE_LENGTH;
        }
        #endregion

        #region USBError
        /// <summary>
        /// The text of a code returned by the exchanges.
        /// </summary>
        public static string USBError(int nCode)
        {
            switch (nCode)
            {
                case 0:
                    return "USB OK";
                case UsbMessage.MESSAGE_ERROR_BAD_COMMAND_LENGTH:
                    return "USB Error: Bad Command Length";
                case UsbMessage.MESSAGE_ERROR_BAD_RESPONSE_LENGTH:
                    return "USB Error: No Response or Bad Response Length";
                case UsbMessage.MESSAGE_ERROR_MAX_RESPONSE_LENGTH:
                    return "USB Error: Response Length Too Long";
                case UsbMessage.MESSAGE_ERROR_BAD_CHECKSUM:
                    return "USB Error: Bad Checksum";
                case UsbMessage.MESSAGE_ERROR_BAD_COMMAND:
                    return "USB Error: Bad Command or Unit Not Connected";
                case UsbMessage.ERROR_READING_CFI:
                    return "USB Error: Error Reading Flash CFI";
                case UsbMessage.ERROR_INVALID_CFG_TYPE:
                    return "USB Error: Invalid Configuration Type";
                case UsbMessage.ERROR_WRITING_CFG:
                    return "USB Error: Error Writing Configuration";
                default:
                    return String.Format("USB Error: {0}", nCode);
            }
        }
        #endregion

        #region Checksum
        // The wrapping sum of words 0 to u32Count - 1.
        private static uint Checksum(uint[] u32Message, uint u32Count)
        {
            uint u32Sum = 0;
            for (uint ii = 0; ii < u32Count; ii++)
                u32Sum += u32Message[ii];
            return u32Sum;
        }
        #endregion
    }
}
