/*
 * Watches for the USB device in a loop. After initialising UsbInterface once, it checks every
 * second whether a present device has the setup class GUID given in Run, and writes the result to
 * the shared ConnectionManager USB status. The form's UpdateUSBConnectionStatus is invoked only
 * when the result differs from the shared status. The loop exits, setting the stopped event, once
 * the stop event is seen. A WMI query by driver description offers a separate check.
 */
using System;
using System.Management;
using System.Threading;
using CatCommon.ExceptionLog;
using CatCommon.UsbInterface;
using System.Windows.Forms;

namespace CatManager.ConnectionManager
{
    public class USBConnectionThread
    {
        #region Private Members
        private readonly ManualResetEvent mEventStop;
        private readonly ManualResetEvent mEventStopped;
        private CatForm mForm;
        private ConnectionManager.USBConnectionStatus mUSBStatus;
        #endregion

        #region Constructor
        public USBConnectionThread(ManualResetEvent eventStop, ManualResetEvent eventStopped, CatForm form)
        {
            mEventStop = eventStop;
            mEventStopped = eventStopped;
            mForm = form;
            mUSBStatus = ConnectionManager.USBConnectionStatus.Disconnected;
        }
        #endregion

        #region Run
        public void Run()
        {
            try
            {
                // New comes before Initialise, and both run once per Run call, before any polling.
                UsbInterface.New();
                UsbInterface.Initialise();

                while (!IsThreadCancelled())
                {
                    // The string must keep this hyphenated form, because IsConnected compares it
                    // as text as well as parsing it.
                    var bConnected = IsConnected("846fec7a-2676-4e3c-bb38-a97a64fb136d");
                    var status = ConnectionManager.Instance.MyUSBConnectionStatus;

                    if (bConnected)
                    {
                        mUSBStatus = ConnectionManager.USBConnectionStatus.Connected;

                        if (status != mUSBStatus)
                        {
                            ConnectionManager.Instance.MyUSBConnectionStatus = ConnectionManager.USBConnectionStatus.Connected;
                            mForm.Invoke((MethodInvoker)(() => { mForm.UpdateUSBConnectionStatus(); }));
                        }
                    }
                    else
                    {
                        mUSBStatus = ConnectionManager.USBConnectionStatus.Disconnected;

                        if (status != mUSBStatus)
                        {
                            ConnectionManager.Instance.MyUSBConnectionStatus = ConnectionManager.USBConnectionStatus.Disconnected;
                            mForm.Invoke((MethodInvoker)(() => { mForm.UpdateUSBConnectionStatus(); }));
                        }
                    }

                    // The stop event is seen at most about a second after it is set, plus one
                    // device enumeration.
                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("USBConnectionThread.Run", ex);
            }
        }
        #endregion

        #region IsConnected
        /// <summary>
        /// Enumerates present devices through DeviceDriverList with the "USB" string and the
        /// Present and AllClasses flags. It returns true at the first device whose setup class
        /// GUID, as text, equals szGuid ignoring case. Guid.ToString gives the 36-character
        /// hyphenated form, so a braced szGuid would parse yet never match. A malformed string
        /// makes the Guid constructor throw, which is logged and returns false.
        /// </summary>
        private bool IsConnected(string szGuid)
        {
            try
            {
                var myGuid = new Guid(szGuid);

                using (var myDeviceList = new DeviceDriverList(myGuid, "USB", System.IntPtr.Zero, Digcf.Present | Digcf.AllClasses))
                {
                    foreach (DeviceInfoData myDeviceInfoData in myDeviceList.EnumDeviceInfo())
                    {
                        if (string.Compare(myDeviceInfoData.SetupClass.ToString(), szGuid, true) == 0)
                        {
                            return true;
                        }
                    }

                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("USBConnectionThread.IsConnected", ex);
                return false;
            }
        }
        #endregion

        #region IsCat4DriverInstalled
        /// <summary>
        /// Asks WMI for signed PnP drivers whose Description matches the pattern in the query,
        /// which has no wildcard characters. It returns true when at least one entry comes back;
        /// query failures are logged and return false.
        /// </summary>
        private bool IsCat4DriverInstalled()
        {
            try
            {
                var sQuery = new ObjectQuery("SELECT * FROM Win32_PnPSignedDriver WHERE Description like \"CAT4 USB Device\" ");
                var searcher = new ManagementObjectSearcher(sQuery);

                return searcher.Get().Count > 0;
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("USBConnectionThread.IsCat4DriverInstalled", ex);
                return false;
            }
        }
        #endregion

        #region IsThreadCancelled
        /// <summary>
        /// Non-blocking 0 ms check of the stop event. When it is set, the method acknowledges
        /// through the stopped event and returns true; a failed wait is logged and counts as not
        /// cancelled.
        /// </summary>
        private bool IsThreadCancelled()
        {
            try
            {
                if (mEventStop.WaitOne(0, true))
                {
                    mEventStopped.Set();
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("USBConnectionThread.IsThreadCancelled", ex);
                return false;
            }
        }
        #endregion
    }
}
