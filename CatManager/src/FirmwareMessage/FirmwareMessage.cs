using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using CatCommon;
using UsbInterface = CatCommon.UsbInterface;
using ExceptionLog = CatCommon.ExceptionLog;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;
using System.Text;

namespace CatManager.FirmwareMessage
{
  /// <summary>
  /// This Library provides APIs to communicate with DSP and also BLE modules.
  /// </summary>
  public class FirmwareMessage
  {

    private const uint LINE_SIZE_BYTES = (uint)28;
    private const uint PERIPHERAL_NONE = (uint)0;
    private const uint PERIPHERAL_BLE = (uint)1;
    private static uint LINE_SIZE_U32 = (uint)7;/**>Command with a command,subcommand,sequence number and payload of 6 words longs**/
    private const uint CRC_LENGTH_CHARS = (uint)4;
    private const int POLY = 0x8408;/**>bit reversed 16-bit CRC polynomial used by firmware. Polynomial is 1000_0100_0000_1000**/

    /// <summary>
    /// Default constructor
    /// </summary>
    public FirmwareMessage()
    {
    }

    /// <summary>
    /// Used to compare the two byte arrays passed
    /// </summary>
    /// <param name="b1"> Byte array 1 </param>
    /// <param name="nIndex"> Start index of the byte array</param>
    /// <param name="nLength"> Length of bytes needed</param>
    /// <returns>bool, True or False of comparison</returns>
    protected static bool IsByteArrayZero(byte[] b1, int nIndex, int nLength)
    {

      // No bounds check is made; nIndex + nLength must not pass the end of b1.
      for (int i = 0; i < nLength; i++)
      {
        if (b1[i + nIndex] != 0x00)
          return false;
      }
      return true;
    }

    /// <summary>
    /// Calculates the Firmware file CRC as 128 word pages - Flash 128 Word page
    /// </summary>
    /// <param name="szFileName">File Name</param>
    /// <param name="pu32CRC">To store the CRC</param>
    /// <param name="pu32No16BitWords">to Store the number of 128 word pages in file </param>
    /// <returns>Error code</returns>
    protected int CalculateFileCRC(string szFileName, ref uint pu32CRC, ref uint pu32No16BitWords)
    {
      int nRtn = 0;

      try
      {
        if (string.IsNullOrEmpty(szFileName))
        {
          Console.WriteLine("No File Name Specified");
          return -1;
        }
        BinaryReader binReader;

        try
        {
          binReader = new BinaryReader(File.Open(szFileName, FileMode.Open));
        }
        catch (Exception exception)
        {
          ExceptionLog.ExceptionLog.Instance.Write("FirmwareMessage.CalculateFileCRC", exception);
          Console.WriteLine("File : {0} does NOT exist", szFileName);
          return -2;
        }
        long lengthInBytes = binReader.BaseStream.Length;
        int nCount = (int)(lengthInBytes / (long)256);
        // Round up to whole 256-byte flash pages, e.g. a 600-byte file gives 3 pages and a
        // 768-byte buffer whose last 168 bytes stay zero.
        if ((lengthInBytes % (long)256) != 0)
          nCount++;

        /// Add hex file boundary markers
        int nSizeOfArray = nCount * 256;
        byte[] byLoadFileRawData = new byte[nSizeOfArray];

        long nByteCount = 0;

        while (nByteCount < lengthInBytes)
        {
          long numBytes = Math.Max(256, lengthInBytes - nByteCount);
          byte[] tempBytes = new byte[numBytes];

          tempBytes = binReader.ReadBytes((int)numBytes);

          for (int n = 0; n < numBytes; n++)
          {
            byLoadFileRawData[nByteCount + n] = tempBytes[n];
          }

          /// Adjust to over-read count
          nByteCount += (long)numBytes;
        }

        if (nByteCount != lengthInBytes)
        {
          Console.WriteLine("Error reading file");
          return -4;
        }

        Console.WriteLine("File : {0}", szFileName);
        Console.WriteLine("File Size (Kilobytes) = {0}", lengthInBytes / 1024);
        Console.WriteLine("Flash Page Size = {0} bytes, Number Pages = {1}", 256, nCount);
        Console.WriteLine("Number Pages with non-zero values = {0}", nCount);
        Console.WriteLine("Downloading {0} pages to DSP System Flash", nCount);
        pu32CRC = 0;
        pu32No16BitWords = 0;

        // The CRC starts from 0xFFFF and runs over every padded page, so zero fill in the last
        // page is part of the result.
        uint u32CRC = 0xFFFF;
        uint u32No16Bits = 0;

        int nPageByte = 0;
        int nPage = 0;
        while ((nPage < nCount) && (nRtn == 0))
        {
          if (nPageByte < nByteCount)
          {
            // Split page across multiple lines if needed
            byte[] byPage = new byte[256];

            for (int n = 0; n < 256; n++)
            {
              byPage[n] = byLoadFileRawData[n + nPageByte];
            }

            int nByteIndex, nLine;
            for (nByteIndex = 0, nLine = 0; (nByteIndex < 256) || (nLine < 64); nByteIndex = nByteIndex + 4, nLine++)
            {
              // Each 4 bytes are read little-endian into two 16-bit halves, e.g. bytes 01 02 03 04
              // give LSB 0x0201, MSB 0x0403 and the word 0x04030201.
              uint u32LSB = Convert.ToUInt32(byPage[nByteIndex]) + (Convert.ToUInt32(byPage[nByteIndex + 1]) << 8);
              uint u32MSB = Convert.ToUInt32(byPage[nByteIndex + 2]) + (Convert.ToUInt32(byPage[nByteIndex + 3]) << 8);
              // Payload words start at slot 6, after the header slots 0 to 5, so a 256-byte page
              // fills 64 slots.
              UsbInterface.UsbInterface.SetCommandMessage(6 + nLine, (u32LSB + (u32MSB << 16)));
              // The low half goes into the CRC before the high half, so the order must match how
              // the device walks flash.
              u32CRC = CRCAccum(u32LSB, u32CRC);
              u32CRC = CRCAccum(u32MSB, u32CRC);
            }
          }

          if (nRtn == 0)
          {
            u32No16Bits = u32No16Bits + 128;
            nPageByte = nPageByte + 256;
            nPage++;
          }
        }
        pu32CRC = u32CRC;
        pu32No16BitWords = u32No16Bits;

        binReader.Close(); //added 21Nov14
      }
      catch (Exception exception)
      {
        ExceptionLog.ExceptionLog.Instance.Write("FirmwareMessage.CalculateFileCRC2", exception);
      }
      return nRtn;
    }

