/*
 * Reads power-supply voltages from the device over the shared USB interface and checks one of them
 * against fixed limits. Test calls Send, which sends one command through the static UsbInterface
 * buffers, reads the response words and scales each raw count to a voltage returned through ref
 * parameters. Test then compares the reading chosen by PowerSupplyTest with inclusive bounds. A
 * nonzero code from the USB layer reaches the caller through nRetCode instead of an exception.
 */
namespace CatManager.PsuMessage
{
    using System;

    public class PsuMessage
    {
        public PsuMessage()
        {
        }

        public enum PowerSupplyTest
        {
            BatteryLevelTest,
            ThreeVoltTest,
            FourVoltTest
        }

        /// <summary>
        /// Returns true only when the exchange succeeded and the chosen reading is in range.
        /// nRetCode is overwritten on every call, so false with a nonzero code comes from the
        /// communication step and false with zero comes from the range check.
        /// </summary>
        public bool Test(PowerSupplyTest test, ref int nRetCode)
        {
            double d3V3 = 0;
            double d2V0 = 0;
            double d3V0Rtc = 0;
            double d5VUsb = 0;
            double dBattSwMon = 0;
            double d4VSupply = 0;
            double dAdcPkdt = 0;
            uint uiPWM = 0;

            // STATUS # - PERFORM ADC TEST.
            if ((nRetCode = Send(ref d3V3, ref d2V0, ref d3V0Rtc, ref d5VUsb, ref dBattSwMon, ref d4VSupply, ref dAdcPkdt, ref uiPWM)) != 0)
            {
                return false;
            }

            // check the voltage levels are within the expected range
            switch (test)
            {
                case PowerSupplyTest.BatteryLevelTest:
                    // A raw count of 512 times 0.00390625 gives exactly 2.0, which passes because
                    // the bound is inclusive.
                    if (dBattSwMon >= 2.0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                case PowerSupplyTest.ThreeVoltTest:
                    // Inclusive on both ends: a raw count of 880 gives 3.4375 and passes, while
                    // 884 gives 3.453125 and fails.
                    if (d3V3 <= 3.45 && d3V3 >= 3.10)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                case PowerSupplyTest.FourVoltTest:
                    // Uses the 0.005859375 scale: a raw count of 650 gives 3.80859375 and passes,
                    // while 720 gives 4.21875 and fails.
                    if (d4VSupply <= 4.15 && d4VSupply >= 3.60)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                default:
                    // Reached only for a value cast outside the three defined members, since each
                    // defined one returns above.
                    throw new CatCommon.Exceptions.EnumValueNotSupportedException(test, null, null, null);
            }
        }

        /// <summary>
        /// Performs one request/response exchange. Returns 0 on success, or the nonzero code from
        /// SendCommand, in which case the ref outputs keep the values passed in.
        /// </summary>
        public int Send(ref double d3V3, ref double d2V0, ref double d3V0Rtc, ref double d5VUsb, ref double dBattSwMon, ref double d4VSupply, ref double dAdcPkdt, ref uint uiPWM)
        {
            int nRetCode = 0;
            try
            {
                // The message buffers are static state shared through UsbInterface, so they are
                // reset and reinitialised before the three command words are set.
                CatCommon.UsbInterface.UsbInterface.ResetMessageBuffers();
                CatCommon.UsbInterface.UsbInterface.InitCommandMessage();
                CatCommon.UsbInterface.UsbInterface.InitResponseMessage();
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(0, 0x0003);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(1, 0x000C);
                CatCommon.UsbInterface.UsbInterface.SetCommandMessage(2, 0x02BD);
                nRetCode = CatCommon.UsbInterface.UsbInterface.SendCommand();
                if (nRetCode != 0)
                {
                    return nRetCode;
                }
                uint Id = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(0);
                uint Id1 = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(3);
                uint ui3V3 = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(4);
                uint ui2V = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(5);
                uint ui3vRTC = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(6);
                uint ui5VUSB = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(7);
                uint uiBatteryLeveMonitor = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(8);
                uint ui4vL4960 = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(9);
                uint uiAdcPkdtVoltage = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(10);
                uint uiPulseWidthModulation = CatCommon.UsbInterface.UsbInterface.GetResponseMessage(11);
                // Each raw count is converted to double and multiplied by a fixed scale for its
                // channel, e.g. 850 × 0.00390625 = 3.3203125.
                d3V3 = Convert.ToDouble(ui3V3, System.Globalization.CultureInfo.InvariantCulture) * 0.00390625;
                d2V0 = Convert.ToDouble(ui2V, System.Globalization.CultureInfo.InvariantCulture) * 0.0029296875;
                d3V0Rtc = Convert.ToDouble(ui3vRTC, System.Globalization.CultureInfo.InvariantCulture) * 0.0029296875;
                d5VUsb = Convert.ToDouble(ui5VUSB, System.Globalization.CultureInfo.InvariantCulture) * 0.005859375;
                dBattSwMon = Convert.ToDouble(uiBatteryLeveMonitor, System.Globalization.CultureInfo.InvariantCulture) * 0.00390625;
                d4VSupply = Convert.ToDouble(ui4vL4960, System.Globalization.CultureInfo.InvariantCulture) * 0.005859375;
                dAdcPkdt = Convert.ToDouble(uiAdcPkdtVoltage, System.Globalization.CultureInfo.InvariantCulture) * 0.0029296875;
                uiPWM = uiPulseWidthModulation;
            }
            catch (Exception ex)
            {
                // Exceptions are logged, not rethrown. The method then returns the current
                // nRetCode, which is 0 if the failure came after a successful send, and outputs
                // assigned before the failure keep their new values.
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("PsuMessage.Send", ex);
            }
            return nRetCode;
        }
    }
}
