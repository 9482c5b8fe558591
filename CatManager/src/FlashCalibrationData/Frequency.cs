/*
 * Holds one frequency calibration result as six strings and renders it as a Frequency element.
 * That element's Freq attribute is the key FlashCalibrationData.ReadXML uses to find the entry's
 * child elements.
 */
using System;

namespace CatManager.FlashCalibrationData
{
    public class Frequency
    {
        private string mszFreq;
        private string mszValue;
        private string mszUncertainty;
        private string mszHighLimit;
        private string mszLowLimit;
        private string mszStatus;

        /// <summary>
        /// All six values start as empty strings, not null.
        /// </summary>
        public Frequency()
        {
            mszFreq = string.Empty;
            mszValue = string.Empty;
            mszUncertainty = string.Empty;
            mszHighLimit = string.Empty;
            mszLowLimit = string.Empty;
            mszStatus = string.Empty;
        }
        /// <summary>
        /// Copies the six fields one by one, so later changes to f do not affect this object. A
        /// null f throws NullReferenceException.
        /// </summary>
        public Frequency(Frequency f)
        {
            mszFreq = f.mszFreq;
            mszValue = f.mszValue;
            mszUncertainty = f.mszUncertainty;
            mszHighLimit = f.mszHighLimit;
            mszLowLimit = f.mszLowLimit;
            mszStatus = f.mszStatus;
        }
        /// <summary>
        /// Writes the element at eight spaces of indent and its children at twelve, each line
        /// ending with Environment.NewLine, so it nests under the Frequencies wrapper. For example,
        /// Freq "100" opens the element as &lt;Frequency Freq="100"&gt;. The values are placed in
        /// the format in order 0 to 5.
        /// </summary>
        public string WriteXML()
        {
            string szString = string.Empty;

            szString = string.Format("        <Frequency Freq=\"{0}\">" + Environment.NewLine +
                                     "            <Value>{1}</Value>" + Environment.NewLine +
                                     "            <Uncertainty>{2}</Uncertainty>" + Environment.NewLine +
                                     "            <HighLimit>{3}</HighLimit>" + Environment.NewLine +
                                     "            <LowLimit>{4}</LowLimit>" + Environment.NewLine +
                                     "            <Status>{5}</Status>" + Environment.NewLine +
                                     "        </Frequency>" + Environment.NewLine,
                                     Freq, Value, Uncertainty, HighLimit, LowLimit, Status);
            return szString;
        }
        // Public Properties

        public string Freq
        {
            get { return mszFreq; }
            set { mszFreq = value; }
        }
        public string Value
        {
            get { return mszValue; }
            set { mszValue = value; }
        }
        public string Uncertainty
        {
            get { return mszUncertainty; }
            set { mszUncertainty = value; }
        }
        public string HighLimit
        {
            get { return mszHighLimit; }
            set { mszHighLimit = value; }
        }
        public string LowLimit
        {
            get { return mszLowLimit; }
            set { mszLowLimit = value; }
        }
        public string Status
        {
            get { return mszStatus; }
            set { mszStatus = value; }
        }
        // EOF - Public Properties
    }
}