    /// <summary>
    /// To Write a file to Flash
    /// </summary>
    /// <param name="szFileName">File Name</param>
    /// <param name="u32BaseAddress">Base Address</param>
    /// <param name="pu32CRC">To store CRC</param>
    /// <param name="pu32No16BitWords">to Store the number of 128 word pages in file </param>
    /// <returns>Error code</returns>
    protected int FlashWriteFile(string szFileName, uint u32BaseAddress, ref uint pu32CRC, ref uint pu32No16BitWords)
    {
      int nRtn = 0;

      try
      {
        if (string.IsNullOrEmpty(szFileName))
        {
          Console.WriteLine("No File Name Specified");
          return -1;
        }

        BinaryReader binReader;
        try
        {
          binReader = new BinaryReader(File.Open(szFileName, FileMode.Open));
        }
        catch (Exception exception)
        {
          ExceptionLog.ExceptionLog.Instance.Write("FirmwareMessage.FlashWriteFile", exception);
          Console.WriteLine("File : {0} does NOT exist", szFileName);
          return -2;
        }

        UsbInterface.UsbInterface.ResetMessageBuffers();
        UsbInterface.UsbInterface.InitCommandMessage();
        UsbInterface.UsbInterface.InitResponseMessage();

        /// Use the base address to erase the appropriate sector - commands are sent on PC->DSP endpoints
        /// USB Erase Command
        bool bCommandSent = false;
        // A zero base address erases nothing, leaves bCommandSent false and returns -3.
        if (u32BaseAddress != 0x00000000)
        {
          // Four sectors 0x8000 apart are erased, but only if the first erase returned nonzero;
          // the results of the other three are not checked.
          bCommandSent = FlashSectorErase(u32BaseAddress) != 0;
          if (bCommandSent) FlashSectorErase(u32BaseAddress + 0x8000);
          if (bCommandSent) FlashSectorErase(u32BaseAddress + 0x8000 + 0x8000);
          if (bCommandSent) FlashSectorErase(u32BaseAddress + 0x8000 + 0x8000 + 0x8000);
        }

        if (!bCommandSent)
        {
          Console.WriteLine("Error erasing sector");
          return -3;
        }

        // Header is size, subcommand, command, element count, base address and page offset, so the
        // size is 6 + 64 = 70 words.
        UInt32 nNoListItemsSent = 64;
        UsbInterface.UsbInterface.SetCommandMessage(0, 6 + nNoListItemsSent);		// Size of packet
        UsbInterface.UsbInterface.SetCommandMessage(1, 3);							// Subcommand 3 : file download
        UsbInterface.UsbInterface.SetCommandMessage(2, 412);						// Command 412 : file download

        UsbInterface.UsbInterface.SetCommandMessage(3, nNoListItemsSent);			// Elements, 64 for first.
        UsbInterface.UsbInterface.SetCommandMessage(4, u32BaseAddress);				// Base address of subsector boundary - for sector address alignment        


        /// Add hex file boundary markers
        long lengthInBytes = binReader.BaseStream.Length;
        int nCount = (int)(lengthInBytes / (long)256);
        if ((lengthInBytes % (long)256) != 0)
          nCount++;
        int nSizeOfArray = nCount * 256;
        byte[] byLoadFileRawData = new byte[nSizeOfArray];

        long nByteCount = 0;

        while (nByteCount < lengthInBytes)
        {
          long numBytes = Math.Max(256, lengthInBytes - nByteCount);
          byte[] tempBytes = new byte[numBytes];

          tempBytes = binReader.ReadBytes((int)numBytes);

          for (int n = 0; n < numBytes; n++)
          {
            byLoadFileRawData[nByteCount + n] = tempBytes[n];
          }

          /// Adjust to over-read count
          nByteCount += (long)numBytes;
        }

        if (nByteCount != lengthInBytes)
        {
          Console.WriteLine("Error reading file");
          return -4;
        }

        Console.WriteLine("File : {0}", szFileName);
        Console.WriteLine("File Size (Kilobytes) = {0}", lengthInBytes / 1024);
        Console.WriteLine("Flash Page Size = {0} bytes, Number Pages = {1}", 256, nCount);
        Console.WriteLine("Number Pages with non-zero values = {0}", nCount);
        Console.WriteLine("Flash Start Sector Address = 0x{0:x}", u32BaseAddress);
        Console.WriteLine("Downloading {0} pages to DSP System Flash", nCount);
        pu32CRC = 0;
        pu32No16BitWords = 0;

        uint u32CRC = 0xFFFF;
        uint u32No16Bits = 0;

        /// Process file - page by page (typically 128 word H/W Flash pages)		
        int nPageByte = 0;
        int nPage = 0;
        uint u32F6StepByStepFromAbove = 0;

        while ((nPage < nCount) && (nRtn == 0))
        {
          if ((nPage % 4) == 0)
          {
            if (nPage % 256 == 0) Console.WriteLine();
            Console.Write(".");
          }
          // Slot 5 holds the page offset in 16-bit words; it grows by 128 per 256-byte page, e.g.
          // page 3 is sent with offset 384.
          UsbInterface.UsbInterface.SetCommandMessage(5, u32F6StepByStepFromAbove);

          if (nPageByte < nByteCount)
          {
            // Split page across multiple lines if needed
            byte[] byPage = new byte[256];

            for (int n = 0; n < 256; n++)
            {
              byPage[n] = byLoadFileRawData[n + nPageByte];
            }

            int nByteIndex, nLine;
            for (nByteIndex = 0, nLine = 0; (nByteIndex < 256) || (nLine < 64); nByteIndex = nByteIndex + 4, nLine++)
            {
              uint u32LSB = Convert.ToUInt32(byPage[nByteIndex]) + (Convert.ToUInt32(byPage[nByteIndex + 1]) << 8);
              uint u32MSB = Convert.ToUInt32(byPage[nByteIndex + 2]) + (Convert.ToUInt32(byPage[nByteIndex + 3]) << 8);
              UsbInterface.UsbInterface.SetCommandMessage(6 + nLine, (u32LSB + (u32MSB << 16)));
              u32CRC = CRCAccum(u32LSB, u32CRC);
              u32CRC = CRCAccum(u32MSB, u32CRC);
            }
          }

          // On a nonzero result the counters are not advanced and the loop stops, so the same page
          // is never resent.
          nRtn = UsbInterface.UsbInterface.SendCommand();

          if (nRtn == 0)
          {
            u32F6StepByStepFromAbove = u32F6StepByStepFromAbove + 128;
            u32No16Bits = u32No16Bits + 128;
            nPageByte = nPageByte + 256;
            nPage++;
          }
        }

        if (nRtn != 0)
        {
          Console.WriteLine("Communication error during DSP Firmware Download");
        }
        else
        {
          Console.WriteLine("Download Completed.");
        }

        /// Perform File CRC Check against Calculated Flash CRC
        if (nRtn == 0)
        {
          uint u32FlashCRC = 0;

          UsbInterface.UsbInterface.SetCommandMessage(0, 5);
          UsbInterface.UsbInterface.SetCommandMessage(1, 4);      /// LBM: System Stat Read command
          UsbInterface.UsbInterface.SetCommandMessage(2, 413);    /// LBM: dsp_lbm_ftCmdCalcFlashCRC command
          UsbInterface.UsbInterface.SetCommandMessage(3, u32BaseAddress);
          // The length is in 16-bit words, e.g. 3 pages give 384, and must cover the same range
          // the file CRC was taken over.
          UsbInterface.UsbInterface.SetCommandMessage(4, u32No16Bits);
          nRtn = UsbInterface.UsbInterface.SendCommand();
          if (nRtn == 0)
          {
            u32FlashCRC = UsbInterface.UsbInterface.GetResponseMessage(3);
            Console.WriteLine("FlashCRC = 0x{0:x}, File CRC = 0x{1:x}", u32FlashCRC, u32CRC);
            // Only on a CRC match are the outputs set; on a mismatch they stay zero and nRtn is
            // set to -10.
            if (u32FlashCRC == u32CRC)
            {
              Console.WriteLine("SUCCESS, DSP Flash and Firmware File CRCs equal");
              pu32CRC = u32CRC;
              pu32No16BitWords = u32No16Bits;
            }
            else
            {
              Console.WriteLine("FAILURE, DSP Flash and Firmware File CRCs NOT equal");
              nRtn = -10;
            }
          }
        }
        binReader.Close();
      }
      catch (Exception exception)
      {
        ExceptionLog.ExceptionLog.Instance.Write("FirmwareMessage.flashWriteFile2", exception);
      }

      return nRtn;
    }


