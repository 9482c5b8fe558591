/*
 * Reads and writes the device's configuration flash blocks over the USB message interface,
 * wrapping each 24-word configuration record in a per-word random XOR mask plus CEncryption, with
 * a word-sum checksum. ReadCFI must run first: it stores eight flash identification bytes in
 * mucCFI. SetMessageParameters derives the CEncryption key for the chosen block from those bytes,
 * and also gives the block's data size in words. ReadSector and WriteSector each call
 * SetMessageParameters first, then fill the shared UsbInterface buffers, send, and read or write
 * fixed word offsets. WriteSector erases the target sector through FlashSectorErase before
 * writing, and only UserSettings carries an extra 45-word user record.
 */
using System;
using System.Security.Cryptography;
using System.Threading;
using CatCommon.Encryption;
using CatCommon.ExceptionLog;
using CatCommon.UsbInterface;
using CatCommon.ConfigurationData;

namespace CatManager.ConfigurationMessage
{
    /// <summary>
    /// Keys come from this instance's mucCFI, so ReadCFI and the sector calls must be made on the
    /// same instance.
    /// </summary>
    public class ConfigurationMessage
    {
        #region Constructor
        public ConfigurationMessage()
        {
            mucCFI = new byte[CFI_SIZE_U8];
        }
        #endregion

        #region Public Members
        /// <summary>
        /// The block's numeric value (0, 1 or 2) is sent as command word 3 in both reads and
        /// writes.
        /// </summary>
        public enum ConfigurationBlock
        {
            FactoryConfiguration = 0,
            UpdatedConfiguration = 1,
            UserSettings = 2
        }
        #endregion

        #region Private Constants
        private const int CFI_SIZE_U8 = 8;       // sizeof (flash_cfi_info_type);   
        private const int KEY_SIZE_U32 = 4;
        #endregion

        #region Private Members
        /// <summary>
        /// Filled by ReadCFI with two bytes from the low half of each of four response words, and
        /// read by SetMessageParameters to build the key.
        /// </summary>
        private byte[] mucCFI;
        #endregion

