/*
 * Holds one calibration instrument's model, description, serial number, calibration date and due
 * date as plain strings, and renders them as an XML element. Callers fill it through the
 * properties or clone another instance with the copy constructor, then call WriteXML to get an
 * indented fragment whose eight-space indent places it inside an enclosing element.
 */
using CatCommon.ExceptionLog;
using System;
using System.Security;

namespace CatManager.FlashCalibrationData
{
    public class Instrument
    {
        /// <summary>
        /// All five fields start as empty strings, so an unfilled instance writes empty elements.
        /// The setters store any value, including null.
        /// </summary>
        private String mszModel;
        private String mszDescription;
        private String mszSerial;
        private String mszCalDate;
        private String mszCalDue;

        public Instrument()
        {
            mszModel = String.Empty;
            mszDescription = String.Empty;
            mszSerial = String.Empty;
            mszCalDate = String.Empty;
            mszCalDue = String.Empty;
        }

        /// <summary>
        /// Copies the five string references from i. Strings are immutable, so later changes to
        /// either instance do not affect the other. A null i throws NullReferenceException.
        /// </summary>
        public Instrument(Instrument i)
        {
            mszModel = i.mszModel;
            mszDescription = i.mszDescription;
            mszSerial = i.mszSerial;
            mszCalDate = i.mszCalDate;
            mszCalDue = i.mszCalDue;
        }

        /// <summary>
        /// Formats the instrument as an indented XML fragment. Values are escaped for XML
        /// before they are inserted. On an exception the method returns an empty string.
        /// </summary>
        public String WriteXML()
        {
            String str = String.Empty;
            try
            {
                // Model becomes an attribute and the other four values become child elements, with
                // each line ending in Environment.NewLine.
                str = String.Format(
      @"        <Instrument Model=""{0}"">" + Environment.NewLine +
      @"            <Description>{1}</Description>" + Environment.NewLine +
      @"            <Serial>{2}</Serial>" + Environment.NewLine +
      @"            <CalDate>{3}</CalDate>" + Environment.NewLine +
      @"            <CalDue>{4}</CalDue>" + Environment.NewLine +
      @"        </Instrument>" + Environment.NewLine, SecurityElement.Escape(Model), SecurityElement.Escape(Description),
      SecurityElement.Escape(Serial), SecurityElement.Escape(CalDate), SecurityElement.Escape(CalDue));

            }
            catch (Exception ex)
            {
                // Returning an empty string lets a caller that joins fragments leave this
                // instrument out.
                ExceptionLog.Instance.Write("CalibrationData.WriteXML", ex);
                return String.Empty;
            }
            return str;
        }

        #region properties

        public String Model
        {
            get { return mszModel; }
            set { mszModel = value; }
        }

        public String Description
        {
            get { return mszDescription; }
            set { mszDescription = value; }
        }

        public String Serial
        {
            get { return mszSerial; }
            set { mszSerial = value; }
        }

        public String CalDate
        {
            get { return mszCalDate; }
            set { mszCalDate = value; }
        }

        public String CalDue
        {
            get { return mszCalDue; }
            set { mszCalDue = value; }
        }

        #endregion

    }
}
