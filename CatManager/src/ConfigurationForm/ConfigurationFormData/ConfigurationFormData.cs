/*
 * Keeps one shared Status flag that starts false. The configuration download worker sets it to
 * report whether its whole sequence succeeded, and Clear resets it to false.
 */
namespace CatManager.ConfigurationForm.ConfigurationFormData
{
    public class ConfigurationFormData
    {
        private static ConfigurationFormData mInstance = null;

        private bool mStatus = false;

        #region Public Properties ...

        public bool Status
        {
            set { mStatus = value; }
            get { return mStatus; }
        }

        #endregion

        #region Public Functions ...

        public void Clear()
        {
            mStatus = false;
        }
        #endregion

        #region "Singleton..."

        public static ConfigurationFormData Instance
        {
            get
            {
                // The single instance is created on the first read of Instance; the private
                // constructor prevents any other creation.
                if (mInstance == null)
                {
                    mInstance = new ConfigurationFormData();
                }
                return mInstance;
            }
        }

        private ConfigurationFormData()
        {
            mStatus = false;
        }
        #endregion
    }
}
