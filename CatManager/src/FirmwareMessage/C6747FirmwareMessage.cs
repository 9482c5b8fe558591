/*
 * Writes two application images from the product's program-data folder to NOR flash, then rewrites
 * the 14-word firmware information record held in flash sector 0x000C8000. UpdateSoftware runs the
 * sequence: FlashWriteFile writes app0.bin and app1.bin, ReadAppFirmwareVersionSector loads the
 * current record, the overall and CAT versions are replaced from the caller's version, and
 * WriteAppFirmwareVersionSector erases the sector, sends the new record with a trailing checksum
 * and reads it back. The eight CRC and word-count fields are state shared by the read and the
 * write. The read fills them from the device; the write recomputes the app0 and USB pairs from the
 * files but sends the bootloader pair as last read. Each step runs only if the previous one
 * returned 0, and that code is passed up to the caller.
 */
using System;

namespace CatManager.FirmwareMessage
{
    /// <summary>
    /// Calls FlashWriteFile, CalculateFileCRC, FlashSectorErase, ChecksumCommand and
    /// ChecksumResponse as members reached through the FirmwareMessage base class.
    /// </summary>
    public class C6747FirmwareMessage : FirmwareMessage
    {
        /// <summary>
        /// Word addresses passed to FlashWriteFile: app0.bin goes to mNorAddressLocImage and
        /// app1.bin to mNorAddressUSB1.
        /// </summary>
        private const int mNorAddressLocImage = 0x00010000;      /* word */
        private const int mNorAddressUSB1 = 0x00050000;          /* word */
        private const int mNorAddressUSB2 = 0x00080000;          /* word */

        /// <summary>
        /// CRC and 16-bit word count for each image in the record. A read with a matching checksum
        /// fills all of them, and WriteAppFirmwareVersionSector overwrites the app0, USB1 and USB2
        /// pairs before sending. The boot pair is set only by such a read, so it stays zero unless
        /// one has happened on this instance.
        /// </summary>
        private uint mu32LocalApp0CRC;
        private uint mu32LocalApp0No16BitWords;
        private uint mu32LocalUSB1CRC;
        private uint mu32LocalUSB1No16BitWords;
        private uint mu32LocalUSB2CRC;
        private uint mu32LocalUSB2No16BitWords;
        private uint mu32LocalBootCRC;
        private uint mu32LocalBootNo16BitWords;

        /// <summary>
        /// Record length in 32-bit words: the overall version plus a version, CRC and word count
        /// for each of CAT, USB1, USB2 and bootloader gives 1 + 4 × 3 = 13 data words, and one
        /// checksum word makes 14.
        /// </summary>
        private const int mFirmwareInfoSizeU32 = 14;

        //-------------------------------------------------------------------------------
        // FUNCTION        : C6747FirmwareMessage()
        //-------------------------------------------------------------------------------
        public C6747FirmwareMessage()
        {
            // Starting at zero means that a record written without a prior successful read carries
            // zero for every pair that is not recomputed from the files.
            mu32LocalApp0CRC = 0;
            mu32LocalApp0No16BitWords = 0;
            mu32LocalUSB1CRC = 0;
            mu32LocalUSB1No16BitWords = 0;
            mu32LocalUSB2CRC = 0;
            mu32LocalUSB2No16BitWords = 0;
            mu32LocalBootCRC = 0;
            mu32LocalBootNo16BitWords = 0;
        }