    /// <summary>
    /// To erase a Flash sector
    /// </summary>
    /// <param name="u32Address">Sector Address</param>
    /// <returns>Error Code</returns>
    protected int FlashSectorErase(uint u32Address)
    {
      int nRtn = 0;
      try
      {
        // At most 66 polls of 100 ms, so the wait is about 6.6 s per sector.
        int nNoPollingCycles = 65;
        int nWaitTimePerCycle_ms = 100;

        Console.WriteLine("\nErasing Sector : 0x{0:x}", u32Address);

        UsbInterface.UsbInterface.ResetMessageBuffers();
        UsbInterface.UsbInterface.InitCommandMessage();
        UsbInterface.UsbInterface.InitResponseMessage();

        UsbInterface.UsbInterface.SetCommandMessage(0, 4);		// Size of packet
        UsbInterface.UsbInterface.SetCommandMessage(1, 3);		// Subcommand 3 : file download
        UsbInterface.UsbInterface.SetCommandMessage(2, 404);	// dsp_lbm_ftCmdFlashEraseSect
        UsbInterface.UsbInterface.SetCommandMessage(3, u32Address);

        nRtn = UsbInterface.UsbInterface.SendCommand();

        // The erase status is polled only when the erase command returns 1, and polling goes on
        // while the status command returns 0.
        if (nRtn == 1)
        {
          UsbInterface.UsbInterface.SetCommandMessage(0, 3);		// Size of packet
          UsbInterface.UsbInterface.SetCommandMessage(1, 3);		// Subcommand 3 : file download
          UsbInterface.UsbInterface.SetCommandMessage(2, 405);	// dsp_lbm_ftCmdFlashEraseStatus

          do
          {
            Thread.Sleep(nWaitTimePerCycle_ms);
            nRtn = UsbInterface.UsbInterface.SendCommand();
          }
          while ((nNoPollingCycles-- > 0) && (nRtn == 0));
        }
      }
      catch (Exception exception)
      {
        ExceptionLog.ExceptionLog.Instance.Write("FirmwareMessage.FlashSectorErase", exception);
      }
      // The caller treats any nonzero result as the erase having been sent.
      return nRtn;
    }

