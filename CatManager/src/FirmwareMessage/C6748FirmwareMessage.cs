/*
 * Drives a device firmware update over the shared USB command interface: UpdateSoftware writes
 * per-product image files to fixed NOR addresses, and after each one rewrites a version
 * information sector at 0x000C8000. That sector holds an overall version plus a version, CRC and
 * 16-bit word count for each image. ReadAppFirmwareVersionSector fetches the sector and checks its
 * checksum; on a match it loads the versions into the caller's object and the CRCs and counts into
 * the instance fields. WriteAppFirmwareVersionSector recomputes the CRC and count of only the
 * image just written, erases the sector, sends a full record built from the fields and reads it
 * back. Because the fields are shared state, each write must follow a successful read so the other
 * images' entries are carried over unchanged.
 */
using System;

namespace CatManager.FirmwareMessage
{
    /// <summary>
    /// Every device exchange here goes through static methods of
    /// CatCommon.UsbInterface.UsbInterface. Each one resets and initializes the command and
    /// response buffers, fills command words by index, calls SendCommand and then reads response
    /// words by index.
    /// </summary>
    public class C6748FirmwareMessage : FirmwareMessage
    {
        /// <summary>
        /// Cached CRC and word-count pairs, one per image. The sector read loads most of them on a
        /// checksum match, and CalculateFileCRC overwrites the pair for the image being written.
        /// WriteAppFirmwareVersionSector then sends every pair as it stands, so any pair not
        /// refreshed goes back to the device unchanged.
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
        /// The sector read never loads this pair. It is set only by the REVERSE branch of
        /// WriteAppFirmwareVersionSector, so it holds zero until that branch has run on this
        /// instance.
        /// </summary>
        private uint mu32LocalReservedCRC;
        private uint mu32LocalReservedNo16BitWords;

        private uint mu32LocalBluetoothCRC;
        private uint mu32LocalBluetoothNo16BitWords;

        /// <summary>
        /// The sector read loads this pair from sector offsets 20 to 22, which lie outside the
        /// checksummed words. Peripheral_Write_File and Calculate_BLE_CRC_and_NWords also fill it.
        /// </summary>
        private uint mu32LocalBleCRC;
        private uint mu32LocalBleNo16BitWords;

        /// <summary>
        /// Each address is a zero base plus an offset: 0x10000, 0x30000, 0x50000 and 0x70000. That
        /// spaces them 0x20000 bytes (128 KiB) apart.
        /// </summary>
        private const int mNorAddressLocImage = 0x00000000 + 0x00010000;

        private const int mNorAddressReserved = 0x00000000 + 0x00030000;

        private const int mNorAddressUSB1 = 0x00000000 + 0x00050000;

        private const int mNorAddressUSB2 = 0x00000000 + 0x00070000;

        /// <summary>
        /// Selects which image's CRC and word count WriteAppFirmwareVersionSector recomputes.
        /// REVERSE selects app2.bin and the reserved pair.
        /// </summary>
        private enum TfirmwareFileType
        {
            PRODUCT,
            USB1,
            REVERSE,
            BLE
        }

        /// <summary>
        /// 17 equals the 16 checksummed sector words plus the checksum word. 25 equals the word
        /// count sent in the sector read and write commands.
        /// </summary>
        private const int mFirmwareInfoSizeU32 = 17;
        private const int mFirmwareInfoSizeType2U32 = 25;

        /// <summary>
        /// The Bluetooth and BLE pairs are not assigned here, but uint fields default to 0, so
        /// every cached value starts at zero.
        /// </summary>
        public C6748FirmwareMessage()
        {

            mu32LocalApp0CRC = 0;
            mu32LocalApp0No16BitWords = 0;

            mu32LocalUSB1CRC = 0;
            mu32LocalUSB1No16BitWords = 0;

            mu32LocalUSB2CRC = 0;
            mu32LocalUSB2No16BitWords = 0;

            mu32LocalBootCRC = 0;
            mu32LocalBootNo16BitWords = 0;

            mu32LocalReservedCRC = 0;
            mu32LocalReservedNo16BitWords = 0;
        }

        //---------------------------------------------------------------------------//
        //-- Perform the firmware update.                                          --//
        //---------------------------------------------------------------------------//