        #region Public Members
        /// <summary>
        /// Returns a non-zero code from SetMessageParameters or a record conversion, -4 when
        /// SendCommand fails, otherwise 0. An exception is logged and the method returns whatever
        /// nRetCode held at that point. A checksum mismatch is reported on the console and
        /// conversion still goes ahead.
        /// </summary>
        public int ReadSector(ConfigurationBlock configurationBlock, ref ConfigurationData.UnitConfiguration configurationData, ref ConfigurationData.UnitUserInformation userInformationData)
        {
            var nRetCode = 0;

            try
            {
                var u32DataSize = 0u;
                nRetCode = SetMessageParameters(configurationBlock, ref u32DataSize);

                if (nRetCode != 0)
                    return nRetCode;

                UsbInterface.ResetMessageBuffers();
                UsbInterface.InitCommandMessage();
                UsbInterface.InitResponseMessage();

                UsbInterface.SetCommandMessage(0, 4u);             // message length bytes 0 - 3
                // Word 0 matches the four command words 0–3, and word 1 the reply length in words:
                // 3 header words plus the data size. For example, 3 + 48 = 51 covers response
                // words 0–50, and 3 + 93 = 96 covers up to word 95 for UserSettings.
                UsbInterface.SetCommandMessage(1, 3u + u32DataSize);       // message length bytes 4 - 7    
                UsbInterface.SetCommandMessage(2, 605u);
                UsbInterface.SetCommandMessage(3, (uint)configurationBlock);

                nRetCode = UsbInterface.SendCommand();

                if (nRetCode != 0)
                {
                    Console.WriteLine("Read Configuration {0} - failed, nRetCode = {1}", configurationBlock.ToString(), nRetCode);
                    return -4;
                }

                // Response words 3–26 hold the encrypted, masked record and words 27–50 the 24
                // masks.
                var dataArray = new uint[24];

                for (uint ii = 0; ii < 24; ii++)
                    dataArray[ii] = UsbInterface.GetResponseMessage(3 + (int)ii);

                // Decryption comes before the XOR with the masks, the reverse of the order
                // WriteSector applies them; the length is in bytes, 24 words × 4 = 96.
                CEncryption.DoDecryption(ref dataArray, 24 * 4);

                for (uint ii = 0; ii < 24; ii++)
                {
                    var encryptRead = UsbInterface.GetResponseMessage(3 + 24 + (int)ii);
                    dataArray[ii] ^= encryptRead;
                }

                // Sums words 0–22; word 23 of the record is the stored checksum.
                var calCheckSum = Checksum(dataArray, 0, 23);

                if (dataArray[23] != calCheckSum)
                {
                    Console.WriteLine("Sector Checksums do NOT match");
                }
                else
                {
                    Console.WriteLine("Sector Checksums MATCH");
                }

                nRetCode = ConfigurationData.UnitConfiguration.ConvertToRecord(dataArray, ref configurationData);
                if (nRetCode != 0)
                    return nRetCode;


                if (configurationBlock == ConfigurationBlock.UserSettings)
                {
                    // User data is neither masked nor encrypted: response words 51–94 are the 44
                    // data words and word 95 is their sum.
                    var userDataArray = new uint[45];

                    for (uint ii = 0; ii < 45; ii++)
                        userDataArray[ii] = UsbInterface.GetResponseMessage(51 + (int)ii);

                    calCheckSum = Checksum(userDataArray, 0, 44);

                    Console.WriteLine("User Data Checksum Read       = 0x{0:x}", userDataArray[44]);
                    Console.WriteLine("User Data Checksum Calculated = 0x{0:x}", calCheckSum);

                    if (userDataArray[44] != calCheckSum)
                    {
                        Console.WriteLine("User Checksums do NOT match");
                    }
                    else
                    {
                        Console.WriteLine("User Checksums MATCH");
                    }

                    nRetCode = ConfigurationData.UnitUserInformation.ConvertToRecord(userDataArray, ref userInformationData);

                    if (nRetCode != 0)
                        return nRetCode;
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("ConfigurationMessage.ReadSector", ex);
            }

            return nRetCode;
        }
        #endregion

        #region WriteSector
        /// <summary>
        /// Returns 111 for an unknown block, -3 when the erase returns 0, and -4 when the send
        /// fails or any exception is caught. Otherwise it returns a conversion code, or 0 on
        /// success. The sector is erased before the record is built, so a failure after that point
        /// leaves it erased.
        /// </summary>
        public int WriteSector(ConfigurationBlock configurationBlock, ConfigurationData.UnitConfiguration configurationData, ConfigurationData.UnitUserInformation userInformationData)
        {
            var nRetCode = 0;

            try
            {
                var u32DataSize = 0u;
                nRetCode = SetMessageParameters(configurationBlock, ref u32DataSize);

                if (nRetCode != 0)
                    return nRetCode;

                var flashSector = 0x00000000u;
                var factor = 0;

                // Maps each block to the flash address used for the erase and printed in the
                // result messages; the write message itself names the block only by its number in
                // word 3.
                switch (configurationBlock)
                {
                    case ConfigurationBlock.FactoryConfiguration:
                        flashSector = 0x000C0000u;
                        factor = 5;
                        break;
                    case ConfigurationBlock.UpdatedConfiguration:
                        flashSector = 0x000D8000u;
                        factor = 51;
                        break;
                    case ConfigurationBlock.UserSettings:
                        flashSector = 0x000E0000u;
                        factor = 73;
                        break;
                    default:
                        return 111;
                }

                // FlashSectorErase returns its last SendCommand code. It returns 0 when the erase
                // command itself answers 0, or when every status poll answers 0, and any other
                // value counts as success here.
                if (FlashSectorErase(flashSector) == 0)
                {
                    Console.WriteLine("Error erasing sector 0x{0:x}", flashSector);
                    return -3;
                }

                UsbInterface.ResetMessageBuffers();
                UsbInterface.InitCommandMessage();
                UsbInterface.InitResponseMessage();

                // Here the data size goes into word 0 instead: 4 + 48 = 52 covers command words
                // 0–51, and 4 + 93 = 97 covers up to word 96 for UserSettings; the reply is 3
                // words.
                UsbInterface.SetCommandMessage(0, 4u + u32DataSize);         // message length bytes 0 - 3 
                UsbInterface.SetCommandMessage(1, 3u);         // message length bytes 4 - 7
                UsbInterface.SetCommandMessage(2, 606u);
                UsbInterface.SetCommandMessage(3, (uint)configurationBlock);

                var dataArray = new uint[24];

                if (nRetCode != 0)
                    return nRetCode;

                nRetCode = ConfigurationData.UnitConfiguration.ConvertToArray(configurationData, ref dataArray);
                if (nRetCode != 0)
                    return nRetCode;

                var checkSum = 0u;

                // Word 23 holds the sum of words 0–22, the same sum ReadSector recomputes with
                // Checksum; uint addition wraps in an unchecked context.
                for (var ii = 0; ii < 23; ii++)
                {
                    checkSum = checkSum + dataArray[ii];
                }

                dataArray[23] = checkSum;

                // Each word gets a fresh random 32-bit mask: word 4+i carries data XOR mask and
                // word 28+i carries the mask. For example, data 0x0000000F with mask 0x000000F0
                // sends 0x000000FF and 0x000000F0, and ReadSector recovers 0x0F by XORing them
                // again.
                using (var rng = new RNGCryptoServiceProvider())
                {
                    var maskBytes = new byte[4];

                    for (uint ii = 0; ii < 24; ii++)
                    {
                        var originalUint = dataArray[ii];

                        rng.GetBytes(maskBytes);
                        var encryptUint = BitConverter.ToUInt32(maskBytes, 0);
                        originalUint ^= encryptUint;

                        UsbInterface.SetCommandMessage(4 + (int)ii, originalUint);
                        UsbInterface.SetCommandMessage(4 + (int)ii + 24, encryptUint);
                    }
                }

                // Only the masked words 4–27 are read back and encrypted as one 96-byte block,
                // while the masks in words 28–51 stay as they are; that is the layout ReadSector
                // decrypts.
                var dataPacket = new uint[24];

                for (uint ii = 0; ii < 24; ii++)
                    dataPacket[ii] = UsbInterface.GetCommandMessage(4 + (int)ii);

                var u16Hi = (ushort) (24 * 4);
                CEncryption.DoEncryption(ref dataPacket, u16Hi);

                for (uint ii = 0; ii < 24; ii++)
                    UsbInterface.SetCommandMessage(4 + (int)ii, dataPacket[ii]);
                
                if (configurationBlock == ConfigurationBlock.UserSettings)
                {
                    // Only the first 44 words of the converted user record are sent, at words
                    // 52–95, followed by their wrapping sum at word 96.
                    var userDataArray = new uint[(CatCommon.ConfigurationData.ConfigurationData.UnitUserInformation.Length / 4)];

                    nRetCode = ConfigurationData.UnitUserInformation.ConvertToArray(userInformationData, ref userDataArray);

                    if (nRetCode != 0)
                        return nRetCode;

                    var userCheckSum = 0u;

                    for (uint ii = 0; ii < 44; ii++)
                    {
                        UsbInterface.SetCommandMessage(52 + (int)ii, userDataArray[ii]);
                        userCheckSum += userDataArray[ii];
                    }

                    UsbInterface.SetCommandMessage(52 + 44, userCheckSum);
                    Console.WriteLine("User Checksum = 0x{0:x}", userCheckSum);
                }

                nRetCode = UsbInterface.SendCommand();

                if (nRetCode != 0)
                {
                    Console.WriteLine("Write to Flash Sector 0x{0:x} - failed, nRetCode = {1}", flashSector, nRetCode);
                    return -4;
                }

                Console.WriteLine("Write to Flash Sector 0x{0:x} - success", flashSector);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("ConfigurationMessage.WriteSector", ex);
                nRetCode = -4;
            }

            return nRetCode;
        }
        #endregion

        #region ReadCFI
        /// <summary>
        /// Returns -1 when SendCommand fails, otherwise 0; an exception is logged and returns the
        /// code held at that point. It must succeed before SetMessageParameters can build keys from
        /// device data.
        /// </summary>
        public int ReadCFI()
        {
            var nRetCode = 0;

            try
            {
                UsbInterface.ResetMessageBuffers();
                UsbInterface.InitCommandMessage();
                UsbInterface.InitResponseMessage();

                // Three command words and a 7-word reply, of which words 3–6 carry the
                // identification data.
                UsbInterface.SetCommandMessage(0, 3u);             // message length bytes 0 - 3
                UsbInterface.SetCommandMessage(1, 7u);            // message length bytes 4 - 7           
                UsbInterface.SetCommandMessage(2, 408u);

                nRetCode = UsbInterface.SendCommand();

                if (nRetCode != 0)
                {
                    Console.WriteLine("Error reading flash CFI");
                    return -1;
                }

                var cfiData = new uint[4];

                cfiData[0] = UsbInterface.GetResponseMessage(3);
                cfiData[1] = UsbInterface.GetResponseMessage(4);
                cfiData[2] = UsbInterface.GetResponseMessage(5);
                cfiData[3] = UsbInterface.GetResponseMessage(6);

                // Only the low 16 bits of each response word are used, low byte first: a word
                // 0x0000BBAA gives byte 0xAA, then 0xBB.
                mucCFI[0] = (byte)(cfiData[0] & 0xff);
                mucCFI[1] = (byte)((cfiData[0] & 0xff00) >> 8);
                mucCFI[2] = (byte)(cfiData[1] & 0xff);
                mucCFI[3] = (byte)((cfiData[1] & 0xff00) >> 8);
                mucCFI[4] = (byte)(cfiData[2] & 0xff);
                mucCFI[5] = (byte)((cfiData[2] & 0xff00) >> 8);
                mucCFI[6] = (byte)(cfiData[3] & 0xff);
                mucCFI[7] = (byte)((cfiData[3] & 0xff00) >> 8);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("ConfigurationMessage.ReadCFI", ex);
            }

            return nRetCode;
        }
        #endregion

        #region SetMessageParameters
        /// <summary>
        /// Sets the CEncryption parameters that the following DoEncryption or DoDecryption call
        /// uses, and reports the block's data size in words. The size is 48 for the configuration
        /// blocks (24 record words plus 24 masks) and 93 for UserSettings (those 48 plus 45 user
        /// words). An unknown block returns 111 and leaves both u32DataSize and CEncryption
        /// untouched.
        /// </summary>
        public int SetMessageParameters(ConfigurationBlock configuration, ref uint u32DataSize)
        {
            var nRetCode = 0;
            var u32KeySection1 = 0x00000000u;
            var u32KeySection2 = new uint[KEY_SIZE_U32];
            var u32ReadCFISector = 0x00000000u;

            switch (configuration)
            {
                case ConfigurationBlock.FactoryConfiguration:
                    // Key placeholder values
                    u32KeySection1 = 0x00000000u;
                    u32KeySection2[0] = 0x00000000u;
                    u32KeySection2[1] = 0x00000000u;
                    u32KeySection2[2] = 0x00000000u;
                    u32KeySection2[3] = 0x00000000u;
                    // The bytes land in separate positions, so += acts as OR: with mucCFI[4..7] =
                    // 0x11, 0x22, 0x33, 0x44 this block builds 0x44332211, which is XORed into the
                    // first key section. Bytes 3, 2, 1, 0 are XORed into the four second-section
                    // words.
                    u32ReadCFISector = (uint)(mucCFI[7] << 24);
                    u32ReadCFISector += (uint)(mucCFI[6] << 16);
                    u32ReadCFISector += (uint)(mucCFI[5] << 8);
                    u32ReadCFISector += mucCFI[4];
                    u32KeySection1 ^= u32ReadCFISector;
                    u32KeySection2[0] ^= mucCFI[3];
                    u32KeySection2[1] ^= mucCFI[2];
                    u32KeySection2[2] ^= mucCFI[1];
                    u32KeySection2[3] ^= mucCFI[0];
                    u32DataSize = 48;
                    break;

                case ConfigurationBlock.UpdatedConfiguration:
                    // Key placeholder values
                    u32KeySection1 = 0x00000000u;
                    u32KeySection2[0] = 0x00000000u;
                    u32KeySection2[1] = 0x00000000u;
                    u32KeySection2[2] = 0x00000000u;
                    u32KeySection2[3] = 0x00000000u;
                    // Same bytes in a different order: the example bytes give 0x44331122 here, and
                    // bytes 2, 3, 1, 0 go to the second-section words.
                    u32ReadCFISector = (uint)(mucCFI[7] << 24);
                    u32ReadCFISector += (uint)(mucCFI[6] << 16);
                    u32ReadCFISector += (uint)(mucCFI[4] << 8);
                    u32ReadCFISector += mucCFI[5];
                    u32KeySection1 ^= u32ReadCFISector;
                    u32KeySection2[0] ^= mucCFI[2];
                    u32KeySection2[1] ^= mucCFI[3];
                    u32KeySection2[2] ^= mucCFI[1];
                    u32KeySection2[3] ^= mucCFI[0];
                    u32DataSize = 48;
                    break;

                case ConfigurationBlock.UserSettings:
                    // Key placeholder values
                    u32KeySection1 = 0x00000000u;
                    u32KeySection2[0] = 0x00000000u;
                    u32KeySection2[1] = 0x00000000u;
                    u32KeySection2[2] = 0x00000000u;
                    u32KeySection2[3] = 0x00000000u;
                    // Here the example bytes give 0x33441122, and the second section takes bytes
                    // 3, 2, 0, 1.
                    u32ReadCFISector = (uint)(mucCFI[6] << 24);
                    u32ReadCFISector += (uint)(mucCFI[7] << 16);
                    u32ReadCFISector += (uint)(mucCFI[4] << 8);
                    u32ReadCFISector += mucCFI[5];
                    u32KeySection1 ^= u32ReadCFISector;
                    u32KeySection2[0] ^= mucCFI[3];
                    u32KeySection2[1] ^= mucCFI[2];
                    u32KeySection2[2] ^= mucCFI[0];
                    u32KeySection2[3] ^= mucCFI[1];
                    u32DataSize = 93;
                    break;

                default:
                    nRetCode = 111;
                    break;
            }

            if (nRetCode == 0)
            {
                CEncryption.SetParameters(u32KeySection1, u32KeySection2);
            }
            return nRetCode;
        }
        #endregion

        #region FlashSectorErase
        /// <summary>
        /// Sends the erase for the given address. When SendCommand answers 1, it polls a status
        /// command every 100 ms until SendCommand returns non-zero or the retries run out, and
        /// returns the last code. The post-decrement in the loop test allows 1 + 65 = 66 polls,
        /// about 6.6 s, and leaves nRetry at -1 after a timeout.
        /// </summary>
        public int FlashSectorErase(uint u32Address)
        {
            var nRetCode = 0;

            try
            {
                var nRetry = 65;
                var nTimeBetweenReds = 100;
                Console.WriteLine("\nErasing Sector : 0x{0:x}", u32Address);

                UsbInterface.ResetMessageBuffers();
                UsbInterface.InitCommandMessage();
                UsbInterface.InitResponseMessage();

                UsbInterface.SetCommandMessage(0, 4u);         // message length bytes 0 - 3 
                UsbInterface.SetCommandMessage(1, 3u);         // message length bytes 4 - 7
                UsbInterface.SetCommandMessage(2, 404u);
                UsbInterface.SetCommandMessage(3, u32Address);

                nRetCode = UsbInterface.SendCommand();

                if (nRetCode == 1)
                {
                    // Only words 0–2 are rewritten for the poll; word 3 still holds the address
                    // but lies beyond the 3-word length.
                    UsbInterface.SetCommandMessage(0, 3u);         // message length bytes 0 - 3 
                    UsbInterface.SetCommandMessage(1, 3u);     // message length bytes 4 - 7
                    UsbInterface.SetCommandMessage(2, 405u);
                    
                    do
                    {
                        Thread.Sleep(nTimeBetweenReds);
                        nRetCode = UsbInterface.SendCommand();

                    }
                    while (nRetry-- != 0 && nRetCode == 0);
                }

                Console.WriteLine("RetCode = {0}, nRetry = {1}", nRetCode, nRetry);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("ConfigurationMessage.FlashSectorErase", ex);
            }

            return nRetCode;
        }
        #endregion

        #region Checksum
        /// <summary>
        /// Adds u32No32BitWords words starting at u32StartIndex, wrapping in an unchecked context;
        /// words 1, 2, 3 sum to 6. A count of 0 gives 0, and an index past the array end throws
        /// IndexOutOfRangeException.
        /// </summary>
        public uint Checksum(uint[] u32Data, uint u32StartIndex, uint u32No32BitWords)
        {
            var u32Result = 0u;

            for (var ii = 0u; ii < u32No32BitWords; ii++)
            {
                u32Result = u32Result + u32Data[u32StartIndex + ii];
            }

            return u32Result;
        }
        #endregion
    }
}
