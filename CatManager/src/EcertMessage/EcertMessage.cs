/*
 * Reads and writes two 24-word records (the Service and Ecert blocks) on a device through the
 * static UsbInterface message buffers. Each record is protected in two layers: a per-word XOR key
 * sent in the same message, and CEncryption applied to the data words. SetMessageParameters sets
 * up CEncryption from the bytes in mucCFI, and only ReadCFI fills those bytes, so ReadCFI should
 * run on the same instance before ReadSector or WriteSector. WriteSector erases the target flash
 * sector, appends a word-sum checksum, then XORs, encrypts and sends the record. ReadSector undoes
 * those steps and reports the checksum match apart from its return code.
 */
using System;
using System.Threading; // For Thread.Sleep()
using CatCommon;
using CatCommon.ExceptionLog;
using CatCommon.UsbInterface;
using CatCommon.Encryption;
using CatManager.EcertData;
using CatManager.DataLogForm;

namespace CatManager.EcertMessage
{
	public class EcertMessage
	{
		/// <summary>
		/// The numeric values are sent as command word 3 of the read and write messages.
		/// </summary>
		public enum EcertBlock
		{
			Service = 3,
			Ecert = 4,
		}

		private const int CFI_SIZE_U8 = 8;
		private const int KEY_SIZE_U32 = 4;
		private const uint KEY_PLACEHOLDER = 0;

		/// <summary>
		/// Eight bytes taken from ReadCFI's reply; they stay zero-filled until ReadCFI succeeds,
		/// and SetMessageParameters reads them to build the cipher parameters.
		/// </summary>
		private byte[] mucCFI;
		
		public EcertMessage()
		{
			
			mucCFI = new byte[CFI_SIZE_U8];
		}
		
		/// <summary>
		/// Returns 0 on success, SetMessageParameters' code, -4 if sending fails,
		/// ConvertToRecord's code, or -5 on an exception. bChecksumStatus stays false on every early return.
		/// </summary>
		public int ReadSector(EcertBlock ecertBlock, ref EcertData.EcertData ecertData, ref bool bChecksumStatus )
		{
			int nRetCode = 0;
			bChecksumStatus = false;
			try
			{
				uint u32DataSize = 0;
				// Loads the CEncryption parameters for this block before any transfer, because the
				// decryption below depends on them; u32DataSize comes back as 48.
				UsbError usbError = SetMessageParameters(ecertBlock, ref u32DataSize);
				nRetCode = usbError.Code;
				if (nRetCode != 0)
				{
					return nRetCode;
				}
								
				UsbInterface.ResetMessageBuffers();
				UsbInterface.InitCommandMessage();
				UsbInterface.InitResponseMessage();
				UsbInterface.SetCommandMessage(0, 4);
				// The response size 3 + 48 = 51 words covers every index read below: header words
				// 0-2, the encrypted record at 3-26 and the XOR keys at 27-50.
				UsbInterface.SetCommandMessage(1, 3 + u32DataSize);
				UsbInterface.SetCommandMessage(2, 0x25D);
				UsbInterface.SetCommandMessage(3, (uint) ecertBlock);
				
				// On a nonzero code the response buffer is never read.
				nRetCode = UsbInterface.SendCommand();
				if (nRetCode != 0)
				{
					Console.WriteLine("Read Ecert {0} - failed, nRetCode = {1}", ecertBlock.ToString(), nRetCode);
					return -4;
				}
				uint[] u32EcertRecord = new uint[24];
				for (uint u32Loop = 0; u32Loop < 24; u32Loop++)
				{
					u32EcertRecord[u32Loop] = UsbInterface.GetResponseMessage(3 + (int)u32Loop);
				}
				
				// Decrypt message
				CEncryption.DoDecryption(ref u32EcertRecord, 96);
				
				// Decryption covers 96 bytes, all 24 words, and has to run before this XOR because
				// WriteSector applied the XOR first and encrypted afterwards. Each word is XORed
				// with its own key, read from response word 27 onward.
				for (uint u32Index = 0; u32Index < 24; u32Index++)
				{
					uint u32Key = UsbInterface.GetResponseMessage(27 + (int)u32Index);
					u32EcertRecord[u32Index] ^= u32Key;
				} 
				
				// Sums words 0-22, wrapping at 2^32, and compares the result with word 23, where
				// WriteSector stored its sum. Example: if words 0-22 were all 0xFFFFFFFF, the sum
				// would wrap to 0xFFFFFFE9.
				uint u32Checksum = Checksum(u32EcertRecord, 0, 23);
				if (u32EcertRecord[23] != u32Checksum)
				{
					bChecksumStatus = false;
				}
				else
				{
					bChecksumStatus = true;
				}
				// ecertData is filled even when the checksum does not match, so callers learn of a
				// mismatch only through bChecksumStatus.
				nRetCode = EcertData.EcertData.ConvertToRecord(u32EcertRecord, ref ecertData);
				if (nRetCode != 0)
				{
					return nRetCode;
				}
			}
			catch (Exception exc)
			{
				ExceptionLog.Instance.Write("EcertMessage.ReadSector", exc);
				bChecksumStatus = false;
				nRetCode = -5;
			}
			return nRetCode;
		}
		
