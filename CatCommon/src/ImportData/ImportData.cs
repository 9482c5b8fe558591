using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.XPath;
using System.Xml;

using CatCommon.ExceptionLog;

namespace CatCommon.ImportData
{
    public class ImportData
    {
        private ImportData()
        {
        }

        /// <summary>
        /// Appends to ImportList without clearing it. A missing file adds nothing, and any error is
        /// logged rather than thrown.
        /// </summary>
        public static void Read(ref List<Import> ImportList)
        {
            try
            {
                FileStream StreamReader;
                string szFile;
                
                szFile = Path.Combine(FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData), "DataImport.xml");
                if (System.IO.File.Exists(szFile))
                {
                    StreamReader = new FileStream(szFile, FileMode.Open, FileAccess.Read);
                    //     Initializes a new instance of the System.Xml.XPath.XPathDocument class from
                    //     the XML data in the supplied System.IO.FileStream containing XML data.
                    //
                    // Parameters:
                    //   inStream:
                    //     A System.IO.FileStream that contains XML data.
                    var doc = new XPathDocument(StreamReader);
                    // XPathDocument loads the whole document in its constructor, so the stream can
                    // be closed before navigating.
                    StreamReader.Close();
                    //     Creates a new System.Xml.XPath.XPathNavigator for navigating over the XML
                    //     document.
                    //
                    // Returns:
                    //     A new System.Xml.XPath.XPathNavigator object.
                    XPathNavigator nav = doc.CreateNavigator();

                    //     Compiles an XPath expression into an System.Xml.XPath.XPathExpression object,
                    //     which represents the compiled expression.
                    //
                    // Parameters:
                    //   xpath:
                    //     Represents the XPath expression.
                    //
                    // Returns:
                    //     Returns a new System.Xml.XPath.XPathExpression object, which represents the
                    //     compiled expression.
                    XPathExpression expr;
                    // Selects every name attribute anywhere in the document. Each one's parent
                    // element is then searched for its Date children.
                    expr = nav.Compile("//@name");


                    //      Selects a node set, using the specified System.Xml.XPath.XPathExpression.
                    //
                    // Parameters:
                    //   expr:
                    //     An System.Xml.XPath.XPathExpression object.
                    //
                    // Returns:
                    //     A new System.Xml.XPath.XPathNodeIterator object.
                    //
                    // Exceptions:
                    //   System.Xml.XPath.XPathException:
                    //     The expression is not valid.
                    XPathNodeIterator iterator = nav.Select(expr);
                    while (iterator.MoveNext())
                    {
                        XPathNavigator nav2 = iterator.Current.Clone();
                        Import import = new Import();
                        import.SerialNumber = nav2.Value;
                        XPathNavigator serialNode = nav2.Clone();
                        serialNode.MoveToParent();
                        XPathNodeIterator dateIterator = serialNode.Select("Date");
                        while (dateIterator.MoveNext())
                        {
                            XPathNavigator date = dateIterator.Current.Clone();
                            import.Dates.Add(date.Value);
                        }
                        ImportList.Add(import);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write(
                    "ImportData.Read",
                    ex);
            }
        }

        /// <summary>
        /// Writes the same shape Read expects: Data containing SerialNumber elements with a name
        /// attribute and Date children.
        /// </summary>
        public static void Write(List<Import> ImportList)
        {
            try
            {
                Console.WriteLine("entries {0}", ImportList.Count);
                string szFile = Path.Combine(FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData), "DataImport.xml");

                if (System.IO.File.Exists(szFile))
                {
                    // The old file is deleted before the new text is written, so an exception
                    // before WriteAllText leaves no file.
                    System.IO.File.Delete(szFile);
                }

                string szExcList = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + Environment.NewLine +
                                    "<Data>" + Environment.NewLine;
                foreach (Import import in ImportList)
                {
                    szExcList += "  <SerialNumber name=\"" + import.SerialNumber + "\">" + Environment.NewLine;

                    foreach (string date in import.Dates)
                    {
                        szExcList += "    <Date>" + date + "</Date>" + Environment.NewLine;
                    }
                    szExcList += "  </SerialNumber>" + Environment.NewLine;
                }

                // end
                szExcList += "</Data>" + Environment.NewLine;
                System.IO.File.WriteAllText(szFile, szExcList);
            }
            catch (Exception ex)
            {
                ExceptionLog.ExceptionLog.Instance.Write(
                    "ImportData.Write",
                    ex);
            }
        }
    }
}