    /// <summary>
    /// Performs CRCs
    /// </summary>
    /// <param name="data"></param>
    /// <param name="accum"></param>
    /// <returns>returns CRC 32 bit</returns>
    protected uint CRCAccum(uint data, uint accum)
    {  // CRC 
      uint i;
      // Shifting by 8 moves bit 7 of data to bit 15, so the 8 passes test the low byte of data,
      // most significant bit first, against bit 15 of accum.
      data = data << 8;
      for (i = 0; i < 8; i++)
      {
        // Only bit 15 of accum is tested; its upper bits are never cleared here.
        if (((data ^ accum) & 0x8000) != 0)
          accum = (accum << 1) ^ 0x1021;
        else
          accum = (accum << 1);
        data = (data << 1);
      }
      return accum;
    }

    /// <summary>
    /// Return the checksum for a number of Response  messages
    /// </summary>
    /// <param name="nStartIndex">Start Index</param>
    /// <param name="nCount">No of bytes to be included in the checksum</param>
    /// <returns> return the Checksum</returns>
    protected uint ChecksumResponse(int nStartIndex, uint nCount)
    {
      uint u32Count = 0;

      for (int i = 0; i < nCount; i++)
      {
        // The sum is over nCount whole response words and wraps modulo 2^32.
        u32Count = u32Count + UsbInterface.UsbInterface.GetResponseMessage(nStartIndex);
        nStartIndex++;
      }

      return u32Count;
    }

    /// <summary>
    /// Return the checksum for a number of Command messages        
    /// </summary>
    /// <param name="nStartIndex">Start Index</param>
    /// <param name="nCount">No of bytes to be included in the checksum</param>
    /// <returns> return the Checksum</returns>
    protected uint ChecksumCommand(int nStartIndex, uint nCount)
    {
      uint u32Count = 0;

      for (int i = 0; i < nCount; i++)
      {
        // The sum is over nCount whole command words and wraps modulo 2^32.
        u32Count = u32Count + UsbInterface.UsbInterface.GetCommandMessage(nStartIndex);
        nStartIndex++;
      }

      return u32Count;
    }

