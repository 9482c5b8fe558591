// Stand-in for the Windows SetupAPI device list (SetupDiGetClassDevs / SetupDiEnumDeviceInfo) as
// USBConnectionThread uses it: the list holds the simulated CAT unit while a unit description file
// is named (see Unit.DescriptionFile), and nothing otherwise.
using System;
using System.Collections.Generic;

namespace CatCommon.UsbInterface
{
    /// <summary>SetupDiGetClassDevs flags.</summary>
    [Flags]
    public enum Digcf
    {
        Present = 0x02,
        AllClasses = 0x04
    }

    /// <summary>One device of the list.</summary>
    public class DeviceInfoData
    {
        public DeviceInfoData(Guid setupClass)
        {
            SetupClass = setupClass;
        }

        /// <summary>The device's setup class.</summary>
        public Guid SetupClass { get; }
    }

    /// <summary>The devices of a setup class (or of all classes) attached on an enumerator.</summary>
    public class DeviceDriverList : IDisposable
    {
        // The setup class under which the CAT unit's driver installs it.
        private static readonly Guid CAT_UNIT_CLASS = new Guid("846fec7a-2676-4e3c-bb38-a97a64fb136d");

        private readonly Guid mClassGuid;
        private readonly string mszEnumerator;
        private readonly Digcf mFlags;

        public DeviceDriverList(Guid classGuid, string szEnumerator, IntPtr hwndParent, Digcf flags)
        {
            mClassGuid = classGuid;
            mszEnumerator = szEnumerator;
            mFlags = flags;
        }

        public IEnumerable<DeviceInfoData> EnumDeviceInfo()
        {
            bool bClass = (mFlags & Digcf.AllClasses) != 0 || mClassGuid == CAT_UNIT_CLASS;
            bool bEnumerator = string.IsNullOrEmpty(mszEnumerator) || string.Compare(mszEnumerator, "USB", true) == 0;

            if (bClass && bEnumerator && CatUnit.Unit.DescriptionFile != null)
                yield return new DeviceInfoData(CAT_UNIT_CLASS);
        }

        public void Dispose()
        {
        }
    }
}
