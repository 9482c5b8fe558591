// Stand-in for Microsoft Excel (Microsoft.Office.Interop.Excel): the enumeration values the suite
// passes to SaveAs and OpenText.
namespace Microsoft.Office.Interop.Excel
{
    /// <summary>The file formats named by the callers; the stand-in saves every one as SpreadsheetML XML.</summary>
    public enum XlFileFormat
    {
        xlWorkbookNormal,
        xlExcel8,
        xlOpenXMLWorkbook
    }

    /// <summary>The access modes named by the callers; the stand-in has no shared workbooks, so both save alike.</summary>
    public enum XlSaveAsAccessMode
    {
        xlNoChange,
        xlShared
    }

    /// <summary>How OpenText splits a line: only delimited text is used.</summary>
    public enum XlTextParsingType
    {
        xlDelimited
    }

    /// <summary>The quote character of OpenText: none takes fields as they stand; double quote reads a
    /// field in quotes whole, separators included, with "" standing for one quote.</summary>
    public enum XlTextQualifier
    {
        xlTextQualifierNone,
        xlTextQualifierDoubleQuote
    }
}
