/*
 * Holds one shared DataTable with row and column counters, reached through a single instance
 * created on first access; both counters start at zero and are plain public fields that nothing
 * here keeps in step with the table.
 */
using CatDataCollector.DataCollectionData;
using System.Data;

namespace CatDataCollector.CatDataTable
{
    public class CatDataTable
    {
        private static CatDataTable mInstance;
        public DataTable mDataTable;
        public int mRows;
        public int mColumns;

        public static CatDataTable Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new CatDataTable();
                }
                return mInstance;
            }
        }

        private CatDataTable() 
        { 
            mDataTable = new DataTable();
            mRows = 0;
            mColumns = 0;
        }
    }
}
