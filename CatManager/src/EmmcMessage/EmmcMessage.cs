/*
 * Issues two commands through the shared UsbInterface buffers. One is an initialise request whose
 * reply length is only printed. The other starts a sector erase and then polls every 100 ms until
 * a poll stops returning 1, the retries run out, or the DataLogFormData cancel flag sends a cancel
 * request.
 */
using System;
using System.Threading; // For Thread.Sleep
using CatCommon;
using CatCommon.ExceptionLog;
using CatCommon.UsbInterface;
using CatCommon.Encryption;
using CatManager.EcertData;
using CatManager.DataLogForm.DataLogFormData;

namespace CatManager.EmmcMessage
{
	public class EmmcMessage
	{
		#region Methods
		/// <summary>
		/// Returns SendCommand's code; the reply length in response word 0 is printed next to the
		/// expected 3 but not checked.
		/// </summary>
		public int Initialise()
		{
			int nRetCode = 0;

			try
			{		
				UsbInterface.ResetMessageBuffers();
				UsbInterface.InitCommandMessage();
				UsbInterface.InitResponseMessage();
				
				const uint UsbMsgSize = 3;
				const uint UsbResponseMsgSize = 3;

				UsbInterface.SetCommandMessage(0, UsbMsgSize);
				UsbInterface.SetCommandMessage(1, UsbResponseMsgSize);
				UsbInterface.SetCommandMessage(2, 0x12D);
				
				nRetCode = UsbInterface.SendCommand();
				Console.WriteLine("EmmcMessage.Initialise Command/Response Return Code = {0}", nRetCode);
				uint u32RespMsgSize = UsbInterface.GetResponseMessage(0);
				Console.WriteLine("\n\nResponse Length = {0}, Expected Length = {1}", u32RespMsgSize, UsbResponseMsgSize); 

			}
			catch (Exception exc)
			{
				ExceptionLog.Instance.Write("EmmcMessage.Initialise", exc);
			}
			return nRetCode;
		}

		public int EraseSectors(uint u32StartSector, uint u32NoSectors)
		{
			int nRetCode = 0;
			try
			{
				// The poll budget grows with the range: 3000 sectors give 100 retries, about 101
				// polls or 10 s. Fewer than 30 sectors give 0, so the do-while polls only once.
				int nRetry = (int) (u32NoSectors / 30);
				const int nRetryDelay_mS = 100;

				int nLoop = 0;

				UsbInterface.ResetMessageBuffers();
				UsbInterface.InitCommandMessage();
				UsbInterface.InitResponseMessage();

				const uint UsbMsgSize = 5;
				const uint UsbResponseMsgSize = 3;

				UsbInterface.SetCommandMessage(0, UsbMsgSize);
				UsbInterface.SetCommandMessage(1, UsbResponseMsgSize);
				UsbInterface.SetCommandMessage(2, 0x131);
				UsbInterface.SetCommandMessage(3, u32StartSector);
				UsbInterface.SetCommandMessage(4, u32NoSectors);

				nRetCode = UsbInterface.SendCommand();
				Console.WriteLine("EraseSectors: Command/Response Return Code = {0}", nRetCode);

				// Polling starts only when the start command returns 0, and it continues while
				// each poll returns 1.
				if (nRetCode == 0)
				{

					UsbInterface.SetCommandMessage(0, 3);
					UsbInterface.SetCommandMessage(1, 3);
					UsbInterface.SetCommandMessage(2, 0x132);
				
					do
					{
						Thread.Sleep(nRetryDelay_mS);
						nRetCode = UsbInterface.SendCommand();
						
						// When the Cancel flag is set, a cancel request is sent and its code
						// replaces the poll result, which ends the loop unless that code is 1;
						// code 5 is reported below as cancelled.
						if (DataLogFormData.Instance.Cancel)
						{
							CatManager.CancelMessage.CancelMessage CancelMessage = new CatManager.CancelMessage.CancelMessage();
							nRetCode = CancelMessage.Send();
						}
						
						// Prints a progress dot every 10 polls, about once a second, and starts a
						// new line every 600 polls.
						if ((nLoop % 10) == 0) 
						{
							if ((nLoop % 600) == 0) 
							{
								Console.WriteLine();
							}
							Console.Write(".");
						}
						nLoop++;
					
					} while(nRetry-- > 0 && nRetCode == 1);
				}
				Console.WriteLine();
				if (nRetCode == 5) 
				{
					Console.WriteLine("MCSD Erase Sectors Command Operation: CANCELLED");
				}
				else if (nRetCode == 0)
				{
					Console.WriteLine("MCSD Erase Sectors Command Operation: COMPLETED");
				}
				else
				{
					Console.WriteLine("MCSD Erase Sectors Command Operation: nRetCode = {0}", nRetCode);
				}
			}
			catch (Exception exc)
			{
				ExceptionLog.Instance.Write("EmmcMessage.EraseSectors", exc);
			}
			return nRetCode;
		}
		#endregion
	}
}
