// Stand-in for the CAT unit's USB driver: the device end that CatCommon's UsbInterface opens,
// writes command bytes to and reads reply bytes from. Behind it sits the simulated unit (Unit).
using System;
using System.Collections.Generic;
using CatCommon.UsbInterface;

namespace CatUnit
{
    public class UsbDevice : IUsbDevice
    {
        private Unit mUnit;
        private readonly List<byte> mReply = new List<byte>();

        /// <summary>Plugs the unit in: true when a unit description file is named and exists.</summary>
        public bool Open()
        {
            string szFile = Unit.DescriptionFile;
            lock (mReply)
            {
                mReply.Clear();
                mUnit = szFile == null ? null : new Unit(szFile);
                return mUnit != null;
            }
        }

        /// <summary>Hands one command to the unit and queues what it sends back.</summary>
        public int Write(byte[] u8Buffer, int nCount)
        {
            lock (mReply)
            {
                if (mUnit == null)
                    return 0;
                byte[] u8Command = new byte[nCount];
                Array.Copy(u8Buffer, u8Command, nCount);
                mReply.AddRange(mUnit.Command(u8Command));
                return nCount;
            }
        }

        /// <summary>Takes up to nCount queued reply bytes; the unit answers at once, so nothing
        /// more comes by waiting.</summary>
        public int Read(byte[] u8Buffer, int nCount, int nTimeout)
        {
            lock (mReply)
            {
                int nRead = Math.Min(nCount, mReply.Count);
                mReply.CopyTo(0, u8Buffer, 0, nRead);
                mReply.RemoveRange(0, nRead);
                return nRead;
            }
        }
    }
}