    /// <summary>
    /// To Write a file to Flash for BLE Module
    /// </summary>
    /// <param name="_szFileName">File Name</param>
    /// <param name="_u32CRC">To store CRC</param>
    /// <param name="_u32No16BitWords">to Store the number of 128 word pages in file </param>
    /// <returns>Error code</returns>
    public static int Peripheral_Write_File(string _szFileName, ref uint _u32CRC, ref uint _u32No16BitWords)
    {

      #region VARIABLE DEFINITION
      byte[] byLoadFileRawData;
      byte[] curLine = new byte[LINE_SIZE_BYTES];	/**> Parse the lines into 28 byte da **/
      long lengthInBytes = 0;
      int nByteCount = 0;
      int nLoadFileSize = 0;
      int nLineCount = 0;
      int nLineByte = 0;
      int nLine = 0;
      int nByteIndex = 0, nX = 0;
      int nWord = 0;
      uint u32TotalCurLine = 0;
      uint LINE_SIZE_U32 = 7;		/**Command with a command,subcommand,sequence number and payload of 6 words longs**/
      uint u32BoardPositionID = 0;
      bool bFrag = false;	/**> Flag for last line - Use to check for last line fragments that are less than 28**/
      int nRtn = 0;
      #endregion VARIABLE DEFINITION

      #region FILE PROCESSING
      /*****	File I/O CheckPoint  *****/
      if (_szFileName == null)
      {
        string rtargs = "File Name NULL\n";
        Console.Write(rtargs);
        return -1;
      }
      BinaryReader binReader;

      try
      {
        binReader = new BinaryReader(File.Open(_szFileName, FileMode.Open));
      }
      catch (Exception exception)
      {
        ExceptionLog.ExceptionLog.Instance.Write("FirmwareMessage.Peripheral_Write_File", exception);
        Console.WriteLine("File : {0} does NOT exist", _szFileName);
        return -2;
      }

      UsbInterface.UsbInterface.ResetMessageBuffers();
      UsbInterface.UsbInterface.InitCommandMessage();
      UsbInterface.UsbInterface.InitResponseMessage();

      lengthInBytes = binReader.BaseStream.Length;

      // Round up to whole 28-byte lines, e.g. a 60-byte file gives 3 lines and an 84-byte
      // zero-filled buffer.
      nLineCount = (int)lengthInBytes / (int)LINE_SIZE_BYTES;
      if (lengthInBytes % LINE_SIZE_BYTES != 0)
        nLineCount++;
      nLineByte = nLineCount * (int)LINE_SIZE_BYTES;
      byLoadFileRawData = new byte[nLineByte];

      while (nByteCount < lengthInBytes)
      {
        long numBytes = Math.Max(LINE_SIZE_BYTES, lengthInBytes - nByteCount);      // Line terminates with temporary buffer being bigger than file, necessitating max statement
        byte[] tempBytes = new byte[numBytes];
        tempBytes = binReader.ReadBytes((int)numBytes);
        for (int n = 0; n < numBytes; n++)
        {
          byLoadFileRawData[nByteCount + n] = Convert.ToByte(tempBytes[n]);
        }
        /// Adjust to over-read count
        nByteCount += (int)numBytes;
      }
      if (nByteCount != lengthInBytes)
      {
        Console.WriteLine("Error reading file");
        return -4;
      }

      /// Calculate the 16bit CRC of the file up to & incl. exec addr
      /// CRC over entire length of persistent_user_data
      byte b;
      ushort u16Crc;
      u16Crc = 0xFFFF;
      int nCount;
      for (nCount = 0; nCount < lengthInBytes; nCount++)
      {
        /// Send byte array is the beginning of the rawdata normally
        unsafe
        {
          // The CRC routine shifts the byte it is given in place, so it works on the copy in b and
          // the file buffer keeps its data.
          b = byLoadFileRawData[nCount];
          byte* p8Data = &b;

          // Each call gets one byte and the previous result as its seed, so the final XOR and byte
          // swap inside the routine happen for every byte.
          u16Crc = (ushort)MscPubCalc16bitCrcNonTableMethod(u16Crc, p8Data, 1);
        }
      }
      // The CRC is returned through the ref outputs before the bt.crc check, so callers see it
      // even when -5 is returned.
      _u32CRC = u16Crc;
      // This output holds the file length in bytes.
      _u32No16BitWords = (UInt32)lengthInBytes;
      Console.WriteLine("File : {0}", _szFileName);
      Console.WriteLine("File Size = {0} bytes. CRC = {1}", lengthInBytes, u16Crc);
      Console.WriteLine("Flash Line Size = {0} bytes, Number Lines = {1}", LINE_SIZE_BYTES, nLineCount);

      #region CRC CHECK
      //Check if the CRC mentioned in the file has the same caluclated value
      char[] Ch = new char[CRC_LENGTH_CHARS + 1];
      string strCRC = string.Empty;
      string sCRC = string.Empty;

      sCRC = u16Crc.ToString("X");
      // The bt.crc text must equal the CRC in hex without leading zeros, ignoring case only, e.g.
      // CRC 0x0ABC must read "ABC" with no spaces or line break.
      string crcFile = System.IO.File.ReadAllText(Path.Combine(FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData), ConnectionManager.ConnectionManager.Instance.UnitHeader.CurrentConfiguration.Hardware.ToString(), "bt.crc"));
      if (!crcFile.ToUpper().Equals(sCRC.ToUpper()))
      {
        Console.WriteLine("CRC {0} provided doesn't match CRC calculated {1}", sCRC, crcFile);
        return -5;
      }

