namespace CatCommon.UsbInterface
{
    /// <summary>
    /// The driver of the unit on USB, as UsbInterface uses it: open the device, write bytes to it
    /// and read bytes from it. The driver library beside CatCommon supplies the implementation.
    /// </summary>
    public interface IUsbDevice
    {
        /// <summary>Opens the device; false when no unit is attached.</summary>
        bool Open();

        /// <summary>Writes nCount bytes of u8Buffer; returns the number of bytes written.</summary>
        int Write(byte[] u8Buffer, int nCount);

        /// <summary>Reads up to nCount bytes into u8Buffer within nTimeout ms; returns the number read.</summary>
        int Read(byte[] u8Buffer, int nCount, int nTimeout);
    }
}
