using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using Schema = CatCommon.ConfigurationData.ConfigurationData.Schema;

namespace CatCommon.CatLoggingData
{
    /// <summary>
    /// Part of the data logging record that stores the raw data from the eDiggerPRO detection system.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class UnitLoggingLocatorData : ISerializable
    {
        #region protected members

        /// <summary>Software version.</summary>
        private Schema mVersion;

        /// <summary>Local date (yyyyMMdd).</summary>
        private CommonData.Date mDateRTC;

        /// <summary>Local time (hhmmss).</summary>
        private CommonData.Time mTimeRTC;

        /// <summary>Indicates whether the real-time clock was updated.</summary>
        private eRtcUpdated mRTCUpdated;

        /// <summary>Approximate depth of the line or sonde in centimetres.</summary>
        private ushort mDepth;

        /// <summary>Calculated signal strength in pA/m.</summary>
        private float mSignalStrength;

        /// <summary>Amplitude of the signal being measured on the 50/60Hz linked frequencies in pA.</summary>
        private float mPowerSignal;

        /// <summary>Amplitude of the signal being measured on the user-selected frequencies in pA.</summary>
        private float mRadioSignal;

        /// <summary>Amplitude of the signal being measured on the 33kHz linked frequencies in pA.</summary>
        private float mGenny33Signal;

        /// <summary>Amplitude of the signal being measured on the 200kHz and 512kHz linked frequencies in pA.</summary>
        private float mGennyHFSignal;

        /// <summary>Sensitivity control of the super-sensitive gain.</summary>
        private float mSensitivityControl;

        /// <summary>Operating mode of the system.</summary>
        private eOperatingMode mOperatingMode;

        /// <summary>Line/sonde depth.</summary>
        private eLineSondeDepth mLineSondeDepth;

        /// <summary>User strike alert.</summary>
        private eStrikeAlert mUserStrikeAlert;

        /// <summary>Rate of swing warning.</summary>
        private eWarningRaised mSwingWarningRaised;

        /// <summary>Strike alert warning.</summary>
        private eWarningRaised mStrikeAlertWarningRaised;

        /// <summary>Battery status.</summary>
        private eBatteryStatus mBatteryStatus;

        /// <summary>Dig depth protection warning.</summary>
        private eDOPStatus mDOPStatus;

        /// <summary>Input overload warning.</summary>
        private eOverloadWarning mOverloadWarning;

        /// <summary>Blade angle measured from the IMU in degrees.</summary>
        private sbyte mBladeAngle;

        /// <summary>Paddle angle measured from the IMU in degrees.</summary>
        private sbyte mPaddleAngle;

        /// <summary>Number of 50/60Hz audio indicator beeps at time of data logging.</summary>
        private byte mPowerAudioIndicator;

        /// <summary>Number of radio audio indicator beeps at time of data logging.</summary>
        private byte mRadioAudioIndicator;

        /// <summary>Number of 33kHz audio indicator beeps at time of data logging.</summary>
        private byte mGenny33AudioIndicator;

        /// <summary>Number of x-ray mode audio indicator beeps at time of data logging.</summary>
        private byte mGennyHFAudioIndicator;

        /// <summary>Padding to align structure pair boundaries.</summary>
        private byte mPadding2;

        /// <summary>Not used.</summary>
        /// <remarks><para>Reserved register for future development.</para></remarks>
        private float mRegister1;

        /// <summary>Not used.</summary>
        /// <remarks><para>Reserved register for future development.</para></remarks>
        private float mRegister2;

        /// <summary>Not used.</summary>
        /// <remarks><para>Reserved register for future development.</para></remarks>
        private float mRegister3;

        /// <summary>Not used.</summary>
        /// <remarks><para>Reserved register for future development.</para></remarks>
        private float mRegister4;
        #endregion

        #region public methods
        /// <summary>
        /// Initialises a new instance of the class.
        /// </summary>
        public UnitLoggingLocatorData()
            : base()
        {
            // Defaults here must stay in step with Clear, which resets the same fields to the same
            // values. A failure is logged and not rethrown, so the object is still created.
            try
            {
                // Version, date and time are objects that Clear resets in place, so they must be
                // non-null before Clear is called.
                mVersion = new Schema();
                mDateRTC = new CommonData.Date();
                mTimeRTC = new CommonData.Time();
                mRTCUpdated = eRtcUpdated.RTC_NOT_UPDATED;
                // Depth is in centimetres, so the ushort range caps a stored depth at 65535 cm.
                mDepth = 0;
                mSignalStrength = 0.0f;
                mPowerSignal = 0.0f;
                mRadioSignal = 0.0f;
                mGenny33Signal = 0.0f;
                mGennyHFSignal = 0.0f;
                mSensitivityControl = 0.0f;
                // The default mode is AVOIDANCE, not the enum's zero value STARTUP.
                mOperatingMode = eOperatingMode.AVOIDANCE;
                mLineSondeDepth = eLineSondeDepth.LINE;
                mUserStrikeAlert = eStrikeAlert.DISABLED;
                mSwingWarningRaised = eWarningRaised.NO;
                mStrikeAlertWarningRaised = eWarningRaised.NO;
                mBatteryStatus = eBatteryStatus.GOOD;
                mDOPStatus = eDOPStatus.NORMAL;
                mOverloadWarning = eOverloadWarning.NORMAL;
                // The angles are signed bytes, so only -128 to 127 degrees can be stored.
                mBladeAngle = 0;
                mPaddleAngle = 0;
                mPowerAudioIndicator = 0;
                mRadioAudioIndicator = 0;
                mGenny33AudioIndicator = 0;
                mGennyHFAudioIndicator = 0;
                mRegister1 = 0.0f;
                mRegister2 = 0.0f;
                mRegister3 = 0.0f;
                mRegister4 = 0.0f;
            }
            catch (Exception ex)
            {
                // Log the exception.
                ExceptionLog.ExceptionLog.Instance.Write("UnitLoggingLocatorData.UnitLoggingLocatorData", ex);
            }
        }
        /// <summary>Checks whether a serialization object fieldexists</summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="szName">Serilization object member name.</param>
        public bool ObjectExists(SerializationInfo info, string szName)
        {
            // Walks every stored entry, comparing names ordinally and case-sensitively. An empty
            // info returns false, and any exception, such as a null info, is logged and also
            // reported as not found.
            try
            {
                SerializationInfoEnumerator enumerator = info.GetEnumerator();
                bool exist = false;

                while (enumerator.MoveNext())
                {
                    if (enumerator.Name == (szName))
                    {
                        exist = true;
                        break;
                    }
                } // while
                return exist;
            }
            catch (Exception ex)
            {
                // Log the exception.
                ExceptionLog.ExceptionLog.Instance.Write("UnitLoggingLocatorData.ObjectExists", ex);
            }
            return false;    // default
        }

        /// <summary>
        /// The special constructor is used to deserialize values. Create from a byte array.
        /// </summary>
        /// <param name="info">Serializations information.</param>
        /// <param name="ctxt">Streaming context.</param>
        public UnitLoggingLocatorData(SerializationInfo info, StreamingContext ctxt)
        {
            // Every key is read unconditionally, so a stream missing any one throws. The exception
            // is logged and swallowed, and the fields not yet read keep their CLR defaults (null,
            // 0, STARTUP for the mode) because the parameterless constructor is not chained. Key
            // names and read types must match GetObjectData.
            try
            {
                mVersion = (Schema)info.GetValue("Version", typeof(Schema));
                mDateRTC = (CommonData.Date)info.GetValue("DateRTC", typeof(CommonData.Date));
                mTimeRTC = (CommonData.Time)info.GetValue("TimeRTC", typeof(CommonData.Time));
                // Enum fields are written as their enum type and read back with GetByte, which
                // converts the stored enum to its numeric value.
                mRTCUpdated = (eRtcUpdated)info.GetByte("RTCUpdated");
                mDepth = info.GetUInt16("Depth");
                mSignalStrength = info.GetSingle("SignalStrength");
                mPowerSignal = info.GetSingle("PowerSignal");
                mRadioSignal = info.GetSingle("RadioSignal");
                mGenny33Signal = info.GetSingle("Genny33Signal");
                mGennyHFSignal = info.GetSingle("GennyHFSignal");
                mSensitivityControl = info.GetSingle("SensitivityControl");
                mOperatingMode = (eOperatingMode)info.GetByte("OperatingMode");
                mLineSondeDepth = (eLineSondeDepth)info.GetByte("LineSondeDepth");
                mUserStrikeAlert = (eStrikeAlert)info.GetByte("UserStrikeAlert");
                mSwingWarningRaised = (eWarningRaised)info.GetByte("SwingWarningRaised");
                mStrikeAlertWarningRaised = (eWarningRaised)info.GetByte("StrikeAlertWarningRaised");
                mBatteryStatus = (eBatteryStatus)info.GetByte("BatteryStatus");
                mDOPStatus = (eDOPStatus)info.GetByte("DOPStatus");
                mOverloadWarning = (eOverloadWarning)info.GetByte("OverloadWarning");
                mBladeAngle = info.GetSByte("BladeAngle");
                mPaddleAngle = info.GetSByte("PaddleAngle");
                mPowerAudioIndicator = info.GetByte("PowerAudioIndicator");
                mRadioAudioIndicator = info.GetByte("RadioAudioIndicator");
                mGenny33AudioIndicator = info.GetByte("Genny33AudioIndicator");
                mGennyHFAudioIndicator = info.GetByte("GennyHFAudioIndicator");
                mRegister1 = info.GetSingle("Register1");
                mRegister2 = info.GetSingle("Register2");
                mRegister3 = info.GetSingle("Register3");
                mRegister4 = info.GetSingle("Register4");
            }
            catch (Exception ex)
            {
                // Log the exception.
                ExceptionLog.ExceptionLog.Instance.Write("UnitLoggingLocatorData.UnitLoggingLocatorData", ex);
            }
        }

        /// <summary>
        /// Reset to future idle state.
        /// </summary>
        public void Clear()
        {
            // Version, date and time are cleared through their own Clear rather than replaced, so
            // they must be non-null here. The values below must match the constructor's defaults.
            try
            {
                mVersion.Clear();
                mDateRTC.Clear();
                mTimeRTC.Clear();
                mRTCUpdated = eRtcUpdated.RTC_NOT_UPDATED;
                mDepth = 0;
                mSignalStrength = 0.0f;
                mPowerSignal = 0.0f;
                mRadioSignal = 0.0f;
                mGenny33Signal = 0.0f;
                mGennyHFSignal = 0.0f;
                mSensitivityControl = 0.0f;
                mOperatingMode = eOperatingMode.AVOIDANCE;
                mLineSondeDepth = eLineSondeDepth.LINE;
                mUserStrikeAlert = eStrikeAlert.DISABLED;
                mSwingWarningRaised = eWarningRaised.NO;
                mStrikeAlertWarningRaised = eWarningRaised.NO;
                mBatteryStatus = eBatteryStatus.GOOD;
                mDOPStatus = eDOPStatus.NORMAL;
                mOverloadWarning = eOverloadWarning.NORMAL;
                mBladeAngle = 0;
                mPaddleAngle = 0;
                mPowerAudioIndicator = 0;
                mRadioAudioIndicator = 0;
                mGenny33AudioIndicator = 0;
                mGennyHFAudioIndicator = 0;
                mRegister1 = 0.0f;
                mRegister2 = 0.0f;
                mRegister3 = 0.0f;
                mRegister4 = 0.0f;
            }
            catch (Exception ex)
            {
                // Log the exception.
                ExceptionLog.ExceptionLog.Instance.Write("UnitLoggingLocatorData.Clear", ex);
            }
        }

        /// <summary>
        /// Implements the ISerializable interface and returns the data needed to serialize the object.
        /// </summary>
        /// <param name="info">Serializations information.</param>
        /// <param name="ctxt">Streaming Context.</param>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            // These key strings are the stored format. Each must match the key read in the
            // deserialization constructor, or that field and every field read after it fail to
            // load.
            try
            {
                info.AddValue("Version", mVersion);
                info.AddValue("DateRTC", mDateRTC);
                info.AddValue("TimeRTC", mTimeRTC);
                // Enums are added boxed as their enum type; the reader relies on GetByte
                // converting them back to a byte.
                info.AddValue("RTCUpdated", mRTCUpdated);
                info.AddValue("Depth", mDepth);
                info.AddValue("SignalStrength", mSignalStrength);
                info.AddValue("PowerSignal", mPowerSignal);
                info.AddValue("RadioSignal", mRadioSignal);
                info.AddValue("Genny33Signal", mGenny33Signal);
                info.AddValue("GennyHFSignal", mGennyHFSignal);
                info.AddValue("SensitivityControl", mSensitivityControl);
                info.AddValue("OperatingMode", mOperatingMode);
                info.AddValue("LineSondeDepth", mLineSondeDepth);
                info.AddValue("UserStrikeAlert", mUserStrikeAlert);
                info.AddValue("SwingWarningRaised", mSwingWarningRaised);
                info.AddValue("StrikeAlertWarningRaised", mStrikeAlertWarningRaised);
                info.AddValue("BatteryStatus", mBatteryStatus);
                info.AddValue("DOPStatus", mDOPStatus);
                info.AddValue("OverloadWarning", mOverloadWarning);
                info.AddValue("BladeAngle", mBladeAngle);
                info.AddValue("PaddleAngle", mPaddleAngle);
                info.AddValue("PowerAudioIndicator", mPowerAudioIndicator);
                info.AddValue("RadioAudioIndicator", mRadioAudioIndicator);
                info.AddValue("Genny33AudioIndicator", mGenny33AudioIndicator);
                info.AddValue("GennyHFAudioIndicator", mGennyHFAudioIndicator);
                info.AddValue("Register1", mRegister1);
                info.AddValue("Register2", mRegister2);
                info.AddValue("Register3", mRegister3);
                info.AddValue("Register4", mRegister4);
            }
            catch (Exception ex)
            {
                // Log the exception.
                ExceptionLog.ExceptionLog.Instance.Write("UnitLoggingLocatorData.GetObjectData", ex);
            }
        }
        #endregion