      #endregion

      #endregion
      /* Prepare for communication with a Ble and reset it into a state that can accept code*/

      UsbInterface.UsbInterface.SetCommandMessage(0, 3);           // Size of packet
      UsbInterface.UsbInterface.SetCommandMessage(1, 3);           // Subcommand 3
      // Reset, erase and start must run in this order before any data line; each failure returns
      // its own code, -6 to -8.
      UsbInterface.UsbInterface.SetCommandMessage(2, 1300);        // dsp_blem_ftCmdReset : This reset the peripheral by raising a reset line
      nRtn = UsbInterface.UsbInterface.SendCommand();
      if (nRtn != 0)
      {
        Console.WriteLine("Peripheral reset failed {0}", nRtn);
        return -6;
      }

      UsbInterface.UsbInterface.SetCommandMessage(0, 3);           // Size of packet
      UsbInterface.UsbInterface.SetCommandMessage(1, 3);           // Subcommand 3
      UsbInterface.UsbInterface.SetCommandMessage(2, 1301);         // dsp_blem_ftCmdErase : This erases the internal flash.
      nRtn = UsbInterface.UsbInterface.SendCommand();
      if (nRtn != 0)
      {
        Console.WriteLine("Peripheral erase failed {0}", nRtn);
        return -7;
      }
      u32BoardPositionID = 0;
      UsbInterface.UsbInterface.SetCommandMessage(0, 4);           // Size of packet
      UsbInterface.UsbInterface.SetCommandMessage(1, 3);           // Subcommand 3
      UsbInterface.UsbInterface.SetCommandMessage(2, 1302);         // dsp_blem_ftCmdStart : This starts the download.
      // The start command carries the real file length, not the padded length.
      UsbInterface.UsbInterface.SetCommandMessage(3, (uint)lengthInBytes);   // Length of the message in bytes
      nRtn = UsbInterface.UsbInterface.SendCommand();
      if (nRtn != 0)
      {
        Console.WriteLine("Data start failed {0}", nRtn);
        return -8;
      }

      // Slot 3 holds the line length of 7 words and the data words go in slots 4 to 10.
      UsbInterface.UsbInterface.SetCommandMessage(0, 6 + LINE_SIZE_U32);          // Size of packet
      UsbInterface.UsbInterface.SetCommandMessage(1, 3);           // Subcommand 3
      UsbInterface.UsbInterface.SetCommandMessage(2, 1303);        // dsp_blem_ftCmdUpdateData : The command is a write command which has the typical sub command format
      UsbInterface.UsbInterface.SetCommandMessage(3, LINE_SIZE_U32);

      while ((nLine < nLineCount) && (nRtn == 0))
      {
        uint[] u32CurLine = new uint[7];
        Array.Clear(u32CurLine, 0, u32CurLine.Length);

        // The buffer is padded to whole lines, so the 28-byte copy of the last line reads zeros
        // past the file end.
        if (nByteIndex < lengthInBytes)
        {
          unsafe
          {
            fixed (byte* p8 = &byLoadFileRawData[nByteIndex])
            {
              Marshal.Copy((IntPtr)p8, curLine, 0, (int)LINE_SIZE_BYTES);
            }

            for (nX = 0, nWord = 0; (nX < LINE_SIZE_BYTES) && (nWord < LINE_SIZE_U32); nX = nX + 4, nWord++)
            {
              uint u32LSB = Convert.ToUInt32(curLine[nX]) + (Convert.ToUInt32(curLine[nX + 1]) << 8);
              uint u32MSB = Convert.ToUInt32(curLine[nX + 2]) + (Convert.ToUInt32(curLine[nX + 3]) << 8);
              u32CurLine[nWord] = u32LSB + (u32MSB << 16);

              // The size slot is rewritten for each word and ends at 6 + 6 = 12 once all 7 words
              // are set.
              UsbInterface.UsbInterface.SetCommandMessage(0, (uint)(6 + nWord));        // Size of packet
              UsbInterface.UsbInterface.SetCommandMessage(4 + nWord, u32CurLine[nWord]);

            }
          }
        }
        nRtn = UsbInterface.UsbInterface.SendCommand();

        if (nRtn == 0)
        {
          // On a nonzero result the line is not advanced and the loop stops.
          u32TotalCurLine += LINE_SIZE_U32;
          nByteIndex += (int)LINE_SIZE_BYTES;
          nLine++;
        }
      }

