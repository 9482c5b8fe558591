/*
 * Sends a three-word cancel command to the unit and waits for a reply frame, then verifies that
 * frame's checksum. WriteMessage only writes the command, so the reply is read here frame by frame
 * with ReadBytes and converted into 128 words. The result goes to the console and is also
 * returned.
 */
using System;
using CatCommon.ExceptionLog;
using CatCommon.UsbInterface;

namespace CatManager.CancelMessage
{
    public class CancelMessage
    {
        public CancelMessage()
        {
            
        }

        /// <summary>
        /// Returns 5 on success, 103 on a checksum mismatch, or otherwise the nonzero code from
        /// WriteMessage or ReadBytes.
        /// </summary>
        public int Send()
        {
            int nRetCode = 0;

            try
            {
                // Success is reported as 5 here, while the other message methods in this document
                // use 0.
                const int CMU_COMMAND_SUCCESSFUL = 5;
                const int CMU_FAIL_THE_CHECKSUM_TEST = 103;

                UsbInterface.ResetMessageBuffers();

                UsbInterface.InitCommandMessage();
                UsbInterface.InitResponseMessage();
                UsbInterface.SetCommandMessage(0, 3);
                UsbInterface.SetCommandMessage(1, 3);
                UsbInterface.SetCommandMessage(2, 51);
                nRetCode = UsbInterface.WriteMessage();

                // Reads 512-byte frames with a 3000 timeout. It stops when a read returns nonzero
                // or when a frame has word 1 equal to 5; any other frame is discarded and the next
                // one is read.
                while (nRetCode == 0)
                {
                    byte[] u8Data = new byte[512];

                    nRetCode = UsbInterface.ReadBytes(ref u8Data, 512, 3000);
                    uint[] u32CommandMessage = new uint[128];
                    for (uint u32Count = 0; u32Count < 128; u32Count++)
                    {
                        // Each group of 4 bytes becomes one of the 128 words.
                        u32CommandMessage[u32Count] = UsbMessage.ConvertToUint32(u8Data, u32Count * 4);
                    }

                    if (u32CommandMessage[1] == 5)
                    {
                        uint u32Checksum = u32CommandMessage[0];

                        nRetCode = CMU_COMMAND_SUCCESSFUL;

                        uint u32Data = 0;
                        // Word 0 gives both the number of words summed and the index of the
                        // checksum. Example: if word 0 is 4, words 0..3 are summed and compared
                        // with word 4.
                        for (uint u32Count = 0; u32Count < u32CommandMessage[0]; u32Count++)
                        {
                            u32Data += u32CommandMessage[u32Count];
                        }
                        if (u32Data != u32CommandMessage[u32Checksum])
                        {
                            nRetCode = CMU_FAIL_THE_CHECKSUM_TEST;
                        }
                        break;
                    }
                }

                if (nRetCode == CMU_COMMAND_SUCCESSFUL)
                {
                    Console.WriteLine("Cancel Operation message succeeded");
                }
                else
                {
                    Console.WriteLine("Cancel Operation message failed, nRetCode = {0}", nRetCode);
                }
            }
            catch (Exception exception)
            {
                ExceptionLog.Instance.Write("CancelMessage.Send", exception);
            }
            return nRetCode;
        }


    }
}
