/*
 * Holds pass/fail flags and measured values from validation tests in plain mutable classes, each
 * of which can reset itself and render its state as indented XML text. Each constructor calls
 * Clear, so a new object and a cleared one hold the same zero and false values. Each WriteXML
 * builds its fragment with one string.Format call. On any exception it logs the exception under a
 * class-and-method tag and returns an empty string instead of throwing, so a caller joining
 * fragments gets nothing for that section.
 */
using System;
using CatCommon.ExceptionLog;

namespace CatManager.ValidationForm.ValidationData
{
    /// <summary>
    /// Keeps a divisor, a prescaler, old and new top/bottom results, and a status flag; the class
    /// only stores these values and does not compute any of them from the others.
    /// </summary>
    public class ValidationFrequencyData
    {
        //Data portion
        private uint mDivisor;
        private int mPreScalar;
        private float mOldTopResult;
        private float mOldBottomResult;
        private float mNewTopResult;
        private float mNewBottomResult;
        private bool mStatus;

        //Method portion
        public ValidationFrequencyData()
        {
            Clear();
        }
        
        /// <summary>
        /// Copies every field from vfd one by one; all fields are value types, so this instance
        /// shares nothing with vfd afterward. A null vfd throws NullReferenceException, which is
        /// not caught here.
        /// </summary>
        public void Copy(ValidationFrequencyData vfd)
        {
            mDivisor = vfd.mDivisor;
            mPreScalar = vfd.mPreScalar;
            mOldTopResult = vfd.mOldTopResult;
            mOldBottomResult = vfd.mOldBottomResult;
            mNewTopResult = vfd.mNewTopResult;
            mNewBottomResult = vfd.mNewBottomResult;
            mStatus = vfd.mStatus;
        }

        /// <summary>
        /// Resets every field to zero or false; the constructor relies on this for its defaults, so
        /// any new field must be reset here as well to keep a fresh object and a cleared one alike.
        /// </summary>
        public void Clear()
        {
            mDivisor = 0;
            mPreScalar = 0;
            mOldTopResult = 0;
            mOldBottomResult = 0;
            mNewTopResult = 0;
            mNewBottomResult = 0;
            mStatus = false;
        }

        //Properties
        public uint Divisor
        {
            set { mDivisor = value; }
            get { return mDivisor; }
        }
        public int PreScalar
        {
            set { mPreScalar = value; }
            get { return mPreScalar; }
        }
        public float OldTopResult
        {
            set { mOldTopResult = value; }
            get { return mOldTopResult; }
        }
        public float OldBottomResult
        {
            set { mOldBottomResult = value; }
            get { return mOldBottomResult; }
        }
        public float NewTopResult
        {
            set { mNewTopResult = value; }
            get { return mNewTopResult; }
        }
        public float NewBottomResult
        {
            set { mNewBottomResult = value; }
            get { return mNewBottomResult; }
        }
        public bool Status
        {
            set { mStatus = value; }
            get { return mStatus; }
        }