      if (nRtn != 0)
      {
        Console.WriteLine("Communication error during Ble Module Firmware Download");
        Console.WriteLine("Error Code = {0}, nLine = {1}", nRtn, nLine);
      }
      else
      {
        Console.WriteLine("Download Completed");
      }

      UsbInterface.UsbInterface.SetCommandMessage(0, 3);           // Size of packet
      UsbInterface.UsbInterface.SetCommandMessage(1, 3);           // Subcommand 3
      UsbInterface.UsbInterface.SetCommandMessage(2, 1304);        // dsp_blem_ftCmdDataEnd : This makes a call to the forward update.
      // Data end is sent whether or not the line loop succeeded, and its result replaces nRtn.
      nRtn = UsbInterface.UsbInterface.SendCommand();
      if (nRtn != 0)
      {
        Console.WriteLine("Data end failed {0}", nRtn);
        return -9;
      }


      /// Perform File CRC Check against Calculated Flash CRC
      if (nRtn == 0)
      {
        uint u32FlashCRC = 0;

        UsbInterface.UsbInterface.SetCommandMessage(0, 3);
        UsbInterface.UsbInterface.SetCommandMessage(1, 4);      /// LBM: System Stat Read command
        UsbInterface.UsbInterface.SetCommandMessage(2, 1305);    /// LBM: Crc comnputation command 
        nRtn = UsbInterface.UsbInterface.SendCommand();

        if (nRtn == 0)
        {
          // The response word holds four ASCII hex digits in memory order, e.g. bytes
          // '1','A','2','B' give "1A2B" and 0x1A2B.
          u32FlashCRC = UsbInterface.UsbInterface.GetResponseMessage(3);
          unsafe
          {

            byte* p8Data = (byte*)&u32FlashCRC;
            byte[] B2 = new byte[4];
            B2[0] = *p8Data++;
            B2[1] = *p8Data++;
            B2[2] = *p8Data++;
            B2[3] = *p8Data++;

            Encoding unicode = Encoding.Unicode;
            Encoding ascii = Encoding.ASCII;

            // After the ASCII to UTF-16 conversion each character takes two bytes, so the loop
            // reads every other entry.
            byte[] asciiBytes = Encoding.Convert(Encoding.ASCII, Encoding.Unicode, B2);
            int numAsciiChars = ascii.GetCharCount(asciiBytes, 0, asciiBytes.Length);
            char[] asciiChars = new char[numAsciiChars];
            ascii.GetChars(asciiBytes, 0, asciiBytes.Length, asciiChars, 0);
            char[] ch = new char[4];
            // ii grows by 2 per pass, reading indices 0, 2, 4 and 6.
            for (int ii = 0, s = 0; ii < 7 && s < 4; ii++, s++, ii++)
            {
              ch[s] = asciiChars[ii];
            }
            string s1 = new string(ch, 0, 4);
            uint temp = 0;
            temp = Convert.ToUInt32(s1, 16);
            //Check if the CRC match
            Console.WriteLine("FlashCRC = {0}, File CRC = {1}", (Int32)u32FlashCRC, (Int32)u16Crc);
            // The digits are compared with the CRC passed out in _u32CRC, the swapped file CRC.
            if (temp == _u32CRC)
            {
              Console.WriteLine("DSP Flash and Firmware File CRCs equal");
            }
            else
            {
              Console.WriteLine("FAIL - DSP Flash and Firmware File CRCs NOT equal");
              // -10 marks a CRC mismatch after an otherwise complete download.
              nRtn = -10;
            }
          }
        }
        else
        {
          Console.WriteLine("CRC message failed {0}", nRtn);
        }
      }
      binReader.Close(); //added 21Nov14

      binReader.Dispose();
      return nRtn;
    }
    static private unsafe ushort
    MscPubCalc16bitCrcNonTableMethod(ushort nCrc16,
              byte* pSrcStr,
              ushort nSrcLen)
    {
      /// 16-bit CRC - bit reversed type (x16 + x12 + x5 + 1)
      /// To calculate it, this function uses the non-table method.
      byte nCnt;
      ushort ch16Crc;

      // The CRC is bit-reversed: each byte is taken least significant bit first and the CRC shifts
      // right with POLY 0x8408.
      while (nSrcLen-- > 0)
      {
        // Each byte is consumed by shifting it right one bit per pass, so the source bytes are
        // changed in place.
        for (nCnt = 0, ch16Crc = 0x00; nCnt < 8; nCnt++)
        {
          /// Test for bit 15
          if ((nCrc16 & 0x0001) != 0 ^ (0xFF & *pSrcStr & 0x01) != 0)
          {
            /// Shift and XOR
            nCrc16 = (ushort)((nCrc16 >> 1) ^ POLY);
          }
          else
          {
            /// Just Shift
            nCrc16 = (ushort)(nCrc16 >> 1);
          }

          /// Get ready to check bit 14 in next run
          ch16Crc >>= 1;
          *pSrcStr >>= 1;
        }

        pSrcStr++;
      }

      // The result is inverted and then byte swapped, e.g. 0x1234 becomes 0x3412.
      nCrc16 ^= 0xFFFF;
      /// Swap bytes, Firmware sends down the CRC in a strange order
      ch16Crc = nCrc16;
      nCrc16 = (ushort)((nCrc16 << 8) | ((ch16Crc >> 8) & 0xFF));

      return nCrc16;
    }
  
