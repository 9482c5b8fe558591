/*
 * Reads and writes the list of selections as the XML file Selections.xml in the other-program-data
 * folder. Read appends one Selection for each name attribute found anywhere in the document,
 * taking the text of that attribute's element's Date children as its dates. Write replaces the
 * file with a Data root that holds one SerialNumber element per selection and one Date element per
 * date. Both methods log any exception and return without rethrowing, so a caller sees a partly
 * filled or unchanged list rather than an error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.XPath;

using CatCommon.ExceptionLog;

namespace CatCommon.SelectionData
{
    /// <summary>
    /// Reads and writes Selections.xml, the data-log selection that CatManager and the Data
    /// Collector's filter write and the Data Collector reads. It sits in the same folder as
    /// DataImport.xml and has the same shape.
    /// </summary>
    public class SelectionData
    {
        /// <summary>
        /// Private, so the class is used only through its static methods.
        /// </summary>
        private SelectionData()
        {
        }

        /// <summary>
        /// Adds to the list without clearing it first; when the file does not exist, the list is
        /// left as it was.
        /// </summary>
        public static void Read(ref List<Selection> SelectionList)
        {
            try
            {
                FileStream StreamReader;
                string szFile;

                szFile = Path.Combine(FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData), "Selections.xml");
                if (System.IO.File.Exists(szFile))
                {
                    StreamReader = new FileStream(szFile, FileMode.Open, FileAccess.Read);
                    var doc = new XPathDocument(StreamReader);
                    // The stream can be closed here because the XPathDocument has already loaded
                    // the whole document into memory.
                    StreamReader.Close();
                    XPathNavigator nav = doc.CreateNavigator();

                    // Each name attribute is the serial number of one SerialNumber element, whose
                    // Date children are its selected dates.
                    XPathExpression expr;
                    expr = nav.Compile("//@name");

                    XPathNodeIterator iterator = nav.Select(expr);
                    while (iterator.MoveNext())
                    {
                        XPathNavigator nav2 = iterator.Current.Clone();
                        Selection selection = new Selection();
                        selection.SerialNumber = nav2.Value;
                        XPathNavigator serialNode = nav2.Clone();
                        // Moves from the name attribute up to its owning element, so that the Date
                        // children are selected relative to that element.
                        serialNode.MoveToParent();
                        XPathNodeIterator dateIterator = serialNode.Select("Date");
                        while (dateIterator.MoveNext())
                        {
                            XPathNavigator date = dateIterator.Current.Clone();
                            selection.Dates.Add(date.Value);
                        }
                        SelectionList.Add(selection);
                    }
                }
            }
            catch (Exception ex)
            {
                // Selections added before the failure stay in the caller's list.
                ExceptionLog.ExceptionLog.Instance.Write(
                    "SelectionData.Read",
                    ex);
            }
        }

        public static void Write(List<Selection> SelectionList)
        {
            try
            {
                string szFile = Path.Combine(FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData), "Selections.xml");

                if (System.IO.File.Exists(szFile))
                {
                    System.IO.File.Delete(szFile);
                }

                // The whole document is built as one string and written in a single call; with an
                // empty list the file holds just an empty Data element.
                string szSelList = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + Environment.NewLine +
                                    "<Data>" + Environment.NewLine;
                foreach (Selection selection in SelectionList)
                {
                    szSelList += "  <SerialNumber name=\"" + selection.SerialNumber + "\">" + Environment.NewLine;

                    foreach (string date in selection.Dates)
                    {
                        szSelList += "    <Date>" + date + "</Date>" + Environment.NewLine;
                    }
                    szSelList += "  </SerialNumber>" + Environment.NewLine;
                }

                // end
                szSelList += "</Data>" + Environment.NewLine;
                System.IO.File.WriteAllText(szFile, szSelList);
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write(
                    "SelectionData.Write",
                    ex);
            }
        }
    }
}