        //---------------------------------------------------------------------------//
        //-- Update overall version, app0.bin, app1.bin, app2.bin and bt.bin       --//
        //---------------------------------------------------------------------------//
        public int UpdateSoftware(C6748FirmwareVersion pcVersion, string szProductType, ref bool b207WarningMessage)
        {
            // Returns 0 on success, -1 if an exception is caught, and otherwise the code from the
            // first failing step. Each later stage runs only when n32Result is still 0, so a
            // failure stops the sequence while images already written stay in flash.
            int n32Result = 0;

            try
            {
                uint u32NoWordsWritten = 0;
                uint u32NoWordsRead = 0;

                uint app1_No16BitWords = 0;
                uint app1_No16BitWords_Read = 0;

                uint app2_No16BitWords = 0;
                uint app2_No16BitWords_Read = 0;

                //-- Get the file names
                string szFolder = CatCommon.FileManagement.GetFolderPath(CatCommon.FileManagement.FolderType.OtherProgramData);

                // All four images come from <OtherProgramData folder>/<szProductType>/, and
                // WriteAppFirmwareVersionSector rebuilds the same paths to compute CRCs.
                string szApp0 = System.IO.Path.Combine(szFolder, szProductType, "app0.bin");

                string szApp1 = System.IO.Path.Combine(szFolder, szProductType, "app1.bin");

                string szApp2 = System.IO.Path.Combine(szFolder, szProductType, "app2.bin");

                string szBluetooth = System.IO.Path.Combine(szFolder, szProductType, "bt.bin");

                //-- 3. Write the Product Specific Firmware File.
                n32Result = FlashWriteFile(szApp0, mNorAddressLocImage, ref u32NoWordsWritten, ref u32NoWordsRead);

                // This one object is reused across every stage. Each read overwrites its fields
                // from the device when the checksum matches, and one field is then replaced with
                // the new version before the write. Versions already stored in the sector are
                // therefore kept.
                C6748FirmwareVersion pcReadVersionInformation = new C6748FirmwareVersion();

                if (n32Result == 0)
                {
                    //-- For this task read in the values. 
                    n32Result = ReadAppFirmwareVersionSector(ref pcReadVersionInformation);

                    //-- and substitute in the new data
                    pcReadVersionInformation.CatVersion = pcVersion.CatVersion;

                    if (n32Result == 0)
                    {
                        // The read just before this refreshes the cached CRCs and counts of the
                        // other images. The write then recomputes only the app0.bin pair, leaving
                        // the others as they were.
                        n32Result = WriteAppFirmwareVersionSector(pcReadVersionInformation, szProductType, TfirmwareFileType.PRODUCT);
                    }
                }

                //-- 3. Write the USB1 Firmware File.
                if (n32Result == 0)
                {
                    // USB1 image goes to 0x50000, and its version entry is updated the same way as
                    // the product image.
                    n32Result = FlashWriteFile(szApp1, mNorAddressUSB1, ref app1_No16BitWords, ref app1_No16BitWords_Read);

                    if (n32Result == 0)
                    {
                        //-- For this task read in the values. 
                        n32Result = ReadAppFirmwareVersionSector(ref pcReadVersionInformation);

                        //-- and substitute in the new data
                        pcReadVersionInformation.USB1Version = pcVersion.USB1Version;

                        if (n32Result == 0)
                        {
                            n32Result = WriteAppFirmwareVersionSector(pcReadVersionInformation, szProductType, TfirmwareFileType.USB1);
                        }
                    }
                }


                //-- 4. Write the Reserved Firmware File.
                if (n32Result == 0)
                {
                    // app2.bin goes to the reserved address 0x30000, and its version entry is
                    // written with REVERSE.
                    n32Result = FlashWriteFile(szApp2, mNorAddressReserved, ref app2_No16BitWords, ref app2_No16BitWords_Read);
                }

                if (n32Result == 0)
                {
                    CatCommon.ConfigurationData.ConfigurationData.UnitConfiguration pcConfig = new CatCommon.ConfigurationData.ConfigurationData.UnitConfiguration();
                    // The factory information supplies BluetoothType, which decides whether the
                    // overall version is stored now or only after the BLE file is written.
                    n32Result = CatManager.CommonMessage.CommonMessage.ReadUnitFactoryInformation(ref pcConfig);

                    //-- For this task read in the values. 
                    n32Result = ReadAppFirmwareVersionSector(ref pcReadVersionInformation);

                    //-- and substitute in the new data
                    pcReadVersionInformation.ReservedVersion = pcVersion.ReservedVersion;

                    // Units without BLE get the new overall version in this final sector write.
                    // BLE units keep the stored overall version until the BLE stage succeeds, so a
                    // failure there leaves the earlier overall version in the sector.
                    if (pcConfig.BluetoothType != CatCommon.ConfigurationData.ConfigurationData.BluetoothType.BLE)
                    {
                        pcReadVersionInformation.OverallVersion = pcVersion.OverallVersion;
                    }

                    if (n32Result == 0)
                    {
                        n32Result = WriteAppFirmwareVersionSector(pcReadVersionInformation, szProductType, TfirmwareFileType.REVERSE);
                    }

                    // Peripheral_Write_File fills the BLE pair. The read that follows then
                    // replaces it with the sector's values, and the BLE write recomputes it from
                    // bt.bin.
                    if (n32Result == 0 && pcConfig.BluetoothType == CatCommon.ConfigurationData.ConfigurationData.BluetoothType.BLE)
                    {
                        //-- 5. Write the BLE Firmware File.

                        n32Result = Peripheral_Write_File(szBluetooth, ref mu32LocalBleCRC, ref mu32LocalBleNo16BitWords);


                        //-- Read version information again, in case it has changed
                        if (n32Result == 0)
                        {
                            //-- For this task read in the values. 
                            n32Result = ReadAppFirmwareVersionSector(ref pcReadVersionInformation);

                            //-- and substitute in the new data
                            pcReadVersionInformation.BleVersion = pcVersion.BleVersion;
                            pcReadVersionInformation.OverallVersion = pcVersion.OverallVersion;

                            if (n32Result == 0)
                            {
                                n32Result = WriteAppFirmwareVersionSector(pcReadVersionInformation, szProductType, TfirmwareFileType.BLE);
                            }
                        }

                        // The warning flag is only ever set here, and only for this combination of
                        // result and overall version. It is never cleared, so the caller must pass
                        // it in as false.
                        if (n32Result == 103 && pcReadVersionInformation.OverallVersion == 207)
                        {
                            b207WarningMessage = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the sequence is logged and reported as -1, and the stages after
                // it do not run.
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("C6748FirmwareMessage.UpdateSoftware", ex);
                n32Result = -1;
            }

            return n32Result;
        }


        //---------------------------------------------------------------------------//
        //-- Read the application firmware version information sector              --//
        //---------------------------------------------------------------------------//
        public int ReadAppFirmwareVersionSector(ref C6748FirmwareVersion versionInformation)
        {
            // Returns -4 if the read command fails and -5 on a checksum mismatch. On success it
            // returns 0, and the caller's object and the cached pairs are then refreshed.
            int n32Result = 0;

            try
            {
                CatCommon.UsbInterface.UsbInterface.ResetMessageBuffers();

                CatCommon.UsbInterface.UsbInterface.InitCommandMessage();
                CatCommon.UsbInterface.UsbInterface.InitResponseMessage();

                // Command words: 0 is the bus, 1 the flags, 2 the value 409, 3 the word count 25
                // and 4 the sector address. The write method uses the same framing with 0x1F, 0x03
                // and 412.
                uint u32Bus = 0x05;
                uint u32Flags = 0x1C;  // Hex ( 00011100 ) = ( CTRL_EXT_OTP_DATA + 128KB Flash device + OTP Flash Programming )

                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(0, u32Bus);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(1, u32Flags);

                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(2, 409);

                // 25 Words is the minimum amount of memory to read back
                // because of the checksum.
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(3, 25);

                // 0x000C8000 is the same sector address that WriteAppFirmwareVersionSector erases
                // and writes.
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(4, (uint)0x000C8000);

                n32Result = CatCommon.UsbInterface.UsbInterface.SendCommand();

                if (n32Result != 0)
                {
                    Console.WriteLine("Read from Flash Sector {0:x} - failed, nRetCode = {1}\n", 0x000C8000, n32Result);
                    // A send failure returns -4 before any response word is read, so nothing in
                    // the caller's object or the cache changes.
                    return -4;
                }

                // Check the checksum before printing the results, so we can check
                // if we received the correct information back with our read.
                int nSectorStart = 3;

                // Sector data starts at response word 3. The checksum covers sector offsets 0 to
                // 15 (response words 3 to 18) and is compared with the stored value at offset 16
                // (word 19). The BLE entry at offsets 20 to 22 (words 23 to 25) is not covered.
                uint u32SectorChecksum = ChecksumResponse(nSectorStart, 16);


                // These console lines are diagnostics only. They run before the checksum test and
                // do not affect the result.
                Console.WriteLine("32-bit Little Endian values read from flash Sector {0:x} :",
                    0x000C8000);

                Console.WriteLine("Overall Version = {0:x}",
                    CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart));

                Console.WriteLine("CAT , Version = {0:x}, CRC = 0x{1:x}, No. Words ={2:x}",
                    CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 1),
                    CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 2),
                    CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 3));

                Console.WriteLine("USB1, Version = {0:x}, CRC = 0x{1:x}, No. Words ={2:x}",
                    CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 4),
                    CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 5),
                    CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 6));

                Console.WriteLine("USB2, Version = {0:x}, CRC = 0x{1:x}, No. Words ={2:x}",
                    CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 7),
                    CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 8),
                    CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 9));

                Console.WriteLine("BLDR, Version = {0:x}, CRC = 0x{1:x}, No. Words ={2:x}",
                    CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 10),
                    CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 11),
                    CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 12));

                Console.WriteLine("Bluetooth, Version = {0:x}, CRC = 0x{1:x}, No. Words ={2:x}",
                    CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 13),
                    CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 14),
                    CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 15));

                Console.WriteLine("Sector Checksum Read       = {0:x}",
                    CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 16));

                Console.WriteLine("Sector Checksum Calculated = {0:x}",
                    u32SectorChecksum);


                // The BLE entry is printed after the checksum lines because it lies past the
                // checksum word in the sector.
                Console.WriteLine("Ble, Version = {0:x}, CRC = 0x{1:x}, No. Words ={2:x}",
                     CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 20),
                     CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 21),
                     CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 22));

                // The caller's version object and the cached CRCs and word counts change only when
                // the checksum matches. On a mismatch they keep their earlier values, and the
                // method returns -5.
                if (CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 16) != u32SectorChecksum)
                {
                    Console.WriteLine("Checksums do NOT match");
                    n32Result = -5;
                }
                else
                {
                    Console.WriteLine("Checksums match");

                    // Sector layout: offset 0 holds the overall version, then each image has a
                    // triple of version, CRC and word count. CAT uses offsets 1 to 3, USB1 4 to 6,
                    // USB2 7 to 9, bootloader 10 to 12 and Bluetooth 13 to 15.
                    versionInformation.OverallVersion = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart);

                    versionInformation.CatVersion = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 1);
                    mu32LocalApp0CRC = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 2);
                    mu32LocalApp0No16BitWords = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 3);

                    versionInformation.USB1Version = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 4);
                    mu32LocalUSB1CRC = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 5);
                    mu32LocalUSB1No16BitWords = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 6);

                    versionInformation.USB2Version = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 7);
                    mu32LocalUSB2CRC = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 8);
                    mu32LocalUSB2No16BitWords = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 9);

                    versionInformation.BootloaderVersion = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 10);
                    mu32LocalBootCRC = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 11);
                    mu32LocalBootNo16BitWords = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 12);

                    versionInformation.BluetoothVersion = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 13);
                    mu32LocalBluetoothCRC = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 14);
                    mu32LocalBluetoothNo16BitWords = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 15);

                    // The BLE entry is loaded only inside this checksum-match branch, even though
                    // the checksum does not cover those three words.
                    versionInformation.BleVersion = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 20);
                    mu32LocalBleCRC = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 21);
                    mu32LocalBleNo16BitWords = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(nSectorStart + 22);
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("C6748FirmwareMessage.ReadAppFirmwareVersionSector", ex);
            }
            return n32Result;
        }

        //---------------------------------------------------------------------------//
        //-- Write the application firmware version information sector              --//
        //---------------------------------------------------------------------------//
        private int WriteAppFirmwareVersionSector(C6748FirmwareVersion versionInformation, string szProductType, TfirmwareFileType firmwareFileType)
        {
            // Sequence: recompute the CRC of the image named by firmwareFileType, erase the
            // sector, send the full record and read it back. The first failure returns -3 or -4, a
            // caught exception returns -1, and otherwise the read-back result is returned.
            int n32Result = 0;
            try
            {
                //-- Erase the sector....

                string szFolder = CatCommon.FileManagement.GetFolderPath(CatCommon.FileManagement.FolderType.OtherProgramData);

                string szApp0 = System.IO.Path.Combine(szFolder, szProductType, "app0.bin");

                string szApp1 = System.IO.Path.Combine(szFolder, szProductType, "app1.bin");

                string szApp2 = System.IO.Path.Combine(szFolder, szProductType, "app2.bin");

                string szBT = System.IO.Path.Combine(szFolder, szProductType, "bt.bin");


                // Exactly one of these branches matches firmwareFileType. Every other image keeps
                // its cached pair, which is why callers read the sector before calling this.
                if (firmwareFileType == TfirmwareFileType.PRODUCT)
                {
                    n32Result = CalculateFileCRC(szApp0, ref mu32LocalApp0CRC, ref mu32LocalApp0No16BitWords);
                }

                if (n32Result == 0 && firmwareFileType == TfirmwareFileType.USB1)
                {
                    n32Result = CalculateFileCRC(szApp1, ref mu32LocalUSB1CRC, ref mu32LocalUSB1No16BitWords);
                }

                if (n32Result == 0 && firmwareFileType == TfirmwareFileType.REVERSE)
                {
                    n32Result = CalculateFileCRC(szApp2, ref mu32LocalReservedCRC, ref mu32LocalReservedNo16BitWords);
                }

                if (n32Result == 0 && firmwareFileType == TfirmwareFileType.BLE)
                {
                    // bt.bin's BLE pair comes from a separate routine rather than
                    // CalculateFileCRC.
                    Calculate_BLE_CRC_and_NWords(szBT, ref mu32LocalBleCRC, ref mu32LocalBleNo16BitWords);
                }
                // The erase reports success as 1, unlike the 0 used by the send calls. Since the
                // erase comes before the send, a later -4 return leaves the sector erased and not
                // rewritten by this call.
                if (FlashSectorErase(0x000C8000) != 1)
                {
                    Console.WriteLine("\nError erasing sector 0x{0:x}\n", 0x000C8000);
                    return -3;
                }

                CatCommon.UsbInterface.UsbInterface.ResetMessageBuffers();

                CatCommon.UsbInterface.UsbInterface.InitCommandMessage();
                CatCommon.UsbInterface.UsbInterface.InitResponseMessage();

                // Same command framing as the read: bus, flags, command value, word count 25 and
                // sector address in words 0 to 4, with word 5 set to 0 before the data.
                uint u32Bus = 0x1F;
                uint u32Flags = 0x03;  // Hex ( 0000 0011 + OTP Flash Programming )

                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(0, u32Bus);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(1, u32Flags);

                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(2, 412);

                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(3, 25);

                // Sector Start
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(4, (uint)0x000C8000);


                // Application 
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(5, 0);

                // Command word n carries sector offset n minus 6. Words 6 to 21 therefore fill
                // offsets 0 to 15 in the order the read parses them, with each image's version,
                // CRC and word count in turn.
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(6, versionInformation.OverallVersion);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(7, versionInformation.CatVersion);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(8, mu32LocalApp0CRC);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(9, mu32LocalApp0No16BitWords);


                // USB1
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(10, versionInformation.USB1Version);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(11, mu32LocalUSB1CRC);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(12, mu32LocalUSB1No16BitWords);

                // USB2
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(13, versionInformation.USB2Version);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(14, mu32LocalUSB2CRC);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(15, mu32LocalUSB2No16BitWords);

                // Boot loader.
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(16, versionInformation.BootloaderVersion);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(17, mu32LocalBootCRC);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(18, (uint)mu32LocalBootNo16BitWords);

                // Reserved
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(19, versionInformation.ReservedVersion);
                // The reserved triple fills sector offsets 13 to 15.
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(20, mu32LocalReservedCRC);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(21, mu32LocalReservedNo16BitWords);

                // Write the Checksum.
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(22, ChecksumCommand(6, 16));


                // ChecksumCommand(6, 16) is computed only after words 6 to 21 are set, so it must
                // stay after them; it fills word 22, which is sector offset 16. Words 26 to 28 map
                // to offsets 20 to 22, where the read finds the BLE entry, and are set after the
                // checksum so they are outside it.
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(26, versionInformation.BleVersion);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(27, mu32LocalBleCRC);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(28, mu32LocalBleNo16BitWords);



                // This printout echoes the command words about to be sent, with the same labels as
                // the read, and does not change them.
                Console.WriteLine("32-bit Little Endian values read from flash Sector 0x{0:x} :",
                    0x000C8000);
                Console.WriteLine("Overall Version = {0:x}",
                    CatCommon.UsbInterface.UsbInterface.GetCommandMessage(6));

                Console.WriteLine("CAT , Version = {0:x}, CRC = 0x{1:x}, No. Words = {2:x}",
                    CatCommon.UsbInterface.UsbInterface.GetCommandMessage(7),
                    CatCommon.UsbInterface.UsbInterface.GetCommandMessage(8),
                    CatCommon.UsbInterface.UsbInterface.GetCommandMessage(9));


                Console.WriteLine("USB1, Version = {0:x}, CRC = 0x{1:x}, No. Words = {2:x}",
                    CatCommon.UsbInterface.UsbInterface.GetCommandMessage(10),
                    CatCommon.UsbInterface.UsbInterface.GetCommandMessage(11),
                    CatCommon.UsbInterface.UsbInterface.GetCommandMessage(12));

                Console.WriteLine("USB2, Version = {0:x}, CRC = 0x{1:x}, No. Words = {2:x}",
                    CatCommon.UsbInterface.UsbInterface.GetCommandMessage(13),
                    CatCommon.UsbInterface.UsbInterface.GetCommandMessage(14),
                    CatCommon.UsbInterface.UsbInterface.GetCommandMessage(15));

                Console.WriteLine("BLDR, Version = {0:x}, CRC = 0x{1:x}, No. Words = {2:x}",
                    CatCommon.UsbInterface.UsbInterface.GetCommandMessage(16),
                    CatCommon.UsbInterface.UsbInterface.GetCommandMessage(17),
                    CatCommon.UsbInterface.UsbInterface.GetCommandMessage(18));

                Console.WriteLine("Bluetooth, Version = {0:x}, CRC = 0x{1:x}, No. Words = {2:x}",
                    CatCommon.UsbInterface.UsbInterface.GetCommandMessage(19),
                    CatCommon.UsbInterface.UsbInterface.GetCommandMessage(20),
                    CatCommon.UsbInterface.UsbInterface.GetCommandMessage(21));

                Console.WriteLine("Sector Checksum = 0x{0:x}",
                    CatCommon.UsbInterface.UsbInterface.GetCommandMessage(22));

                Console.WriteLine("Ble, Version = {0:x}, CRC = 0x{1:x}, No. Words = {2:x}",
                CatCommon.UsbInterface.UsbInterface.GetCommandMessage(26),
                CatCommon.UsbInterface.UsbInterface.GetCommandMessage(27),
                CatCommon.UsbInterface.UsbInterface.GetCommandMessage(28));

                // Nothing has been sent until this call; a non-zero return becomes -4.
                n32Result = CatCommon.UsbInterface.UsbInterface.SendCommand();

                if (n32Result != 0)
                {
                    Console.WriteLine("Write to Flash Sector 0x{0:x} - failed, nRetCode = {1}",
                        0x000C8000,
                        n32Result);

                    return -4;
                }

                // The read-back checks the stored checksum and refreshes the cache from the
                // device. Its 0, -4 or -5 becomes this method's result.
                n32Result = ReadAppFirmwareVersionSector(ref versionInformation);
            }

            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("C6748FirmwareMessage.WriteAppFirmwareVersionSector", ex);
                // An exception from any step, including the erase, is logged and returned as -1.
                n32Result = -1;
            }

            return n32Result;
        }

        /// <summary>
        /// 0x8408 is the bit-reversed form of the CRC-16-CCITT polynomial 0x1021.
        /// </summary>
        private const int POLY = 0x8408;
    }
}
