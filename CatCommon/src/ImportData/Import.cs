/*
 * Holds one serial number and the date strings listed under it; Clear resets both so the object
 * can be reused.
 */
using System.Collections.Generic;

namespace CatCommon.ImportData
{
    public class Import
    {
        public string SerialNumber;
        public  List<string> Dates;

        public Import()
        {
            SerialNumber = string.Empty;
            Dates = new List<string>();
        }

        public void Clear()
        {
            SerialNumber = string.Empty;
            Dates.Clear();
        }
    }
}
