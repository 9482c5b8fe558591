using System.Collections.Generic;

namespace CatCommon.SelectionData
{
    /// <summary>
    /// One serial number ("NN/NNNNNN") and the dates chosen for it, each as DDMMYY text.
    /// </summary>
    public class Selection
    {
        public string SerialNumber;
        public List<string> Dates;

        public Selection()
        {
            SerialNumber = string.Empty;
            Dates = new List<string>();
        }
    }
}
