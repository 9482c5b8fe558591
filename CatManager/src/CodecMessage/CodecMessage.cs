/*
 * Builds a four-word codec control command in the shared static USB message buffers, sends it, and
 * returns 0 on success or -4 on any failure.
 */
using System;
using CatCommon.ExceptionLog;
using CatCommon.UsbInterface;

namespace CatManager.CodecMessage
{
    public class CodecMessage
    {
        public CodecMessage()
        {
        }

        /// <summary>
        /// Sends CODEC_Control with words size 4, opcode 3, sub-command 1001 and u32Control. A
        /// failed send returns -4 instead of the device code.
        /// </summary>
        public int Control(uint u32Control )
        {
            int nRetCode = 0;

            try
            {

                // The buffers are shared static state, so they are reset and reinitialised before
                // each command is built.
                UsbInterface.ResetMessageBuffers();

                UsbInterface.InitCommandMessage();
                UsbInterface.InitResponseMessage();
                // The size word counts the three header words plus the control value in word 3.
                UsbInterface.SetCommandMessage(0, 4);
                UsbInterface.SetCommandMessage(1, 3);
                // CODEC_Control
                UsbInterface.SetCommandMessage(2, 1001);
                UsbInterface.SetCommandMessage(3, u32Control);

                nRetCode = UsbInterface.SendCommand();
                if (nRetCode != 0)
                {
                    // The device code is printed here because the return value replaces it with
                    // -4.
                    Console.WriteLine("Codec_Control message failed, nRetCode = {0}\n", nRetCode);
                    return (-4);
                }
            }
            catch (Exception exception)
            {
                ExceptionLog.Instance.Write("CodecMessage.Control", exception);
                // An exception is reported with the same -4 as a failed send.
                nRetCode = -4;
            }
            return nRetCode;
        }
    }
}
