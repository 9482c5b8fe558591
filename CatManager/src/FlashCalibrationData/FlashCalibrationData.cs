/*
 * Holds one flash calibration record in memory: a set of header strings plus lists of Instrument
 * and Frequency entries. The record can be filled from delimited text, filled from an XML
 * document, or written back out as XML. ParseCommaSeparatedString empties the record with Clear
 * and then runs a state machine, driven by the private Token and DataSet enums, over comma- and
 * line-break-separated tokens. ReadXML reads header elements under /Fields and looks up each list
 * entry by its key attribute; it does not clear first. WriteXML builds indented element text and
 * hands each list entry to that entry's own WriteXML. All three methods catch every exception, log
 * it through ExceptionLog and signal failure only by a false or empty return, or by no return at
 * all for ReadXML.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;

using CatCommon.ExceptionLog;

namespace CatManager.FlashCalibrationData
{
    public class FlashCalibrationData
    {
        /// <summary>
        /// These are the states of the text parser. NONE waits for a row marker, and HEADER and
        /// TITLE wait for a key. The value-named states store the next token, the title-named
        /// states check a fixed sequence of column headings, and the DATA states fill the columns
        /// of a D row in order.
        /// </summary>
        private enum Token
        {
            NONE,
            HEADER,
            FLASHSERIAL,
            DATEOFCAL,
            PRODUCT,
            TECHNICIANID,
            LOCATION1,
            LOCATION2,
            LOCATION3,
            LOCATION4,
            LOCATION5,
            TEMPERATURE,
            RELATIVEHUMIDITY,
            SEQUENCEFILE,
            ITCCVERSION,
            RIGID,
            RIGDESCRIPTION,
            TITLE,
            MODELNUMBER,
            MODELDESC,
            SERNUMB,
            LASTCALDATE,
            FREQUENCY,
            RATIOMETRICCALVALUE,
            UNCERTAINTY,
            HIGHLIMIT,
            LOWLIMIT,
            PASSFAIL,
            DATAMODELNUMBER,
            DATAMODELDESCRIPTION,
            DATAMODELSERIALNUMBER,
            DATAMODELLASTCALDATE,
            DATAMODELDUECALDATE,
            DATAFREQUENCYFREQ,
            DATAFREQUENCYVALUE,
            DATAFREQUENCYUNCERTAINTY,
            DATAFREQUENCYHIGHLIMIT,
            DATAFREQUENCYLOWLIMIT,
            DATAFREQUENCYPASSFAIL,
        };
        /// <summary>
        /// Records which kind of title row was seen last. That decides whether a later D row is
        /// read as an instrument with five values or a frequency with six. It stays NONE until a T
        /// row arrives, and a D row while it is NONE fails the parse.
        /// </summary>
        private enum DataSet
        {
            NONE,
            INSTRUMENT,
            FREQUENCY,
        };
        /// <summary>
        /// Each header value is kept as raw text exactly as read. Clear and the constructor set
        /// these to empty strings, not null.
        /// </summary>
        private string mSerialNumber;
        private string mCalibrationDate;
        private string mProduct;
        private string mTechnicianID;
        private string mLocation1;
        private string mLocation2;
        private string mLocation3;
        private string mLocation4;
        private string mLocation5;
        private string mTemperature;
        private string mRelativeHumidity;
        private string mSequenceFile;
        private string mITCCVersion;
        private string mRigID;
        private string mRigDescription;
        /// <summary>
        /// Both lists are created once in the constructor and never replaced, only emptied.
        /// InstrumentAt, FrequencyAt and the counts always read these same list objects.
        /// </summary>
        private List<Instrument> mInstrument;
        private List<Frequency> mFrequency;

        public FlashCalibrationData()
        {
            // The lists must exist before Clear runs, because Clear calls their Clear methods.
            mInstrument = new List<Instrument>();
            mFrequency = new List<Frequency>();
            Clear();
        }
        /// <summary>
        /// Returns the object to the state of a new instance: all fifteen header strings become
        /// empty and both lists lose every entry.
        /// </summary>
        public void Clear()
        {
            mSerialNumber = string.Empty;
            mCalibrationDate = string.Empty;
            mProduct = string.Empty;
            mTechnicianID = string.Empty;
            mLocation1 = string.Empty;
            mLocation2 = string.Empty;
            mLocation3 = string.Empty;
            mLocation4 = string.Empty;
            mLocation5 = string.Empty;
            mTemperature = string.Empty;
            mRelativeHumidity = string.Empty;
            mSequenceFile = string.Empty;
            mITCCVersion = string.Empty;
            mRigID = string.Empty;
            mRigDescription = string.Empty;
            mInstrument.Clear();
            mFrequency.Clear();
        }
        /// <summary>
        /// Location1 always starts the result, even when it is empty. Each later location is
        /// appended after a comma only if it is non-empty. For example, Location1 "A", Location2 ""
        /// and Location3 "C" give "A,C".
        /// </summary>
        public string FullAddress
        {
            get
            {
                string szString = string.Empty;
                szString = Location1;
                if (!string.IsNullOrEmpty(Location2))
                {
                    szString = szString + "," + Location2;
                }
                if (!string.IsNullOrEmpty(Location3))
                {
                    szString = szString + "," + Location3;
                }
                if (!string.IsNullOrEmpty(Location4))
                {
                    szString = szString + "," + Location4;
                }
                if (!string.IsNullOrEmpty(Location5))
                {
                    szString = szString + "," + Location5;
                }
                return szString;
            }
        }
        /// <summary>
        /// Treats the text as a flat token stream. Line breaks and commas are both separators, so
        /// rows are recognised only by token position, never by where a line ends. Header rows look
        /// like H,KEY,value. A T row names the columns, either
        /// MODELNUMBER,MODELDESC,SERNUMB,LASTCALDATE,DUECALDATE or
        /// FREQUENCY,RATIOMETRICCALVALUE,UNCERTAINTY,HIGHLIMIT,LOWLIMIT,PASSFAIL. The D rows after
        /// it carry values in that column order. The method returns false on an unexpected key, on
        /// a D row before any T row, or on any exception.
        /// </summary>
        public bool ParseCommaSeparatedString(string szText)
        {
            try
            {
                Token eToken = Token.NONE;
                DataSet eDataSet = DataSet.NONE;
                string[] split;

                // Previous contents are dropped first. If parsing fails partway, values set before
                // the failing token stay in place.
                Clear();
                // These scratch objects are reused for every D row. Each complete row sets every
                // value it carries before an entry is stored, so nothing from one row carries into
                // the next.
                Instrument Instrument = new Instrument();
                Frequency Frequency = new Frequency();
                // For example, "H,PRODUCT,X\r\nH,RIG_ID,7" splits into H, PRODUCT, X, H, RIG_ID
                // and 7. Empty tokens are kept. A lone "\n" is not a separator, so it stays inside
                // its token.
                split = szText.Split(new string[] { "\r\n", "," },
                                     StringSplitOptions.None);
                foreach (string s in split)
                {
                    // eToken says what the current token s is expected to be. Each case consumes s
                    // and sets the state that the next token will be read in.
                    switch (eToken)
                    {
                        // This comparison, and every key comparison below, ignores case, so "h"
                        // also starts a header row.
                        case Token.NONE:
                            /**
                             * Check for the H, D or T token
                             */
                            if (string.Compare(s, "H", true) == 0)
                            {
                                Console.WriteLine("H Token found");
                                eToken = Token.HEADER;
                            }
                            else if (string.Compare(s, "D", true) == 0)
                            {
                                Console.WriteLine("D Token found");
                                // A D row's layout comes from the most recent T row, however many
                                // rows earlier it was. Several D rows can follow one title.
                                if (eDataSet == DataSet.INSTRUMENT)
                                {
                                    eToken = Token.DATAMODELNUMBER;
                                }
                                else if (eDataSet == DataSet.FREQUENCY)
                                {
                                    eToken = Token.DATAFREQUENCYFREQ;
                                }
                                else
                                {
                                    Console.WriteLine("No Data Set Specified");
                                    return false;
                                }
                            }
                            else if (string.Compare(s, "T", true) == 0)
                            {
                                Console.WriteLine("T Token found");
                                // A T row switches the data set for every D row that follows,
                                // until the next T row.
                                eToken = Token.TITLE;
                            }
                            else
                            {
                                Console.WriteLine("Illegal NONE Token Found");
                                return true;
                            }
                            break;
                        // The token after H names the field that the next token fills. An unknown
                        // name fails the whole parse.
                        case Token.HEADER:
                            /**
                             * If it is the Header Token then check for all the possible
                             * subtokens
                             */
                            if (string.Compare(s, "FLASH_SERIAL", true) == 0)
                            {
                                Console.WriteLine("Flash Serial Number Token found");
                                eToken = Token.FLASHSERIAL;
                            }
                            else if (string.Compare(s, "DATE_OF_CAL", true) == 0)
                            {
                                Console.WriteLine("Date of Calibration Token found");
                                eToken = Token.DATEOFCAL;
                            }
                            else if (string.Compare(s, "PRODUCT", true) == 0)
                            {
                                Console.WriteLine("Product Token found");
                                eToken = Token.PRODUCT;
                            }
                            else if (string.Compare(s, "TECHNICIAN_ID", true) == 0)
                            {
                                Console.WriteLine("Technician ID Token found");
                                eToken = Token.TECHNICIANID;
                            }
                            else if (string.Compare(s, "LOCATION1", true) == 0)
                            {
                                Console.WriteLine("Location 1 Token found");
                                eToken = Token.LOCATION1;
                            }
                            else if (string.Compare(s, "LOCATION2", true) == 0)
                            {
                                Console.WriteLine("Location 2 Token found");
                                eToken = Token.LOCATION2;
                            }
                            else if (string.Compare(s, "LOCATION3", true) == 0)
                            {
                                Console.WriteLine("Location 3 Token found");
                                eToken = Token.LOCATION3;
                            }
                            else if (string.Compare(s, "LOCATION4", true) == 0)
                            {
                                Console.WriteLine("Location 4 Token found");
                                eToken = Token.LOCATION4;
                            }
                            else if (string.Compare(s, "LOCATION5", true) == 0)
                            {
                                Console.WriteLine("Location 5 Token found");
                                eToken = Token.LOCATION5;
                            }
                            else if (string.Compare(s, "TEMPERATURE", true) == 0)
                            {
                                Console.WriteLine("Temperature Token found");
                                eToken = Token.TEMPERATURE;
                            }
                            else if (string.Compare(s, "RELATIVE_HUMIDITY", true) == 0)
                            {
                                Console.WriteLine("Relative Humidity Token found");
                                eToken = Token.RELATIVEHUMIDITY;
                            }
                            else if (string.Compare(s, "SEQUENCE_FILE", true) == 0)
                            {
                                Console.WriteLine("Sequence File Token found");
                                eToken = Token.SEQUENCEFILE;
                            }
                            else if (string.Compare(s, "ITCC_VERSION", true) == 0)
                            {
                                Console.WriteLine("ITCC Version Token found");
                                eToken = Token.ITCCVERSION;
                            }
                            else if (string.Compare(s, "RIG_ID", true) == 0)
                            {
                                Console.WriteLine("Rig ID Token found");
                                eToken = Token.RIGID;
                            }
                            else if (string.Compare(s, "RIG_DESCRIPTION", true) == 0)
                            {
                                Console.WriteLine("Rig Description Token found");
                                eToken = Token.RIGDESCRIPTION;
                            }
                            else
                            {
                                Console.WriteLine("Illegal HEADER Token Found");
                                return false;
                            }
                            break;
                        // This and the other value states store the token unchanged, even when it
                        // is empty, then return to NONE to expect the next row marker.
                        case Token.FLASHSERIAL:
                            /**
                             * Read the serial number value
                             * Ready for the next token
                             */
                            mSerialNumber = s;
                            eToken = Token.NONE;
                            break;
                        case Token.DATEOFCAL:
                            // Keeps the first eight characters and inserts "20" before the last
                            // two of them. For example, "12/31/23 08:00" becomes "12/31/2023". A
                            // token shorter than eight characters throws, and the catch turns that
                            // into a false result.
                            mCalibrationDate = s.Substring(0, 8).Insert(6, "20");
                            eToken = Token.NONE;
                            break;
                        case Token.PRODUCT:
                            mProduct = s;
                            eToken = Token.NONE;
                            break;
                        case Token.TECHNICIANID:
                            mTechnicianID = s;
                            eToken = Token.NONE;
                            break;
                        case Token.LOCATION1:
                            mLocation1 = s;
                            eToken = Token.NONE;
                            break;
                        case Token.LOCATION2:
                            mLocation2 = s;
                            eToken = Token.NONE;
                            break;
                        case Token.LOCATION3:
                            mLocation3 = s;
                            eToken = Token.NONE;
                            break;
                        case Token.LOCATION4:
                            mLocation4 = s;
                            eToken = Token.NONE;
                            break;
                        case Token.LOCATION5:
                            mLocation5 = s;
                            eToken = Token.NONE;
                            break;
                        case Token.TEMPERATURE:
                            mTemperature = s;
                            eToken = Token.NONE;
                            break;
                        case Token.RELATIVEHUMIDITY:
                            mRelativeHumidity = s;
                            eToken = Token.NONE;
                            break;
                        case Token.SEQUENCEFILE:
                            mSequenceFile = s;
                            eToken = Token.NONE;
                            break;
                        case Token.ITCCVERSION:
                            mITCCVersion = s;
                            eToken = Token.NONE;
                            break;
                        case Token.RIGID:
                            mRigID = s;
                            eToken = Token.NONE;
                            break;
                        case Token.RIGDESCRIPTION:
                            mRigDescription = s;
                            eToken = Token.NONE;
                            break;
                        // The first column of the title sets eDataSet, which fixes how later D
                        // rows are read. The only keys accepted here are MODELNUMBER and
                        // FREQUENCY.
                        case Token.TITLE:
                            /**
                             * If it is the Title Token then check for all the possible
                             * subtokens
                             */
                            if (string.Compare(s, "MODELNUMBER", true) == 0)
                            {
                                Console.WriteLine("Model Number Token found");
                                eDataSet = DataSet.INSTRUMENT;
                                eToken = Token.MODELNUMBER;
                            }
                            else if (string.Compare(s, "FREQUENCY", true) == 0)
                            {
                                Console.WriteLine("Frequency Token found");
                                eDataSet = DataSet.FREQUENCY;
                                eToken = Token.FREQUENCY;
                            }
                            else
                            {
                                Console.WriteLine("Illegal TITLE Token Found");
                                return false;
                            }
                            break;
                        // The remaining title columns must appear in exactly this order. They are
                        // only checked; nothing is stored from them.
                        case Token.MODELNUMBER:
                            if (string.Compare(s, "MODELDESC", true) == 0)
                            {
                                Console.WriteLine("Model Description Token found");
                                eToken = Token.MODELDESC;
                            }
                            else
                            {
                                Console.WriteLine("Illegal MODELNUMBER Token Found");
                                return false;
                            }
                            break;
                        case Token.MODELDESC:
                            if (string.Compare(s, "SERNUMB", true) == 0)
                            {
                                Console.WriteLine("Serial Number Token found");
                                eToken = Token.SERNUMB;
                            }
                            else
                            {
                                Console.WriteLine("Illegal MODELDESC Token Found");
                                return false;
                            }
                            break;
                        case Token.SERNUMB:
                            if (string.Compare(s, "LASTCALDATE", true) == 0)
                            {
                                Console.WriteLine("Last Calibration Date Token found");
                                eToken = Token.LASTCALDATE;
                            }
                            else
                            {
                                Console.WriteLine("Illegal SERNUMB Token Found");
                                return false;
                            }
                            break;
                        // DUECALDATE ends the instrument title row, so the state goes back to
                        // NONE.
                        case Token.LASTCALDATE:
                            if (string.Compare(s, "DUECALDATE", true) == 0)
                            {
                                Console.WriteLine("Due Calibration Date Token found");
                                eToken = Token.NONE;
                            }
                            else
                            {
                                Console.WriteLine("Illegal LASTCALDATE Token Found");
                                return false;
                            }
                            break;
                        // The frequency title is checked the same way, one expected column name
                        // per state.
                        case Token.FREQUENCY:
                            if (string.Compare(s, "RATIOMETRICCALVALUE", true) == 0)
                            {
                                Console.WriteLine("Ratiometric Cal Value Token found");
                                eToken = Token.RATIOMETRICCALVALUE;
                            }
                            else
                            {
                                Console.WriteLine("Illegal FREQUENCY Token Found");
                                return false;
                            }
                            break;
                        case Token.RATIOMETRICCALVALUE:
                            if (string.Compare(s, "UNCERTAINTY", true) == 0)
                            {
                                Console.WriteLine("Uncertainty Token found");
                                eToken = Token.UNCERTAINTY;
                            }
                            else
                            {
                                Console.WriteLine("Illegal RATIOMETRICCALVALUE Token Found");
                                return false;
                            }
                            break;
                        case Token.UNCERTAINTY:
                            if (string.Compare(s, "HIGHLIMIT", true) == 0)
                            {
                                Console.WriteLine("High Limit Token found");
                                eToken = Token.HIGHLIMIT;
                            }
                            else
                            {
                                Console.WriteLine("Illegal UNCERTAINTY Token Found");
                                return false;
                            }
                            break;
                        case Token.HIGHLIMIT:
                            if (string.Compare(s, "LOWLIMIT", true) == 0)
                            {
                                Console.WriteLine("Low Limit Token found");
                                eToken = Token.LOWLIMIT;
                            }
                            else
                            {
                                Console.WriteLine("Illegal HIGHLIMIT Token Found");
                                return false;
                            }
                            break;
                        // PASSFAIL ends the frequency title row. The PASSFAIL Token value itself
                        // is never entered.
                        case Token.LOWLIMIT:
                            if (string.Compare(s, "PASSFAIL", true) == 0)
                            {
                                Console.WriteLine("Pass Fail Token found");
                                eToken = Token.NONE;
                            }
                            else
                            {
                                Console.WriteLine("Illegal LOWLIMIT Token Found");
                                return false;
                            }
                            break;
                        // Instrument D values are taken by position: model, description, serial,
                        // last calibration date, then due date.
                        case Token.DATAMODELNUMBER:
                            Instrument.Model = s;
                            eToken = Token.DATAMODELDESCRIPTION;
                            break;
                        case Token.DATAMODELDESCRIPTION:
                            Instrument.Description = s;
                            eToken = Token.DATAMODELSERIALNUMBER;
                            break;
                        case Token.DATAMODELSERIALNUMBER:
                            Instrument.Serial = s;
                            eToken = Token.DATAMODELLASTCALDATE;
                            break;
                        case Token.DATAMODELLASTCALDATE:
                            Instrument.CalDate = s;
                            eToken = Token.DATAMODELDUECALDATE;
                            break;
                        case Token.DATAMODELDUECALDATE:
                            Instrument.CalDue = s;
                            // An entry is added only when the fifth value arrives, so a D row cut
                            // short adds nothing. The list receives a new Instrument constructed
                            // from the scratch object, not the scratch object itself.
                            mInstrument.Add(new Instrument(Instrument));
                            eToken = Token.NONE;
                            break;
                        // Frequency D rows carry six values: frequency, value, uncertainty, high
                        // limit, low limit and pass/fail status.
                        case Token.DATAFREQUENCYFREQ:
                            Frequency.Freq = s;
                            eToken = Token.DATAFREQUENCYVALUE;
                            break;
                        case Token.DATAFREQUENCYVALUE:
                            Frequency.Value = s;
                            eToken = Token.DATAFREQUENCYUNCERTAINTY;
                            break;
                        case Token.DATAFREQUENCYUNCERTAINTY:
                            Frequency.Uncertainty = s;
                            eToken = Token.DATAFREQUENCYHIGHLIMIT;
                            break;
                        case Token.DATAFREQUENCYHIGHLIMIT:
                            Frequency.HighLimit = s;
                            eToken = Token.DATAFREQUENCYLOWLIMIT;
                            break;
                        case Token.DATAFREQUENCYLOWLIMIT:
                            Frequency.LowLimit = s;
                            eToken = Token.DATAFREQUENCYPASSFAIL;
                            break;
                        case Token.DATAFREQUENCYPASSFAIL:
                            Frequency.Status = s;
                            // The copy constructor copies all six strings. The stored entry is
                            // therefore unaffected when the next row overwrites the scratch
                            // object.
                            mFrequency.Add(new Frequency(Frequency));
                            eToken = Token.NONE;
                            break;
                        // Any Token value without its own case ends the parse with false.
                        default:
                            Console.WriteLine("Illegal Token Found");
                            return false;
                    }
                }
                // Running out of tokens in the middle of a row still returns true, but the partial
                // row adds no entry.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, such as a null szText or a short date token, is logged under this
                // method's name and reported as false.
                ExceptionLog.Instance.Write("FlashCalibrationData.ParseCommaSeparatedString", ex);
                return false;
            }
        }
        /// <summary>
        /// Fills the object from a document whose root element is Fields, reading each header value
        /// from the child element of the same name. Nothing is cleared first, so new instruments
        /// and frequencies are appended after any entries already held.
        /// </summary>
        public void ReadXML(XPathNavigator xmlNavigator)
        {
            try
            {
                XPathExpression xpExpr;
                XPathNodeIterator xmlIterator;

                // SelectSingleNode returns null when an element is missing, and reading .Value
                // then throws. The catch logs the error, and every field and entry not yet read
                // keeps its previous value.
                SerialNumber = xmlNavigator.SelectSingleNode("/Fields/SerialNumber").Value;
                CalibrationDate = xmlNavigator.SelectSingleNode("/Fields/CalibrationDate").Value;
                Product = xmlNavigator.SelectSingleNode("/Fields/Product").Value;
                TechnicianID = xmlNavigator.SelectSingleNode("/Fields/TechnicianID").Value;
                Location1 = xmlNavigator.SelectSingleNode("/Fields/Location1").Value;
                Location2 = xmlNavigator.SelectSingleNode("/Fields/Location2").Value;
                Location3 = xmlNavigator.SelectSingleNode("/Fields/Location3").Value;
                Location4 = xmlNavigator.SelectSingleNode("/Fields/Location4").Value;
                Location5 = xmlNavigator.SelectSingleNode("/Fields/Location5").Value;
                Temperature = xmlNavigator.SelectSingleNode("/Fields/Temperature").Value;
                RelativeHumidity = xmlNavigator.SelectSingleNode("/Fields/RelativeHumidity").Value;
                SequenceFile = xmlNavigator.SelectSingleNode("/Fields/SequenceFile").Value;
                ITCCVersion = xmlNavigator.SelectSingleNode("/Fields/ITCCVersion").Value;
                RigID = xmlNavigator.SelectSingleNode("/Fields/RigID").Value;
                RigDescription = xmlNavigator.SelectSingleNode("/Fields/RigDescription").Value;
                /*
                 * Parse the instruments node
                 */
                xpExpr = xmlNavigator.Compile("//@Model");
                xmlIterator = xmlNavigator.Select(xpExpr);
                while (xmlIterator.MoveNext())
                {
                    // Clone gives a navigator fixed on this attribute that is independent of the
                    // iterator's later moves.
                    XPathNavigator xmlTempNav = xmlIterator.Current.Clone();
                    Instrument instrument = new Instrument();
                    string szPath = string.Empty;

                    instrument.Model = xmlTempNav.Value;
                    // The lookup goes by value. If two instruments share a Model value,
                    // SelectSingleNode returns the first match each time, so both entries get the
                    // first instrument's details.
                    szPath = string.Format("/Fields/Instruments/Instrument[@Model={0}]/Description",
                                           XPathLiteral(instrument.Model));
                    instrument.Description = xmlNavigator.SelectSingleNode(szPath).Value;
                    szPath = string.Format("/Fields/Instruments/Instrument[@Model={0}]/Serial",
                                           XPathLiteral(instrument.Model));
                    instrument.Serial = xmlNavigator.SelectSingleNode(szPath).Value;
                    szPath = string.Format("/Fields/Instruments/Instrument[@Model={0}]/CalDate",
                                           XPathLiteral(instrument.Model));
                    instrument.CalDate = xmlNavigator.SelectSingleNode(szPath).Value;
                    szPath = string.Format("/Fields/Instruments/Instrument[@Model={0}]/CalDue",
                                           XPathLiteral(instrument.Model));
                    instrument.CalDue = xmlNavigator.SelectSingleNode(szPath).Value;
                    // The list receives a new Instrument built from the local one.
                    mInstrument.Add(new Instrument(instrument));
                }
                /*
                 * Parse the frequencies node
                 */
                xpExpr = xmlNavigator.Compile("//@Freq");
                xmlIterator = xmlNavigator.Select(xpExpr);
                while (xmlIterator.MoveNext())
                {
                    XPathNavigator xmlTempNav = xmlIterator.Current.Clone();
                    Frequency frequency = new Frequency();
                    string szPath = string.Empty;

                    frequency.Freq = xmlTempNav.Value;
                    szPath = string.Format("/Fields/Frequencies/Frequency[@Freq={0}]/Value",
                                           XPathLiteral(frequency.Freq));
                    frequency.Value = xmlNavigator.SelectSingleNode(szPath).Value;
                    szPath = string.Format("/Fields/Frequencies/Frequency[@Freq={0}]/Uncertainty",
                                           XPathLiteral(frequency.Freq));
                    frequency.Uncertainty = xmlNavigator.SelectSingleNode(szPath).Value;
                    szPath = string.Format("/Fields/Frequencies/Frequency[@Freq={0}]/HighLimit",
                                           XPathLiteral(frequency.Freq));
                    frequency.HighLimit = xmlNavigator.SelectSingleNode(szPath).Value;
                    szPath = string.Format("/Fields/Frequencies/Frequency[@Freq={0}]/LowLimit",
                                           XPathLiteral(frequency.Freq));
                    frequency.LowLimit = xmlNavigator.SelectSingleNode(szPath).Value;
                    szPath = string.Format("/Fields/Frequencies/Frequency[@Freq={0}]/Status",
                                           XPathLiteral(frequency.Freq));
                    frequency.Status = xmlNavigator.SelectSingleNode(szPath).Value;
                    mFrequency.Add(new Frequency(frequency));
                }
            }
            catch (Exception ex)
            {
                // After a failure the caller gets no signal beyond this log entry, and whatever
                // was read before the exception stays in the object.
                ExceptionLog.Instance.Write("FlashCalibrationData.ReadXML", ex);
            }
        }
        /**
         * Quote a value as an XPath string literal
         */
        private static string XPathLiteral(string szValue)
        {
            if (szValue == null)
            {
                szValue = string.Empty;
            }
            if (szValue.IndexOf('\'') < 0)
            {
                return "'" + szValue + "'";
            }
            if (szValue.IndexOf('"') < 0)
            {
                return "\"" + szValue + "\"";
            }
            // XPath 1.0 string literals have no escape sequences, so a value containing both quote
            // kinds is split at each apostrophe and rebuilt with concat. For example, a'b"c
            // becomes concat('a',"'",'b"c').
            return "concat('" + szValue.Replace("'", "',\"'\",'") + "')";
        }
        /// <summary>
        /// Returns the record as indented element text with no enclosing root element. Header
        /// elements come first in a fixed order, then the Instruments and Frequencies wrappers,
        /// each entry rendered by its own WriteXML. Any exception gives an empty string.
        /// </summary>
        public string WriteXML()
        {
            try
            {
                string szString = string.Empty;

                szString = WriteField("CalibrationDate", CalibrationDate) +
                           WriteField("Product", Product) +
                           WriteField("TechnicianID", TechnicianID) +
                           WriteField("Location1", Location1) +
                           WriteField("Location2", Location2) +
                           WriteField("Location3", Location3) +
                           WriteField("Location4", Location4) +
                           WriteField("Location5", Location5) +
                           WriteField("Temperature", Temperature) +
                           WriteField("RelativeHumidity", RelativeHumidity) +
                           WriteField("SequenceFile", SequenceFile) +
                           WriteField("ITCCVersion", ITCCVersion) +
                           WriteField("RigID", RigID) +
                           WriteField("RigDescription", RigDescription);
                // Wrapper elements are written even when a list is empty, producing an empty
                // Instruments or Frequencies element.
                szString = szString + "    <Instruments>" + Environment.NewLine;
                for (int i = 0; i < InstrumentCount; i++)
                {
                    szString = szString + InstrumentAt(i).WriteXML();
                }
                szString = szString + "    </Instruments>" + Environment.NewLine;
                szString = szString + "    <Frequencies>" + Environment.NewLine;
                for (int i = 0; i < FrequencyCount; i++)
                {
                    szString = szString + FrequencyAt(i).WriteXML();
                }
                szString = szString + "    </Frequencies>" + Environment.NewLine;
                return szString;
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("FlashCalibrationData.WriteXML", ex);
                return string.Empty;
            }
        }
        /// <summary>
        /// For example, WriteField("Product", "X") gives "    &lt;Product&gt;X&lt;/Product&gt;"
        /// followed by Environment.NewLine. A null value formats as an empty element body.
        /// </summary>
        private string WriteField(string szTag, string szValue)
        {
            string szString = string.Empty;

            try
            {
                // The tag fills both {0} and {2}, so the opening and closing names always match.
                szString = string.Format("    <{0}>{1}</{2}>" + Environment.NewLine,
                                         szTag, szValue, szTag);
                return szString;
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("FlashCalibrationData.WriteField", ex);
                return string.Empty;
            }
        }
        // Public Properties

        public string SerialNumber
        {
            // These setters store the value unchanged, including null. Only the constructor and
            // Clear set empty strings.
            get { return mSerialNumber; }
            set { mSerialNumber = value; }
        }
        public string CalibrationDate
        {
            get { return mCalibrationDate; }
            set { mCalibrationDate = value; }
        }
        public string Product
        {
            get { return mProduct; }
            set { mProduct = value; }
        }
        public string TechnicianID
        {
            get { return mTechnicianID; }
            set { mTechnicianID = value; }
        }
        public string Location1
        {
            get { return mLocation1; }
            set { mLocation1 = value; }
        }
        public string Location2
        {
            get { return mLocation2; }
            set { mLocation2 = value; }
        }
        public string Location3
        {
            get { return mLocation3; }
            set { mLocation3 = value; }
        }
        public string Location4
        {
            get { return mLocation4; }
            set { mLocation4 = value; }
        }
        public string Location5
        {
            get { return mLocation5; }
            set { mLocation5 = value; }
        }
        public string Temperature
        {
            get { return mTemperature; }
            set { mTemperature = value; }
        }
        public string RelativeHumidity
        {
            get { return mRelativeHumidity; }
            set { mRelativeHumidity = value; }
        }
        public string SequenceFile
        {
            get { return mSequenceFile; }
            set { mSequenceFile = value; }
        }
        public string ITCCVersion
        {
            get { return mITCCVersion; }
            set { mITCCVersion = value; }
        }
        public string RigID
        {
            get { return mRigID; }
            set { mRigID = value; }
        }
        public string RigDescription
        {
            get { return mRigDescription; }
            set { mRigDescription = value; }
        }
        /// <summary>
        /// Indexes straight into the list. An nIndex outside 0 to InstrumentCount - 1 throws
        /// ArgumentOutOfRangeException, which is not caught here.
        /// </summary>
        public Instrument InstrumentAt(int nIndex)
        {
            return mInstrument[nIndex];
        }
        public int InstrumentCount
        {
            get { return mInstrument.Count; }
        }
        /// <summary>
        /// Follows the same bounds rule as InstrumentAt, limited by FrequencyCount.
        /// </summary>
        public Frequency FrequencyAt(int nIndex)
        {
            return mFrequency[nIndex];
        }
        public int FrequencyCount
        {
            get { return mFrequency.Count; }
        }
        // EOF - Public Properties
    }
}