		/// <summary>
		/// Returns code 0 on success, 111 for an unknown block, -3 when the erase returns 0, -4
		/// when sending fails, ConvertToArray's error, or -5 on an exception.
		/// </summary>
		public UsbError WriteSector(EcertBlock ecertBlock, EcertData.EcertData ecertData)
		{
			try
			{
				uint u32DataSize = 0;
				UsbError usbError = SetMessageParameters(ecertBlock, ref u32DataSize);
				if (usbError.Code == 0)
				{
					uint u32EmmcProgramAddress = 0;
					int seed = 0;
					// Each block has its own flash address to erase and its own seed offset for
					// the key generator.
					switch(ecertBlock)
					{
						case EcertBlock.Service:
							u32EmmcProgramAddress = 0xD0000;
							seed = 23;
							break;
						case EcertBlock.Ecert:
							u32EmmcProgramAddress = 0xF0000;
							seed = 51;
							break;
						default:
							return new UsbError(111, String.Format("Invalid COnfiguration Type: {0}", ecertBlock));
							
					}
					// FlashSectorErase returns the last code it received. A 0 here, meaning either
					// the first send did not return 1 or no poll turned nonzero, is treated as an
					// erase error and stops the write.
					if (FlashSectorErase(u32EmmcProgramAddress) == 0)
					{
						return new UsbError(-3, String.Format("Error erasing sector 0x{0:x}", u32EmmcProgramAddress));
					}

					UsbInterface.ResetMessageBuffers();
					UsbInterface.InitCommandMessage();
					UsbInterface.InitResponseMessage();
					// The command size 4 + 48 = 52 words holds header words 0-3, the encrypted
					// data at 4-27 and the plain keys at 28-51; the response is only the 3 header
					// words.
					UsbInterface.SetCommandMessage(0, 4 + u32DataSize);
					UsbInterface.SetCommandMessage(1, 3);
					UsbInterface.SetCommandMessage(2, 0x25E);
					UsbInterface.SetCommandMessage(3, (uint)ecertBlock);

					UInt32[] u32EcertRecord = new UInt32[24];
					usbError = EcertData.EcertData.ConvertToArray(ecertData, ref u32EcertRecord);
					if (usbError.Code == 0)
					{

						UInt32 u32Checksum = 0;
						
						// Same wrapping sum as Checksum(record, 0, 23); it is stored in word 23 so
						// that ReadSector can verify it.
						for (int nLoop=0; nLoop<23;nLoop++)
						{
							u32Checksum += u32EcertRecord[nLoop];
						}
						u32EcertRecord[23] = u32Checksum;
						// Seeded from the current second (0-59) plus the block seed, so Service
						// uses seeds 23-82 and Ecert uses seeds 51-110.
						Random randomNo = new Random(DateTime.Now.Second+ seed);
						
						for (uint u32Index = 0; u32Index < 24; u32Index++)
						{
							uint u32Data = u32EcertRecord[u32Index];
							// Combines two Next() draws, the first shifted left 16 bits, into one
							// key word. The key is sent unencrypted from index 28 onward so that
							// the reader can undo the XOR.
							uint u32Key = (uint)((randomNo.Next() << 16) + randomNo.Next());

							u32Data ^= u32Key;
							// Transfer to USB Buffer for encryption
							UsbInterface.SetCommandMessage(4 + (int)u32Index, u32Data);
							UsbInterface.SetCommandMessage(4 + (int)u32Index + 24, u32Key);
						}
						
						// Copies the XORed data words back out of the command buffer, encrypts
						// them as 96 bytes and writes them back in place; the key words are left
						// as they are.
						UInt32[] tmpBuffer = new UInt32[24];
						for(uint loop=0;loop<24;loop++)
						{
							tmpBuffer[loop] = UsbInterface.GetCommandMessage(4 + (int)loop);
						}
						UInt16 tmpBufferSize = 96;
						CEncryption.DoEncryption(ref tmpBuffer, tmpBufferSize);
						
						for(uint loop=0;loop<24;loop++)
						{
							UsbInterface.SetCommandMessage(4 + (int)loop, tmpBuffer[loop]);
						}
						
						usbError = UsbInterface.SendCommandAndReturnError();
						if (usbError.Code == 0)
						{
							return new UsbError(usbError.Code ,String.Format("Write to Flash Sector 0x{0:x} - success", u32EmmcProgramAddress));
						}
						else
						{
							return new UsbError(-4, String.Format("Write to Flash Sector 0x{0:x} - failed, Error Code = {1}", u32EmmcProgramAddress, usbError.Code));
						}
					
					}
					else
					{
						return usbError;
					}
				}
				else
				{
					return usbError;
				}
			}
			catch (Exception exc)
			{
				ExceptionLog.Instance.Write("EcertMessage.WriteSector", exc);
				return new UsbError(-5, exc.Message);
			}
		}