        //-------------------------------------------------------------------------------
        // FUNCTION        : UpdateSoftware()
        //
        //-------------------------------------------------------------------------------
        public int UpdateSoftware(C6747FirmwareVersion pcVersion, string szProductType)
        {
            // Result codes: 0 success, -4 USB send failure, -5 record checksum mismatch, -3 sector
            // erase failure, -1 an exception while no step had failed yet; other nonzero values
            // come from FlashWriteFile or CalculateFileCRC.
            int iRet = 0;
            try
            {

                // Out values from FlashWriteFile; the CRC and word count that go into the record
                // are computed again from the files by CalculateFileCRC during the write step.
                UInt32 iNumberBytesSent = 0;
                UInt32 iCRC = 0;

                UInt32 iNumberBytesSent2 = 0;
                UInt32 iCRC2 = 0;

                // Images are looked up as the program-data folder, then szProductType, then
                // app0.bin or app1.bin, so szProductType selects the subfolder; the write step
                // builds the same paths again.
                string szFolderPath = CatCommon.FileManagement.GetFolderPath(CatCommon.FileManagement.FolderType.OtherProgramData);


                // Load app0 to Flash - used to also calculate CRC and No of 16-bit words
                string szApp0file = System.IO.Path.Combine(szFolderPath, szProductType, "app0.bin");
                // The checks below treat 0 as success, so any other value skips every later step
                // and is returned unchanged.
                iRet = FlashWriteFile(szApp0file, mNorAddressLocImage, ref iNumberBytesSent, ref iCRC);


                // Load app1 to Flash - used to also calculate CRC and No of 16-bit words
                if (iRet == 0)
                {
                    string szApp1file = System.IO.Path.Combine(szFolderPath, szProductType, "app1.bin");
                    // app1.bin is written only at the USB1 address.
                    iRet = FlashWriteFile(szApp1file, mNorAddressUSB1, ref iNumberBytesSent2, ref iCRC2);
                }

                // This object is filled only when the read's checksum matches; on any failure the
                // write is skipped, so its initial values never reach flash.
                C6747FirmwareVersion rVersionInformation = new C6747FirmwareVersion();
                if (iRet == 0)
                {
                    // The existing record is read first so that the USB1, USB2 and bootloader
                    // versions and the bootloader CRC and word count already on the device carry
                    // into the rewritten record. If the sector checksum does not match, -5 is
                    // returned and the record is not rewritten.
                    iRet = ReadAppFirmwareVersionSector(ref rVersionInformation);
                }

                // Set the versions, then write the sector with the CRCs and no. of 16-bit words.
                if (iRet == 0)
                {
                    // Only these two values come from pcVersion; the USB1, USB2 and bootloader
                    // versions stay as they were read from the device.
                    rVersionInformation.OverallVersion = pcVersion.OverallVersion;
                    rVersionInformation.CatVersion = pcVersion.CatVersion;
                    iRet = WriteAppFirmwareVersionSector(rVersionInformation, szProductType);
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and not rethrown; the caller gets a nonzero result.
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("C6747FirmwareMessage.UpdateSoftware", ex);
                // A failure code already set by an earlier step is kept, so -1 appears only when
                // the exception came while iRet was still 0.
                if (iRet == 0)
                {
                    iRet = -1;
                }
            }
            return iRet;
        }

        //-------------------------------------------------------------------------------
        // FUNCTION        : ReadAppFirmwareVersionSector()
        //
        //-------------------------------------------------------------------------------
        public int ReadAppFirmwareVersionSector(ref C6747FirmwareVersion versionInformation)
        {
            // Returns 0 and fills versionInformation and the CRC/word-count fields when the record
            // checksum matches, -5 on a mismatch, and -4 if the USB exchange fails. An exception
            // is logged and iRet is returned as it stood.
            int iRet = 0;
            try
            {
                CatCommon.UsbInterface.UsbInterface.ResetMessageBuffers();
                CatCommon.UsbInterface.UsbInterface.InitCommandMessage();
                CatCommon.UsbInterface.UsbInterface.InitResponseMessage();

                UInt32 lMsgID = 5;
                UInt32 lMsgSourceID = 17;
                // Slots 0 to 4 carry the message ID, the source ID, the value 409, the record
                // length of 14 words, and the sector address 0x000C8000 that the log lines also
                // print.
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(0, lMsgID);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(1, lMsgSourceID);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(2, 409);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(3, mFirmwareInfoSizeU32);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(4, 0x000C8000);

                // A nonzero SendCommand result is only logged; the caller receives -4 and not the
                // underlying code.
                iRet = CatCommon.UsbInterface.UsbInterface.SendCommand();
                if (iRet != 0)
                {
                    System.Console.WriteLine("Read from Flash Sector {0:x} - failed, nRetCode = {1}\n", 0x000C8000, iRet);
                    return -4;
                }

                // The record starts at response word 3, so its 14 words occupy indices 3 to 16:
                // data in 3 to 15 and the stored checksum at 16 (3 + 13).
                int index = 3;
                // ChecksumResponse is given the start index and the 13 data words, so the stored
                // checksum word is not part of the value it is compared against.
                UInt32 iChecksumCalculated = ChecksumResponse(index, mFirmwareInfoSizeU32 - 1);
                System.Console.WriteLine("32-bit Little Endian values read from flash Sector {0:x} :", 0x000C8000);
                System.Console.WriteLine("Overall Version = {0:x}", CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index));
                System.Console.WriteLine("CAT , Version = {0:x}, CRC = 0x{1:x}, No. Words ={2:x}", CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 1), CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 2), CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 3));
                System.Console.WriteLine("USB1, Version = {0:x}, CRC = 0x{1:x}, No. Words ={2:x}", CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 4), CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 5), CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 6));
                System.Console.WriteLine("USB2, Version = {0:x}, CRC = 0x{1:x}, No. Words ={2:x}", CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 7), CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 8), CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 9));
                System.Console.WriteLine("BLDR, Version = {0:x}, CRC = 0x{1:x}, No. Words ={2:x}", CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 10), CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 11), CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 12));
                System.Console.WriteLine("Sector Checksum Read       = {0:x}", CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 13));
                System.Console.WriteLine("Sector Checksum Calculated = {0:x}", iChecksumCalculated);

                // On a mismatch nothing is copied and -5 is returned, so the caller can tell a
                // corrupt record from a valid one.
                if (CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 13) != iChecksumCalculated)
                {
                    System.Console.WriteLine("Checksums do NOT match");
                    iRet = -5;
                }
                else
                {
                    System.Console.WriteLine("Checksums match");

                    // Offsets from index: +0 overall version, +1 CAT version, +2 and +3 its CRC
                    // and word count, then version/CRC/count triples for USB1 at +4, USB2 at +7
                    // and bootloader at +10.
                    versionInformation.OverallVersion = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index);
                    versionInformation.CatVersion = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 1);
                    mu32LocalApp0CRC = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 2);
                    mu32LocalApp0No16BitWords = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 3);

                    versionInformation.USB1Version = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 4);
                    mu32LocalUSB1CRC = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 5);
                    mu32LocalUSB1No16BitWords = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 6);

                    versionInformation.USB2Version = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 7);
                    mu32LocalUSB2CRC = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 8);
                    mu32LocalUSB2No16BitWords = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 9);

                    versionInformation.BootloaderVersion = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 10);
                    mu32LocalBootCRC = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 11);
                    mu32LocalBootNo16BitWords = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(index + 12);
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("C6747FirmwareMessage.ReadAppFirmwareVersionSector", ex);
            }
            return iRet;
        }

        //-------------------------------------------------------------------------------
        // FUNCTION        : WriteAppFirmwareVersionSector()
        //
        //-------------------------------------------------------------------------------
        private int WriteAppFirmwareVersionSector(C6747FirmwareVersion versionInformation, string szProductType)
        {
            // Recomputes the app0 and app1 CRCs and word counts from the files, erases the sector,
            // sends the 14-word record and reads it back. Returns the read-back result, -3 if the
            // erase fails, or -4 if the send fails.
            int iRet = 0;
            try
            {
                string szFolderPath = CatCommon.FileManagement.GetFolderPath(CatCommon.FileManagement.FolderType.OtherProgramData);


                // Calculate CRC and No of 16-bit words of app0
                string szApp0file = System.IO.Path.Combine(szFolderPath, szProductType, "app0.bin");
                // CalculateFileCRC writes straight into the shared fields, replacing the values
                // the earlier read loaded.
                iRet = CalculateFileCRC(szApp0file, ref mu32LocalApp0CRC, ref mu32LocalApp0No16BitWords);


                // Calculate CRC and No of 16-bit words of app1
                if (iRet == 0)
                {
                    string szApp1file = System.IO.Path.Combine(szFolderPath, szProductType, "app1.bin");
                    iRet = CalculateFileCRC(szApp1file, ref mu32LocalUSB1CRC, ref mu32LocalUSB1No16BitWords);
                }

                // The USB2 entries are given app1's CRC and word count, the same values as USB1.
                mu32LocalUSB2CRC = mu32LocalUSB1CRC;
                mu32LocalUSB2No16BitWords = mu32LocalUSB1No16BitWords;


                // FlashSectorErase reports success as 1, unlike the other calls here, which use 0.
                if (FlashSectorErase(0x000C8000) != 1)
                {
                    System.Console.WriteLine("\nError erasing sector 0x{0:x}\n", 0x000C8000);
                    return -3;
                }
                // then write the array to the flash sector
                CatCommon.UsbInterface.UsbInterface.ResetMessageBuffers();
                CatCommon.UsbInterface.UsbInterface.InitCommandMessage();
                CatCommon.UsbInterface.UsbInterface.InitResponseMessage();

                // Slots 0 to 4 follow the read command's layout with message ID 20, source ID 3
                // and value 412. Slot 5 is 0, and the record occupies slots 6 to 19.
                UInt32 lMsgID = 20;
                UInt32 lMsgSourceID = 3;
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(0, lMsgID);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(1, lMsgSourceID);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(2, 412);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(3, mFirmwareInfoSizeU32);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(4, 0x000C8000);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(5, 0);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(6, versionInformation.OverallVersion);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(7, versionInformation.CatVersion);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(8, mu32LocalApp0CRC);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(9, mu32LocalApp0No16BitWords);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(10, versionInformation.USB1Version);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(11, mu32LocalUSB1CRC);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(12, mu32LocalUSB1No16BitWords);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(13, versionInformation.USB2Version);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(14, mu32LocalUSB2CRC);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(15, mu32LocalUSB2No16BitWords);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(16, versionInformation.BootloaderVersion);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(17, mu32LocalBootCRC);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(18, mu32LocalBootNo16BitWords);
                // ChecksumCommand is given slot 6 and the 13 data words, covering slots 6 to 18.
                // The checksum therefore lands in slot 19, the same place relative to the record
                // as the word the read compares at response index 16.
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(19, ChecksumCommand(6, mFirmwareInfoSizeU32 - 1));


                // The values printed here come from the outgoing command words, before anything is
                // sent.
                System.Console.WriteLine("32-bit Little Endian values read from flash Sector 0x{0:x} :", 0x000C8000);
                System.Console.WriteLine("Overall Version = {0:x}", CatCommon.UsbInterface.UsbInterface.GetCommandMessage(6));
                System.Console.WriteLine("CAT , Version = {0:x}, CRC = 0x{1:x}, No. Words = {2:x}", CatCommon.UsbInterface.UsbInterface.GetCommandMessage(7), CatCommon.UsbInterface.UsbInterface.GetCommandMessage(8), CatCommon.UsbInterface.UsbInterface.GetCommandMessage(9));
                System.Console.WriteLine("USB1, Version = {0:x}, CRC = 0x{1:x}, No. Words = {2:x}", CatCommon.UsbInterface.UsbInterface.GetCommandMessage(10), CatCommon.UsbInterface.UsbInterface.GetCommandMessage(11), CatCommon.UsbInterface.UsbInterface.GetCommandMessage(12));
                System.Console.WriteLine("USB2, Version = {0:x}, CRC = 0x{1:x}, No. Words = {2:x}", CatCommon.UsbInterface.UsbInterface.GetCommandMessage(13), CatCommon.UsbInterface.UsbInterface.GetCommandMessage(14), CatCommon.UsbInterface.UsbInterface.GetCommandMessage(15));
                System.Console.WriteLine("BLDR, Version = {0:x}, CRC = 0x{1:x}, No. Words = {2:x}", CatCommon.UsbInterface.UsbInterface.GetCommandMessage(16), CatCommon.UsbInterface.UsbInterface.GetCommandMessage(17), CatCommon.UsbInterface.UsbInterface.GetCommandMessage(18));
                System.Console.WriteLine("Sector Checksum = 0x{0:x}", CatCommon.UsbInterface.UsbInterface.GetCommandMessage(19));

                iRet = CatCommon.UsbInterface.UsbInterface.SendCommand();
                if (iRet != 0)
                {
                    System.Console.WriteLine("Write to Flash Sector 0x{0:x} - failed, nRetCode = {1}", 0x000C8000, iRet);
                    return -4;
                }
                // now read it back
                iRet = ReadAppFirmwareVersionSector(ref versionInformation);
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("C6747FirmwareMessage.WriteAppFirmwareVersionSector", ex);
            }
            return iRet;
        }
    }
}
