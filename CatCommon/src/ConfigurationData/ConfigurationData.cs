/*
 * Defines the device configuration records and the code that moves them to and from raw arrays of
 * 32-bit words. The nested enums give names to each setting value. Schema holds a major.minor
 * version. UnitConfiguration is the factory record. UnitUserInformation and OldUnitUserInformation
 * are two 180-byte user-text layouts. UnitConfigurationSettings and UnitHeader group these records
 * together. ConvertToRecord turns the word array into bytes, copies them to unmanaged memory and
 * lets PtrToStructure fill the class, and ConvertToArray does the reverse, so the field order and
 * MarshalAs sizes in each layout class are the byte format. The constants at the end give word
 * indexes into that array.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using CatCommon.DataValidation;
using CatCommon.ExceptionLog;
using CatCommon.Utilities;

namespace CatCommon.ConfigurationData
{
    /// <summary>
    /// contains configuration data used to describe device configuration 
    /// </summary>
    public class ConfigurationData
 	{
		#region Enumerations
		public enum Hardware:uint
		{
			C6747	= 0,
			C6748	= 1
		};

		/// <summary>
		/// Numbering starts at 3. ToProductTypeString and the Bluetooth/GPS branch in
		/// UnitConfiguration.IsValid compare against these exact members.
		/// </summary>
		public enum ProductType:uint
		{
			CATMANAGER		= 3,
			CAT4BASIC		= 4,
			CAT4LOGGING		= 5,
			CAT4GPSBT		= 6,
            CAT4BT          = 7
		};

		public enum PowerFrequency:uint
		{
			FIFTYHZ			= 0,
			SIXTYHZ			= 1
		};
		
        public enum DataLogging:uint
		{
			DISABLED		= 0,
			ENABLED			= 1
		};

		public enum DepthUnits:uint
		{
			NONE			= 0,
			IMPERIAL		= 1,
			METRIC			= 2
		};

		public enum StrikeAlert:uint
		{
			DISABLED		= 0,
			ENABLED			= 1
		};

		public enum SwingWarning:uint
		{
			DISABLED		= 0,
			ENABLED			= 1
		};

		public enum CalSafe:uint
		{
			DISABLED		= 0,
			ENABLED			= 1
		};

		public enum Bluetooth:uint
		{
			DISABLED		= 0,
			ENABLED			= 1
		};

        /// <summary>
        /// UNDEFINED is never stored. It is what UnitConfiguration.BluetoothType reports when the
        /// raw stored word is anything other than 0 or 1.
        /// </summary>
        public enum BluetoothType : uint
        {
            CLASSIC = 0,
            BLE = 1,
            UNDEFINED = 2
        };

		public enum GPS:uint
		{
			DISABLED		= 0,
			ENABLED			= 1
		};

        // Option bit enumerations

        public enum RtcShutdown : uint
        {
            DISABLED = 0,
            ENABLED = 1
        };

        public enum Setting : uint
        {
            OFF = 0,
            ON = 1
        };

		#endregion
		/// <summary>
		/// Explicit layout puts Major at byte offset 0 and Minor at byte offset 2, so a version
		/// takes four bytes in a marshaled record.
		/// </summary>
		[Serializable]
		[StructLayout(LayoutKind.Explicit, Pack=1)]
		public class Schema
		{
			public  Schema()
			{
				mMajor = 0;
				mMinor = 0;
			}

			public Schema(ushort major,ushort minor)
			{
				mMajor = major;
				mMinor = minor;
			}

			/// <summary>
			/// Takes a version packed as Major * 100 + Minor, e.g. 215 for 2.15.
			/// </summary>
			public Schema(ushort version)
			{
				// Splits the packed number with integer division and remainder: 215 gives 2.15, 7
				// gives 0.7, and the largest ushort, 65535, gives 655.35.
				mMajor = (ushort)(version / 100);
				mMinor = (ushort)(version % 100);
			}

			public void Clear()
			{
				mMajor = 0;
				mMinor = 0;
			}

            /// <summary>
            /// Returns two indented XML element lines, each ending in a newline, meant to be placed
            /// inside a parent element written elsewhere. If formatting throws, the error is logged
            /// and an empty string is returned.
            /// </summary>
            public string WriteXML()
            {
                try
                {
                    string szReturnString = string.Empty;

                    szReturnString = string.Format(
                        "            <Major>{0}</Major>" + Environment.NewLine +
                        "            <Minor>{1}</Minor>" + Environment.NewLine,
                         Major.ToString(), Minor.ToString()
                        );

                    return szReturnString;
                }
                catch (Exception e)
                {
                    ExceptionLog.ExceptionLog.Instance.Write("PowerSystemTest.WriteXML", e);
                    return string.Empty;
                }
            }

			public string AsString()
			{
				return string.Format("{0}.{1}",mMajor.ToString(),mMinor.ToString());
			}

			/// <summary>
			/// The title is joined with no separator, so CSV("Schema,") on version 2.15 yields
			/// "Schema,2.15" followed by a newline.
			/// </summary>
			public string CSV(string szTitle)
			{
 				return szTitle+Major.ToString() + "." + Minor.ToString()+Environment.NewLine;
			}

			public UInt16 Major
			{
				get {return mMajor;}
				set {mMajor = value;}
			}
			
			public UInt16 Minor
			{
				get {return mMinor;}
				set {mMinor = value;}
			}

			/// <summary>
			/// Compares packed scores, Major * 100 + Minor, so 2.15 (215) is greater than 1.99
			/// (199) and less than 3.0 (300). This matches version order only while Minor stays
			/// below 100. A null operand throws NullReferenceException.
			/// </summary>
			public static bool operator >(Schema x, Schema y)
			{
				int xScore = x.Major * 100 + x.Minor;
				int yScore = y.Major * 100 + y.Minor;

				return xScore > yScore;

			}

			/// <summary>
			/// Equal versions make both &lt; and &gt; return false. The class defines no equality
			/// operator, so == on two Schema objects compares references, not versions.
			/// </summary>
			public static bool operator <(Schema x, Schema y)
			{
				int xScore = x.Major * 100 + x.Minor;
				int yScore = y.Major * 100 + y.Minor;

				return xScore < yScore;
			}

			[FieldOffset(0)]private UInt16 mMajor;
			[FieldOffset(2)]private UInt16 mMinor;
 		}	

		/// <summary>
		/// Sequential, packed field order is the marshaled record format. Reordering, adding or
		/// resizing any field changes the bytes read by ConvertToRecord and written by
		/// ConvertToArray.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=1)]
		public class UnitConfiguration
		{
			/// <summary>
			/// Sixteen bytes of serial number text. IsValid decodes them as ASCII and trims NUL
			/// padding from both ends.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
			private byte[] mUnitSerialNumber;
			private UInt32 mSpare1;
			private UInt32 mSpare2;
			private Hardware mHardware;
			private ProductType mProductType;
			private UInt32 mConfigurationID;
			private Schema mConfigurationSchema;
			private PowerFrequency mPowerFrequency;
			private DataLogging mDataLogging;
			private DepthUnits mDepthUnits;
			private StrikeAlert mStrikeAlert;
			private SwingWarning mSwingWarning;
			private CalSafe mCalSafe;
			private Bluetooth mBluetoothOption;
			private GPS mGPSOption;
			private UInt32 mGPSLockSeekPeriod;
			private UInt32 mGPSRemainOnPeriod;
			/// <summary>
			/// Stored as a raw word rather than the enum. It has no setter, so it only changes
			/// through Clear (to 0) or when a record is marshaled in.
			/// </summary>
			private UInt32 mBluetoothType;
			private UInt32 mSpare7;
			/// <summary>
			/// A packed word of option bits. The RtcShutdown property reads and writes part of it
			/// through the Utilities bit helpers.
			/// </summary>
			private UInt32 mOptionField;
			private UInt32 mChecksum;
			/// <summary>
			/// A fixed 96-byte block at the end of the record. Marshaling requires the array to be
			/// exactly this length.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 96)]
			private byte[] mAdditionalInformation;

			public UnitConfiguration()
			{
				// SPARE_3_INDEX is 16, which matches the SizeConst of the serial number array.
				mUnitSerialNumber		= new byte[SPARE_3_INDEX];
				mConfigurationSchema	= new Schema();
				mAdditionalInformation	= new byte[96];

				Clear();			
			}

			/// <summary>
			/// Copies field by field from another record. The spares and the raw Bluetooth type are
			/// not assigned and keep their default of zero.
			/// </summary>
			public UnitConfiguration(UnitConfiguration uc)
			{
				mUnitSerialNumber		= new byte[SPARE_3_INDEX];
				mConfigurationSchema	= new Schema();
				mAdditionalInformation	= new byte[96];

				// The serial number array, the Schema object and the additional-information array
				// are taken by reference, so the copy and the source share them. Editing one shows
				// in the other, and the three allocations above are discarded.
				mUnitSerialNumber		= uc.UnitSerialNumber;
				mHardware				= uc.mHardware;
				mProductType			= uc.mProductType;
				mConfigurationID		= uc.mConfigurationID;
				mConfigurationSchema	= uc.ConfigurationSchema;
				mPowerFrequency			= uc.mPowerFrequency;
				mDataLogging			= uc.mDataLogging;
				mDepthUnits				= uc.mDepthUnits;
				mStrikeAlert			= uc.mStrikeAlert;
				mSwingWarning			= uc.mSwingWarning;
				mCalSafe				= uc.mCalSafe;
				mBluetoothOption		= uc.mBluetoothOption;
				mGPSOption				= uc.mGPSOption;
				mGPSLockSeekPeriod		= uc.mGPSLockSeekPeriod;
				mGPSRemainOnPeriod		= uc.mGPSRemainOnPeriod;
				mOptionField			= uc.mOptionField;
				mChecksum				= uc.mChecksum;
				mAdditionalInformation	= uc.AdditionalInformation;
			}

			/// <summary>
			/// Returns false at the first failing check, and also when any check throws, for
			/// example when the serial number array is null and ASCII decoding fails. The exception
			/// is logged in that case.
			/// </summary>
			public bool IsValid()
			{
				try
				{
					// The serial number is decoded as ASCII and NUL padding is trimmed from both
					// ends before it is validated, so a fully zeroed array is tested as an empty
					// string.
					if (!DataValidation.DataValidation.IsSerialNumberValid(Encoding.ASCII.GetString(UnitSerialNumber).Trim('\0')))
					{
						return false;
					}

					// Each enum is checked by the text ToString gives. A value with no named
					// member turns into its digits, for example "9", before IsEnumValid sees it.
					if (!DataValidation.DataValidation.IsEnumValid(typeof(Hardware), this.Hardware.ToString()))
					{
						return false;
					}

					if (!DataValidation.DataValidation.IsEnumValid(typeof(ProductType), this.ProductType.ToString()))
					{
						return false;
					}

					if (!DataValidation.DataValidation.IsIntValid(this.ConfigurationID.ToString()))
					{
						return false;
					}

					if ((!DataValidation.DataValidation.IsIntValid(this.ConfigurationSchema.Major.ToString()))	||
						(!DataValidation.DataValidation.IsIntValid(this.ConfigurationSchema.Minor.ToString())))
					{
						return false;
					}

					if (!DataValidation.DataValidation.IsEnumValid(typeof(PowerFrequency), this.PowerFrequency.ToString()))
					{
						return false;
					}

					if (!DataValidation.DataValidation.IsEnumValid(typeof(DataLogging), this.DataLogging.ToString()))
					{
						return false;
					}

					if (!DataValidation.DataValidation.IsEnumValid(typeof(DepthUnits), this.DepthUnits.ToString()))
					{
						return false;
					}

					if (!DataValidation.DataValidation.IsEnumValid(typeof(StrikeAlert), this.StrikeAlert.ToString()))
					{
						return false;
					}

					if (!DataValidation.DataValidation.IsEnumValid(typeof(SwingWarning), this.SwingWarning.ToString()))
					{
						return false;
					}

					if (!DataValidation.DataValidation.IsEnumValid(typeof(CalSafe), this.CalSafe.ToString()))
					{
						return false;
					}

					// The Bluetooth and GPS fields are checked only for product types other than
					// CAT4BASIC and CAT4LOGGING. That covers CATMANAGER, CAT4GPSBT, CAT4BT and any
					// unnamed value, so basic and logging units pass whatever those fields hold.
					if ((this.ProductType != ConfigurationData.ProductType.CAT4BASIC) && (this.ProductType != ConfigurationData.ProductType.CAT4LOGGING))
					{
						if (!DataValidation.DataValidation.IsEnumValid(typeof(Bluetooth), this.Bluetooth.ToString()))
						{
							return false;
						}

                        if (!DataValidation.DataValidation.IsEnumValid(typeof(BluetoothType), this.BluetoothType.ToString()))
                        {
                            return false;
                        }

						if (!DataValidation.DataValidation.IsEnumValid(typeof(GPS), this.GPS.ToString()))
						{
							return false;
						}

						if (!DataValidation.DataValidation.IsIntValid(GPSLockSeekPeriod.ToString()))
						{
							return false;
						}

						if (!DataValidation.DataValidation.IsIntValid(GPSRemainOnPeriod.ToString()))
						{
							return false;
						}
					}
				}
				catch (Exception e)
				{
					ExceptionLog.ExceptionLog.Instance.Write("UnitConfiguration.IsValid", e);
					return false;
				}
				
				return true;
			}

			/// <summary>
			/// Resets the record to defaults without reallocating: the serial number bytes are
			/// zeroed in place, the Schema becomes 0.0 and the Schema object stays the same one.
			/// </summary>
			public void Clear()
			{
				Array.Clear(mUnitSerialNumber,0,mUnitSerialNumber.Length);

				mSpare1					= 0;
				mSpare2					= 0;
				mHardware				= Hardware.C6747;
				// The default product is CAT4LOGGING, so a cleared record skips the Bluetooth and
				// GPS checks in IsValid.
				mProductType			= ProductType.CAT4LOGGING;
				mConfigurationID		= 0;

				mConfigurationSchema.Clear();

				mPowerFrequency			= PowerFrequency.FIFTYHZ;
				mDataLogging			= DataLogging.DISABLED;
				mDepthUnits				= DepthUnits.NONE;
				mStrikeAlert			= StrikeAlert.DISABLED;
				mSwingWarning			= SwingWarning.DISABLED;
				mCalSafe				= CalSafe.DISABLED;
				mBluetoothOption		= Bluetooth.DISABLED;
				mGPSOption				= GPS.DISABLED;
				// Both GPS periods default to 900. All other numeric fields default to zero.
				mGPSLockSeekPeriod		= 900;
				mGPSRemainOnPeriod		= 900;
                mBluetoothType          = 0;
				mSpare7					= 0;
				mOptionField			= 0;
				mChecksum				= 0;
                mBluetoothType = 0;
			}

			/// <summary>
			/// Turns the enum into hertz: FIFTYHZ gives 50, and SIXTYHZ or any unnamed value gives
			/// 60.
			/// </summary>
			public static uint AsPowerFrequency(PowerFrequency powerFrequency)
			{
				return (powerFrequency == PowerFrequency.FIFTYHZ) ? 50 : (uint)60;
			}

			public byte[] UnitSerialNumber
			{
				get {return mUnitSerialNumber;}
				set {mUnitSerialNumber = value;}
			}
			
			public Hardware Hardware
			{
				get {return mHardware;}
				set {mHardware = value;}
			}

			public ProductType ProductType
			{
				get {return mProductType;}
				set {mProductType = value;}
			}

			public UInt32 ConfigurationID
			{
				get {return mConfigurationID;}
				set {mConfigurationID = value;}
			}

			public Schema ConfigurationSchema
			{
				get {return mConfigurationSchema;}
				set {mConfigurationSchema = value;}
			}

			public PowerFrequency PowerFrequency
			{
				get {return mPowerFrequency;}
				set {mPowerFrequency = value;}
			}

			public DataLogging DataLogging
			{
				get {return mDataLogging;}
				set {mDataLogging = value;}
			}

			public DepthUnits DepthUnits
			{
				get {return mDepthUnits;}
				set {mDepthUnits = value;}
			}

			public StrikeAlert StrikeAlert
			{
				get {return mStrikeAlert;}
				set {mStrikeAlert = value;}
			}

			public SwingWarning SwingWarning
			{
				get {return mSwingWarning;}
				set {mSwingWarning = value;}
			}

			public CalSafe CalSafe
			{
				get {return mCalSafe;}
				set {mCalSafe = value;}
			}

			public Bluetooth Bluetooth
			{
				get {return mBluetoothOption;}
				set {mBluetoothOption = value;}
			}
			/// <summary>
			/// Read-only view of the raw stored word: 0 gives CLASSIC, 1 gives BLE, and any other
			/// value, such as 7, gives UNDEFINED.
			/// </summary>
			public BluetoothType BluetoothType
			{
                get
                {
                    if (mBluetoothType == 0)
                        return ConfigurationData.BluetoothType.CLASSIC;
                    else if (mBluetoothType == 1)
                        return ConfigurationData.BluetoothType.BLE;
                    else
                        return ConfigurationData.BluetoothType.UNDEFINED;
                }
			}
			public GPS GPS
			{
				get {return mGPSOption;}
				set {mGPSOption = value;}
			}

			public UInt32 GPSLockSeekPeriod
			{
				get {return mGPSLockSeekPeriod;}
				set {mGPSLockSeekPeriod = value;}
			}
			
			public UInt32 GPSRemainOnPeriod
			{
				get {return mGPSRemainOnPeriod;}
				set {mGPSRemainOnPeriod = value;}
			}

			public UInt32 Checksum
			{
				get {return mChecksum;}
				set {mChecksum = value;}
			}

			public byte[] AdditionalInformation
			{
				get {return mAdditionalInformation;}
				set {mAdditionalInformation = value;}
			}

			public UInt32 OptionField
			{
				get {return mOptionField;}
				set {mOptionField = value;}
			}

            /// <summary>
            /// Reads and writes the option field through Utilities.GetBits/SetBits, with both
            /// position arguments set to 0, and casts the result to RtcShutdown.
            /// </summary>
            public RtcShutdown RtcShutdown
            {
                get { return (RtcShutdown)Utilities.Utilities.GetBits(mOptionField, 0, 0); }
                set { Utilities.Utilities.SetBits(ref mOptionField, (uint)value, 0, 0); }
            }

            /// <summary>
            /// FACTORY_CFG_SIZE_U32 * 8 equals 192. This is the byte count that ConvertToRecord and
            /// ConvertToArray marshal, and it is part of UnitConfigurationSettings.Length.
            /// </summary>
            public static int Length
            {
                get { return ConfigurationData.FACTORY_CFG_SIZE_U32 * 8; }
            }

			/// <summary>
			/// Returns 0 on success and 55 if any step throws; the error is logged first. On
			/// success, configuration is replaced with a newly marshaled object, not filled in
			/// place.
			/// </summary>
			public static Int32 ConvertToRecord(uint [] uintArray, ref UnitConfiguration configuration)
			{
				Int32 nResult = 0;
				
				try
				{
					byte[] rawBuffer = Utilities.Utilities.ConvertArrayU32toU8(uintArray);

					// Array.Resize pads a short input with zero bytes, or cuts a long one, to
					// exactly 192 bytes. This keeps the Marshal.Copy that follows within bounds
					// whatever the input length is.
					Array.Resize(ref rawBuffer, ConfigurationData.FACTORY_CFG_SIZE_U32 * 8);

					int nRawBufferLength = ConfigurationData.FACTORY_CFG_SIZE_U32 * 8;

					IntPtr pointer = Marshal.AllocHGlobal(nRawBufferLength);

					Marshal.Copy(rawBuffer, 0, pointer, nRawBufferLength);

					// PtrToStructure builds the object from the unmanaged bytes using the field
					// order and sizes declared in the class.
					configuration = ((UnitConfiguration)(Marshal.PtrToStructure(pointer, typeof(UnitConfiguration))));

					Marshal.FreeHGlobal(pointer);
				}
				catch(Exception e)
				{
					ExceptionLog.ExceptionLog.Instance.Write("UnitConfiguration.ConvertToRecord", e);
					nResult = 55;
				}
				
				return nResult;
			}

			/// <summary>
			/// Marshals the record into a 192-byte unmanaged buffer, copies it back into managed
			/// bytes, and replaces uintArray with the converted words. Returns 0 on success and 55
			/// after logging an exception.
			/// </summary>
			public static Int32 ConvertToArray(UnitConfiguration configuration, ref uint [] uintArray)
			{
				Int32 nResult = 0;
				
				try
				{
					int nRawBufferLength = ConfigurationData.FACTORY_CFG_SIZE_U32 * 8;

					byte[] rawBuffer = new byte[nRawBufferLength];

					IntPtr pointer = Marshal.AllocHGlobal(nRawBufferLength);

					// fDeleteOld is false because the buffer was just allocated and holds no
					// earlier structure whose contents would need releasing.
					Marshal.StructureToPtr(configuration, pointer, false);

					Marshal.Copy(pointer, rawBuffer, 0, nRawBufferLength);

					Marshal.FreeHGlobal(pointer);

					uintArray = Utilities.Utilities.ConvertArrayU8toU32(rawBuffer);
				}
				catch(Exception e)
				{
					ExceptionLog.ExceptionLog.Instance.Write("UnitConfiguration.ConvertToArray", e);
					nResult = 55;
				}
				
				return nResult;
			}
		}

		/// <summary>
		/// Layout: 16 ushorts (32 bytes) of plant number, 70 ushorts (140 bytes) of free text, then
		/// a 4-byte schema word and a 4-byte checksum, which adds up to the 180 bytes given by
		/// Length.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=1)]
		public class UnitUserInformation
		{
			/// <summary>
			/// These lengths count ushort elements, not bytes, and match the SizeConst values on
			/// the arrays below.
			/// </summary>
			public static uint PlantNumberLength = 16;
			public static uint FreeTextLength = 70;


			public UnitUserInformation()
			{
				// SPARE_3_INDEX is 16, which matches the plant number SizeConst. Fresh arrays
				// start zero-filled, and Clear does not touch them.
				mPlantNumber = new UInt16[SPARE_3_INDEX];
				mFreeText = new UInt16[70];

				Clear();
			}

			/// <summary>
			/// The plant number and free text arrays are taken by reference, so the copy shares
			/// them with the source. The schema and checksum are copied by value.
			/// </summary>
			public UnitUserInformation(UnitUserInformation uui)
			{
				mPlantNumber = new UInt16[SPARE_3_INDEX];
				mFreeText = new UInt16[70];

				mPlantNumber = uui.mPlantNumber;
				mFreeText = uui.mFreeText;
				mSchema = uui.mSchema;
				mUserChecksum = uui.mUserChecksum;
			}

			/// <summary>
			/// Only the checksum is reset. The text arrays and the schema word keep their contents.
			/// </summary>
			public void Clear()
			{
				mUserChecksum = 0;
			}

			/// <summary>
			/// Each ushort array goes through Utilities.ConvertArrayU16toU8, then ASCII decoding,
			/// and NULs are trimmed from both ends. Any exception is logged and gives an empty
			/// string.
			/// </summary>
			public string CSV()
			{
				try
				{
					byte[] plantBytes = Utilities.Utilities.ConvertArrayU16toU8(PlantNumber);
					byte[] textBytes = Utilities.Utilities.ConvertArrayU16toU8(FreeText);

					return "Plant Number," + Encoding.ASCII.GetString(plantBytes).Trim('\0') + Environment.NewLine +
								"Text," + Encoding.ASCII.GetString(textBytes).Trim('\0') + Environment.NewLine;
				}
				catch (Exception e)
				{
					ExceptionLog.ExceptionLog.Instance.Write("UnitUserInformation.CSV", e);
					return string.Empty;
				}
			}

            /// <summary>
            /// Fixed at 180 bytes, the sum of the field sizes. This equals USER_INFO_SIZE_U32 words
            /// (45 * 4).
            /// </summary>
            public static int Length
            {
                get { return 180; }
            }

			public static Int32 ConvertToRecord(uint [] uintArray, ref UnitUserInformation userInformation)
			{
				Int32 nResult = 0;
				
				try
				{
					byte[] rawBuffer = Utilities.Utilities.ConvertArrayU32toU8(uintArray);

					int nRawBufferLength = Length;

					IntPtr pointer = Marshal.AllocHGlobal(nRawBufferLength);

					// No resizing is done here. If the input converts to fewer than 180 bytes,
					// Marshal.Copy throws, and the method logs the error and returns 55.
					Marshal.Copy(rawBuffer, 0, pointer, nRawBufferLength);

					userInformation = ((UnitUserInformation)(Marshal.PtrToStructure(pointer, typeof(UnitUserInformation))));

					Marshal.FreeHGlobal(pointer);
				}
				catch(Exception e)
				{
					ExceptionLog.ExceptionLog.Instance.Write("UnitUserInformation.ConvertToRecord", e);
					nResult = 55;
				}
				
				return nResult;
			}

			public static Int32 ConvertToArray(UnitUserInformation userInformation, ref uint [] uintArray)
			{
				Int32 nResult = 0;
				
				try
				{
					int nRawBufferLength = Length;

					byte[] rawBuffer = new byte[nRawBufferLength];

					IntPtr pointer = Marshal.AllocHGlobal(nRawBufferLength);

					Marshal.StructureToPtr(userInformation, pointer, false);

					Marshal.Copy(pointer, rawBuffer, 0, nRawBufferLength);

					Marshal.FreeHGlobal(pointer);

					uintArray = Utilities.Utilities.ConvertArrayU8toU32(rawBuffer);
				}
				catch(Exception e)
				{
					ExceptionLog.ExceptionLog.Instance.Write("UnitUserInformation.ConvertToArray", e);
					nResult = 55;
				}
				
				return nResult;
			}
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
			private UInt16[] mPlantNumber;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 70)]
			private UInt16[] mFreeText;
			private UInt32 mSchema;
			private UInt32 mUserChecksum;

			public UInt16[] PlantNumber
			{
				get {return mPlantNumber;}
				set {mPlantNumber = value;}
			}

			public UInt16[] FreeText
			{
				get {return mFreeText;}
				set {mFreeText = value;}
			}

			public UInt32 Schema
			{
				get {return mSchema;}
				set {mSchema = value;}
			}

			public UInt32 UserChecksum
			{
				get {return mUserChecksum;}
				set {mUserChecksum = value;}
			}
		}

		/// <summary>
		/// Older layout: 16 bytes of plant number, 160 bytes of free text and a 4-byte checksum,
		/// also 180 bytes in total. It has no schema word.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=1)]
		public class OldUnitUserInformation
		{
			public static uint PlantNumberLength = 16;
			public static uint FreeTextLength = 160;


			public OldUnitUserInformation()
			{
				// The byte arrays are 16 and 160 long, which matches the SizeConst of each.
				mPlantNumber = new byte[SPARE_3_INDEX];
				mFreeText = new byte[160];

				Clear();
			}

			/// <summary>
			/// Only the two arrays are taken, by reference. The checksum of the new object stays at
			/// zero.
			/// </summary>
			public OldUnitUserInformation(OldUnitUserInformation uui)
			{
				mPlantNumber = new byte[SPARE_3_INDEX];
				mFreeText = new byte[160];

				mPlantNumber = uui.mPlantNumber;
				mFreeText = uui.mFreeText;
			}

			public void Clear()
			{
				mUserChecksum = 0;
			}

			/// <summary>
			/// The byte arrays are decoded straight as ASCII, with NULs trimmed from both ends. A
			/// null array throws, which is logged and gives an empty string.
			/// </summary>
			public string CSV()
			{
				try
				{
					return "Plant Number," + Encoding.ASCII.GetString(PlantNumber).Trim('\0') + Environment.NewLine +
								"Text," + Encoding.ASCII.GetString(FreeText).Trim('\0') + Environment.NewLine;
				}
				catch (Exception e)
				{
					ExceptionLog.ExceptionLog.Instance.Write("OldUnitUserInformation.CSV", e);
					return string.Empty;
				}
			}

            public static int Length
            {
                get { return 180; }
            }

			public static Int32 ConvertToRecord(uint [] uintArray, ref OldUnitUserInformation userInformation)
			{
				Int32 nResult = 0;
				
				try
				{
					byte[] rawBuffer = Utilities.Utilities.ConvertArrayU32toU8(uintArray);

					int nRawBufferLength = Length;

					IntPtr pointer = Marshal.AllocHGlobal(nRawBufferLength);

					Marshal.Copy(rawBuffer, 0, pointer, nRawBufferLength);

					userInformation = ((OldUnitUserInformation)(Marshal.PtrToStructure(pointer, typeof(OldUnitUserInformation))));

					Marshal.FreeHGlobal(pointer);
				}
				catch(Exception e)
				{
					ExceptionLog.ExceptionLog.Instance.Write("OldnitUserInformation.ConvertToRecord", e);
					nResult = 55;
				}
				
				return nResult;
			}

			public static Int32 ConvertToArray(OldUnitUserInformation userInformation, ref uint [] uintArray)
			{
				Int32 nResult = 0;
				
				try
				{
					int nRawBufferLength = Length;

					byte[] rawBuffer = new byte[nRawBufferLength];

					IntPtr pointer = Marshal.AllocHGlobal(nRawBufferLength);

					Marshal.StructureToPtr(userInformation, pointer, false);

					Marshal.Copy(pointer, rawBuffer, 0, nRawBufferLength);

					Marshal.FreeHGlobal(pointer);

					uintArray = Utilities.Utilities.ConvertArrayU8toU32(rawBuffer);
				}
				catch(Exception e)
				{
					ExceptionLog.ExceptionLog.Instance.Write("OldUnitUserInformation.ConvertToArray", e);
					nResult = 55;
				}
				
				return nResult;
			}

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
			private byte[] mPlantNumber;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 160)]
			private byte[] mFreeText;
			private UInt32 mUserChecksum;

			public byte [] PlantNumber
			{
				get {return mPlantNumber;}
				set {mPlantNumber = value;}
			}

			public byte [] FreeText
			{
				get {return mFreeText;}
				set {mFreeText = value;}
			}

			public UInt32 UserChecksum
			{
				get {return mUserChecksum;}
				set {mUserChecksum = value;}
			}
		}

		/// <summary>
		/// Groups one factory-style record with one user-information record. Its Length is the sum
		/// of their marshaled sizes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=1)]
		public class UnitConfigurationSettings
		{
			private UnitConfiguration mConfiguration;
			private UnitUserInformation mUserInformation;

			public UnitConfigurationSettings()
			{
				mConfiguration		= new UnitConfiguration();
				mUserInformation	= new UnitUserInformation();

				Clear();
			}

			/// <summary>
			/// Builds the parts through their copy constructors, so the arrays and the Schema
			/// inside them are still shared with the source.
			/// </summary>
			public UnitConfigurationSettings(UnitConfigurationSettings ucs)
			{
				mConfiguration		= new UnitConfiguration(ucs.Configuration);
				mUserInformation	= new UnitUserInformation(ucs.UserInformation);
			}

			public void Clear()
			{
				mConfiguration.Clear();
				mUserInformation.Clear();
			}

			public UnitConfiguration Configuration
			{
				get {return mConfiguration;}
				set {mConfiguration = value;}
			}

			public UnitUserInformation UserInformation
			{
				get {return mUserInformation;}
				set {mUserInformation = value;}
			}

            /// <summary>
            /// 192 + 180 = 372 bytes.
            /// </summary>
            public static int Length
            {
                get { return ConfigurationData.FACTORY_CFG_SIZE_U32 * 8 + 180; }
            }

		}

        /// <summary>
        /// Holds three separate objects: a factory configuration, a current configuration, and
        /// current settings that carry their own configuration. The constructor creates all three,
        /// so the properties are non-null until a caller replaces them.
        /// </summary>
        public class UnitHeader
        {
            private UnitConfiguration mFactoryConfiguration;
            private UnitConfiguration mCurrentConfiguration;
            private UnitConfigurationSettings mCurrentConfigurationSettings;

            public UnitHeader()
            {
                mFactoryConfiguration = new UnitConfiguration();
                mCurrentConfiguration = new UnitConfiguration();
                mCurrentConfigurationSettings = new UnitConfigurationSettings();
            }

            public void Clear()
            {
                mFactoryConfiguration.Clear();
                mCurrentConfiguration.Clear();
                mCurrentConfigurationSettings.Clear();
            }

            public UnitConfiguration FactoryConfiguration
            {
                get { return mFactoryConfiguration; }
                set { mFactoryConfiguration = value; }
            }

            public UnitConfiguration CurrentConfiguration
            {
                get { return mCurrentConfiguration; }
                set { mCurrentConfiguration = value; }
            }

            public UnitConfigurationSettings CurrentConfigurationSettings
            {
                get { return mCurrentConfigurationSettings; }
                set { mCurrentConfigurationSettings = value; }
            }
        }
 		
		public ConfigurationData()
 		{
 		}

		/// <summary>
		/// Returns the member name for the five named product types. Any other value, for example
		/// (ProductType)8, gives an empty string.
		/// </summary>
		public static string ToProductTypeString(ProductType pt)
		{
			string szProductType = string.Empty;

			if (pt == ConfigurationData.ProductType.CATMANAGER)
			{
				szProductType = "CATMANAGER";
			}
			else if (pt == ConfigurationData.ProductType.CAT4BASIC)
			{
				szProductType = "CAT4BASIC";
			}
			else if (pt == ConfigurationData.ProductType.CAT4LOGGING)
			{
				szProductType = "CAT4LOGGING";
			}
			else if (pt == ConfigurationData.ProductType.CAT4GPSBT)
			{
				szProductType = "CAT4GPSBT";
			}
			else if (pt == ConfigurationData.ProductType.CAT4BT)
			{
				szProductType = "CAT4BT";
			}

			return szProductType;
		}

 		#region Constants
		/// <summary>
		/// The factory block is 24 words, indexes 0 to 23, and the random data starts right after
		/// it at word 24.
		/// </summary>
		public const int FACTORY_CFG_SIZE_U32	= 24;
		public const int USER_PLANT_SIZE_U32	= 4;
		public const int USER_FREE_TEXT_SIZE_U32= 40;
        /// <summary>
        /// 4 + 40 + 1 = 45 words, which is 180 bytes, the Length of both user-information layouts.
        /// </summary>
        public const int USER_INFO_SIZE_U32 = USER_PLANT_SIZE_U32 + USER_FREE_TEXT_SIZE_U32 + 1;

		// Factory Configuration Array indexes
		public const int UNIT_SERIAL_NUMBER_INDEX		= 0; // (16 bytes) unit serial number
		/// <summary>
		/// The serial number fills words 0 to 3 (16 bytes), so the first spare is at word 4.
		/// </summary>
		public const int SPARE_1_INDEX					= 4;
		public const int SPARE_2_INDEX					= 5;
		public const int UNIT_SCHEMA_INDEX				= 6;
		public const int PRODUCT_TYPE_INDEX				= 7;
		public const int CONFIG_CODE_INDEX				= 8;
		public const int CONFIG_SCHEMA_INDEX			= 9;
		public const int POWER_FREQUENCY_INDEX			= 10;
		public const int LOGGING_ENABLED_INDEX			= 11;
		public const int DEPTH_UNITS_INDEX				= 12;
		public const int STRIKE_ALERT_ENABLED_INDEX		= 13;
		public const int SWING_ENABLED_INDEX			= 14;
		public const int CALSAFE_ENABLED_INDEX			= 15;
		public const int SPARE_3_INDEX					= 16;
		public const int SPARE_4_INDEX					= 17;
		public const int SPARE_5_INDEX					= 18;
		public const int SPARE_6_INDEX					= 19;
		public const int SPARE_7_INDEX					= 20;
		public const int SPARE_8_INDEX					= 21;
		public const int SPARE_9_INDEX					= 22;
		public const int FACTORY_CFG_CHECKSUM_INDEX		= 23;

		// Random Number
		public const int RANDOM_DATA_INDEX				= 24;

		// User information
		public const int USER_PLANT_INDEX				= 48;
		/// <summary>
		/// The free text starts 4 words after the plant number at 48, and the checksum at 92
		/// follows 40 words of text.
		/// </summary>
		public const int USER_FREE_TEXT_INDEX			= 52;
		public const int USER_CHECKSUM_INDEX			= 92;
		#endregion
	}
}