        /// <summary>
        /// Returns only the seven child elements, each indented twelve spaces and ending with
        /// Environment.NewLine, with no enclosing element, so the caller must write the surrounding
        /// tag.
        /// </summary>
        public string WriteXML()
        {
            try
            {
                string strWrite = string.Empty;

                // The argument order must match placeholders {0} to {6}. Numbers are formatted
                // with the current culture, so a float such as 1.5 may come out as 1,5 on some
                // systems, and Status is written as True or False.
                strWrite = string.Format("" +
                    "            <Divisor>{0}</Divisor>" + Environment.NewLine +
                    "            <PreScalar>{1}</PreScalar>" + Environment.NewLine +
                    "            <OldTopResult>{2}</OldTopResult>" + Environment.NewLine +
                    "            <OldBottomResult>{3}</OldBottomResult>" + Environment.NewLine +
                    "            <NewTopResult>{4}</NewTopResult>" + Environment.NewLine +
                    "            <NewBottomResult>{5}</NewBottomResult>" + Environment.NewLine +
                    "            <Status>{6}</Status>" + Environment.NewLine,
                    Divisor, PreScalar, OldTopResult, OldBottomResult, NewTopResult, NewBottomResult, Status.ToString()
                    );

                return strWrite;
            }
            catch (Exception e)
            {
                // The tag names the class and method so the log entry can be traced, and the empty
                // return lets a caller that concatenates fragments carry on.
                ExceptionLog.Instance.Write("ValidationFrequencyData.WriteXML",e);
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Records three power-supply checks as booleans, all false until set.
    /// </summary>
    public class PowerSystemTest
    {
        private bool mbBatteryLevelTest;
        private bool mbThreePointThreeVoltTest;
        private bool mbFourVoltTest;

        public PowerSystemTest()
        { Clear(); }
        public void Clear()
        {
            mbBatteryLevelTest = false;
            mbThreePointThreeVoltTest = false;
            mbFourVoltTest = false;
        }

        public bool BatteryLevelTest
        {
            set { mbBatteryLevelTest = value; }
            get { return mbBatteryLevelTest; }
        }
        public bool ThreePointThreeVoltTest
        {
            set { mbThreePointThreeVoltTest = value; }
            get { return mbThreePointThreeVoltTest; }
        }
        public bool FourVoltTest
        {
            set { mbFourVoltTest = value; }
            get { return mbFourVoltTest; }
        }

        public string WriteXML()
        {
            try
            {
                string strWrite = string.Empty;

                // Wraps the three flags in a PowerSystem element indented four spaces, with
                // children at eight. The tags BatteryLevel, ThreeVolt and FourVolt differ from the
                // property names, so anything reading the output must look for these tags.
                strWrite = string.Format("" +
                    "    <PowerSystem>" + Environment.NewLine +
                    "        <BatteryLevel>{0}</BatteryLevel>" + Environment.NewLine +
                    "        <ThreeVolt>{1}</ThreeVolt>" + Environment.NewLine +
                    "        <FourVolt>{2}</FourVolt>" + Environment.NewLine +
                    "    </PowerSystem>" + Environment.NewLine,
                    BatteryLevelTest.ToString(),
                    ThreePointThreeVoltTest.ToString(),
                    FourVoltTest.ToString()
                    );

                return strWrite;
            }
            catch (Exception e)
            {
                ExceptionLog.Instance.Write("PowerSystemTest.WriteXML",e);
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Holds one pass/fail flag that is written out as a single GPS element.
    /// </summary>
    public class GpsTest
    {
        private bool mbStatus;

        public GpsTest()
        { Clear(); }
        public void Clear()
        {
            mbStatus = false;
        }

        public bool Status
        {
            set { mbStatus = value; }
            get { return mbStatus; }
        }

        public string WriteXML()
        {
            try
            {
                string strWrite = string.Empty;

                // After Clear this produces the line "    <GPS>False</GPS>" followed by
                // Environment.NewLine.
                strWrite = string.Format("" +
                    "    <GPS>{0}</GPS>" + Environment.NewLine,
                    Status.ToString()
                    );

                return strWrite;
            }
            catch (Exception e)
            {
                ExceptionLog.Instance.Write("GpsTest.WriteXML",e);
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Records processor, memory and USB checks as booleans; Clear sets all three to false.
    /// </summary>
    public class DigitialArchitectureTest
    {
        private bool mbProcessorOperationTest;
        private bool mbMemoryAccessTest;
        private bool mbUsbInterfaceTest;

        public DigitialArchitectureTest()
        { Clear(); }
        public void Clear()
        {
            mbProcessorOperationTest = false;
            mbMemoryAccessTest = false;
            mbUsbInterfaceTest = false;
        }

        public bool ProcessorOperationTest
        {
            set { mbProcessorOperationTest = value; }
            get { return mbProcessorOperationTest; }
        }
        public bool MemoryAccessTest
        {
            set { mbMemoryAccessTest = value; }
            get { return mbMemoryAccessTest; }
        }
        public bool UsbInterfaceTest
        {
            set { mbUsbInterfaceTest = value; }
            get { return mbUsbInterfaceTest; }
        }

        public string WriteXML()
        {
            try
            {
                string strWrite = string.Empty;

                // Uses the same layout as PowerSystemTest: a DigitalArchitecture element at four
                // spaces with three children at eight, each written as True or False.
                strWrite = string.Format("" +
                    "    <DigitalArchitecture>" + Environment.NewLine +
                    "        <ProcessorOperation>{0}</ProcessorOperation>" + Environment.NewLine +
                    "        <MemoryAccess>{1}</MemoryAccess>" + Environment.NewLine +
                    "        <UsbInterface>{2}</UsbInterface>" + Environment.NewLine +
                    "    </DigitalArchitecture>" + Environment.NewLine,
                    ProcessorOperationTest.ToString(),
                    MemoryAccessTest.ToString(),
                    UsbInterfaceTest.ToString()
                    );

                return strWrite;
            }
            catch (Exception e)
            {
                ExceptionLog.Instance.Write("DigitialArchitectureTest.WriteXML",e);
                return string.Empty;
            }
        }
    }
}
