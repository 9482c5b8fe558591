using System;
using System.Runtime.InteropServices;
using CatCommon;
using CatCommon.Utilities;
using CatCommon.ExceptionLog;

namespace CatManager.EcertData
{
    /// <summary>
    /// Sequential layout with Pack = 1 makes the marshalled image 24 UInt32 fields (96 bytes)
    /// followed by the 96-byte array, so field order here is the wire order and must match the
    /// index constants below.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class EcertData
    {
        /// <summary>
        /// Count of UInt32 words before the additional-information bytes; the checksum is the last
        /// of them at index 23.
        /// </summary>
        public const int ECERT_CFG_SIZE_U32 = 24;

        /// <summary>
        /// Word indices into the UInt32 array produced by ConvertToArray, following the declaration
        /// order of the private fields.
        /// </summary>
        public const int DISPATCH_DATE = 0;
        public const int CALSAFE_DATE = 1;
        public const int CALIBRATION_VALIDTO_DATE = 2;
        public const int EXTENDED_CAL_EXPIRY_DATE = 3;
        public const int ECERT_DATE = 4;
        public const int ECERT_VALIDITY_PERIOD = 5;
        public const int ORIGINAL_CALIBRATION_VALIDITY_PERIOD = 6;
        public const int SPARE_1_INDEX = 7;
        public const int SPARE_2_INDEX = 8;
        public const int SPARE_3_INDEX
         = 9;
        public const int SPARE_4_INDEX = 10;
        public const int SPARE_5_INDEX = 11;
        public const int SPARE_6_INDEX = 12;
        public const int SPARE_7_INDEX = 13;
        public const int SPARE_8_INDEX = 14;
        public const int SPARE_9_INDEX = 15;
        public const int SPARE_10_INDEX = 16;
        public const int SPARE_11_INDEX = 17;
        public const int SPARE_12_INDEX = 18;
        public const int SPARE_13_INDEX = 19;
        public const int SPARE_14_INDEX = 20;
        public const int SPARE_15_INDEX = 21;
        public const int SPARE_16_INDEX = 22;
        public const int ECERT_CFG_CHECKSUM_INDEX = 23;
        /// <summary>
        /// Index 24 is the first word after the 24 configuration words, where the 96
        /// additional-information bytes begin.
        /// </summary>
        public const int RANDOM_DATA_INDEX = 24;

        ///<summary>
        ///This variable stores the dispatch date of the unit
        ///</summary>
        private UInt32 mDispatchDate;

        ///<summary>
        ///This variable stores the calsafe date of the unit
        ///</summary>
        private UInt32 mCalSafeDate;

        ///<summary>
        ///This variable stores the calibration valid to date of the unit
        ///</summary>
        private UInt32 mCalibrationValidToDate;

        ///<summary>
        ///This variable stores the extended cal expiry date of the unit
        ///</summary>
        private UInt32 mExtendedCalExpiryDate;

        ///<summary>
        ///This variable stores the ecert date of the unit
        ///</summary>
        private UInt32 mEcertDate;

        ///<summary>
        ///This variable stores the Ecert Validity Period of the unit
        ///</summary>
        private UInt32 mEcertValidityPeriod;

        ///<summary>
        ///This variable stores the Original Calibration Validity Period of the unit
        ///</summary>
        private UInt32 mOriginalCalibrationValidityPeriod;

        ///<summary>
        ///This variable stores the Spare 1 value
        ///</summary>
        private UInt32 mSpare1;

        ///<summary>
        ///This variable stores the Spare 2 value
        ///</summary>
        private UInt32 mSpare2;

        ///<summary>
        ///This variable stores the Spare 3 value
        ///</summary>
        private UInt32 mSpare3;

        ///<summary>
        ///This variable stores the Spare 4 value
        ///</summary>
        private UInt32 mSpare4;

        ///<summary>
        ///This variable stores the Spare 5 value
        ///</summary>
        private UInt32 mSpare5;

        ///<summary>
        ///This variable stores the Spare 6 value
        ///</summary>
        private UInt32 mSpare6;

        ///<summary>
        ///This variable stores the Spare 7 value
        ///</summary>
        private UInt32 mSpare7;

        ///<summary>
        ///This variable stores the Spare 8 value
        ///</summary>
        private UInt32 mSpare8;

        ///<summary>
        ///This variable stores the Spare 9 value
        ///</summary>
        private UInt32 mSpare9;

        ///<summary>
        ///This variable stores the Spare 10 value
        ///</summary>
        private UInt32 mSpare10;

        ///<summary>
        ///This variable stores the Spare 11 value
        ///</summary>
        private UInt32 mSpare11;

        ///<summary>
        ///This variable stores the Spare 12 value
        ///</summary>
        private UInt32 mSpare12;

        ///<summary>
        ///This variable stores the Spare 13 value
        ///</summary>
        private UInt32 mSpare13;

        ///<summary>
        ///This variable stores the Spare 14 value
        ///</summary>
        private UInt32 mSpare14;

        ///<summary>
        ///This variable stores the Spare 15 value
        ///</summary>
        private UInt32 mSpare15;

        ///<summary>
        ///This variable stores the Spare 16 value
        ///</summary>
        private UInt32 mSpare16;

        ///<summary>
        ///This variable stores the Checksum value
        ///</summary>
        private UInt32 mChecksum;

        ///<summary>
        ///This variable stores the Additional Information / Random data / Pad
        ///</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 96)]
        private byte[] mAdditionalInformation;

        /// <summary>
        /// The array must exist before marshalling, because StructureToPtr needs exactly 96 bytes
        /// for the ByValArray field.
        /// </summary>
        public EcertData()
        {
            mAdditionalInformation = new byte[96];
            Clear();
        }

        /// <summary>
        /// Only the date, period and checksum fields are copied; the spare fields stay at their
        /// default of zero.
        /// </summary>
        public EcertData(EcertData ed)
        {
            mAdditionalInformation = new byte[96];

            mDispatchDate = ed.DispatchDate;
            mCalSafeDate = ed.CalSafeDate;
            mCalibrationValidToDate = ed.CalibrationValidToDate;
            mExtendedCalExpiryDate = ed.ExtendedCalExpiryDate;
            mEcertDate = ed.EcertDate;
            mEcertValidityPeriod = ed.EcertValidityPeriod;
            mOriginalCalibrationValidityPeriod = ed.OriginalCalibrationValidityPeriod;

            mChecksum = ed.Checksum;

            // This replaces the new 96-byte array with the source's array reference, so both
            // records share the same bytes afterwards.
            mAdditionalInformation = ed.AdditionalInformation;
        }

        /// <summary>
        /// Clear leaves the additional-information bytes untouched.
        /// </summary>
        public void Clear()
        {
            mDispatchDate = 0;
            mCalSafeDate = 0;
            mCalibrationValidToDate = 0;
            mExtendedCalExpiryDate = 0;
            mEcertDate = 0;
            // Both validity periods reset to 366 rather than zero, so a cleared record still
            // carries a non-zero period.
            mEcertValidityPeriod = 366;
            mOriginalCalibrationValidityPeriod = 366;
            mSpare1 = 0;
            mSpare2 = 0;
            mSpare3 = 0;
            mSpare4 = 0;
            mSpare5 = 0;
            mSpare6 = 0;
            mSpare7 = 0;
            mSpare8 = 0;
            mSpare9 = 0;
            mSpare10 = 0;
            mSpare11 = 0;
            mSpare12 = 0;
            mSpare13 = 0;
            mSpare14 = 0;
            mSpare15 = 0;
            mSpare16 = 0;

            mChecksum = 0;
        }

        public UInt32 DispatchDate
        {
            set 
            {
                 mDispatchDate = value;
            }

            get
            {
                return mDispatchDate;
            }
        }

        public UInt32 CalSafeDate
        {
            set
            {
                mCalSafeDate = value;
            }

            get
            {
                return mCalSafeDate;
            }
        }

        public UInt32 CalibrationValidToDate
        {
            set
            {
                mCalibrationValidToDate = value;
            }

            get
            {
                return mCalibrationValidToDate;
            }
        }

        public UInt32 ExtendedCalExpiryDate
        {
            set
            {
                mExtendedCalExpiryDate = value;
            }

            get
            {
                return mExtendedCalExpiryDate;
            }
        }

        public UInt32 EcertDate
        {
            set
            {
                mEcertDate = value;
            }

            get
            {
                return mEcertDate;
            }
        }

        public UInt32 EcertValidityPeriod
        {
            set
            {
                mEcertValidityPeriod = value;
            }

            get
            {
                return mEcertValidityPeriod;
            }
        }

        public UInt32 OriginalCalibrationValidityPeriod
        {
            set
            {
                mOriginalCalibrationValidityPeriod = value;
            }

            get
            {
                return mOriginalCalibrationValidityPeriod;
            }
        }

        public UInt32 Checksum
        {
            set
            {
                mChecksum = value;
            }

            get
            {
                return mChecksum;
            }
        }

        public byte[] AdditionalInformation
        {
            set
            {
                mAdditionalInformation = value;
            }

            get
            {
                return mAdditionalInformation;
            }
        }

        /// <summary>
        /// Must equal 24 * 4 + 96; ConvertToArray and ConvertToRecord size their buffers from this.
        /// </summary>
        public static int Length
        {
            get
            {
                return 192;   // 24 * 4 + 96 = 192 (3*64) bytes
            }
        }

        /// <summary>
        /// Returns an error code of 0 on success and 55 with the exception message on failure;
        /// uintArray is only assigned on success.
        /// </summary>
        public static CatCommon.UsbInterface.UsbError ConvertToArray(CatManager.EcertData.EcertData ecertData, ref UInt32[] uintArray)
        {
            try
            {
                int structSize = 192;       // This is 3 * 64 bytes for the B2 compatabillity

                byte[] byteArray = new byte[structSize];
                // The unmanaged buffer is freed only when no exception occurs between allocation
                // and FreeHGlobal.
                IntPtr structPointer = Marshal.AllocHGlobal(structSize);
                Marshal.StructureToPtr(ecertData, structPointer, false);
                Marshal.Copy(structPointer, byteArray, 0, structSize);
                Marshal.FreeHGlobal(structPointer);

                // 192 bytes give 48 UInt32 words: 24 configuration words followed by 24 words of
                // additional information.
                uintArray = Utilities.ConvertArrayU8toU32(byteArray);

                return new CatCommon.UsbInterface.UsbError(0, null);
            }
            catch (Exception e)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("UnitConfiguration.ConvertToArray", e);

                return new CatCommon.UsbInterface.UsbError(55, e.Message);
            }
        }

        /// <summary>
        /// Returns 0 on success and 55 on failure, in which case ecertData keeps its previous
        /// value.
        /// </summary>
        public static int ConvertToRecord(UInt32[] uintArray, ref CatManager.EcertData.EcertData ecertData)
        {
            try
            {
                byte[] byteArray = Utilities.ConvertArrayU32toU8(uintArray);

                // record size is 192 bytes long for B+2 compatabillity
                Array.Resize<byte>(ref byteArray, EcertData.Length);

                // A shorter input array is padded with zero bytes by the resize above and a longer
                // one is truncated, so the copy always reads exactly 192 bytes.
                int structSize = EcertData.Length;

                IntPtr structPointer = Marshal.AllocHGlobal(structSize);
                Marshal.Copy(byteArray, 0, structPointer, structSize);
                // Spare fields are filled from the buffer here, although the copy constructor does
                // not carry them over.
                ecertData = (CatManager.EcertData.EcertData)Marshal.PtrToStructure(structPointer, typeof(CatManager.EcertData.EcertData));
                Marshal.FreeHGlobal(structPointer);

                return 0;
            }
            catch (Exception e)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("UnitConfiguration.ConvertToRecord", e);

                return 55;
            }
        }
    }
}