		/// <summary>
		/// Fills mucCFI only when the send succeeds; otherwise bytes from any earlier read are
		/// kept. The UsbError is returned either way, and an exception gives -1.
		/// </summary>
		public UsbError ReadCFI()
		{
			try
			{
				UsbInterface.ResetMessageBuffers();
				UsbInterface.InitCommandMessage();
				UsbInterface.InitResponseMessage();
				UsbInterface.SetCommandMessage(0, 3);
				UsbInterface.SetCommandMessage(1, 7);
				UsbInterface.SetCommandMessage(2, 0x198);
				UsbError error = UsbInterface.SendCommandAndReturnError();
				if (error.Code == 0)
				{
					// Response words 3-6 each supply their low two bytes, low byte first; for
					// example, 0x0000ABCD yields 0xCD and then 0xAB. The upper 16 bits of each
					// word are dropped.
					uint[] CFIElements = new uint[4];

					CFIElements[0] = UsbInterface.GetResponseMessage(3);
					CFIElements[1] = UsbInterface.GetResponseMessage(4);
					CFIElements[2] = UsbInterface.GetResponseMessage(5);
					CFIElements[3] = UsbInterface.GetResponseMessage(6);
					// re-order byte values read
					mucCFI[0] = (byte) (CFIElements[0] & 0x000000FF);
					mucCFI[1] = (byte)((CFIElements[0] & 0x0000FF00) >> 8);
					mucCFI[2] = (byte) (CFIElements[1] & 0x000000FF);
					mucCFI[3] = (byte)((CFIElements[1] & 0x0000FF00) >> 8);
					mucCFI[4] = (byte) (CFIElements[2] & 0x000000FF);
					mucCFI[5] = (byte)((CFIElements[2] & 0x0000FF00) >> 8);
					mucCFI[6] = (byte) (CFIElements[3] & 0x000000FF);
					mucCFI[7] = (byte)((CFIElements[3] & 0x0000FF00) >> 8);
				}
				return error;
			}
			catch (Exception exc)
			{
				ExceptionLog.Instance.Write("EcertMessage.ReadCFI", exc);
				return new UsbError(-1, exc.Message);
			}
		}

