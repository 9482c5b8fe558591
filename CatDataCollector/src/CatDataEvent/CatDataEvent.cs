/*
 * Declares the delegate signatures and event-argument types used to raise display, cancel, output
 * and reference notifications; display and cancel pass plain EventArgs, output carries one file
 * string and reference carries three strings.
 */
using System;

namespace CatDataCollector.CatDataEvent
{
    public class CatDataEvent
    {
        public delegate void DisplayEventHandler(object source, EventArgs e);
        public delegate void CancelEventHandler(object source, EventArgs e);
        public delegate void OutputEventHandler(object source, OutputEventArgs e);
        public delegate void ReferenceEventHandler(object source, ReferenceEventArgs e);

        public class OutputEventArgs : EventArgs
        {
            public string mszFile;

            public OutputEventArgs(string szFile)
            {
                mszFile = szFile;
            }
        }

        public class ReferenceEventArgs : EventArgs
        {
            public string mszReference;
            public string mszPlantNumber;
            public string mszFreeText;

            /// <summary>
            /// Arguments are stored in the order reference, plant number, free text, and stay
            /// writable through the public fields.
            /// </summary>
            public ReferenceEventArgs(string szReference, string szPlantNumber, string szFreeText)
            {
                mszReference = szReference;
                mszPlantNumber = szPlantNumber;
                mszFreeText = szFreeText;
            }
        }
    }
}