        #region public properties
        /// <summary>Size of data structure.</summary>
        public static int Length
        {
            // Fixed byte count of the packed record read by ConvertToRecord. The fields after
            // TimeRTC total 58 bytes (1 RTC flag + 2 depth + 6 floats × 4 + 8 enums + 2 angles + 4
            // beep counts + 1 padding + 4 registers × 4), leaving 9 bytes for Version, DateRTC and
            // TimeRTC together. Any field added, removed or retyped must change this value.
            get { return 67; }
        }
        #endregion

        #region public static methods
        /// <summary>
        /// Convert bytes from a array into a data structure.
        /// </summary>
        /// <param name="byteArray">The byte array to convert.</param>
        /// <param name="nIndex">Array index.</param>
        /// <param name="UnitLoggingLocatorData">The parameter data structure.</param>
        public static int ConvertToRecord(byte[] byteArray, int nIndex, ref UnitLoggingLocatorData UnitLoggingLocatorData)
        {
            try
            {
                // The record occupies Length bytes starting at nIndex, so byteArray needs at least
                // nIndex + Length elements; a shorter array throws inside the try and the method
                // returns 55. The parameter shares the type's name, but Length still binds to the
                // static property.
                int size = UnitLoggingLocatorData.Length;
                // The unmanaged buffer lets PtrToStructure lay the bytes onto the sequential,
                // 1-byte-packed fields, so field declaration order is the byte order of the
                // record.
                IntPtr allocPtr = Marshal.AllocHGlobal(size);
                Marshal.Copy(byteArray, nIndex, allocPtr, size);
                // PtrToStructure builds a new instance and replaces the caller's reference; if it
                // fails, the caller's reference is left as it was.
                UnitLoggingLocatorData = (UnitLoggingLocatorData)Marshal.PtrToStructure(allocPtr, typeof(UnitLoggingLocatorData));
                Marshal.FreeHGlobal(allocPtr);
                return 0;
            }
            catch (Exception ex)
            {
                // Log the exception.
                ExceptionLog.ExceptionLog.Instance.Write("UnitLoggingLocatorData.ConvertToRecord", ex);
            }
            // Failure code, reached only after the exception has been logged; success returns 0.
            return 55;
        }
        #endregion