		/// <summary>
		/// Sets u32DataSize to 48 for both blocks and passes a block-specific start value and four
		/// key words to CEncryption.SetParameters. Any other block value returns 111 and leaves
		/// CEncryption unchanged.
		/// </summary>
		public UsbError SetMessageParameters(EcertBlock ecertBlock, ref uint u32DataSize)
		{
			uint u32XorInicio;
			UInt32[] u32KeyCFI = new uint[KEY_SIZE_U32];
			
			switch(ecertBlock)
			{
				case EcertBlock.Service:
					u32XorInicio = 2501571638;
										
					u32KeyCFI[0] = KEY_PLACEHOLDER;
					u32KeyCFI[1] = KEY_PLACEHOLDER;
					u32KeyCFI[2] = KEY_PLACEHOLDER;
					u32KeyCFI[3] = KEY_PLACEHOLDER;
					
					// Shifts bind before &, so each byte lands in its own octet, with bytes 0, 3,
					// 1 and 2 filling the word from high to low. Example: mucCFI starting 11 22 33
					// 44 gives 0x11443322.
					uint u32InitialCFI = (uint)mucCFI[0] << 24 & 0xFF000000;  
					u32InitialCFI += (uint)mucCFI[3] << 16 & 0x00FF0000;
					u32InitialCFI += (uint)mucCFI[1] << 8  & 0x0000FF00;
					u32InitialCFI += (uint)mucCFI[2]       & 0x000000FF;
					
					u32XorInicio ^= u32InitialCFI;

					// Each key word takes one CFI byte, masked to 8 bits.
					u32KeyCFI[0] ^= mucCFI[7] & (uint) 0xFF;
					u32KeyCFI[1] ^= mucCFI[5] & (uint) 0xFF;
					u32KeyCFI[2] ^= mucCFI[6] & (uint) 0xFF;
					u32KeyCFI[3] ^= mucCFI[4] & (uint) 0xFF;
					
					u32DataSize = 48;
				
					break;
				case EcertBlock.Ecert:
					u32XorInicio = 2041164260;
					u32KeyCFI[0] = KEY_PLACEHOLDER;
					u32KeyCFI[1] = KEY_PLACEHOLDER;
					u32KeyCFI[2] = KEY_PLACEHOLDER;
					u32KeyCFI[3] = KEY_PLACEHOLDER;
					
					// Ecert uses a different byte order, 0, 7, 2 and 1 from high to low, and takes
					// its key bytes from positions 5, 6, 3 and 4.
					uint u32CFI = (uint)mucCFI[0] << 24 & 0xFF000000;  
					u32CFI += (uint)mucCFI[7] << 16 & 0x00FF0000;
					u32CFI += (uint)mucCFI[2] << 8  & 0x0000FF00;
					u32CFI += (uint)mucCFI[1]      & 0x000000FF;
					
					u32XorInicio ^=  u32CFI;

					u32KeyCFI[0] ^= mucCFI[5] & (uint) 0xFF;
					u32KeyCFI[1] ^= mucCFI[6] & (uint) 0xFF;
					u32KeyCFI[2] ^= mucCFI[3] & (uint)0xFF;
					u32KeyCFI[3] ^= mucCFI[4] & (uint)0xFF;
					u32DataSize = 48;
					break;
				default:
					return new UsbError(111, String.Format("Invalid Configuration Type: {0}", ecertBlock));
			}
				
			CEncryption.SetParameters(u32XorInicio, u32KeyCFI);
			return new UsbError(0, null);
		}
		
		/// <summary>
		/// Sends the erase request. Only if that returns 1 does it switch to a 3-word status
		/// command, which it polls every 100 ms while the poll returns 0. The loop allows 66 polls,
		/// about 6.6 s; the counter is decremented even on the final test, so nRetry prints -1 when
		/// the polls run out. Returns the last code, or the last assigned one if an exception is
		/// logged.
		/// </summary>
		public int FlashSectorErase(uint u32Address)
		{
			int nRetCode = 0;
			try
			{
				const int nRetryDelay_mS = 100;

				int nRetry = 65;
				
				Console.WriteLine("\nErasing Sector : 0x{0:x}", u32Address);
				
				UsbInterface.ResetMessageBuffers();
				UsbInterface.InitCommandMessage();
				UsbInterface.InitResponseMessage();
				UsbInterface.SetCommandMessage(0, 4);
				UsbInterface.SetCommandMessage(1, 3);
				UsbInterface.SetCommandMessage(2, 0x194);
				UsbInterface.SetCommandMessage(3, u32Address);
				
				nRetCode = UsbInterface.SendCommand();
				if (nRetCode == 1)
				{
					// Only words 0-2 are rewritten here for the status command.
					UsbInterface.SetCommandMessage(0, 3);
					UsbInterface.SetCommandMessage(1, 3);
					UsbInterface.SetCommandMessage(2, 0x195);
					do
					{
						Thread.Sleep(nRetryDelay_mS);
						nRetCode = UsbInterface.SendCommand();
					} while(nRetry-- != 0 && nRetCode == 0);
				}
				Console.WriteLine("RetCode = {0}, nRetry = {1}", nRetCode, nRetry);
			}
			catch (Exception exc)
			{
				ExceptionLog.Instance.Write("EcertMessage.FlashSectorErase", exc);
			}
			return nRetCode;
		}
		
		/// <summary>
		/// Adds u32No32BitWords words starting at u32StartIndex, wrapping modulo 2^32. A count of
		/// zero gives 0, and a range past the end of the array throws.
		/// </summary>
		public UInt32 Checksum(UInt32[] u32Data, UInt32 u32StartIndex, UInt32 u32No32BitWords)
		{
			UInt32 u32Checksum = 0;
			for (UInt32 u32Index = 0; u32Index < u32No32BitWords; u32Index++)
			{
				u32Checksum += u32Data[u32StartIndex + u32Index];
			}
			return u32Checksum;
		}
	}
}
