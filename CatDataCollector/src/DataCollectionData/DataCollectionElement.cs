/*
 * Holds one named element's visibility and three indices: an initial index kept as a baseline,
 * plus overall and display indices that can move away from it. Reset restores the baseline state
 * and Default reports whether the element is still in it, so together they let callers detect and
 * undo changes. The constructors and Reset write any exception to the shared exception log instead
 * of throwing it.
 */
namespace CatDataCollector.DataCollectionData
{
    using CatCommon.CommonData;
    using CatCommon.ExceptionLog;
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;

    public class DataCollectionElement
    {
        private String mszName;
        private Boolean mbVisible;
        /// <summary>
        /// Baseline index: Reset copies it into both other indices, and Default compares them
        /// against it.
        /// </summary>
        private Int32 mnInitialIndex;
        private Int32 mnOverallIndex;
        private Int32 mnDisplayIndex;

        /// <summary>
        /// A default-built element has every index at 0 but is not visible, so Default stays false
        /// until Reset runs or Visible is set to true.
        /// </summary>
        public DataCollectionElement()
        {
            try
            {
                mszName = String.Empty;
                mbVisible = false;
                mnInitialIndex = 0;
                mnOverallIndex = 0;
                mnDisplayIndex = 0;
            }
            catch( Exception ex )
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("DataCollectionElement.DataCollectionElement", ex);
            }
        }

        public DataCollectionElement(String szName, Boolean bVisible, Int32 nInitialIndex, Int32 nOverallIndex, Int32 nDisplayIndex)
        {
            try
            {
                mszName = szName;
                mbVisible = bVisible;
                mnInitialIndex = nInitialIndex;
                mnOverallIndex = nOverallIndex;
                mnDisplayIndex = nDisplayIndex;
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("DataCollectionElement.DataCollectionElement", ex);
            }
        }

        /// <summary>
        /// Puts the element into exactly the state that Default tests for; InitialIndex itself is
        /// not changed.
        /// </summary>
        public void Reset()
        {
            try
            {
                mbVisible = true;
                mnOverallIndex = mnInitialIndex;
                mnDisplayIndex = mnInitialIndex;
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("DataCollectionElement.Reset", ex);
            }
        }

        /// <summary>
        /// True only when the element is visible and both indices equal the initial one. Example:
        /// initial 3, overall 5, display 3 gives false; after Reset all three are 3 and visible is
        /// true, which gives true.
        /// </summary>
        public Boolean Default
        {
            get
            {
                return ( (mbVisible == true) && (mnOverallIndex == mnInitialIndex) && (mnDisplayIndex == mnInitialIndex) );
            }
        }

        /// <summary>
        /// Writes the name and each field to the console, one per line.
        /// </summary>
        public void Debug()
        {
            Console.WriteLine( " Name {0}", mszName);
            Console.WriteLine( "     Visible       {0}", mbVisible.ToString());
            Console.WriteLine( "     Initial Index {0}", mnInitialIndex.ToString() );
            Console.WriteLine( "     Overall Index {0}", mnOverallIndex.ToString() );
            Console.WriteLine( "     Display Index {0}", mnDisplayIndex.ToString() );
        }

        public String Name
        {
            get { return mszName; }
            set { mszName = value; }
        }

        public Boolean Visible
        {
            get { return mbVisible; }
            set { mbVisible = value; }
        }

        public Int32 InitialIndex
        {
            get { return mnInitialIndex; }
            set { mnInitialIndex = value; }
        }

        public Int32 OverallIndex
        {
            get { return mnOverallIndex; }
            set { mnOverallIndex = value; }
        }

        public Int32 DisplayIndex
        {
            get { return mnDisplayIndex; }
            set { mnDisplayIndex = value; }
        }     
    }
}
