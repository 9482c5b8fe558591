using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace CatCommon.CatLoggingData
{
    /// <summary>
    /// Part of the data logging record that stores the optional user entered data.
    /// </summary>
    /// <remarks>Choices are:- survey description, plant number, free text.</remarks>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class UnitLoggingUserData : ISerializable
    {
        #region private members

        /// <summary>Description of survey, maximum length is 15.</summary>
        private string mszDescription;

        /// <summary>Plant number, maximum length is 16.</summary>
        private string mszPlantNumber;

        /// <summary>Free text, maximum length is 50.</summary>
        private string mszFreeText;
        #endregion

        #region public methods

        /// <summary>
        /// Initialises a new instance of the class.
        /// </summary>
        public UnitLoggingUserData()
            : base()
        {
            // Strings start empty rather than null, so a default-built record serialises empty
            // strings.
            try
            {
                mszDescription = string.Empty;
                mszPlantNumber = string.Empty;
                mszFreeText = string.Empty;
            }
            catch (Exception ex)
            {
                // Log the exception.
                ExceptionLog.ExceptionLog.Instance.Write("UnitLoggingUserData.UnitLoggingUserData", ex);
            }
        }

        /// <summary>
        /// Initialises a new instance of the class.
        /// </summary>
        /// <param name="szDescription">Description of survey, maximum length is 15.</param>
        /// <param name="szPlantNumber">Plant number, maximum length is 16.</param>
        /// <param name="szFreeText">Free text, maximum length is 50.</param>
        public UnitLoggingUserData(string szDescription, string szPlantNumber, string szFreeText)
            : base()
        {
            // Values are stored as given: null is accepted and the documented maximum lengths are
            // not applied here.
            try
            {
                mszDescription = szDescription;
                mszPlantNumber = szPlantNumber;
                mszFreeText = szFreeText;
            }
            catch (Exception ex)
            {
                // Log the exception.
                ExceptionLog.ExceptionLog.Instance.Write("UnitLoggingUserData.UnitLoggingUserData", ex);
            }
        }

        /// <summary>
        /// The special constructor is used to deserialize values. Create from a byte array.
        /// </summary>
        /// <param name="info">Serializations information.</param>
        /// <param name="ctxt">Streaming context.</param>
        public UnitLoggingUserData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            try
            {
                // Description is required and a missing key throws; the exception is logged and
                // all three fields keep their CLR default of null, not empty.
                mszDescription = info.GetString("Description");
                // PlantNumber and FreeText are optional in the stream; when absent they become
                // empty strings, so streams without them still load.
                if (ObjectExists(info, "PlantNumber"))
                    mszPlantNumber = info.GetString("PlantNumber");
                else
                    mszPlantNumber = string.Empty;
                if (ObjectExists(info, "FreeText"))
                    mszFreeText = info.GetString("FreeText");
                else
                    mszFreeText = string.Empty;
            }
            catch (Exception ex)
            {
                // Log the exception.
                ExceptionLog.ExceptionLog.Instance.Write("UnitLoggingUserData.UnitLoggingUserData", ex);
            }
        }

        /// <summary>Checks whether a serialization object fieldexists</summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="szName">Serilization object member name.</param>
        public bool ObjectExists(SerializationInfo info, string szName)
        {
            // Walks every entry on each call, so each lookup is linear in the number of stored
            // members; names match ordinally and case-sensitively. Any exception, such as a null
            // info, is logged and reported as not found.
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
                ExceptionLog.ExceptionLog.Instance.Write("UnitLoggingUserData.ObjectExists", ex);
            }
            return false;    // default
        }

        /// <summary>
        /// Reset to future idle state.
        /// </summary>
        public void Clear()
        {
            try
            {
                mszDescription = string.Empty;
                mszPlantNumber = string.Empty;
                mszFreeText = string.Empty;
            }
            catch (Exception ex)
            {
                // Log the exception.
                ExceptionLog.ExceptionLog.Instance.Write("UnitLoggingUserData.Clear", ex);
            }
        }

        /// <summary>
        /// Implements the ISerializable interface and returns the data needed to serialize the object.
        /// </summary>
        /// <param name="info">Serializations information.</param>
        /// <param name="ctxt">Streaming Context.</param>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            try
            {
                // Key names must match those read by the deserialization constructor.
                info.AddValue("Description", mszDescription);
                info.AddValue("PlantNumber", mszPlantNumber);
                info.AddValue("FreeText", mszFreeText);
            }
            catch (Exception ex)
            {
                // Log the exception.
                ExceptionLog.ExceptionLog.Instance.Write("UnitLoggingUserData.GetObjectData", ex);
            }
        }
        #endregion

        #region public parameters
        /// <summary>Description of survey, maximum length is 15 characters.</summary>
        public string Description
        {
            get { return mszDescription; }
            set { mszDescription = value; }
        }

        /// <summary>Plant number, maximum length is 16 characters.</summary>
        public string PlantNumber
        {
            get { return mszPlantNumber; }
            set { mszPlantNumber = value; }
        }

        /// <summary>Free text, maximum length is 50 characters.</summary>
        public string FreeText
        {
            get { return mszFreeText; }
            set { mszFreeText = value; }
        }
        #endregion
    }
}
