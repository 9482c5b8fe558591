namespace CatCommon.CommonData
{
    /// <summary>
    /// Date display formats, one per pattern the Options forms offer. Date.GetFormatString gives the
    /// pattern that is stored in the registry.
    /// </summary>
    public enum DateFormat { DDMMYY, MMDDYY, DDMMYYYY, MMDDYYYY, DDMMMYY, DDMMMYYYY, YYYY_MM_DD }

    /// <summary>
    /// Depth display formats, named as the Options forms store them in the registry.
    /// </summary>
    public enum DepthFormat { metres, centimetres, inches, feetinches }
}
