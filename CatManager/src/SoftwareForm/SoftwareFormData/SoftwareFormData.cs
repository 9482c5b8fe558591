/*
 * Holds one process-wide Status flag for the software download. The instance is created on first
 * access to Instance. Run sets the flag true at the start of a download and false when the
 * download fails.
 */
namespace CatManager.SoftwareForm.SoftwareFormData
{
    public class SoftwareFormData
    {
        private static SoftwareFormData mInstance;
        private bool mStatus;

        public bool Status
        {
            get
            {
                return this.mStatus;
            }
            set
            {
                this.mStatus = value;
            }
        }

        /// <summary>
        /// Resets the flag to false, the same value the constructor sets.
        /// </summary>
        public void Clear()
        {
            this.mStatus = false;
        }

        public static SoftwareFormData Instance
        {
            get
            {
                // Created lazily on first use, with no locking around the check.
                if (SoftwareFormData.mInstance == null)
                {
                    SoftwareFormData.mInstance = new SoftwareFormData();
                }

                return SoftwareFormData.mInstance;
            }
        }

        private SoftwareFormData()
        {
            this.mStatus = false;
        }
    }
}
