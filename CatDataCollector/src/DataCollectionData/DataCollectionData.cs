/*
 * Keeps the in-memory list of data-collection field settings (name, visibility and three indexes)
 * and mirrors it to DataCollection.xml in the program-data folder. The single instance is built on
 * first access to Instance, and its constructor calls ReadXML at once, so that first access also
 * creates the file with defaults if it is missing and loads it. Callers then query or change
 * elements by name, overall index or display index, and call WriteXML to push the current values
 * back into the file. ReadXML and WriteXML both locate the file through FileManagement, so they
 * always read and write the same path. Both catch every exception, log it and print its message
 * instead of passing it on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using CatCommon;

namespace CatDataCollector.DataCollectionData
{
    public class DataCollectionData
    {
        /// <summary>
        /// One element per Field in the XML, in file order; ReadXML clears and refills it.
        /// </summary>
        List<DataCollectionElement> mDataCollectionElementList;

        public static DataCollectionData Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new DataCollectionData();
                }
                return mInstance;
            }
        }

        private DataCollectionData() 
        {
            mDataCollectionElementList = new List<DataCollectionElement>();
            ReadXML();
        }

        /// <summary>
        /// True only when every element reports Default, and also true for an empty list; if
        /// enumeration throws, the error is logged and the value reached so far is returned.
        /// </summary>
        public bool Default
        {
            get
            {
                bool bDefault = true;
                try
                {
                    foreach (DataCollectionElement pDataCollectionElement in mDataCollectionElementList)
                    {
                        if (!pDataCollectionElement.Default)
                        {
                            bDefault = false;
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    CatCommon.ExceptionLog.ExceptionLog.Instance.Write("DataCollectionData.Default", ex);
                }
                return bDefault;
            }
        }

        /// <summary>
        /// Resets each element in turn; nothing is written to the XML until WriteXML is called.
        /// </summary>
        public void Reset()
        {
            foreach (DataCollectionElement pDataCollectionElement in mDataCollectionElementList)
            {
                pDataCollectionElement.Reset();
            }
        }
        public int Count { get { return mDataCollectionElementList.Count; } }

        /// <summary>
        /// Returns the first element whose name matches exactly (case-sensitive); if none matches,
        /// the result is a new element from the parameterless constructor rather than null, so
        /// callers cannot test for null to detect a miss.
        /// </summary>
        public DataCollectionElement GetElementFromName(string szName)
        {
            DataCollectionElement pDataCollectionElementToReturn = new DataCollectionElement();
            foreach (DataCollectionElement pDataCollectionElement in mDataCollectionElementList)
            {
                if (pDataCollectionElement.Name == szName)
                {
                    pDataCollectionElementToReturn = pDataCollectionElement;
                    break;
                }
            }
            return pDataCollectionElementToReturn;
        }

        /// <summary>
        /// Scans in list order and returns the first matching name, or String.Empty when no element
        /// has that display index.
        /// </summary>
        public string GetNameFromDisplayIndex(int nIndex)
        {
            string szName = String.Empty;
            foreach (DataCollectionElement pDataCollectionElement in mDataCollectionElementList)
            {
                if (pDataCollectionElement.DisplayIndex == nIndex)
                {
                    szName = pDataCollectionElement.Name;
                    break;
                }
            }
            return szName;
        }

        /// <summary>
        /// Like GetElementFromName, a miss yields a freshly constructed element, not null.
        /// </summary>
        public DataCollectionElement GetElementFromOverallIndex(int nOverallIndex)
        {
            DataCollectionElement pDataCollectionElementToReturn = new DataCollectionElement();
            foreach (DataCollectionElement pDataCollectionElement in mDataCollectionElementList)
            {
                if (pDataCollectionElement.OverallIndex == nOverallIndex)
                {
                    pDataCollectionElementToReturn = pDataCollectionElement;
                    break;
                }
            }
            return pDataCollectionElementToReturn;
        }

        /// <summary>
        /// Changes only the first element with the given name and leaves InitialIndex alone; an
        /// unknown name does nothing. The change stays in memory until WriteXML runs.
        /// </summary>
        public void SetElementAttributesFromName(string szName, bool bVisible, int nOverallIndex, int nDisplayIndex)
        {
            foreach (DataCollectionElement pDataCollectionElement in mDataCollectionElementList)
            {
                if (pDataCollectionElement.Name == szName)
                {
                    pDataCollectionElement.Visible = bVisible;
                    pDataCollectionElement.OverallIndex = nOverallIndex;
                    pDataCollectionElement.DisplayIndex = nDisplayIndex;
                    break;
                }
            }
        }

        /// <summary>
        /// Appends to the caller's list without clearing it first, so calling twice with the same
        /// list adds every visible name twice; names come out in file order.
        /// </summary>
        public void GetVisibleFields(ref List<string> szFields)
        {
            foreach (DataCollectionElement pDataCollectionElement in mDataCollectionElementList)
            {
                if (pDataCollectionElement.Visible == true)
                {
                    szFields.Add(pDataCollectionElement.Name);
                }
            }
        }

        /// <summary>
        /// Reloading discards all current in-memory values, including any set since the last
        /// WriteXML.
        /// </summary>
        public void ReadXML()
        {
            try
            {
                string szFile = System.IO.Path.Combine(FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData), "DataCollection.xml");

                if (!File.Exists(szFile))
                {
                    // A missing file is replaced by the default set written by Create, so the read
                    // below always has a file to open unless creation itself fails.
                    Create(szFile);
                }

                // Cleared before parsing, so if parsing throws partway the list keeps only the
                // elements added before the failure.
                mDataCollectionElementList.Clear();


                System.Xml.XPath.XPathDocument pXPathDocument;
                using (System.IO.FileStream pFileStream = new System.IO.FileStream(szFile, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    // The stream is closed once the document is loaded, leaving the file free for
                    // WriteXML to overwrite later.
                    pXPathDocument = new System.Xml.XPath.XPathDocument(pFileStream);
                }
                System.Xml.XPath.XPathNavigator pNavigator = pXPathDocument.CreateNavigator();
                // Matches every name attribute anywhere in the document, not only those on Field
                // elements, and each match is then looked up under /Fields/Field.
                System.Xml.XPath.XPathExpression pExpression = pNavigator.Compile("//@name");
                System.Xml.XPath.XPathNodeIterator pXPathNodeIterator = pNavigator.Select(pExpression);
                while (pXPathNodeIterator.MoveNext())
                {
                    // If two fields share a name, SelectSingleNode returns the first match each
                    // time, so both entries get the first field's values.
                    string szName = pXPathNodeIterator.Current.Clone().Value;

                    //Get Visible
                    string szVisibleXPath = string.Format(@"/Fields/Field[@name='{0}']/Visible", szName);
                    // Convert.ToBoolean accepts "True" or "False" in any letter case, which
                    // matches what WriteXML and CreateField write.
                    bool bVisible = Convert.ToBoolean(pNavigator.SelectSingleNode(szVisibleXPath).Value);
                    //Get Index Initial
                    string szIndexInitialXPath = string.Format(@"/Fields/Field[@name='{0}']/Index/Initial", szName);
                    int nInitialIndex = Convert.ToInt32(pNavigator.SelectSingleNode(szIndexInitialXPath).Value);
                    //Get Index Overall
                    string szIndexOverallXPath = string.Format(@"/Fields/Field[@name='{0}']/Index/Overall", szName);
                    int nOverallIndex = Convert.ToInt32(pNavigator.SelectSingleNode(szIndexOverallXPath).Value);
                    //Get Index Display
                    string szIndexDisplayXPath = string.Format(@"/Fields/Field[@name='{0}']/Index/Display", szName);
                    int nDisplayIndex = Convert.ToInt32(pNavigator.SelectSingleNode(szIndexDisplayXPath).Value);

                    // Elements are added in document order, which is the order later lookups and
                    // GetVisibleFields follow.
                    mDataCollectionElementList.Add(new DataCollectionElement(szName, bVisible, nInitialIndex, nOverallIndex, nDisplayIndex));
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("DataCollectionData.ReadXML", ex);
                Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// Updates the existing file in place rather than regenerating it: only Visible and the
        /// three Index values of each Field are rewritten, and every other node, such as
        /// Description, is kept. The file must already exist, which ReadXML ensures at
        /// construction; otherwise Load throws and the error is only logged.
        /// </summary>
        public void WriteXML()
        {

            try
            {

                System.Xml.XmlDocument pDoc = new System.Xml.XmlDocument();

                string szFile = System.IO.Path.Combine(FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData), "DataCollection.xml");

                pDoc.Load(szFile);

                XmlNodeList xml_nodelist2 = pDoc.SelectNodes("/Fields/Field");

                foreach (XmlNode xmlNode2 in xml_nodelist2)
                {

                    DataCollectionElement pDataCollectionElement = new DataCollectionElement();
                    // Takes the first attribute of each Field as its name; a Field with no element
                    // of that name in the list gets the values of a freshly constructed element
                    // written into it.
                    pDataCollectionElement = GetElementFromName(xmlNode2.Attributes[0].Value);

                    foreach (XmlNode xmlNode3 in xmlNode2.ChildNodes)
                    {

                        if (String.Compare(xmlNode3.Name, "Visible") == 0)
                        {
                            // Convert.ToString of a bool gives "True" or "False", which ReadXML
                            // reads back with Convert.ToBoolean.
                            xmlNode3.InnerText = Convert.ToString(pDataCollectionElement.Visible);
                        }
                        else if (String.Compare(xmlNode3.Name, "Index") == 0)
                        {
                            foreach (XmlNode xmlNode4 in xmlNode3.ChildNodes)
                            {

                                if (String.Compare(xmlNode4.Name, "Initial") == 0)
                                {
                                    xmlNode4.InnerText = pDataCollectionElement.InitialIndex.ToString();
                                }
                                else if (String.Compare(xmlNode4.Name, "Overall") == 0)
                                {
                                    xmlNode4.InnerText = pDataCollectionElement.OverallIndex.ToString();
                                }
                                else if (String.Compare(xmlNode4.Name, "Display") == 0)
                                {
                                    xmlNode4.InnerText = pDataCollectionElement.DisplayIndex.ToString();
                                }
                            }

                        }

                    }


                }

                // The writer uses ASCII encoding and indentation, and overwrites the file it was
                // loaded from.
                using (XmlTextWriter xmlWriter = new XmlTextWriter(szFile, System.Text.Encoding.ASCII))
                {
                    xmlWriter.Formatting = Formatting.Indented;
                    pDoc.Save(xmlWriter);
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("DataCollectionData.WriteXML", ex);
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Asks each element in list order to emit its own debug output.
        /// </summary>
        public void Debug()
        {
            foreach (DataCollectionElement pDataCollectionElement in mDataCollectionElementList)
            {
                pDataCollectionElement.Debug();
            }
        }

        /// <summary>
        /// Writes the default file to the given path, which ReadXML passes in only when no file
        /// exists yet. The fields are numbered 0 to 48, so 49 fields are created, all visible and
        /// with identical initial, overall and display indexes.
        /// </summary>
        private void Create(string szVersionXML)
        {

            string szNewSetupXML =  @"<?xml version=""1.0"" encoding=""utf-8""?>"  + Environment.NewLine +
                                    @"<Fields>"  + Environment.NewLine +
                                    @"  <Description>C.A.T Data Collector Field Properties</Description>"  + Environment.NewLine +
                                    CreateField("Serial Number", 0) +
                                    CreateField("Version", 1) +
                                    CreateField("Log Reference", 2) +
                                    CreateField("Plant Number", 3) +
                                    CreateField("Free Text", 4) +
                                    CreateField("Date", 5) +
                                    CreateField("Time", 6) +
                                    CreateField("RTC Updated", 7) +
                                    CreateField("Depth Measured", 8) +
                                    CreateField("Signal Strength", 9) +
                                    CreateField("Power", 10) +
                                    CreateField("Radio", 11) +
                                    CreateField("Genny 33 kHz", 12) +
                                    CreateField("Genny HF", 13) +
                                    CreateField("Sensitivity Control", 14) +
                                    CreateField("Mode", 15) +
                                    CreateField("Depth Mode", 16) +
                                    CreateField("Warnings Disabled", 17) +
                                    CreateField("Swing Warning", 18) +
                                    CreateField("Strike Alert Warning", 19) +
                                    CreateField("Battery Status", 20) +
                                    CreateField("DOP Status", 21) +
                                    CreateField("Overload Warning", 22) +
                                    CreateField("Blade Angle", 23) +
                                    CreateField("Paddle Angle", 24) +
                                    CreateField("Power Audio Indicator", 25) +
                                    CreateField("Radio Audio Indicator", 26) +
                                    CreateField("Genny 33 Audio Indicator", 27) +
                                    CreateField("Genny HF Audio Indicator", 28) +
                                    CreateField("Register 1", 29) +
                                    CreateField("Register 2", 30) +
                                    CreateField("Register 3", 31) +
                                    CreateField("Register 4", 32) +
                                    CreateField("GPS Date", 33) +
                                    CreateField("UTC", 34) +
                                    CreateField("Horizontal Dilution", 35) +
                                    CreateField("Altitude", 36) +
                                    CreateField("Geoid", 37) +
                                    CreateField("DGPS Time", 38) +
                                    CreateField("DGPS ID", 39) +
                                    CreateField("Geoid Units", 40) +
                                    CreateField("GPS Fix", 41) +
                                    CreateField("Number of Satellites", 42) +
                                    CreateField("Altitude Units", 43) +
                                    CreateField("Latitude", 44) +
                                    CreateField("Longitude", 45) +
                                    CreateField("Time Reference", 46) +
                                    CreateField("Heading", 47) +
                                    CreateField("Ground Speed", 48) +
                                    @"</Fields>"  + Environment.NewLine;


            // File.WriteAllText creates the file or replaces an existing one, and writes UTF-8 by
            // default, which matches the declaration at the top of the text.
            System.IO.File.WriteAllText(szVersionXML, szNewSetupXML);

        }

        /// <summary>
        /// Builds one Field block with Visible set to True and the same number used for all three
        /// indexes; for example, CreateField("Date", 5) gives Initial, Overall and Display all
        /// equal to 5. The name is inserted as given, without XML escaping.
        /// </summary>
        string CreateField(string szName, int nIndex)
        {
            string szField = string.Empty;
            szField = string.Format("  <Field name=\"{0}\">" + Environment.NewLine +
                                    @"    <Visible>True</Visible>" + Environment.NewLine +
                                    @"    <Index>" + Environment.NewLine +
                                    @"      <Initial>{1}</Initial>" + Environment.NewLine +
                                    @"      <Overall>{1}</Overall>" + Environment.NewLine +
                                    @"      <Display>{1}</Display>" + Environment.NewLine +
                                    @"    </Index>" + Environment.NewLine +
                                    @"  </Field>" + Environment.NewLine, szName, nIndex);
            return szField;
        }

        /// <summary>
        /// Backing field for Instance; stays null until Instance is first read.
        /// </summary>
        private static DataCollectionData mInstance;
    }
}