        #region public parameters
        /// <summary>Software version.</summary>
        public Schema Version
        {
            get { return mVersion; }
            set { mVersion = value; }
        }
        /// <summary>Real-time clock date.</summary>
        public CommonData.Date DateRTC
        {
            get { return mDateRTC; }
            set { mDateRTC = value; }
        }
        /// <summary>Real-time clock time.</summary>
        public CommonData.Time TimeRTC
        {
            get { return mTimeRTC; }
            set { mTimeRTC = value; }
        }
        /// <summary>Indicates whether the real-time clock was updated.</summary>
        public eRtcUpdated RTCUpdated
        {
            get { return mRTCUpdated; }
            set { mRTCUpdated = value; }
        }
        /// <summary>Approximate depth of the line or sonde in centimetres.</summary>
        public ushort Depth
        {
            get { return mDepth; }
            set { mDepth = value; }
        }
        /// <summary>Signal strength in pA/m.</summary>
        public float SignalStrength
        {
            get { return mSignalStrength; }
            set { mSignalStrength = value; }
        }
        /// <summary>Signal strength of 50Hz/60Hz in pA.</summary>
        public float PowerSignal
        {
            get { return mPowerSignal; }
            set { mPowerSignal = value; }
        }
        /// <summary>Signal strength of user-selected frequencies in pA.</summary>
        public float RadioSignal
        {
            get { return mRadioSignal; }
            set { mRadioSignal = value; }
        }
        /// <summary>Signal strength of 33kHz in pA.</summary>
        public float Genny33Signal
        {
            get { return mGenny33Signal; }
            set { mGenny33Signal = value; }
        }
        /// <summary>Signal strength of 200kHz and 512kHz in pA.</summary>
        public float GennyHFSignal
        {
            get { return mGennyHFSignal; }
            set { mGennyHFSignal = value; }
        }
        /// <summary>Sensitivity control of the super-sensitive gain.</summary>
        public float SensitivityControl
        {
            get { return mSensitivityControl; }
            set { mSensitivityControl = value; }
        }
        /// <summary>Operating mode of the system.</summary>
        public eOperatingMode OperatingMode
        {
            get { return mOperatingMode; }
            set { mOperatingMode = value; }
        }
        /// <summary>Line/sonde depth.</summary>
        public eLineSondeDepth LineSondeDepth
        {
            get { return mLineSondeDepth; }
            set { mLineSondeDepth = value; }
        }
        /// <summary>User strike alert.</summary>
        public eStrikeAlert UserStrikeAlert
        {
            get { return mUserStrikeAlert; }
            set { mUserStrikeAlert = value; }
        }
        /// <summary>Swing warning raised.</summary>
        public eWarningRaised SwingWarningRaised
        {
            get { return mSwingWarningRaised; }
            set { mSwingWarningRaised = value; }
        }
        /// <summary>Strike alert warning raised.</summary>
        public eWarningRaised StrikeAlertWarningRaised
        {
            get { return mStrikeAlertWarningRaised; }
            set { mStrikeAlertWarningRaised = value; }
        }
        /// <summary>Battery status.</summary>
        public eBatteryStatus BatteryStatus
        {
            get { return mBatteryStatus; }
            set { mBatteryStatus = value; }
        }
        /// <summary>Dig depth protection status.</summary>
        public eDOPStatus DOPStatus
        {
            get { return mDOPStatus; }
            set { mDOPStatus = value; }
        }
        /// <summary>Signal overload warning.</summary>
        public eOverloadWarning OverloadWarning
        {
            get { return mOverloadWarning; }
            set { mOverloadWarning = value; }
        }
        /// <summary>Blade angle measured from the IMU in degrees.</summary>
        public sbyte BladeAngle
        {
            get { return mBladeAngle; }
            set { mBladeAngle = value; }
        }
        /// <summary>Paddle angle measured from the IMU in degrees.</summary>
        public sbyte PaddleAngle
        {
            get { return mPaddleAngle; }
            set { mPaddleAngle = value; }
        }
        /// <summary>Number of 50/60Hz audio indicator beeps at time of data logging.</summary>
        public byte PowerAudioIndicator
        {
            get { return mPowerAudioIndicator; }
            set { mPowerAudioIndicator = value; }
        }
        /// <summary>Number of radio audio indicator beeps at time of data logging.</summary>
        public byte RadioAudioIndicator
        {
            get { return mRadioAudioIndicator; }
            set { mRadioAudioIndicator = value; }
        }
        /// <summary>Number of 33kHz audio indicator beeps at time of data logging.</summary>
        public byte Genny33AudioIndicator
        {
            get { return mGenny33AudioIndicator; }
            set { mGenny33AudioIndicator = value; }
        }
        /// <summary>Number of x-ray mode audio indicator beeps at time of data logging.</summary>
        public byte GennyHFAudioIndicator
        {
            get { return mGennyHFAudioIndicator; }
            set { mGennyHFAudioIndicator = value; }
        }

        /// <summary>Not used.</summary>
        /// <remarks><para>Reserved register for future development.</para></remarks>
        public float Register1
        {
            get { return mRegister1; }
            set { mRegister1 = value; }
        }
        /// <summary>Not used.</summary>
        /// <remarks><para>Reserved register for future development.</para></remarks>
        public float Register2
        {
            get { return mRegister2; }
            set { mRegister2 = value; }
        }
        /// <summary>Not used.</summary>
        /// <remarks><para>Reserved register for future development.</para></remarks>
        public float Register3
        {
            get { return mRegister3; }
            set { mRegister3 = value; }
        }
        /// <summary>Not used.</summary>
        /// <remarks><para>Reserved register for future development.</para></remarks>
        public float Register4
        {
            get { return mRegister4; }
            set { mRegister4 = value; }
        }
        #endregion
    }
}