    /// <summary>
    /// Calculates 16 bit CRC and finds the length of the report in terms of 16 bit words,check the existance of the file etc.CRC and length of the file is obtained from this function.
    /// </summary>
    /// <param name="szFileName">Report Source file i:e undercutter report source file</param>
    /// <param name="u32CRC">BLE 16 bit CRC</param>
    /// <param name="u32No16BitWords">length of the report in terms of 16 bit words</param>
    public unsafe void Calculate_BLE_CRC_and_NWords(string szFileName, ref uint u32CRC, ref uint u32No16BitWords)
    {
      byte[] byLoadFileRawData;
      byte[] curLine = new byte[LINE_SIZE_BYTES];	/**> Parse the lines into 28 byte data **/
      long lengthInBytes = 0;
      int nByteCount = 0;
      int nLoadFileSize = 0;
      int nLineCount = 0;
      int nLineByte = 0;
      int nLine = 0;
      int nByteIndex = 0, nX = 0;
      uint u32TotalCurLine = 0;
      uint LINE_SIZE_U32 = 7;		/**Command with a command,subcommand,sequence number and payload of 6 words longs**/
      string rtargs;
      BinaryReader binReader = null;

      // Check if the report source file exists or not
      if (szFileName == null)
      {
        rtargs = "File Name NULL\n";
        Console.Write(rtargs);
      }
      else
      {
        try
        {
          binReader = new BinaryReader(File.Open(szFileName, FileMode.Open));
        }
        catch (Exception exception)
        {
          ExceptionLog.ExceptionLog.Instance.Write("FirmwareMessage.Calculate_BLE_CRC_and_NWords", exception);
          Console.WriteLine("File : {0} does NOT exist", szFileName);
        }
      }
      // With no file name or an unopenable file the ref outputs are left as the caller passed
      // them.
      if (binReader == null)
        return;
      // Read the file and enter the data into an data array named byLoadFileRawData
      // It will basically make the array empty in the beginning and thenit will start putting the bytes
      // as and when file is read
      lengthInBytes = binReader.BaseStream.Length;

      // Line rounding matches Peripheral_Write_File, so both produce the same CRC for the same
      // file.
      nLineCount = (int)lengthInBytes / (int)LINE_SIZE_BYTES;
      if (lengthInBytes % LINE_SIZE_BYTES != 0)
        nLineCount++;
      nLineByte = nLineCount * (int)LINE_SIZE_BYTES;
      byLoadFileRawData = new byte[nLineByte];

      while (nByteCount < lengthInBytes)
      {
        long numBytes = Math.Max(LINE_SIZE_BYTES, lengthInBytes - nByteCount);      // Line terminates with temporary buffer being bigger than file, necessitating max statement
        byte[] tempBytes = new byte[numBytes];
        tempBytes = binReader.ReadBytes((int)numBytes);
        for (int n = 0; n < numBytes; n++)
        {
          byLoadFileRawData[nByteCount + n] = Convert.ToByte(tempBytes[n]);
        }
        /// Adjust to over-read count
        nByteCount += (int)numBytes;
      }
      if (nByteCount != lengthInBytes)
      {
        Console.WriteLine("Error reading file");
      }

      /// Calculate the 16bit CRC of the file up to & incl. exec addr
      /// CRC over entire length of persistent_user_data

      byte b;
      ushort u16Crc;

      u16Crc = 0xFFFF;
      int nCount;
      for (nCount = 0; nCount < lengthInBytes; nCount++)
      {
        /// Send byte array is the beginning of the rawdata normally
        unsafe
        {
          b = byLoadFileRawData[nCount];
          byte* p8Data = &b;

          u16Crc = (ushort)MscPubCalc16bitCrcNonTableMethod(u16Crc, p8Data, 1);
        }
      }

      u32CRC = u16Crc;
      // The cast to ushort keeps only the low 16 bits of the byte length, e.g. 70000 bytes give
      // 4464.
      u32No16BitWords = (ushort)binReader.BaseStream.Length;
      binReader.Close();
      binReader.Dispose();
    }
  }
}
